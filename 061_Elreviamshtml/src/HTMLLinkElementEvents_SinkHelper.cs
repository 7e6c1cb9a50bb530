/*
 * Adapts COM callbacks for a link element's events into calls on optional managed delegates held
 * in the sink's fields. Each interface method checks its own delegate field and, when one is set,
 * invokes it with no arguments. When none is set, a void method does nothing and a bool method
 * returns false. The constructor can only be called from inside this assembly. It starts the
 * object with m_dwCookie at 0 and no delegates, so events that arrive before any delegate is
 * assigned are silently absorbed. ClassInterfaceType.None suppresses a generated class interface,
 * so COM callers reach the object only through the HTMLLinkElementEvents interface it implements.
 */
namespace Elrevia.mshtml {
	using System.Runtime.InteropServices;
	

	/// <summary>
	/// Event sink that forwards HTMLLinkElementEvents to the registered delegates.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLLinkElementEvents_SinkHelper : HTMLLinkElementEvents {
		
		/// <summary>
		/// A void event. When m_onerrorDelegate is null the call returns without effect, so an
		/// unsubscribed event costs only one field test. If the stored delegate combines several
		/// handlers, each runs in the order they were combined.
		/// </summary>
		public void onerror() {
			if (m_onerrorDelegate != null) m_onerrorDelegate();
		}
		
		public void onload() {
			if (m_onloadDelegate != null) m_onloadDelegate();
		}
		
		public void onfocusout() {
			if (m_onfocusoutDelegate != null) m_onfocusoutDelegate();
		}
		
		public void onfocusin() {
			if (m_onfocusinDelegate != null) m_onfocusinDelegate();
		}
		
		public void ondeactivate() {
			if (m_ondeactivateDelegate != null) m_ondeactivateDelegate();
		}
		
		public void onactivate() {
			if (m_onactivateDelegate != null) m_onactivateDelegate();
		}
		
		/// <summary>
		/// A bool event. The conditional returns the delegate's result when one is set and false
		/// otherwise, so with no subscriber the event source receives false. If the delegate
		/// combines several handlers, only the last handler's return value comes back.
		/// </summary>
		public bool onmousewheel() {
			return (m_onmousewheelDelegate != null)?m_onmousewheelDelegate():false;
		}
		
		public void onmouseleave() {
			if (m_onmouseleaveDelegate != null) m_onmouseleaveDelegate();
		}
		
		public void onmouseenter() {
			if (m_onmouseenterDelegate != null) m_onmouseenterDelegate();
		}
		
		public void onresizeend() {
			if (m_onresizeendDelegate != null) m_onresizeendDelegate();
		}
		
		/// <summary>
		/// As with onmousewheel, a missing handler yields false here. A subscriber that wants a
		/// different answer must return it itself, since nothing in this method alters the value.
		/// </summary>
		public bool onresizestart() {
			return (m_onresizestartDelegate != null)?m_onresizestartDelegate():false;
		}
		
		public void onmoveend() {
			if (m_onmoveendDelegate != null) m_onmoveendDelegate();
		}
		
		public bool onmovestart() {
			return (m_onmovestartDelegate != null)?m_onmovestartDelegate():false;
		}
		
		public bool oncontrolselect() {
			return (m_oncontrolselectDelegate != null)?m_oncontrolselectDelegate():false;
		}
		
		public void onmove() {
			if (m_onmoveDelegate != null) m_onmoveDelegate();
		}
		
		/// <summary>
		/// onbeforeactivate and onbeforedeactivate pass back whatever the handler returns,
		/// unchanged. For example, a handler returning true gives the caller true, and no handler
		/// gives false.
		/// </summary>
		public bool onbeforeactivate() {
			return (m_onbeforeactivateDelegate != null)?m_onbeforeactivateDelegate():false;
		}
		
		public bool onbeforedeactivate() {
			return (m_onbeforedeactivateDelegate != null)?m_onbeforedeactivateDelegate():false;
		}
		
		public void onpage() {
			if (m_onpageDelegate != null) m_onpageDelegate();
		}
		
		public void onlayoutcomplete() {
			if (m_onlayoutcompleteDelegate != null) m_onlayoutcompleteDelegate();
		}
		
		public void onbeforeeditfocus() {
			if (m_onbeforeeditfocusDelegate != null) m_onbeforeeditfocusDelegate();
		}
		
		public void onreadystatechange() {
			if (m_onreadystatechangeDelegate != null) m_onreadystatechangeDelegate();
		}
		
		public void oncellchange() {
			if (m_oncellchangeDelegate != null) m_oncellchangeDelegate();
		}
		
		public void onrowsinserted() {
			if (m_onrowsinsertedDelegate != null) m_onrowsinsertedDelegate();
		}
		
		public void onrowsdelete() {
			if (m_onrowsdeleteDelegate != null) m_onrowsdeleteDelegate();
		}
		
		/// <summary>
		/// The callbacks from oncontextmenu through onbeforecut each follow the bool pattern and
		/// read only their own field. So a handler set for oncopy has no effect on onbeforecopy,
		/// which still returns false until its own delegate is assigned.
		/// </summary>
		public bool oncontextmenu() {
			return (m_oncontextmenuDelegate != null)?m_oncontextmenuDelegate():false;
		}
		
		public bool onpaste() {
			return (m_onpasteDelegate != null)?m_onpasteDelegate():false;
		}
		
		public bool onbeforepaste() {
			return (m_onbeforepasteDelegate != null)?m_onbeforepasteDelegate():false;
		}
		
		public bool oncopy() {
			return (m_oncopyDelegate != null)?m_oncopyDelegate():false;
		}
		
		public bool onbeforecopy() {
			return (m_onbeforecopyDelegate != null)?m_onbeforecopyDelegate():false;
		}
		
		public bool oncut() {
			return (m_oncutDelegate != null)?m_oncutDelegate():false;
		}
		
		public bool onbeforecut() {
			return (m_onbeforecutDelegate != null)?m_onbeforecutDelegate():false;
		}

		/// <summary>
		/// The drag and drop callbacks mix the two patterns. ondrop, ondragover, ondragenter and
		/// ondrag return the handler's bool. ondragleave and ondragend are void, so their delegates
		/// have no result to pass back.
		/// </summary>
		public bool ondrop() {
			return (m_ondropDelegate != null)?m_ondropDelegate():false;
		}

		public void ondragleave() {
			if (m_ondragleaveDelegate != null) m_ondragleaveDelegate();
		}
		
		public bool ondragover() {
			return (m_ondragoverDelegate != null)?m_ondragoverDelegate():false;
		}
		
		public bool ondragenter() {
			return (m_ondragenterDelegate != null)?m_ondragenterDelegate():false;
		}
		
		public void ondragend() {
			if (m_ondragendDelegate != null) m_ondragendDelegate();
		}
		
		public bool ondrag() {
			return (m_ondragDelegate != null)?m_ondragDelegate():false;
		}
		
		public void onresize() {
			if (m_onresizeDelegate != null) m_onresizeDelegate();
		}
		
		public void onblur() {
			if (m_onblurDelegate != null) m_onblurDelegate();
		}
		
		public void onfocus() {
			if (m_onfocusDelegate != null) m_onfocusDelegate();
		}
		
		public void onscroll() {
			if (m_onscrollDelegate != null) m_onscrollDelegate();
		}
		
		public void onpropertychange() {
			if (m_onpropertychangeDelegate != null) m_onpropertychangeDelegate();
		}
		
		public void onlosecapture() {
			if (m_onlosecaptureDelegate != null) m_onlosecaptureDelegate();
		}
		
		public void ondatasetcomplete() {
			if (m_ondatasetcompleteDelegate != null) m_ondatasetcompleteDelegate();
		}
		
		public void ondataavailable() {
			if (m_ondataavailableDelegate != null) m_ondataavailableDelegate();
		}
		
		public void ondatasetchanged() {
			if (m_ondatasetchangedDelegate != null) m_ondatasetchangedDelegate();
		}
		
		public void onrowenter() {
			if (m_onrowenterDelegate != null) m_onrowenterDelegate();
		}
		
		/// <summary>
		/// onrowexit, onerrorupdate and onbeforeupdate return the handler's bool, whereas
		/// onafterupdate, placed between them, is void.
		/// </summary>
		public bool onrowexit() {
			return (m_onrowexitDelegate != null)?m_onrowexitDelegate():false;

		}
		
		public bool onerrorupdate() {
			return (m_onerrorupdateDelegate != null)?m_onerrorupdateDelegate():false;
		}
		
		public void onafterupdate() {
			if (m_onafterupdateDelegate != null) m_onafterupdateDelegate();
		}
		
		public bool onbeforeupdate() {
			return (m_onbeforeupdateDelegate != null)?m_onbeforeupdateDelegate():false;
		}
		
		public bool ondragstart() {
			return (m_ondragstartDelegate != null)?m_ondragstartDelegate():false;
		}
		
		public void onfilterchange() {
			if (m_onfilterchangeDelegate != null) m_onfilterchangeDelegate();
		}
		
		/// <summary>
		/// onselectstart, like ondragstart above it, reports false whenever no handler has been
		/// assigned.
		/// </summary>
		public bool onselectstart() {
			return (m_onselectstartDelegate != null)?m_onselectstartDelegate():false;
		}
		
		public void onmouseup() {
			if (m_onmouseupDelegate != null) m_onmouseupDelegate();
		}
		
		public void onmousedown() {
			if (m_onmousedownDelegate != null) m_onmousedownDelegate();
		}
		
		public void onmousemove() {
			if (m_onmousemoveDelegate != null) m_onmousemoveDelegate();
		}
		
		public void onmouseover() {
			if (m_onmouseoverDelegate != null) m_onmouseoverDelegate();
		}
		
		public void onmouseout() {
			if (m_onmouseoutDelegate != null) m_onmouseoutDelegate();
		}
		
		public void onkeyup() {
			if (m_onkeyupDelegate != null) m_onkeyupDelegate();
		}
		
		public void onkeydown() {
			if (m_onkeydownDelegate != null) m_onkeydownDelegate();
		}
		
		/// <summary>
		/// Among the keyboard callbacks, only onkeypress returns a value; onkeyup and onkeydown are
		/// void.
		/// </summary>
		public bool onkeypress() {
			return (m_onkeypressDelegate != null)?m_onkeypressDelegate():false;

		}
		
		/// <summary>
		/// ondblclick, onclick and onhelp all return the handler's result, or false without one,
		/// just like the other bool methods.
		/// </summary>
		public bool ondblclick() {
			return (m_ondblclickDelegate != null)?m_ondblclickDelegate():false;
		}		
		
		public bool onclick() {
			return (m_onclickDelegate != null)?m_onclickDelegate():false;
		}		
		
		public bool onhelp() {
			return (m_onhelpDelegate != null)?m_onhelpDelegate():false;
		}		
		
		/// <summary>
		/// Because the constructor is internal, instances come only from code in this assembly. It
		/// clears each delegate field used by the event methods above. As a result, a fresh sink
		/// answers any incoming event with the no-handler defaults: void methods return at once and
		/// bool methods return false.
		/// </summary>
		internal HTMLLinkElementEvents_SinkHelper() {
			// m_dwCookie starts at 0; none of the event methods here reads or changes it.
			m_dwCookie = 0;
			m_onerrorDelegate = null;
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
