/*
 * Receives element events through the HTMLInputTextElementEvents2 interface and passes each one on
 * to the delegate field with the matching name. The class has no COM class interface of its own,
 * so COM callers see it only through the interfaces it implements. The constructor clears the
 * cookie and every delegate, so a new instance reacts to nothing until fields are assigned. Each
 * void event method calls its delegate only when one is set. Each bool event method returns its
 * delegate's result, or false when none is set.
 */
namespace Elrevia.mshtml
{
    using global::System;
    using global::System.Threading;
    using global::System.Reflection;
    using global::System.Runtime.InteropServices;
    using global::System.Runtime.InteropServices.ComTypes;

    /// <style type="text/css">table.members { height: 0; }</style>
    /// <title>HTMLInputTextElementEvents2_SinkHelper</title>
    /// <summary>
    /// HTMLInputTextElementEvents2_SinkHelper
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed partial class HTMLInputTextElementEvents2_SinkHelper : HTMLInputTextElementEvents2
    {
        #region Sink helpers hookup code

		/// <summary>
		/// Being internal, only code in this assembly can create the helper. Until a delegate field
		/// is set, each event method does nothing or returns false.
		/// </summary>
		internal HTMLInputTextElementEvents2_SinkHelper()
		{
			// The cookie starts at zero here; none of the event methods read or change it.
			m_dwCookie = 0;
			// Each delegate is cleared explicitly, so the null checks in the event methods find no
			// handler on a new instance.
			m_onabortDelegate = null;
			m_onerrorDelegate = null;
			m_onloadDelegate = null;
			m_onselectDelegate = null;
			m_onchangeDelegate = null;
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
			m_onhelpDelegate = null;
		}

        #endregion Sink helpers hookup code

        #region Sink helpers

		/// <summary>
		/// The void event methods share one shape: test the field for null, then invoke it with the
		/// same event object. With no delegate set, the call returns without doing anything.
		/// </summary>
		public void onabort(IHTMLEventObj a)
		{
			if (m_onabortDelegate != null) 
			{
				m_onabortDelegate(a);
			}
		}

		public void onerror(IHTMLEventObj a)
		{
			if (m_onerrorDelegate != null) 
			{
				m_onerrorDelegate(a);
			}
		}

		public void onload(IHTMLEventObj a)
		{
			if (m_onloadDelegate != null) 
			{
				m_onloadDelegate(a);
			}
		}

		public void onselect(IHTMLEventObj a)
		{
			if (m_onselectDelegate != null) 
			{
				m_onselectDelegate(a);
			}
		}

		/// <summary>
		/// The bool event methods use a conditional expression instead of an if block. An unset
		/// delegate yields false; otherwise the delegate's own return value is passed straight
		/// back. For example, if m_onchangeDelegate returns true, onchange returns true, and if the
		/// field is null, onchange returns false.
		/// </summary>
		public bool onchange(IHTMLEventObj a)
		{
			return ((m_onchangeDelegate == null) ? false : m_onchangeDelegate(a));
		}

		/// <summary>
		/// This follows the same null-to-false rule as onchange, and the delegate is called at most
		/// once per event.
		/// </summary>
		public bool onmousewheel(IHTMLEventObj a)
		{
			return ((m_onmousewheelDelegate == null) ? false : m_onmousewheelDelegate(a));
		}

		public void onresizeend(IHTMLEventObj a)
		{
			if (m_onresizeendDelegate != null) 
			{
				m_onresizeendDelegate(a);
			}
		}

		/// <summary>
		/// onresizestart returns a bool while onresizeend is void. These return types must match
		/// the implemented interface, so the delegate assigned to each must fit its own method.
		/// </summary>
		public bool onresizestart(IHTMLEventObj a)
		{
			return ((m_onresizestartDelegate == null) ? false : m_onresizestartDelegate(a));
		}

		public void onmoveend(IHTMLEventObj a)
		{
			if (m_onmoveendDelegate != null) 
			{
				m_onmoveendDelegate(a);
			}
		}

		/// <summary>
		/// As with resizing, the start of a move yields a bool and its end, onmoveend, yields
		/// nothing.
		/// </summary>
		public bool onmovestart(IHTMLEventObj a)
		{
			return ((m_onmovestartDelegate == null) ? false : m_onmovestartDelegate(a));
		}

		public bool oncontrolselect(IHTMLEventObj a)
		{
			return ((m_oncontrolselectDelegate == null) ? false : m_oncontrolselectDelegate(a));
		}

		public void onmove(IHTMLEventObj a)
		{
			if (m_onmoveDelegate != null) 
			{
				m_onmoveDelegate(a);
			}
		}

		public void onfocusout(IHTMLEventObj a)
		{
			if (m_onfocusoutDelegate != null) 
			{
				m_onfocusoutDelegate(a);
			}
		}

		public void onfocusin(IHTMLEventObj a)
		{
			if (m_onfocusinDelegate != null) 
			{
				m_onfocusinDelegate(a);
			}
		}

		/// <summary>
		/// The before-activation events return a bool, whereas onactivate and ondeactivate are
		/// void.
		/// </summary>
		public bool onbeforeactivate(IHTMLEventObj a)
		{
			return ((m_onbeforeactivateDelegate == null) ? false : m_onbeforeactivateDelegate(a));
		}

		public bool onbeforedeactivate(IHTMLEventObj a)
		{
			return ((m_onbeforedeactivateDelegate == null) ? false : m_onbeforedeactivateDelegate(a));
		}

		public void ondeactivate(IHTMLEventObj a)
		{
			if (m_ondeactivateDelegate != null) 
			{
				m_ondeactivateDelegate(a);
			}
		}

		public void onactivate(IHTMLEventObj a)
		{
			if (m_onactivateDelegate != null) 
			{
				m_onactivateDelegate(a);
			}
		}

		public void onmouseleave(IHTMLEventObj a)
		{
			if (m_onmouseleaveDelegate != null) 
			{
				m_onmouseleaveDelegate(a);
			}
		}

		public void onmouseenter(IHTMLEventObj a)
		{
			if (m_onmouseenterDelegate != null) 
			{
				m_onmouseenterDelegate(a);
			}
		}

		public void onpage(IHTMLEventObj a)
		{
			if (m_onpageDelegate != null) 
			{
				m_onpageDelegate(a);
			}
		}

		public void onlayoutcomplete(IHTMLEventObj a)
		{
			if (m_onlayoutcompleteDelegate != null) 
			{
				m_onlayoutcompleteDelegate(a);
			}
		}

		/// <summary>
		/// If a delegate throws, the exception passes straight out of the event method, because
		/// none of these methods catches anything.
		/// </summary>
		public void onreadystatechange(IHTMLEventObj a)
		{
			if (m_onreadystatechangeDelegate != null) 
			{
				m_onreadystatechangeDelegate(a);
			}
		}

		public void oncellchange(IHTMLEventObj a)
		{
			if (m_oncellchangeDelegate != null) 
			{
				m_oncellchangeDelegate(a);
			}
		}

		public void onrowsinserted(IHTMLEventObj a)
		{
			if (m_onrowsinsertedDelegate != null) 
			{
				m_onrowsinsertedDelegate(a);
			}
		}

		public void onrowsdelete(IHTMLEventObj a)
		{
			if (m_onrowsdeleteDelegate != null) 
			{
				m_onrowsdeleteDelegate(a);
			}
		}

		public bool oncontextmenu(IHTMLEventObj a)
		{
			return ((m_oncontextmenuDelegate == null) ? false : m_oncontextmenuDelegate(a));
		}

		/// <summary>
		/// Each clipboard event and its "before" counterpart passes back whatever its own delegate
		/// returns. An unset delegate gives false for that event alone, independent of the others.
		/// </summary>
		public bool onpaste(IHTMLEventObj a)
		{
			return ((m_onpasteDelegate == null) ? false : m_onpasteDelegate(a));
		}

		public bool onbeforepaste(IHTMLEventObj a)
		{
			return ((m_onbeforepasteDelegate == null) ? false : m_onbeforepasteDelegate(a));
		}

		public bool oncopy(IHTMLEventObj a)
		{
			return ((m_oncopyDelegate == null) ? false : m_oncopyDelegate(a));
		}

		public bool onbeforecopy(IHTMLEventObj a)
		{
			return ((m_onbeforecopyDelegate == null) ? false : m_onbeforecopyDelegate(a));
		}

		public bool oncut(IHTMLEventObj a)
		{
			return ((m_oncutDelegate == null) ? false : m_oncutDelegate(a));
		}

		public bool onbeforecut(IHTMLEventObj a)
		{
			return ((m_onbeforecutDelegate == null) ? false : m_onbeforecutDelegate(a));
		}

		/// <summary>
		/// In the drag group, ondrop, ondragover, ondragenter, ondrag and ondragstart return bool,
		/// while ondragleave and ondragend are void. Check the return type before wiring a
		/// delegate.
		/// </summary>
		public bool ondrop(IHTMLEventObj a)
		{
			return ((m_ondropDelegate == null) ? false : m_ondropDelegate(a));
		}

		public void ondragleave(IHTMLEventObj a)
		{
			if (m_ondragleaveDelegate != null) 
			{
				m_ondragleaveDelegate(a);
			}
		}

		public bool ondragover(IHTMLEventObj a)
		{
			return ((m_ondragoverDelegate == null) ? false : m_ondragoverDelegate(a));
		}

		public bool ondragenter(IHTMLEventObj a)
		{
			return ((m_ondragenterDelegate == null) ? false : m_ondragenterDelegate(a));
		}

		/// <summary>
		/// ondragend discards nothing and returns nothing, matching the void signature of the
		/// interface method it implements.
		/// </summary>
		public void ondragend(IHTMLEventObj a)
		{
			if (m_ondragendDelegate != null) 
			{
				m_ondragendDelegate(a);
			}
		}

		public bool ondrag(IHTMLEventObj a)
		{
			return ((m_ondragDelegate == null) ? false : m_ondragDelegate(a));
		}

		public void onresize(IHTMLEventObj a)
		{
			if (m_onresizeDelegate != null) 
			{
				m_onresizeDelegate(a);
			}
		}

		/// <summary>
		/// The blur and focus handlers are void, like onfocusin and onfocusout near the top, so any
		/// value their delegates might compute is not returned.
		/// </summary>
		public void onblur(IHTMLEventObj a)
		{
			if (m_onblurDelegate != null) 
			{
				m_onblurDelegate(a);
			}
		}

		public void onfocus(IHTMLEventObj a)
		{
			if (m_onfocusDelegate != null) 
			{
				m_onfocusDelegate(a);
			}
		}

		public void onscroll(IHTMLEventObj a)
		{
			if (m_onscrollDelegate != null) 
			{
				m_onscrollDelegate(a);
			}
		}

		/// <summary>
		/// The event object is handed on exactly as received; the helper neither inspects nor keeps
		/// it.
		/// </summary>
		public void onpropertychange(IHTMLEventObj a)
		{
			if (m_onpropertychangeDelegate != null) 
			{
				m_onpropertychangeDelegate(a);
			}
		}

		public void onlosecapture(IHTMLEventObj a)
		{
			if (m_onlosecaptureDelegate != null) 
			{
				m_onlosecaptureDelegate(a);
			}
		}

		public void ondatasetcomplete(IHTMLEventObj a)
		{
			if (m_ondatasetcompleteDelegate != null) 
			{
				m_ondatasetcompleteDelegate(a);
			}
		}

		public void ondataavailable(IHTMLEventObj a)
		{
			if (m_ondataavailableDelegate != null) 
			{
				m_ondataavailableDelegate(a);
			}
		}

		public void ondatasetchanged(IHTMLEventObj a)
		{
			if (m_ondatasetchangedDelegate != null) 
			{
				m_ondatasetchangedDelegate(a);
			}
		}

		public void onrowenter(IHTMLEventObj a)
		{
			if (m_onrowenterDelegate != null) 
			{
				m_onrowenterDelegate(a);
			}
		}

		/// <summary>
		/// onrowexit and onerrorupdate return bool, but onrowenter just above and onafterupdate
		/// just below are void.
		/// </summary>
		public bool onrowexit(IHTMLEventObj a)
		{
			return ((m_onrowexitDelegate == null) ? false : m_onrowexitDelegate(a));
		}

		public bool onerrorupdate(IHTMLEventObj a)
		{
			return ((m_onerrorupdateDelegate == null) ? false : m_onerrorupdateDelegate(a));
		}

		public void onafterupdate(IHTMLEventObj a)
		{
			if (m_onafterupdateDelegate != null) 
			{
				m_onafterupdateDelegate(a);
			}
		}

		/// <summary>
		/// onbeforeupdate returns its delegate's result, or false when no delegate is set.
		/// </summary>
		public bool onbeforeupdate(IHTMLEventObj a)
		{
			return ((m_onbeforeupdateDelegate == null) ? false : m_onbeforeupdateDelegate(a));
		}

		public bool ondragstart(IHTMLEventObj a)
		{
			return ((m_ondragstartDelegate == null) ? false : m_ondragstartDelegate(a));
		}

		public void onfilterchange(IHTMLEventObj a)
		{
			if (m_onfilterchangeDelegate != null) 
			{
				m_onfilterchangeDelegate(a);
			}
		}

		/// <summary>
		/// onselectstart returns bool, while onselect near the top of the class is void.
		/// </summary>
		public bool onselectstart(IHTMLEventObj a)
		{
			return ((m_onselectstartDelegate == null) ? false : m_onselectstartDelegate(a));
		}

		/// <summary>
		/// The mouse button and movement events are void. Only the wheel, click and double-click
		/// handlers return a value.
		/// </summary>
		public void onmouseup(IHTMLEventObj a)
		{
			if (m_onmouseupDelegate != null) 
			{
				m_onmouseupDelegate(a);
			}
		}

		public void onmousedown(IHTMLEventObj a)
		{
			if (m_onmousedownDelegate != null) 
			{
				m_onmousedownDelegate(a);
			}
		}

		public void onmousemove(IHTMLEventObj a)
		{
			if (m_onmousemoveDelegate != null) 
			{
				m_onmousemoveDelegate(a);
			}
		}

		public void onmouseover(IHTMLEventObj a)
		{
			if (m_onmouseoverDelegate != null) 
			{
				m_onmouseoverDelegate(a);
			}
		}

		public void onmouseout(IHTMLEventObj a)
		{
			if (m_onmouseoutDelegate != null) 
			{
				m_onmouseoutDelegate(a);
			}
		}

		public void onkeyup(IHTMLEventObj a)
		{
			if (m_onkeyupDelegate != null) 
			{
				m_onkeyupDelegate(a);
			}
		}

		public void onkeydown(IHTMLEventObj a)
		{
			if (m_onkeydownDelegate != null) 
			{
				m_onkeydownDelegate(a);
			}
		}

		/// <summary>
		/// Among the key events only onkeypress returns bool; onkeyup and onkeydown are void.
		/// </summary>
		public bool onkeypress(IHTMLEventObj a)
		{
			return ((m_onkeypressDelegate == null) ? false : m_onkeypressDelegate(a));
		}

		public bool ondblclick(IHTMLEventObj a)
		{
			return ((m_ondblclickDelegate == null) ? false : m_ondblclickDelegate(a));
		}

		public bool onclick(IHTMLEventObj a)
		{
			return ((m_onclickDelegate == null) ? false : m_onclickDelegate(a));
		}

		/// <summary>
		/// Like the other bool methods, onhelp calls its delegate at most once and returns false
		/// when the field is null.
		/// </summary>
		public bool onhelp(IHTMLEventObj a)
		{
			return ((m_onhelpDelegate == null) ? false : m_onhelpDelegate(a));
		}
        #endregion
    }
}
