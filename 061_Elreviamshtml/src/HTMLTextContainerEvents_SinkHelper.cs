/*
 * Routes HTML text container events to per-event delegates: each event method checks its own
 * delegate field and calls it if one is set. The events come in two shapes. Methods returning void
 * only invoke the delegate, so an unset delegate makes the event do nothing. Methods returning
 * bool pass the delegate's result back to their caller, and give false when no delegate is set.
 * The internal constructor starts every delegate field at null and the cookie field at zero, so no
 * event reaches a handler until code in this assembly assigns one.
 */
using System.Runtime.InteropServices;

namespace Elrevia.mshtml
{
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLTextContainerEvents_SinkHelper : HTMLTextContainerEvents
	{
		#region HTMLTextContainerEvents Members

		/// <summary>
		/// Every void event method below has this shape: a null test on its matching field, then
		/// one invocation with no arguments and nothing returned.
		/// </summary>
		public void onselect()
		{
			// Without this test an event with no handler would throw a NullReferenceException on
			// the call; with it, such an event passes silently.
			if (m_onselectDelegate != null)
				m_onselectDelegate();
		}

		public void onchange()
		{
			if (m_onchangeDelegate != null)
				m_onchangeDelegate();
		}

		public void onfocusout()
		{
			if (m_onfocusoutDelegate != null)
				m_onfocusoutDelegate();
		}

		public void onfocusin()
		{
			if (m_onfocusinDelegate != null)
				m_onfocusinDelegate();
		}

		public void ondeactivate()
		{
			if (m_ondeactivateDelegate != null)
				m_ondeactivateDelegate();
		}

		public void onactivate()
		{
			if (m_onactivateDelegate != null)
				m_onactivateDelegate();
		}

		/// <summary>
		/// Every bool event method below has this shape, so the value each returns is set entirely
		/// by its delegate, or is false when none is set.
		/// </summary>
		public bool onmousewheel()
		{
			// The && short-circuits. When the field is null the delegate is never called and the
			// result is false. When it is set, the handler's own true or false comes back
			// unchanged. For example, with no onmousewheel handler assigned this returns false,
			// and with a handler returning true it returns true.
			return (m_onmousewheelDelegate != null) && m_onmousewheelDelegate();
		}

		public void onmouseleave()
		{
			if (m_onmouseleaveDelegate != null)
				m_onmouseleaveDelegate();
		}

		public void onmouseenter()
		{
			if (m_onmouseenterDelegate != null)
				m_onmouseenterDelegate();
		}

		public void onresizeend()
		{
			if (m_onresizeendDelegate != null)
				m_onresizeendDelegate();
		}

		/// <summary>
		/// Of the resize events only this start event returns bool; onresizeend and onresize are
		/// void, so their handlers cannot pass a result back.
		/// </summary>
		public bool onresizestart()
		{
			return (m_onresizestartDelegate != null) && m_onresizestartDelegate();
		}

		public void onmoveend()
		{
			if (m_onmoveendDelegate != null)
				m_onmoveendDelegate();
		}

		/// <summary>
		/// As with resizing, only the start of a move returns a bool result; onmove and onmoveend
		/// do not.
		/// </summary>
		public bool onmovestart()
		{
			return (m_onmovestartDelegate != null) && m_onmovestartDelegate();
		}

		public bool oncontrolselect()
		{
			return (m_oncontrolselectDelegate != null) && m_oncontrolselectDelegate();
		}

		public void onmove()
		{
			if (m_onmoveDelegate != null)
				m_onmoveDelegate();
		}

		/// <summary>
		/// Of the activation events only the before-forms return bool; onactivate and ondeactivate
		/// are void.
		/// </summary>
		public bool onbeforeactivate()
		{
			return (m_onbeforeactivateDelegate != null) && m_onbeforeactivateDelegate();
		}

		public bool onbeforedeactivate()
		{
			return (m_onbeforedeactivateDelegate != null) && m_onbeforedeactivateDelegate();
		}

		public void onpage()
		{
			if (m_onpageDelegate != null)
				m_onpageDelegate();
		}

		public void onlayoutcomplete()
		{
			if (m_onlayoutcompleteDelegate != null)
				m_onlayoutcompleteDelegate();
		}

		public void onbeforeeditfocus()
		{
			if (m_onbeforeeditfocusDelegate != null)
				m_onbeforeeditfocusDelegate();
		}

		public void onreadystatechange()
		{
			if (m_onreadystatechangeDelegate != null)
				m_onreadystatechangeDelegate();
		}

		public void oncellchange()
		{
			if (m_oncellchangeDelegate != null)
				m_oncellchangeDelegate();
		}

		public void onrowsinserted()
		{
			if (m_onrowsinsertedDelegate != null)
				m_onrowsinsertedDelegate();
		}

		public void onrowsdelete()
		{
			if (m_onrowsdeleteDelegate != null)
				m_onrowsdeleteDelegate();
		}

		/// <summary>
		/// From here through onbeforecut, the context menu and all clipboard events, both
		/// before-forms and the actions themselves, return bool.
		/// </summary>
		public bool oncontextmenu()
		{
			return (m_oncontextmenuDelegate != null) && m_oncontextmenuDelegate();
		}

		public bool onpaste()
		{
			return (m_onpasteDelegate != null) && m_onpasteDelegate();
		}

		public bool onbeforepaste()
		{
			return (m_onbeforepasteDelegate != null) && m_onbeforepasteDelegate();
		}

		public bool oncopy()
		{
			return (m_oncopyDelegate != null) && m_oncopyDelegate();
		}

		public bool onbeforecopy()
		{
			return (m_onbeforecopyDelegate != null) && m_onbeforecopyDelegate();
		}

		public bool oncut()
		{
			return (m_oncutDelegate != null) && m_oncutDelegate();
		}

		public bool onbeforecut()
		{
			return (m_onbeforecutDelegate != null) && m_onbeforecutDelegate();
		}

		public bool ondrop()
		{
			return (m_ondropDelegate != null) && m_ondropDelegate();
		}

		/// <summary>
		/// The drag events are mixed: ondragleave and ondragend are void, while ondragover,
		/// ondragenter, ondrop, ondrag and ondragstart return bool.
		/// </summary>
		public void ondragleave()
		{
			if (m_ondragleaveDelegate != null)
				m_ondragleaveDelegate();
		}

		public bool ondragover()
		{
			return (m_ondragoverDelegate != null) && m_ondragoverDelegate();
		}

		public bool ondragenter()
		{
			return (m_ondragenterDelegate != null) && m_ondragenterDelegate();
		}

		public void ondragend()
		{
			if (m_ondragendDelegate != null)
				m_ondragendDelegate();
		}

		public bool ondrag()
		{
			return (m_ondragDelegate != null) && m_ondragDelegate();
		}

		public void onresize()
		{
			if (m_onresizeDelegate != null)
				m_onresizeDelegate();
		}

		public void onblur()
		{
			if (m_onblurDelegate != null)
				m_onblurDelegate();
		}

		public void onfocus()
		{
			if (m_onfocusDelegate != null)
				m_onfocusDelegate();
		}

		public void onscroll()
		{
			if (m_onscrollDelegate != null)
				m_onscrollDelegate();
		}

		public void onpropertychange()
		{
			if (m_onpropertychangeDelegate != null)
				m_onpropertychangeDelegate();
		}

		public void onlosecapture()
		{
			if (m_onlosecaptureDelegate != null)
				m_onlosecaptureDelegate();
		}

		public void ondatasetcomplete()
		{
			if (m_ondatasetcompleteDelegate != null)
				m_ondatasetcompleteDelegate();
		}

		public void ondataavailable()
		{
			if (m_ondataavailableDelegate != null)
				m_ondataavailableDelegate();
		}

		public void ondatasetchanged()
		{
			if (m_ondatasetchangedDelegate != null)
				m_ondatasetchangedDelegate();
		}

		public void onrowenter()
		{
			if (m_onrowenterDelegate != null)
				m_onrowenterDelegate();
		}

		/// <summary>
		/// Among the row and update events, onrowexit, onerrorupdate and onbeforeupdate return
		/// bool, while onrowenter and onafterupdate are void.
		/// </summary>
		public bool onrowexit()
		{
			return (m_onrowexitDelegate != null) && m_onrowexitDelegate();
		}

		public bool onerrorupdate()
		{
			return (m_onerrorupdateDelegate != null) && m_onerrorupdateDelegate();
		}

		public void onafterupdate()
		{
			if (m_onafterupdateDelegate != null)
				m_onafterupdateDelegate();
		}

		public bool onbeforeupdate()
		{
			return (m_onbeforeupdateDelegate != null) && m_onbeforeupdateDelegate();
		}

		public bool ondragstart()
		{
			return (m_ondragstartDelegate != null) && m_ondragstartDelegate();
		}

		public void onfilterchange()
		{
			if (m_onfilterchangeDelegate != null)
				m_onfilterchangeDelegate();
		}

		public bool onselectstart()
		{
			return (m_onselectstartDelegate != null) && m_onselectstartDelegate();
		}

		/// <summary>
		/// The button and movement mouse events are void; of the mouse events only onmousewheel
		/// returns bool.
		/// </summary>
		public void onmouseup()
		{
			if (m_onmouseupDelegate != null)
				m_onmouseupDelegate();
		}

		public void onmousedown()
		{
			if (m_onmousedownDelegate != null)
				m_onmousedownDelegate();
		}

		public void onmousemove()
		{
			if (m_onmousemoveDelegate != null)
				m_onmousemoveDelegate();
		}

		public void onmouseover()
		{
			if (m_onmouseoverDelegate != null)
				m_onmouseoverDelegate();
		}

		public void onmouseout()
		{
			if (m_onmouseoutDelegate != null)
				m_onmouseoutDelegate();
		}

		/// <summary>
		/// The key events are mixed: onkeyup and onkeydown are void, while onkeypress returns bool.
		/// </summary>
		public void onkeyup()
		{
			if (m_onkeyupDelegate != null)
				m_onkeyupDelegate();
		}

		public void onkeydown()
		{
			if (m_onkeydownDelegate != null)
				m_onkeydownDelegate();
		}

		public bool onkeypress()
		{
			return (m_onkeypressDelegate != null) && m_onkeypressDelegate();
		}

		public bool ondblclick()
		{
			return (m_ondblclickDelegate != null) && m_ondblclickDelegate();
		}

		/// <summary>
		/// The click and help events both return bool, like ondblclick.
		/// </summary>
		public bool onclick()
		{
			return (m_onclickDelegate != null) && m_onclickDelegate();
		}

		public bool onhelp()
		{
			return (m_onhelpDelegate != null) && m_onhelpDelegate();
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Being internal, the sink can only be created by code in this assembly. These assignments
		/// give the same values a new object's fields already hold, so each handler starts out
		/// unset.
		/// </summary>
		internal HTMLTextContainerEvents_SinkHelper()
		{
			// Zero is the cookie's starting value; none of the event methods read or change it.
			m_dwCookie = 0;
			// From here on each delegate field is set to null, one per event method above. Until a
			// handler is assigned, every void event does nothing and every bool event returns
			// false.
			m_onselectDelegate = null;
			m_onchangeDelegate = null;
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
			// A field left out of this list would still start as null, because C# sets reference
			// fields to null before the constructor body runs.
			m_onhelpDelegate = null;
		}

		#endregion
	}
}
