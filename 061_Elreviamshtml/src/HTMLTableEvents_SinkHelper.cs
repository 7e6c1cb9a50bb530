/*
 * Forwards each parameterless event method to its own delegate field, so a caller attaches
 * behaviour by setting that field. The void methods run their delegate when it is set and
 * otherwise do nothing. The bool methods return the delegate's result, or false when no delegate
 * is set. Each method reads only its own delegate, so handlers can be set or cleared in any order
 * without affecting the others. The internal constructor sets m_dwCookie to 0 and every delegate
 * to null, so on a new instance every void call does nothing and every bool call returns false.
 */
using System;
using System.Runtime.InteropServices;
namespace Elrevia.mshtml
{
[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed partial class HTMLTableEvents_SinkHelper: System.Object
	{
/// <summary>
/// For a void method, a null delegate makes the call a no-op. When the delegate is set, running it
/// is the method's only effect.
/// </summary>
public void onfocusout()
		{
			if (null != (m_onfocusoutDelegate))
				m_onfocusoutDelegate();
		}

		public void onfocusin()
		{
			if (null != (m_onfocusinDelegate))
				m_onfocusinDelegate();
		}

		public void ondeactivate()
		{
			if (null != (m_ondeactivateDelegate))
				m_ondeactivateDelegate();
		}

		public void onactivate()
		{
			if (null != (m_onactivateDelegate))
				m_onactivateDelegate();
		}

		/// <summary>
		/// A bool method passes the delegate's answer straight back and uses false when the
		/// delegate is null. For example, onmousewheel on a new instance returns false, and once a
		/// delegate that returns true is assigned, it returns true.
		/// </summary>
		public bool onmousewheel()
		{
			if (null != (m_onmousewheelDelegate))
				return m_onmousewheelDelegate();
			else
				return false;
		}

		public void onmouseleave()
		{
			if (null != (m_onmouseleaveDelegate))
				m_onmouseleaveDelegate();
		}

		public void onmouseenter()
		{
			if (null != (m_onmouseenterDelegate))
				m_onmouseenterDelegate();
		}

		public void onresizeend()
		{
			if (null != (m_onresizeendDelegate))
				m_onresizeendDelegate();
		}

		/// <summary>
		/// onresizestart returns bool while onresizeend is void, so only the start of a resize
		/// carries a delegate's result back to the caller.
		/// </summary>
		public bool onresizestart()
		{
			if (null != (m_onresizestartDelegate))
				return m_onresizestartDelegate();
			else
				return false;
		}

		public void onmoveend()
		{
			if (null != (m_onmoveendDelegate))
				m_onmoveendDelegate();
		}

		/// <summary>
		/// Moves follow the same split as resizing: onmovestart returns bool, while onmove and
		/// onmoveend report nothing.
		/// </summary>
		public bool onmovestart()
		{
			if (null != (m_onmovestartDelegate))
				return m_onmovestartDelegate();
			else
				return false;
		}

		public bool oncontrolselect()
		{
			if (null != (m_oncontrolselectDelegate))
				return m_oncontrolselectDelegate();
			else
				return false;
		}

		public void onmove()
		{
			if (null != (m_onmoveDelegate))
				m_onmoveDelegate();
		}

		/// <summary>
		/// onbeforeactivate and onbeforedeactivate return bool, while onactivate and ondeactivate
		/// are void. With no delegate set, both before-methods give false.
		/// </summary>
		public bool onbeforeactivate()
		{
			if (null != (m_onbeforeactivateDelegate))
				return m_onbeforeactivateDelegate();
			else
				return false;
		}

		public bool onbeforedeactivate()
		{
			if (null != (m_onbeforedeactivateDelegate))
				return m_onbeforedeactivateDelegate();
			else
				return false;
		}

		public void onpage()
		{
			if (null != (m_onpageDelegate))
				m_onpageDelegate();
		}

		public void onlayoutcomplete()
		{
			if (null != (m_onlayoutcompleteDelegate))
				m_onlayoutcompleteDelegate();
		}

		/// <summary>
		/// Unlike the other methods whose names start with onbefore, onbeforeeditfocus is void, so
		/// its delegate's outcome never reaches the caller.
		/// </summary>
		public void onbeforeeditfocus()
		{
			if (null != (m_onbeforeeditfocusDelegate))
				m_onbeforeeditfocusDelegate();
		}

		public void onreadystatechange()
		{
			if (null != (m_onreadystatechangeDelegate))
				m_onreadystatechangeDelegate();
		}

		public void oncellchange()
		{
			if (null != (m_oncellchangeDelegate))
				m_oncellchangeDelegate();
		}

		public void onrowsinserted()
		{
			if (null != (m_onrowsinsertedDelegate))
				m_onrowsinsertedDelegate();
		}

		public void onrowsdelete()
		{
			if (null != (m_onrowsdeleteDelegate))
				m_onrowsdeleteDelegate();
		}

		public bool oncontextmenu()
		{
			if (null != (m_oncontextmenuDelegate))
				return m_oncontextmenuDelegate();
			else
				return false;
		}

		/// <summary>
		/// Every clipboard method returns bool, from onbeforecut through onpaste, on both the
		/// before side and the after side. An unset delegate on either side yields false.
		/// </summary>
		public bool onpaste()
		{
			if (null != (m_onpasteDelegate))
				return m_onpasteDelegate();
			else
				return false;
		}

		public bool onbeforepaste()
		{
			if (null != (m_onbeforepasteDelegate))
				return m_onbeforepasteDelegate();
			else
				return false;
		}

		public bool oncopy()
		{
			if (null != (m_oncopyDelegate))
				return m_oncopyDelegate();
			else
				return false;
		}

		public bool onbeforecopy()
		{
			if (null != (m_onbeforecopyDelegate))
				return m_onbeforecopyDelegate();
			else
				return false;
		}

		public bool oncut()
		{
			if (null != (m_oncutDelegate))
				return m_oncutDelegate();
			else
				return false;
		}

		public bool onbeforecut()
		{
			if (null != (m_onbeforecutDelegate))
				return m_onbeforecutDelegate();
			else
				return false;
		}

		/// <summary>
		/// Among the drag methods, ondragleave and ondragend are void, while ondrop, ondragover,
		/// ondragenter, ondrag and ondragstart return bool.
		/// </summary>
		public bool ondrop()
		{
			if (null != (m_ondropDelegate))
				return m_ondropDelegate();
			else
				return false;
		}

		public void ondragleave()
		{
			if (null != (m_ondragleaveDelegate))
				m_ondragleaveDelegate();
		}

		public bool ondragover()
		{
			if (null != (m_ondragoverDelegate))
				return m_ondragoverDelegate();
			else
				return false;
		}

		public bool ondragenter()
		{
			if (null != (m_ondragenterDelegate))
				return m_ondragenterDelegate();
			else
				return false;
		}

		public void ondragend()
		{
			if (null != (m_ondragendDelegate))
				m_ondragendDelegate();
		}

		public bool ondrag()
		{
			if (null != (m_ondragDelegate))
				return m_ondragDelegate();
			else
				return false;
		}

		public void onresize()
		{
			if (null != (m_onresizeDelegate))
				m_onresizeDelegate();
		}

		public void onblur()
		{
			if (null != (m_onblurDelegate))
				m_onblurDelegate();
		}

		public void onfocus()
		{
			if (null != (m_onfocusDelegate))
				m_onfocusDelegate();
		}

		public void onscroll()
		{
			if (null != (m_onscrollDelegate))
				m_onscrollDelegate();
		}

		public void onpropertychange()
		{
			if (null != (m_onpropertychangeDelegate))
				m_onpropertychangeDelegate();
		}

		public void onlosecapture()
		{
			if (null != (m_onlosecaptureDelegate))
				m_onlosecaptureDelegate();
		}

		public void ondatasetcomplete()
		{
			if (null != (m_ondatasetcompleteDelegate))
				m_ondatasetcompleteDelegate();
		}

		public void ondataavailable()
		{
			if (null != (m_ondataavailableDelegate))
				m_ondataavailableDelegate();
		}

		public void ondatasetchanged()
		{
			if (null != (m_ondatasetchangedDelegate))
				m_ondatasetchangedDelegate();
		}

		/// <summary>
		/// onrowenter is void, whereas onrowexit returns bool, so only onrowexit hands a delegate's
		/// result back.
		/// </summary>
		public void onrowenter()
		{
			if (null != (m_onrowenterDelegate))
				m_onrowenterDelegate();
		}

		public bool onrowexit()
		{
			if (null != (m_onrowexitDelegate))
				return m_onrowexitDelegate();
			else
				return false;
		}

		public bool onerrorupdate()
		{
			if (null != (m_onerrorupdateDelegate))
				return m_onerrorupdateDelegate();
			else
				return false;
		}

		/// <summary>
		/// onafterupdate is void, but onbeforeupdate and onerrorupdate return bool and default to
		/// false.
		/// </summary>
		public void onafterupdate()
		{
			if (null != (m_onafterupdateDelegate))
				m_onafterupdateDelegate();
		}

		public bool onbeforeupdate()
		{
			if (null != (m_onbeforeupdateDelegate))
				return m_onbeforeupdateDelegate();
			else
				return false;
		}

		public bool ondragstart()
		{
			if (null != (m_ondragstartDelegate))
				return m_ondragstartDelegate();
			else
				return false;
		}

		public void onfilterchange()
		{
			if (null != (m_onfilterchangeDelegate))
				m_onfilterchangeDelegate();
		}

		public bool onselectstart()
		{
			if (null != (m_onselectstartDelegate))
				return m_onselectstartDelegate();
			else
				return false;
		}

		public void onmouseup()
		{
			if (null != (m_onmouseupDelegate))
				m_onmouseupDelegate();
		}

		public void onmousedown()
		{
			if (null != (m_onmousedownDelegate))
				m_onmousedownDelegate();
		}

		public void onmousemove()
		{
			if (null != (m_onmousemoveDelegate))
				m_onmousemoveDelegate();
		}

		public void onmouseover()
		{
			if (null != (m_onmouseoverDelegate))
				m_onmouseoverDelegate();
		}

		public void onmouseout()
		{
			if (null != (m_onmouseoutDelegate))
				m_onmouseoutDelegate();
		}

		public void onkeyup()
		{
			if (null != (m_onkeyupDelegate))
				m_onkeyupDelegate();
		}

		public void onkeydown()
		{
			if (null != (m_onkeydownDelegate))
				m_onkeydownDelegate();
		}

		/// <summary>
		/// onkeypress returns bool, but onkeyup and onkeydown are void. Among the key methods, only
		/// a key press passes a result back, and it is false when no delegate is set.
		/// </summary>
		public bool onkeypress()
		{
			if (null != (m_onkeypressDelegate))
				return m_onkeypressDelegate();
			else
				return false;
		}

		public bool ondblclick()
		{
			if (null != (m_ondblclickDelegate))
				return m_ondblclickDelegate();
			else
				return false;
		}

		/// <summary>
		/// With no delegate set, onclick, ondblclick and onhelp all return false rather than
		/// throwing.
		/// </summary>
		public bool onclick()
		{
			if (null != (m_onclickDelegate))
				return m_onclickDelegate();
			else
				return false;
		}

		public bool onhelp()
		{
			if (null != (m_onhelpDelegate))
				return m_onhelpDelegate();
			else
				return false;
		}

	/// <summary>
	/// Because the constructor is internal, only code in the same assembly can create an instance.
	/// </summary>
	internal HTMLTableEvents_SinkHelper() {
			// m_dwCookie is assigned first, before any delegate is cleared.
			m_dwCookie = 0;
			// Clearing each delegate here keeps an instance's behaviour to no-ops and false until
			// a caller assigns a handler.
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
			// The onhelp delegate is the last one cleared. A new event needs its own delegate
			// field, a forwarding method like those above, and a null assignment added to this
			// list.
			m_onhelpDelegate = null;
		}
	}
}
