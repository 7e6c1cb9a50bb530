/*
 * Forwards MSHTML frame-site events, each carried as an IHTMLEventObj, to optional handler
 * delegates kept in one field per event. Each public method checks its own delegate field and,
 * when it is set, invokes it with the same event object. Void methods do nothing when no handler
 * is attached. Bool methods answer false in that case and otherwise return whatever the handler
 * returns. The ClassInterfaceType.None attribute stops COM from generating a class interface, and
 * the internal constructor starts the sink with every handler field null and m_dwCookie at zero.
 */
namespace Elrevia.mshtml
{
	using System.Runtime.InteropServices;

	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLFrameSiteEvents2_SinkHelper
	{
		/// <summary>
		/// When no handler is attached the call returns without effect, because the null check
		/// skips the invocation and so avoids a NullReferenceException on an empty field.
		/// </summary>
		public void onload(IHTMLEventObj a)
		{
			if (m_onloadDelegate != null)
				m_onloadDelegate(a);
			return;
		}

		/// <summary>
		/// Boolean handlers report their result straight back to the caller, and the answer is
		/// false when no handler is attached.
		/// </summary>
		public bool onmousewheel(IHTMLEventObj a)
		{
			// The && short-circuits, so the delegate is never invoked while its field is null. For
			// example, an unset field yields false, and a handler that returns true yields true.
			return (m_onmousewheelDelegate != null) && m_onmousewheelDelegate(a);
		}

		/// <summary>
		/// This end notification returns nothing, unlike onresizestart below, so a handler here
		/// cannot hand a value back to the caller.
		/// </summary>
		public void onresizeend(IHTMLEventObj a)
		{
			if (m_onresizeendDelegate != null)
				m_onresizeendDelegate(a);
			return;
		}

		/// <summary>
		/// This uses the same null-then-invoke pattern as onmousewheel. The start notifications for
		/// resize and move carry a bool result, while their end counterparts are void.
		/// </summary>
		public bool onresizestart(IHTMLEventObj a)
		{
			return (m_onresizestartDelegate != null) && m_onresizestartDelegate(a);
		}

		public void onmoveend(IHTMLEventObj a)
		{
			if (m_onmoveendDelegate != null)
				m_onmoveendDelegate(a);
			return;
		}

		public bool onmovestart(IHTMLEventObj a)
		{
			return (m_onmovestartDelegate != null) && m_onmovestartDelegate(a);
		}

		public bool oncontrolselect(IHTMLEventObj a)
		{
			return (m_oncontrolselectDelegate != null) && m_oncontrolselectDelegate(a);
		}

		public void onmove(IHTMLEventObj a)
		{
			if (m_onmoveDelegate != null)
				m_onmoveDelegate(a);
			return;
		}

		public void onfocusout(IHTMLEventObj a)
		{
			if (m_onfocusoutDelegate != null)
				m_onfocusoutDelegate(a);
			return;
		}

		public void onfocusin(IHTMLEventObj a)
		{
			if (m_onfocusinDelegate != null)
				m_onfocusinDelegate(a);
			return;
		}

		/// <summary>
		/// onbeforeactivate and onbeforedeactivate return the handler's bool, while onactivate and
		/// ondeactivate further down are void, so only the "before" forms can give a value back.
		/// </summary>
		public bool onbeforeactivate(IHTMLEventObj a)
		{
			return (m_onbeforeactivateDelegate != null) && m_onbeforeactivateDelegate(a);
		}

		public bool onbeforedeactivate(IHTMLEventObj a)
		{
			return (m_onbeforedeactivateDelegate != null) && m_onbeforedeactivateDelegate(a);
		}

		public void ondeactivate(IHTMLEventObj a)
		{
			if (m_ondeactivateDelegate != null)
				m_ondeactivateDelegate(a);
			return;
		}

		public void onactivate(IHTMLEventObj a)
		{
			if (m_onactivateDelegate != null)
				m_onactivateDelegate(a);
			return;
		}

		public void onmouseleave(IHTMLEventObj a)
		{
			if (m_onmouseleaveDelegate != null)
				m_onmouseleaveDelegate(a);
			return;
		}

		public void onmouseenter(IHTMLEventObj a)
		{
			if (m_onmouseenterDelegate != null)
				m_onmouseenterDelegate(a);
			return;
		}

		public void onpage(IHTMLEventObj a)
		{
			if (m_onpageDelegate != null)
				m_onpageDelegate(a);
			return;
		}

		public void onlayoutcomplete(IHTMLEventObj a)
		{
			if (m_onlayoutcompleteDelegate != null)
				m_onlayoutcompleteDelegate(a);
			return;
		}

		public void onreadystatechange(IHTMLEventObj a)
		{
			if (m_onreadystatechangeDelegate != null)
				m_onreadystatechangeDelegate(a);
			return;
		}

		public void oncellchange(IHTMLEventObj a)
		{
			if (m_oncellchangeDelegate != null)
				m_oncellchangeDelegate(a);
			return;
		}

		public void onrowsinserted(IHTMLEventObj a)
		{
			if (m_onrowsinsertedDelegate != null)
				m_onrowsinsertedDelegate(a);
			return;
		}

		public void onrowsdelete(IHTMLEventObj a)
		{
			if (m_onrowsdeleteDelegate != null)
				m_onrowsdeleteDelegate(a);
			return;
		}

		/// <summary>
		/// In the clipboard group (contextmenu, paste, copy, cut and their "before" forms), each
		/// method returns its handler's bool, or false when the field is empty.
		/// </summary>
		public bool oncontextmenu(IHTMLEventObj a)
		{
			return (m_oncontextmenuDelegate != null) && m_oncontextmenuDelegate(a);
		}

		public bool onpaste(IHTMLEventObj a)
		{
			return (m_onpasteDelegate != null) && m_onpasteDelegate(a);
		}

		public bool onbeforepaste(IHTMLEventObj a)
		{
			return (m_onbeforepasteDelegate != null) && m_onbeforepasteDelegate(a);
		}

		public bool oncopy(IHTMLEventObj a)
		{
			return (m_oncopyDelegate != null) && m_oncopyDelegate(a);
		}

		public bool onbeforecopy(IHTMLEventObj a)
		{
			return (m_onbeforecopyDelegate != null) && m_onbeforecopyDelegate(a);
		}

		public bool oncut(IHTMLEventObj a)
		{
			return (m_oncutDelegate != null) && m_oncutDelegate(a);
		}

		public bool onbeforecut(IHTMLEventObj a)
		{
			return (m_onbeforecutDelegate != null) && m_onbeforecutDelegate(a);
		}

		/// <summary>
		/// Among the drag events, ondrop, ondragover, ondragenter, ondrag and ondragstart return
		/// bool, while ondragleave and ondragend are void.
		/// </summary>
		public bool ondrop(IHTMLEventObj a)
		{
			return (m_ondropDelegate != null) && m_ondropDelegate(a);
		}

		public void ondragleave(IHTMLEventObj a)
		{
			if (m_ondragleaveDelegate != null)
				m_ondragleaveDelegate(a);
			return;
		}

		public bool ondragover(IHTMLEventObj a)
		{
			return (m_ondragoverDelegate != null) && m_ondragoverDelegate(a);
		}

		public bool ondragenter(IHTMLEventObj a)
		{
			return (m_ondragenterDelegate != null) && m_ondragenterDelegate(a);
		}

		public void ondragend(IHTMLEventObj a)
		{
			if (m_ondragendDelegate != null)
				m_ondragendDelegate(a);
			return;
		}

		public bool ondrag(IHTMLEventObj a)
		{
			return (m_ondragDelegate != null) && m_ondragDelegate(a);
		}

		public void onresize(IHTMLEventObj a)
		{
			if (m_onresizeDelegate != null)
				m_onresizeDelegate(a);
			return;
		}

		public void onblur(IHTMLEventObj a)
		{
			if (m_onblurDelegate != null)
				m_onblurDelegate(a);
			return;
		}

		public void onfocus(IHTMLEventObj a)
		{
			if (m_onfocusDelegate != null)
				m_onfocusDelegate(a);
			return;
		}

		public void onscroll(IHTMLEventObj a)
		{
			if (m_onscrollDelegate != null)
				m_onscrollDelegate(a);
			return;
		}

		public void onpropertychange(IHTMLEventObj a)
		{
			if (m_onpropertychangeDelegate != null)
				m_onpropertychangeDelegate(a);
			return;
		}

		public void onlosecapture(IHTMLEventObj a)
		{
			if (m_onlosecaptureDelegate != null)
				m_onlosecaptureDelegate(a);
			return;
		}

		public void ondatasetcomplete(IHTMLEventObj a)
		{
			if (m_ondatasetcompleteDelegate != null)
				m_ondatasetcompleteDelegate(a);
			return;
		}

		public void ondataavailable(IHTMLEventObj a)
		{
			if (m_ondataavailableDelegate != null)
				m_ondataavailableDelegate(a);
			return;
		}

		public void ondatasetchanged(IHTMLEventObj a)
		{
			if (m_ondatasetchangedDelegate != null)
				m_ondatasetchangedDelegate(a);
			return;
		}

		public void onrowenter(IHTMLEventObj a)
		{
			if (m_onrowenterDelegate != null)
				m_onrowenterDelegate(a);
			return;
		}

		/// <summary>
		/// onrowexit, onerrorupdate and onbeforeupdate return bool, while onrowenter and
		/// onafterupdate beside them are void and discard nothing because their handlers return
		/// nothing.
		/// </summary>
		public bool onrowexit(IHTMLEventObj a)
		{
			return (m_onrowexitDelegate != null) && m_onrowexitDelegate(a);
		}

		public bool onerrorupdate(IHTMLEventObj a)
		{
			return (m_onerrorupdateDelegate != null) && m_onerrorupdateDelegate(a);
		}

		public void onafterupdate(IHTMLEventObj a)
		{
			if (m_onafterupdateDelegate != null)
				m_onafterupdateDelegate(a);
			return;
		}

		public bool onbeforeupdate(IHTMLEventObj a)
		{
			return (m_onbeforeupdateDelegate != null) && m_onbeforeupdateDelegate(a);
		}

		public bool ondragstart(IHTMLEventObj a)
		{
			return (m_ondragstartDelegate != null) && m_ondragstartDelegate(a);
		}

		public void onfilterchange(IHTMLEventObj a)
		{
			if (m_onfilterchangeDelegate != null)
				m_onfilterchangeDelegate(a);
			return;
		}

		/// <summary>
		/// onselectstart returns its handler's bool, whereas onfilterchange just above is void.
		/// </summary>
		public bool onselectstart(IHTMLEventObj a)
		{
			return (m_onselectstartDelegate != null) && m_onselectstartDelegate(a);
		}

		public void onmouseup(IHTMLEventObj a)
		{
			if (m_onmouseupDelegate != null)
				m_onmouseupDelegate(a);
			return;
		}

		public void onmousedown(IHTMLEventObj a)
		{
			if (m_onmousedownDelegate != null)
				m_onmousedownDelegate(a);
			return;
		}

		public void onmousemove(IHTMLEventObj a)
		{
			if (m_onmousemoveDelegate != null)
				m_onmousemoveDelegate(a);
			return;
		}

		public void onmouseover(IHTMLEventObj a)
		{
			if (m_onmouseoverDelegate != null)
				m_onmouseoverDelegate(a);
			return;
		}

		public void onmouseout(IHTMLEventObj a)
		{
			if (m_onmouseoutDelegate != null)
				m_onmouseoutDelegate(a);
			return;
		}

		public void onkeyup(IHTMLEventObj a)
		{
			if (m_onkeyupDelegate != null)
				m_onkeyupDelegate(a);
			return;
		}

		public void onkeydown(IHTMLEventObj a)
		{
			if (m_onkeydownDelegate != null)
				m_onkeydownDelegate(a);
			return;
		}

		/// <summary>
		/// onkeypress returns the handler's bool, but onkeyup and onkeydown above are void, so
		/// among the key events only the keypress handler's result reaches the caller.
		/// </summary>
		public bool onkeypress(IHTMLEventObj a)
		{
			return (m_onkeypressDelegate != null) && m_onkeypressDelegate(a);
		}

		public bool ondblclick(IHTMLEventObj a)
		{
			return (m_ondblclickDelegate != null) && m_ondblclickDelegate(a);
		}

		/// <summary>
		/// With m_onclickDelegate null the result is false. After a handler that returns true is
		/// assigned, the same call returns true, and the handler receives the identical event
		/// object.
		/// </summary>
		public bool onclick(IHTMLEventObj a)
		{
			return (m_onclickDelegate != null) && m_onclickDelegate(a);
		}

		/// <summary>
		/// onhelp follows the bool form: it returns false without a handler and the handler's
		/// answer otherwise.
		/// </summary>
		public bool onhelp(IHTMLEventObj a)
		{
			return (m_onhelpDelegate != null) && m_onhelpDelegate(a);
		}

		/// <summary>
		/// The constructor is internal, so only code inside this assembly can create the sink.
		/// </summary>
		internal HTMLFrameSiteEvents2_SinkHelper()
		{
			// m_dwCookie starts at zero here.
			m_dwCookie = 0;
			// Clearing each delegate field leaves the sink inert. Until a field is assigned, the
			// matching void method does nothing and the matching bool method returns false.
			m_onloadDelegate = null;
			m_onmousewheelDelegate = null;
			m_onresizeendDelegate = null;
			m_onresizestartDelegate = null;
			m_onmoveendDelegate = null;
			m_onmovestartDelegate = null;
			m_oncontrolselectDelegate = null;
			m_onmoveDelegate = null;
			m_onfocusoutDelegate = null;
			m_onfocusinDelegate = null;
			m_onbeforeactivateDelegate = null;
			m_onbeforedeactivateDelegate = null;
			m_ondeactivateDelegate = null;
			m_onactivateDelegate = null;
			m_onmouseleaveDelegate = null;
			m_onmouseenterDelegate = null;
			m_onpageDelegate = null;
			m_onlayoutcompleteDelegate = null;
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
			// This clears the last handler; every event method above has its own field set to null
			// in this block, in the same order as the methods.
			m_onhelpDelegate = null;
		}
	}
}
