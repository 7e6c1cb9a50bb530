/*
 * Forwards window events to delegate fields: each handler method invokes its matching delegate
 * when one is set and otherwise does nothing, so an unassigned event is ignored. The constructor
 * starts the cookie at zero and every delegate at null, so nothing is forwarded until a delegate
 * is assigned.
 */
using System.Runtime.InteropServices;

namespace Elrevia.mshtml
{
	#region Event sink helper class declaration
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLWindowEvents_SinkHelper
	{
		/// <summary>
		/// Being internal, only code in this assembly can create the helper.
		/// </summary>
		internal HTMLWindowEvents_SinkHelper()
		{
			this.m_dwCookie = 0;

			this.m_onafterprintDelegate = null;
			this.m_onbeforeprintDelegate = null;
			this.m_onbeforeunloadDelegate = null;
			this.m_onscrollDelegate = null;
			this.m_onresizeDelegate = null;
			this.m_onerrorDelegate = null;
			this.m_onblurDelegate = null;
			this.m_onfocusDelegate = null;
			this.m_onhelpDelegate = null;
			this.m_onunloadDelegate = null;
			this.m_onloadDelegate = null;
		}

		public void onafterprint()
		{
			// The null check keeps an unassigned event from throwing NullReferenceException; the
			// handlers below repeat this pattern.
			if (this.m_onafterprintDelegate != null)
				this.m_onafterprintDelegate();
		}

		public void onbeforeprint()
		{
			if (this.m_onbeforeprintDelegate != null)
				this.m_onbeforeprintDelegate();
		}

		public void onbeforeunload()
		{
			if (this.m_onbeforeunloadDelegate != null)
				this.m_onbeforeunloadDelegate();
		}

		public void onscroll()
		{
			if (this.m_onscrollDelegate != null)
				this.m_onscrollDelegate();
		}

		public void onresize()
		{
			if (this.m_onresizeDelegate != null)
				this.m_onresizeDelegate();
		}

		/// <summary>
		/// The three arguments are passed to the delegate unchanged and in the same order.
		/// </summary>
		public void onerror( string @lineNumber, string @message, int @character)
		{
			if (this.m_onerrorDelegate != null)
				this.m_onerrorDelegate( @lineNumber, @message, @character);
		}

		public void onblur()
		{
			if (this.m_onblurDelegate != null)
				this.m_onblurDelegate();
		}

		public void onfocus()
		{
			if (this.m_onfocusDelegate != null)
				this.m_onfocusDelegate();
		}

		public bool onhelp()
		{
			if (this.m_onhelpDelegate != null)
				return this.m_onhelpDelegate();

			// With no delegate set, onhelp returns false, the default for bool.
			return default(bool); 
		}

		public void onunload()
		{
			if (this.m_onunloadDelegate != null)
				this.m_onunloadDelegate();
		}

		public void onload()
		{
			if (this.m_onloadDelegate != null)
				this.m_onloadDelegate();
		}
	}
	#endregion
}
