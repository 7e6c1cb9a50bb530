/*
 * Forwards events raised on an HTML area element to managed callbacks. Each public method takes
 * the name of one event and calls the delegate held in the field named after that event. Void
 * methods call their delegate only when it is assigned and otherwise do nothing. Bool methods
 * return false when their delegate is unassigned, and otherwise return true only when the delegate
 * returns true. The constructor leaves every delegate null and m_dwCookie at 0, so a new instance
 * ignores every event until callbacks are assigned. No method touches any field except its own
 * delegate.
 */
namespace Elrevia.mshtml {
	using System.Runtime.InteropServices;
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class HTMLAreaEvents_SinkHelper {
		/// <summary>
		/// The null check makes an unassigned delegate a silent no-op instead of a
		/// NullReferenceException. Every void method below follows this same shape.
		/// </summary>
		public void onfocusout() {
			if (m_onfocusoutDelegate != null) {
				m_onfocusoutDelegate();
			}
		}
		public void onfocusin() {
			if (m_onfocusinDelegate != null) {
				m_onfocusinDelegate();
			}
		}
		public void ondeactivate() {
			if (m_ondeactivateDelegate != null) {
				m_ondeactivateDelegate();
			}
		}
		public void onactivate() {
			if (m_onactivateDelegate != null) {
				m_onactivateDelegate();
			}
		}
		/// <summary>
		/// The &amp;&amp; short-circuits, so the delegate is never called when it is null. For
		/// example, a null delegate returns false, a delegate returning false returns false, and
		/// only a delegate returning true gives true. Every bool method below follows this rule.
		/// </summary>
		public bool onmousewheel() {
			return (m_onmousewheelDelegate != null && m_onmousewheelDelegate()==true);
		}
		public void onmouseleave() {
			if (m_onmouseleaveDelegate != null) {
				m_onmouseleaveDelegate();
			}
		}
		public void onmouseenter() {
			if (m_onmouseenterDelegate != null) {
				m_onmouseenterDelegate();
			}
		}
		public void onresizeend() {
			if (m_onresizeendDelegate != null) {
				m_onresizeendDelegate();
			}
		}
		public bool onresizestart() {
			return (m_onresizestartDelegate != null && m_onresizestartDelegate()==true);
		}
		/// <summary>
		/// Each event has its own field, so assigning the onmove delegate has no effect on
		/// onmoveend or onmovestart.
		/// </summary>
		public void onmoveend() {
			if (m_onmoveendDelegate != null) {
				m_onmoveendDelegate();
			}
		}
		/// <summary>
		/// Unlike onmove and onmoveend, this method reports its delegate's result back to the
		/// caller, using the same false-when-unassigned rule as onmousewheel.
		/// </summary>
		public bool onmovestart() {
			return (m_onmovestartDelegate != null && m_onmovestartDelegate()==true);
		}
		public bool oncontrolselect() {
			return (m_oncontrolselectDelegate != null && m_oncontrolselectDelegate()==true);
		}
		public void onmove() {
			if (m_onmoveDelegate != null) {
				m_onmoveDelegate();
			}
		}
		/// <summary>
		/// This method and onbeforedeactivate read separate fields. Assigning one callback leaves
		/// the other event returning false.
		/// </summary>
		public bool onbeforeactivate() {
			return (m_onbeforeactivateDelegate != null && m_onbeforeactivateDelegate()==true);
		}
		public bool onbeforedeactivate() {
			return (m_onbeforedeactivateDelegate != null && m_onbeforedeactivateDelegate()==true);
		}
		public void onpage() {
			if (m_onpageDelegate != null) {
				m_onpageDelegate();
			}
		}
		public void onlayoutcomplete() {
			if (m_onlayoutcompleteDelegate != null) {
				m_onlayoutcompleteDelegate();
			}
		}
		public void onbeforeeditfocus() {
			if (m_onbeforeeditfocusDelegate != null) {
				m_onbeforeeditfocusDelegate();
			}
		}
		public void onreadystatechange() {
			if (m_onreadystatechangeDelegate != null) {
				m_onreadystatechangeDelegate();
			}
		}
		public void oncellchange() {
			if (m_oncellchangeDelegate != null) {
				m_oncellchangeDelegate();
			}
		}
		public void onrowsinserted() {
			if (m_onrowsinsertedDelegate != null) {
				m_onrowsinsertedDelegate();
			}
		}
		public void onrowsdelete() {
			if (m_onrowsdeleteDelegate != null) {
				m_onrowsdeleteDelegate();
			}
		}
		/// <summary>
		/// With no delegate assigned, oncontextmenu answers false, the same as a delegate that
		/// returned false. The caller cannot tell the two cases apart.
		/// </summary>
		public bool oncontextmenu() {
			return (m_oncontextmenuDelegate != null && m_oncontextmenuDelegate()==true);
		}
		public bool onpaste() {
			return (m_onpasteDelegate != null && m_onpasteDelegate()==true);
		}
		public bool onbeforepaste() {
			return (m_onbeforepasteDelegate != null && m_onbeforepasteDelegate()==true);
		}
		public bool oncopy() {
			return (m_oncopyDelegate != null && m_oncopyDelegate()==true);
		}
		public bool onbeforecopy() {
			return (m_onbeforecopyDelegate != null && m_onbeforecopyDelegate()==true);
		}
		public bool oncut() {
			return (m_oncutDelegate != null && m_oncutDelegate()==true);
		}
		public bool onbeforecut() {
			return (m_onbeforecutDelegate != null && m_onbeforecutDelegate()==true);
		}
		public bool ondrop() {
			return (m_ondropDelegate != null && m_ondropDelegate()==true);
		}
		/// <summary>
		/// Within the drag events, ondragleave and ondragend are void and give no result back,
		/// while ondrag, ondragenter, ondragover, ondrop and ondragstart return a bool.
		/// </summary>
		public void ondragleave() {
			if (m_ondragleaveDelegate != null) {
				m_ondragleaveDelegate();
			}
		}
		public bool ondragover() {
			return (m_ondragoverDelegate != null && m_ondragoverDelegate()==true);
		}
		public bool ondragenter() {
			return (m_ondragenterDelegate != null && m_ondragenterDelegate()==true);
		}
		public void ondragend() {
			if (m_ondragendDelegate != null) {
				m_ondragendDelegate();
			}
		}
		public bool ondrag() {
			return (m_ondragDelegate != null && m_ondragDelegate()==true);
		}
		public void onresize() {
			if (m_onresizeDelegate != null) {
				m_onresizeDelegate();
			}
		}
		public void onblur() {
			if (m_onblurDelegate != null) {
				m_onblurDelegate();
			}
		}
		public void onfocus() {
			if (m_onfocusDelegate != null) {
				m_onfocusDelegate();
			}
		}
		public void onscroll() {
			if (m_onscrollDelegate != null) {
				m_onscrollDelegate();
			}
		}
		public void onpropertychange() {
			if (m_onpropertychangeDelegate != null) {
				m_onpropertychangeDelegate();
			}
		}
		public void onlosecapture() {
			if (m_onlosecaptureDelegate != null) {
				m_onlosecaptureDelegate();
			}
		}
		public void ondatasetcomplete() {
			if (m_ondatasetcompleteDelegate != null) {
				m_ondatasetcompleteDelegate();
			}
		}
		public void ondataavailable() {
			if (m_ondataavailableDelegate != null) {
				m_ondataavailableDelegate();
			}
		}
		public void ondatasetchanged() {
			if (m_ondatasetchangedDelegate != null) {
				m_ondatasetchangedDelegate();
			}
		}
		public void onrowenter() {
			if (m_onrowenterDelegate != null) {
				m_onrowenterDelegate();
			}
		}
		/// <summary>
		/// onrowenter is void, but onrowexit returns its delegate's answer, with false when none is
		/// assigned.
		/// </summary>
		public bool onrowexit() {
			return (m_onrowexitDelegate != null && m_onrowexitDelegate()==true);
		}
		/// <summary>
		/// This method and onbeforeupdate return their delegate's result, while onafterupdate only
		/// calls its delegate.
		/// </summary>
		public bool onerrorupdate() {
			return (m_onerrorupdateDelegate != null && m_onerrorupdateDelegate()==true);
		}
		public void onafterupdate() {
			if (m_onafterupdateDelegate != null) {
				m_onafterupdateDelegate();
			}
		}
		public bool onbeforeupdate() {
			return (m_onbeforeupdateDelegate != null && m_onbeforeupdateDelegate()==true);
		}
		public bool ondragstart() {
			return (m_ondragstartDelegate != null && m_ondragstartDelegate()==true);
		}
		public void onfilterchange() {
			if (m_onfilterchangeDelegate != null) {
				m_onfilterchangeDelegate();
			}
		}
		public bool onselectstart() {
			return (m_onselectstartDelegate != null && m_onselectstartDelegate()==true);
		}
		public void onmouseup() {
			if (m_onmouseupDelegate != null) {
				m_onmouseupDelegate();
			}
		}
		public void onmousedown() {
			if (m_onmousedownDelegate != null) {
				m_onmousedownDelegate();
			}
		}
		public void onmousemove() {
			if (m_onmousemoveDelegate != null) {
				m_onmousemoveDelegate();
			}
		}
		public void onmouseover() {
			if (m_onmouseoverDelegate != null) {
				m_onmouseoverDelegate();
			}
		}
		public void onmouseout() {
			if (m_onmouseoutDelegate != null) {
				m_onmouseoutDelegate();
			}
		}
		public void onkeyup() {
			if (m_onkeyupDelegate != null) {
				m_onkeyupDelegate();
			}
		}
		public void onkeydown() {
			if (m_onkeydownDelegate != null) {
				m_onkeydownDelegate();
			}
		}
		/// <summary>
		/// onkeyup and onkeydown return nothing, whereas onkeypress returns false unless an
		/// assigned delegate returns true.
		/// </summary>
		public bool onkeypress() {
			return (m_onkeypressDelegate != null && m_onkeypressDelegate()==true);
		}
		public bool ondblclick() {
			return (m_ondblclickDelegate != null && m_ondblclickDelegate()==true);
		}
		public bool onclick() {
			return (m_onclickDelegate != null && m_onclickDelegate()==true);
		}
		/// <summary>
		/// onhelp is the last event method here and follows the bool rule, so an instance with no
		/// callbacks returns false.
		/// </summary>
		public bool onhelp() {
			return (m_onhelpDelegate != null && m_onhelpDelegate()==true);
		}
		/// <summary>
		/// The internal constructor means only code in the same assembly can create instances.
		/// </summary>
		internal HTMLAreaEvents_SinkHelper() {
			// m_dwCookie starts at 0 and is not read or changed by any other code here.
			m_dwCookie = 0;
			// Setting every delegate to null means each void method does nothing and each bool
			// method returns false until a callback is assigned to its field. These assignments
			// match the default values of reference fields.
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
