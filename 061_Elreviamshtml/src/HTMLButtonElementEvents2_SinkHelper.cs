/*
 * Receives HTMLButtonElementEvents2 notifications in one object and relays each one to its own
 * delegate field, so a caller can handle single events without implementing the whole interface.
 * Each interface method reads only its matching m_on…Delegate field. When that field is null the
 * call does nothing; when it is set, the IHTMLEventObj argument is passed on unchanged. Methods
 * declared bool return the delegate's result, or false when no delegate is set. The
 * ClassInterface(None) attribute means COM sees only the implemented interface, not a generated
 * class interface.
 */
namespace Elrevia.mshtml
{
	using System.Runtime.InteropServices;

	[ ClassInterface(ClassInterfaceType.None) ]
	public sealed partial class HTMLButtonElementEvents2_SinkHelper: HTMLButtonElementEvents2
	{
		/// <summary>
		/// The delegate's return value goes back to the caller as it is, with no change or
		/// combination. If the field holds a multicast delegate, C# returns the result of the last
		/// delegate in its invocation list.
		/// </summary>
		public bool onmousewheel(IHTMLEventObj a)
		{
			// The null test is the only guard in each method, so an unset field never throws here
			// and the argument is never inspected.
			if ( m_onmousewheelDelegate != null )
				return m_onmousewheelDelegate(a);
			// This is the fallback when nothing is subscribed. For example, onmousewheel with a
			// null field returns false without reading a.
			return false;
		}

		/// <summary>
		/// In the void methods, the delegate's side effects are the whole result. With a null
		/// field, the call returns at once.
		/// </summary>
		public void onresizeend(IHTMLEventObj a)
		{
			if ( m_onresizeendDelegate != null )
				m_onresizeendDelegate(a);
		}

		/// <summary>
		/// The resize pair is split: this start method returns bool, while onresizeend is void.
		/// Only the start call can hand a value back.
		/// </summary>
		public bool onresizestart(IHTMLEventObj a)
		{
			if ( m_onresizestartDelegate != null )
				return m_onresizestartDelegate(a);
			return false;
		}

		/// <summary>
		/// The move events follow the same split as resize: onmoveend and onmove are void, and
		/// onmovestart returns bool.
		/// </summary>
		public void onmoveend(IHTMLEventObj a)
		{
			if ( m_onmoveendDelegate != null )
				m_onmoveendDelegate(a);
		}

		public bool onmovestart(IHTMLEventObj a)
		{
			if ( m_onmovestartDelegate != null )
				return m_onmovestartDelegate(a);
			return false;
		}

		/// <summary>
		/// Each method touches only its own field, so setting m_oncontrolselectDelegate has no
		/// effect on any other event.
		/// </summary>
		public bool oncontrolselect(IHTMLEventObj a)
		{
			if ( m_oncontrolselectDelegate != null )
				return m_oncontrolselectDelegate(a);
			return false;
		}

		public void onmove(IHTMLEventObj a)
		{
			if ( m_onmoveDelegate != null )
				m_onmoveDelegate(a);
		}

		/// <summary>
		/// focusout and focusin have separate fields. Setting one leaves the other null, so that
		/// event is ignored.
		/// </summary>
		public void onfocusout(IHTMLEventObj a)
		{
			if ( m_onfocusoutDelegate != null )
				m_onfocusoutDelegate(a);
		}

		public void onfocusin(IHTMLEventObj a)
		{
			if ( m_onfocusinDelegate != null )
				m_onfocusinDelegate(a);
		}

		/// <summary>
		/// The activation events also split by kind. Both before-events return bool, and onactivate
		/// and ondeactivate are void.
		/// </summary>
		public bool onbeforeactivate(IHTMLEventObj a)
		{
			if ( m_onbeforeactivateDelegate != null )
				return m_onbeforeactivateDelegate(a);
			return false;
		}

		public bool onbeforedeactivate(IHTMLEventObj a)
		{
			if ( m_onbeforedeactivateDelegate != null )
				return m_onbeforedeactivateDelegate(a);
			return false;
		}

		public void ondeactivate(IHTMLEventObj a)
		{
			if ( m_ondeactivateDelegate != null )
				m_ondeactivateDelegate(a);
		}

		public void onactivate(IHTMLEventObj a)
		{
			if ( m_onactivateDelegate != null )
				m_onactivateDelegate(a);
		}

		public void onmouseleave(IHTMLEventObj a)
		{
			if ( m_onmouseleaveDelegate != null )
				m_onmouseleaveDelegate(a);
		}

		public void onmouseenter(IHTMLEventObj a)
		{
			if ( m_onmouseenterDelegate != null )
				m_onmouseenterDelegate(a);
		}

		public void onpage(IHTMLEventObj a)
		{
			if ( m_onpageDelegate != null )
				m_onpageDelegate(a);
		}

		public void onlayoutcomplete(IHTMLEventObj a)
		{
			if ( m_onlayoutcompleteDelegate != null )
				m_onlayoutcompleteDelegate(a);
		}

		/// <summary>
		/// Notifications such as readystatechange, layoutcomplete and page are void. Nothing a
		/// handler returns can reach the caller.
		/// </summary>
		public void onreadystatechange(IHTMLEventObj a)
		{
			if ( m_onreadystatechangeDelegate != null )
				m_onreadystatechangeDelegate(a);
		}

		public void oncellchange(IHTMLEventObj a)
		{
			if ( m_oncellchangeDelegate != null )
				m_oncellchangeDelegate(a);
		}

		public void onrowsinserted(IHTMLEventObj a)
		{
			if ( m_onrowsinsertedDelegate != null )
				m_onrowsinsertedDelegate(a);
		}

		public void onrowsdelete(IHTMLEventObj a)
		{
			if ( m_onrowsdeleteDelegate != null )
				m_onrowsdeleteDelegate(a);
		}

		/// <summary>
		/// oncontextmenu returns bool. Without a delegate it reports false, the same default as
		/// every other bool method here.
		/// </summary>
		public bool oncontextmenu(IHTMLEventObj a)
		{
			if ( m_oncontextmenuDelegate != null )
				return m_oncontextmenuDelegate(a);
			return false;
		}

		/// <summary>
		/// All six clipboard methods return bool and default to false: paste, beforepaste, copy,
		/// beforecopy, cut and beforecut.
		/// </summary>
		public bool onpaste(IHTMLEventObj a)
		{
			if ( m_onpasteDelegate != null )
				return m_onpasteDelegate(a);
			return false;
		}

		public bool onbeforepaste(IHTMLEventObj a)
		{
			if ( m_onbeforepasteDelegate != null )
				return m_onbeforepasteDelegate(a);
			return false;
		}

		public bool oncopy(IHTMLEventObj a)
		{
			if ( m_oncopyDelegate != null )
				return m_oncopyDelegate(a);
			return false;
		}

		public bool onbeforecopy(IHTMLEventObj a)
		{
			if ( m_onbeforecopyDelegate != null )
				return m_onbeforecopyDelegate(a);
			return false;
		}

		public bool oncut(IHTMLEventObj a)
		{
			if ( m_oncutDelegate != null )
				return m_oncutDelegate(a);
			return false;
		}

		public bool onbeforecut(IHTMLEventObj a)
		{
			if ( m_onbeforecutDelegate != null )
				return m_onbeforecutDelegate(a);
			return false;
		}

		/// <summary>
		/// Among the drag events, ondragleave and ondragend are void. ondrop, ondragover,
		/// ondragenter, ondrag and ondragstart return bool.
		/// </summary>
		public bool ondrop(IHTMLEventObj a)
		{
			if ( m_ondropDelegate != null )
				return m_ondropDelegate(a);
			return false;
		}

		public void ondragleave(IHTMLEventObj a)
		{
			if ( m_ondragleaveDelegate != null )
				m_ondragleaveDelegate(a);
		}

		public bool ondragover(IHTMLEventObj a)
		{
			if ( m_ondragoverDelegate != null )
				return m_ondragoverDelegate(a);
			return false;
		}

		public bool ondragenter(IHTMLEventObj a)
		{
			if ( m_ondragenterDelegate != null )
				return m_ondragenterDelegate(a);
			return false;
		}

		public void ondragend(IHTMLEventObj a)
		{
			if ( m_ondragendDelegate != null )
				m_ondragendDelegate(a);
		}

		public bool ondrag(IHTMLEventObj a)
		{
			if ( m_ondragDelegate != null )
				return m_ondragDelegate(a);
			return false;
		}

		/// <summary>
		/// The resize, blur, focus, scroll and propertychange notifications are all void
		/// pass-throughs with no return path.
		/// </summary>
		public void onresize(IHTMLEventObj a)
		{
			if ( m_onresizeDelegate != null )
				m_onresizeDelegate(a);
		}

		public void onblur(IHTMLEventObj a)
		{
			if ( m_onblurDelegate != null )
				m_onblurDelegate(a);
		}

		public void onfocus(IHTMLEventObj a)
		{
			if ( m_onfocusDelegate != null )
				m_onfocusDelegate(a);
		}

		public void onscroll(IHTMLEventObj a)
		{
			if ( m_onscrollDelegate != null )
				m_onscrollDelegate(a);
		}

		public void onpropertychange(IHTMLEventObj a)
		{
			if ( m_onpropertychangeDelegate != null )
				m_onpropertychangeDelegate(a);
		}

		public void onlosecapture(IHTMLEventObj a)
		{
			if ( m_onlosecaptureDelegate != null )
				m_onlosecaptureDelegate(a);
		}

		/// <summary>
		/// The dataset notifications (datasetcomplete, dataavailable, datasetchanged) are void and
		/// only forward the event object.
		/// </summary>
		public void ondatasetcomplete(IHTMLEventObj a)
		{
			if ( m_ondatasetcompleteDelegate != null )
				m_ondatasetcompleteDelegate(a);
		}

		public void ondataavailable(IHTMLEventObj a)
		{
			if ( m_ondataavailableDelegate != null )
				m_ondataavailableDelegate(a);
		}

		public void ondatasetchanged(IHTMLEventObj a)
		{
			if ( m_ondatasetchangedDelegate != null )
				m_ondatasetchangedDelegate(a);
		}

		public void onrowenter(IHTMLEventObj a)
		{
			if ( m_onrowenterDelegate != null )
				m_onrowenterDelegate(a);
		}

		/// <summary>
		/// onrowexit returns bool, while its partner onrowenter above is void. Only the exit side
		/// can pass a delegate's answer back.
		/// </summary>
		public bool onrowexit(IHTMLEventObj a)
		{
			if ( m_onrowexitDelegate != null )
				return m_onrowexitDelegate(a);
			return false;
		}

		/// <summary>
		/// Of the update trio, onerrorupdate and onbeforeupdate return bool. onafterupdate is void,
		/// so it cannot return a result.
		/// </summary>
		public bool onerrorupdate(IHTMLEventObj a)
		{
			if ( m_onerrorupdateDelegate != null )
				return m_onerrorupdateDelegate(a);
			return false;
		}

		public void onafterupdate(IHTMLEventObj a)
		{
			if ( m_onafterupdateDelegate != null )
				m_onafterupdateDelegate(a);
		}

		public bool onbeforeupdate(IHTMLEventObj a)
		{
			if ( m_onbeforeupdateDelegate != null )
				return m_onbeforeupdateDelegate(a);
			return false;
		}

		public bool ondragstart(IHTMLEventObj a)
		{
			if ( m_ondragstartDelegate != null )
				return m_ondragstartDelegate(a);
			return false;
		}

		public void onfilterchange(IHTMLEventObj a)
		{
			if ( m_onfilterchangeDelegate != null )
				m_onfilterchangeDelegate(a);
		}

		public bool onselectstart(IHTMLEventObj a)
		{
			if ( m_onselectstartDelegate != null )
				return m_onselectstartDelegate(a);
			return false;
		}

		/// <summary>
		/// The mouse button and pointer-movement events (up, down, move, over, out) are all void.
		/// </summary>
		public void onmouseup(IHTMLEventObj a)
		{
			if ( m_onmouseupDelegate != null )
				m_onmouseupDelegate(a);
		}

		public void onmousedown(IHTMLEventObj a)
		{
			if ( m_onmousedownDelegate != null )
				m_onmousedownDelegate(a);
		}

		public void onmousemove(IHTMLEventObj a)
		{
			if ( m_onmousemoveDelegate != null )
				m_onmousemoveDelegate(a);
		}

		public void onmouseover(IHTMLEventObj a)
		{
			if ( m_onmouseoverDelegate != null )
				m_onmouseoverDelegate(a);
		}

		public void onmouseout(IHTMLEventObj a)
		{
			if ( m_onmouseoutDelegate != null )
				m_onmouseoutDelegate(a);
		}

		public void onkeyup(IHTMLEventObj a)
		{
			if ( m_onkeyupDelegate != null )
				m_onkeyupDelegate(a);
		}

		public void onkeydown(IHTMLEventObj a)
		{
			if ( m_onkeydownDelegate != null )
				m_onkeydownDelegate(a);
		}

		/// <summary>
		/// onkeypress returns bool, while onkeyup and onkeydown are void. Only key presses can
		/// carry a handler's result back.
		/// </summary>
		public bool onkeypress(IHTMLEventObj a)
		{
			if ( m_onkeypressDelegate != null )
				return m_onkeypressDelegate(a);
			return false;
		}

		public bool ondblclick(IHTMLEventObj a)
		{
			if ( m_ondblclickDelegate != null )
				return m_ondblclickDelegate(a);
			return false;
		}

		/// <summary>
		/// For example, if a delegate that returns true is set, onclick returns true. If the field
		/// is null, onclick returns false.
		/// </summary>
		public bool onclick(IHTMLEventObj a)
		{
			if ( m_onclickDelegate != null )
				return m_onclickDelegate(a);
			return false;
		}

		/// <summary>
		/// onhelp is the last bool method and follows the same rule: it returns the delegate's
		/// result or false.
		/// </summary>
		public bool onhelp(IHTMLEventObj a)
		{
			if ( m_onhelpDelegate != null )
				return m_onhelpDelegate(a);
			return false;
		}


		/// <summary>
		/// The constructor is internal, so only code in this assembly can create a helper. A new
		/// instance ignores every event until its fields are assigned.
		/// </summary>
		internal HTMLButtonElementEvents2_SinkHelper()
		{
			// m_dwCookie starts at zero. None of the event methods read it.
			this.m_dwCookie = 0;
			// There is one null per event method, 62 in all, in the same order as the methods
			// above. The explicit values are the same ones C# gives fields by default.
			this.m_onmousewheelDelegate = null;
			this.m_onresizeendDelegate = null;
			this.m_onresizestartDelegate = null;
			this.m_onmoveendDelegate = null;
			this.m_onmovestartDelegate = null;
			this.m_oncontrolselectDelegate = null;
			this.m_onmoveDelegate = null;
			this.m_onfocusoutDelegate = null;
			this.m_onfocusinDelegate = null;
			this.m_onbeforeactivateDelegate = null;
			this.m_onbeforedeactivateDelegate = null;
			this.m_ondeactivateDelegate = null;
			this.m_onactivateDelegate = null;
			this.m_onmouseleaveDelegate = null;
			this.m_onmouseenterDelegate = null;
			this.m_onpageDelegate = null;
			this.m_onlayoutcompleteDelegate = null;
			this.m_onreadystatechangeDelegate = null;
			this.m_oncellchangeDelegate = null;
			this.m_onrowsinsertedDelegate = null;
			this.m_onrowsdeleteDelegate = null;
			this.m_oncontextmenuDelegate = null;
			this.m_onpasteDelegate = null;
			this.m_onbeforepasteDelegate = null;
			this.m_oncopyDelegate = null;
			this.m_onbeforecopyDelegate = null;
			this.m_oncutDelegate = null;
			this.m_onbeforecutDelegate = null;
			this.m_ondropDelegate = null;
			this.m_ondragleaveDelegate = null;
			this.m_ondragoverDelegate = null;
			this.m_ondragenterDelegate = null;
			this.m_ondragendDelegate = null;
			this.m_ondragDelegate = null;
			this.m_onresizeDelegate = null;
			this.m_onblurDelegate = null;
			this.m_onfocusDelegate = null;
			this.m_onscrollDelegate = null;
			this.m_onpropertychangeDelegate = null;
			this.m_onlosecaptureDelegate = null;
			this.m_ondatasetcompleteDelegate = null;
			this.m_ondataavailableDelegate = null;
			this.m_ondatasetchangedDelegate = null;
			this.m_onrowenterDelegate = null;
			this.m_onrowexitDelegate = null;
			this.m_onerrorupdateDelegate = null;
			this.m_onafterupdateDelegate = null;
			this.m_onbeforeupdateDelegate = null;
			this.m_ondragstartDelegate = null;
			this.m_onfilterchangeDelegate = null;
			this.m_onselectstartDelegate = null;
			this.m_onmouseupDelegate = null;
			this.m_onmousedownDelegate = null;
			this.m_onmousemoveDelegate = null;
			this.m_onmouseoverDelegate = null;
			this.m_onmouseoutDelegate = null;
			this.m_onkeyupDelegate = null;
			this.m_onkeydownDelegate = null;
			this.m_onkeypressDelegate = null;
			this.m_ondblclickDelegate = null;
			this.m_onclickDelegate = null;
			// After this last assignment, every method takes its no-delegate path: bool methods
			// return false and void methods do nothing.
			this.m_onhelpDelegate = null;
		}
	}
}
