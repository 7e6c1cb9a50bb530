/*
 * Forwards each frame-site event callback to a matching delegate field, one field per event, so
 * callers can hook only the events they care about. Methods for events that return nothing call
 * their delegate when it is set and otherwise return at once. Methods returning bool yield the
 * delegate's own result, or false when no delegate is set, because && stops before a null field is
 * invoked. The internal constructor clears all handler fields and sets m_dwCookie to zero, so a
 * new instance ignores every event until delegates are assigned. ClassInterfaceType.None stops the
 * runtime from generating a class interface, so COM reaches these methods only through interfaces
 * the class implements.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Elrevia.mshtml
{
	// WARNING! Don't delete or modify the following ClassInterfaceAttribute
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public sealed partial class HTMLFrameSiteEvents_SinkHelper
	{
		/// <summary>
		/// This is the pattern every void method below follows: with m_onloadDelegate null the call
		/// does nothing, otherwise the delegate runs and any exception it throws propagates to
		/// whoever invoked onload.
		/// </summary>
		public void onload()
		{
			if (m_onloadDelegate != null) m_onloadDelegate();
		}

		public void onfocusout()
		{
			if (m_onfocusoutDelegate != null) m_onfocusoutDelegate();
		}

		public void onfocusin()
		{
			if (m_onfocusinDelegate != null) m_onfocusinDelegate();
		}

		public void ondeactivate()
		{
			if (m_ondeactivateDelegate != null) m_ondeactivateDelegate();
		}

		public void onactivate()
		{
			if (m_onactivateDelegate != null) m_onactivateDelegate();
		}

		/// <summary>
		/// This is the pattern every bool method here follows: with no delegate the &amp;&amp;
		/// short-circuits and false comes back without anything being invoked, while a delegate
		/// that returns true makes the result true. The sink adds no logic of its own, so the
		/// returned value is exactly the delegate's.
		/// </summary>
		public bool onmousewheel()
		{
			return m_onmousewheelDelegate != null && m_onmousewheelDelegate();
		}

		public void onmouseleave()
		{
			if (m_onmouseleaveDelegate != null) m_onmouseleaveDelegate();
		}

		public void onmouseenter()
		{
			if (m_onmouseenterDelegate != null) m_onmouseenterDelegate();
		}

		public void onresizeend()
		{
			if (m_onresizeendDelegate != null) m_onresizeendDelegate();
		}

		/// <summary>
		/// In the resize pair only the start event reports a value; onresizeend above returns void,
		/// so a handler attached there cannot pass anything back to the caller.
		/// </summary>
		public bool onresizestart()
		{
			return m_onresizestartDelegate != null && m_onresizestartDelegate();
		}
		
		public void onmoveend()
		{
			if (m_onmoveendDelegate != null) m_onmoveendDelegate();
		}
		
		/// <summary>
		/// The move events split the same way: onmovestart returns the delegate's bool, while
		/// onmove and onmoveend return nothing.
		/// </summary>
		public bool onmovestart()
		{
			return m_onmovestartDelegate != null && m_onmovestartDelegate();
		}
		
		public bool oncontrolselect()
		{
			return m_oncontrolselectDelegate != null && m_oncontrolselectDelegate();
		}
		
		public void onmove()
		{
			if (m_onmoveDelegate != null) m_onmoveDelegate();
		}
		
		/// <summary>
		/// onbeforeactivate and onbeforedeactivate report a value, while their counterparts
		/// onactivate and ondeactivate above do not.
		/// </summary>
		public bool onbeforeactivate()
		{
			return m_onbeforeactivateDelegate != null && m_onbeforeactivateDelegate();
		}
		
		public bool onbeforedeactivate()
		{
			return m_onbeforedeactivateDelegate != null && m_onbeforedeactivateDelegate();
		}
		
		public void onpage()
		{
			if (m_onpageDelegate != null) m_onpageDelegate();
		}
		
		public void onlayoutcomplete()
		{
			if (m_onlayoutcompleteDelegate != null) m_onlayoutcompleteDelegate();
		}
		
		public void onbeforeeditfocus()
		{
			if (m_onbeforeeditfocusDelegate != null) m_onbeforeeditfocusDelegate();
		}
		
		public void onreadystatechange()
		{
			if (m_onreadystatechangeDelegate != null) m_onreadystatechangeDelegate();
		}
		
		public void oncellchange()
		{
			if (m_oncellchangeDelegate != null) m_oncellchangeDelegate();
		}
		
		public void onrowsinserted()
		{
			if (m_onrowsinsertedDelegate != null) m_onrowsinsertedDelegate();
		}
		
		public void onrowsdelete()
		{
			if (m_onrowsdeleteDelegate != null) m_onrowsdeleteDelegate();
		}
		
		public bool oncontextmenu()
		{
			return m_oncontextmenuDelegate != null && m_oncontextmenuDelegate();
		}
		
		/// <summary>
		/// The clipboard events come in before/after pairs, and both members of each pair return
		/// bool, unlike the activate, move and update pairs. An unset delegate for any of them
		/// yields false.
		/// </summary>
		public bool onpaste()
		{
			return m_onpasteDelegate != null && m_onpasteDelegate();
		}
		
		public bool onbeforepaste()
		{
			return m_onbeforepasteDelegate != null && m_onbeforepasteDelegate();
		}
		
		public bool oncopy()
		{
			return m_oncopyDelegate != null && m_oncopyDelegate();
		}
		
		public bool onbeforecopy()
		{
			return m_onbeforecopyDelegate != null && m_onbeforecopyDelegate();
		}
		
		public bool oncut()
		{
			return m_oncutDelegate != null && m_oncutDelegate();
		}
		
		public bool onbeforecut()
		{
			return m_onbeforecutDelegate != null && m_onbeforecutDelegate();
		}
		
		/// <summary>
		/// In the drag group, ondrop, ondragover, ondragenter and ondrag return bool, while
		/// ondragleave and ondragend return void, so only the former can hand a value back.
		/// </summary>
		public bool ondrop()
		{
			return m_ondropDelegate != null && m_ondropDelegate();
		}
		
		public void ondragleave()
		{
			if (m_ondragleaveDelegate != null) m_ondragleaveDelegate();
		}
		
		public bool ondragover()
		{
			return m_ondragoverDelegate != null && m_ondragoverDelegate();
		}
		
		public bool ondragenter()
		{
			return m_ondragenterDelegate != null && m_ondragenterDelegate();
		}
		
		public void ondragend()
		{
			if (m_ondragendDelegate != null) m_ondragendDelegate();
		}
		
		public bool ondrag()
		{
			return m_ondragDelegate != null && m_ondragDelegate();
		}
		
		public void onresize()
		{
			if (m_onresizeDelegate != null) m_onresizeDelegate();
		}
		
		public void onblur()
		{
			if (m_onblurDelegate != null) m_onblurDelegate();
		}
		
		public void onfocus()
		{
			if (m_onfocusDelegate != null) m_onfocusDelegate();
		}
		
		public void onscroll()
		{
			if (m_onscrollDelegate != null) m_onscrollDelegate();
		}
		
		public void onpropertychange()
		{
			if (m_onpropertychangeDelegate != null) m_onpropertychangeDelegate();
		}
		
		public void onlosecapture()
		{
			if (m_onlosecaptureDelegate != null) m_onlosecaptureDelegate();
		}
		
		public void ondatasetcomplete()
		{
			if (m_ondatasetcompleteDelegate != null) m_ondatasetcompleteDelegate();
		}
		
		public void ondataavailable()
		{
			if (m_ondataavailableDelegate != null) m_ondataavailableDelegate();
		}
		
		public void ondatasetchanged()
		{
			if (m_ondatasetchangedDelegate != null) m_ondatasetchangedDelegate();
		}
		
		public void onrowenter()
		{
			if (m_onrowenterDelegate != null) m_onrowenterDelegate();
		}
		
		/// <summary>
		/// Among the row and update events, onrowexit, onerrorupdate and onbeforeupdate return the
		/// delegate's bool, while onrowenter and onafterupdate do not.
		/// </summary>
		public bool onrowexit()
		{
			return m_onrowexitDelegate != null && m_onrowexitDelegate();
		}
		
		public bool onerrorupdate()
		{
			return m_onerrorupdateDelegate != null && m_onerrorupdateDelegate();
		}
		
		public void onafterupdate()
		{
			if (m_onafterupdateDelegate != null) m_onafterupdateDelegate();
		}
		
		public bool onbeforeupdate()
		{
			return m_onbeforeupdateDelegate != null && m_onbeforeupdateDelegate();
		}
		
		/// <summary>
		/// ondragstart sits apart from the other drag methods but follows the same bool pattern: it
		/// returns false when m_ondragstartDelegate is null.
		/// </summary>
		public bool ondragstart()
		{
			return m_ondragstartDelegate != null && m_ondragstartDelegate();
		}
		
		public void onfilterchange()
		{
			if (m_onfilterchangeDelegate != null) m_onfilterchangeDelegate();
		}
		
		public bool onselectstart()
		{
			return m_onselectstartDelegate != null && m_onselectstartDelegate();
		}
		
		public void onmouseup()
		{
			if (m_onmouseupDelegate != null) m_onmouseupDelegate();
		}
		
		public void onmousedown()
		{
			if (m_onmousedownDelegate != null) m_onmousedownDelegate();
		}
		
		public void onmousemove()
		{
			if (m_onmousemoveDelegate != null) m_onmousemoveDelegate();
		}
		
		public void onmouseover()
		{
			if (m_onmouseoverDelegate != null) m_onmouseoverDelegate();
		}
		
		public void onmouseout()
		{
			if (m_onmouseoutDelegate != null) m_onmouseoutDelegate();
		}
		
		public void onkeyup()
		{
			if (m_onkeyupDelegate != null) m_onkeyupDelegate();
		}
		
		public void onkeydown()
		{
			if (m_onkeydownDelegate != null) m_onkeydownDelegate();
		}
		
		/// <summary>
		/// Among the keyboard events only onkeypress yields a value, and onkeyup and onkeydown just
		/// run their delegate. The mouse events below split the same way: up, down, move, over and
		/// out return void, while ondblclick and onclick return bool.
		/// </summary>
		public bool onkeypress()
		{
			return m_onkeypressDelegate != null && m_onkeypressDelegate();
		}
		
		public bool ondblclick()
		{
			return m_ondblclickDelegate != null && m_ondblclickDelegate();
		}
		
		public bool onclick()
		{
			return m_onclickDelegate != null && m_onclickDelegate();
		}
		
		/// <summary>
		/// onhelp, like every other event method, needs no setup beyond assigning m_onhelpDelegate,
		/// and an unset field means it returns false.
		/// </summary>
		public bool onhelp()
		{
			return m_onhelpDelegate != null && m_onhelpDelegate();
		}

		/// <summary>
		/// Being internal, only code in the same assembly can construct a sink.
		/// </summary>
		internal HTMLFrameSiteEvents_SinkHelper()
		{
			// m_dwCookie starts at zero, and none of the event methods above read or change it.
			m_dwCookie = 0;

			// Every delegate starts null, which sends each event method down its no-op or
			// return-false path until a handler is stored in its field.
			m_onloadDelegate = null;
			m_onfocusoutDelegate = null;
			m_onfocusinDelegate = null;
			m_ondeactivateDelegate = null;
			m_onactivateDelegate = null;
			m_onmousewheelDelegate = null;
			m_onmouseleaveDelegate = null;
			m_onmouseenterDelegate = null;
			m_onresizeendDelegate = null;
			m_onresizestartDelegate = null;
			m_onmoveendDelegate = null;
			m_onmovestartDelegate = null;
			m_oncontrolselectDelegate = null;
			m_onmoveDelegate = null;
			m_onbeforeactivateDelegate = null;
			m_onbeforedeactivateDelegate = null;
			m_onpageDelegate = null;
			m_onlayoutcompleteDelegate = null;
			m_onbeforeeditfocusDelegate = null;
			m_onreadystatechangeDelegate = null;
			m_oncellchangeDelegate = null;
			m_onrowsinsertedDelegate = null;
			m_onrowsdeleteDelegate = null;
			m_oncontextmenuDelegate = null;
			m_onpasteDelegate = null;
			m_onbeforepasteDelegate = null;
			m_oncopyDelegate = null;
			m_onbeforecopyDelegate = null;
			m_oncutDelegate = null;
			m_onbeforecutDelegate = null;
			m_ondropDelegate = null;
			m_ondragleaveDelegate = null;
			m_ondragoverDelegate = null;
			m_ondragenterDelegate = null;
			m_ondragendDelegate = null;
			m_ondragDelegate = null;
			m_onresizeDelegate = null;
			m_onblurDelegate = null;
			m_onfocusDelegate = null;
			m_onscrollDelegate = null;
			m_onpropertychangeDelegate = null;
			m_onlosecaptureDelegate = null;
			m_ondatasetcompleteDelegate = null;
			m_ondataavailableDelegate = null;
			m_ondatasetchangedDelegate = null;
			m_onrowenterDelegate = null;
			m_onrowexitDelegate = null;
			m_onerrorupdateDelegate = null;
			m_onafterupdateDelegate = null;
			m_onbeforeupdateDelegate = null;
			m_ondragstartDelegate = null;
			m_onfilterchangeDelegate = null;
			m_onselectstartDelegate = null;
			m_onmouseupDelegate = null;
			m_onmousedownDelegate = null;
			m_onmousemoveDelegate = null;
			m_onmouseoverDelegate = null;
			m_onmouseoutDelegate = null;
			m_onkeyupDelegate = null;
			m_onkeydownDelegate = null;
			m_onkeypressDelegate = null;
			m_ondblclickDelegate = null;
			m_onclickDelegate = null;
			m_onhelpDelegate = null;
		}
	}
}
