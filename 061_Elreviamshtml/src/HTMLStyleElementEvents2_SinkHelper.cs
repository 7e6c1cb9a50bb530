/*
 * Relays events for a style element to delegates held in fields. Each public method receives an
 * IHTMLEventObj and, if the delegate field with the same event name is set, invokes that delegate
 * with the same object. Methods that return void do nothing when no delegate is set, while methods
 * that return bool pass back the delegate's result or fall back to false. The constructor clears
 * the cookie and every delegate, so each event arriving here is ignored until code in the assembly
 * assigns a handler. The methods share only these fields, never call one another, and may be
 * invoked in any order.
 */
namespace Elrevia.mshtml
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed partial class HTMLStyleElementEvents2_SinkHelper
    {
        /// <summary>
        /// Internal, so only code in this assembly can create a helper. It starts with nothing
        /// attached and relays nothing until delegate fields are assigned after construction.
        /// </summary>
        internal HTMLStyleElementEvents2_SinkHelper()
        {
            // The cookie starts at 0. None of the event methods read or change it, so any other
            // value has to be stored by code outside them.
            m_dwCookie = 0;
            // Each delegate starts null, which matches the default for reference fields. The null
            // checks in the event methods rely on this, so an unassigned event becomes a no-op, or
            // a false result, rather than a NullReferenceException.
            m_onerrorDelegate = null;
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
            m_onhelpDelegate = null;
        }

        /// <summary>
        /// The event object is passed through unchanged, even if it is null, because only the
        /// delegate is checked. An exception thrown by the delegate is not caught here and
        /// propagates to whoever raised the event.
        /// </summary>
        public void onerror(IHTMLEventObj a)
        {
            if (m_onerrorDelegate != null)
            {
                m_onerrorDelegate(a);
            }
        }

        /// <summary>
        /// A void relay like onerror, so nothing the handler does is reported back. With a null
        /// delegate the call returns at once.
        /// </summary>
        public void onload(IHTMLEventObj a)
        {
            if (m_onloadDelegate != null)
            {
                m_onloadDelegate(a);
            }
        }

        /// <summary>
        /// This is the first method that returns bool. When a delegate is set, its result is
        /// returned as is, so a handler returning true makes this method return true; with no
        /// delegate it returns false. If the delegate is multicast, C# yields only the last
        /// handler's return value.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a)
        {
            if (m_onmousewheelDelegate != null)
            {
                return m_onmousewheelDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// This is the void counterpart of onresizestart below. The start event reports a handler
        /// result, but the end event reports nothing.
        /// </summary>
        public void onresizeend(IHTMLEventObj a)
        {
            if (m_onresizeendDelegate != null)
            {
                m_onresizeendDelegate(a);
            }
        }

        /// <summary>
        /// Follows the same pattern as onmousewheel. For example, with no handler attached, a
        /// resize-start event yields false.
        /// </summary>
        public bool onresizestart(IHTMLEventObj a)
        {
            if (m_onresizestartDelegate != null)
            {
                return m_onresizestartDelegate(a);
            }
            return false;
        }

        public void onmoveend(IHTMLEventObj a)
        {
            if (m_onmoveendDelegate != null)
            {
                m_onmoveendDelegate(a);
            }
        }

        /// <summary>
        /// This is paired with onmove and onmoveend, but only this start event returns a value,
        /// which is false when no handler is attached.
        /// </summary>
        public bool onmovestart(IHTMLEventObj a)
        {
            if (m_onmovestartDelegate != null)
            {
                return m_onmovestartDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// Returns the handler's bool unchanged, or false when the field is null.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a)
        {
            if (m_oncontrolselectDelegate != null)
            {
                return m_oncontrolselectDelegate(a);
            }
            return false;
        }

        public void onmove(IHTMLEventObj a)
        {
            if (m_onmoveDelegate != null)
            {
                m_onmoveDelegate(a);
            }
        }

        /// <summary>
        /// Independent of onfocusin because each has its own delegate field. Attaching a handler
        /// for one does not cause the other event to be relayed.
        /// </summary>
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
        /// Trace: a null delegate gives false, and a delegate that returns false also gives false.
        /// A caller therefore cannot tell these two cases apart from the result alone.
        /// </summary>
        public bool onbeforeactivate(IHTMLEventObj a)
        {
            if (m_onbeforeactivateDelegate != null)
            {
                return m_onbeforeactivateDelegate(a);
            }
            return false;
        }

        public bool onbeforedeactivate(IHTMLEventObj a)
        {
            if (m_onbeforedeactivateDelegate != null)
            {
                return m_onbeforedeactivateDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// A void relay, unlike onbeforedeactivate above, which returns the handler's result.
        /// </summary>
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
        /// Keeps no record of earlier calls, so repeated events, even ones carrying the same
        /// object, reach the handler every time.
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

        /// <summary>
        /// Forwards the handler's result directly; the helper never sets true on its own. Every
        /// true that comes out of this method came from the attached delegate.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a)
        {
            if (m_oncontextmenuDelegate != null)
            {
                return m_oncontextmenuDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// Each clipboard method that returns bool checks only its own delegate. For example,
        /// setting only the onbeforepaste handler still leaves onpaste returning false.
        /// </summary>
        public bool onpaste(IHTMLEventObj a)
        {
            if (m_onpasteDelegate != null)
            {
                return m_onpasteDelegate(a);
            }
            return false;
        }

        public bool onbeforepaste(IHTMLEventObj a)
        {
            if (m_onbeforepasteDelegate != null)
            {
                return m_onbeforepasteDelegate(a);
            }
            return false;
        }

        public bool oncopy(IHTMLEventObj a)
        {
            if (m_oncopyDelegate != null)
            {
                return m_oncopyDelegate(a);
            }
            return false;
        }

        public bool onbeforecopy(IHTMLEventObj a)
        {
            if (m_onbeforecopyDelegate != null)
            {
                return m_onbeforecopyDelegate(a);
            }
            return false;
        }

        public bool oncut(IHTMLEventObj a)
        {
            if (m_oncutDelegate != null)
            {
                return m_oncutDelegate(a);
            }
            return false;
        }

        public bool onbeforecut(IHTMLEventObj a)
        {
            if (m_onbeforecutDelegate != null)
            {
                return m_onbeforecutDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// Returns the delegate's result, or false when no delegate has been assigned since
        /// construction.
        /// </summary>
        public bool ondrop(IHTMLEventObj a)
        {
            if (m_ondropDelegate != null)
            {
                return m_ondropDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// Unlike ondragenter and ondragover, this relay returns nothing, so a handler attached
        /// here cannot report a result.
        /// </summary>
        public void ondragleave(IHTMLEventObj a)
        {
            if (m_ondragleaveDelegate != null)
            {
                m_ondragleaveDelegate(a);
            }
        }

        public bool ondragover(IHTMLEventObj a)
        {
            if (m_ondragoverDelegate != null)
            {
                return m_ondragoverDelegate(a);
            }
            return false;
        }

        public bool ondragenter(IHTMLEventObj a)
        {
            if (m_ondragenterDelegate != null)
            {
                return m_ondragenterDelegate(a);
            }
            return false;
        }

        public void ondragend(IHTMLEventObj a)
        {
            if (m_ondragendDelegate != null)
            {
                m_ondragendDelegate(a);
            }
        }

        /// <summary>
        /// Called with the same event object the sink receives. Whatever the handler returns
        /// becomes this method's result, and false is returned when nothing is attached.
        /// </summary>
        public bool ondrag(IHTMLEventObj a)
        {
            if (m_ondragDelegate != null)
            {
                return m_ondragDelegate(a);
            }
            return false;
        }

        public void onresize(IHTMLEventObj a)
        {
            if (m_onresizeDelegate != null)
            {
                m_onresizeDelegate(a);
            }
        }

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
        /// A void relay, so the handler has no return channel. It can only inspect the passed event
        /// object.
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
        /// Among the data-row events, only this exit event returns a value; onrowenter above is
        /// void.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a)
        {
            if (m_onrowexitDelegate != null)
            {
                return m_onrowexitDelegate(a);
            }
            return false;
        }

        public bool onerrorupdate(IHTMLEventObj a)
        {
            if (m_onerrorupdateDelegate != null)
            {
                return m_onerrorupdateDelegate(a);
            }
            return false;
        }

        public void onafterupdate(IHTMLEventObj a)
        {
            if (m_onafterupdateDelegate != null)
            {
                m_onafterupdateDelegate(a);
            }
        }

        /// <summary>
        /// Pairs with onafterupdate above. The before-update event returns the handler's bool, or
        /// false, while the after-update event returns nothing.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a)
        {
            if (m_onbeforeupdateDelegate != null)
            {
                return m_onbeforeupdateDelegate(a);
            }
            return false;
        }

        public bool ondragstart(IHTMLEventObj a)
        {
            if (m_ondragstartDelegate != null)
            {
                return m_ondragstartDelegate(a);
            }
            return false;
        }

        public void onfilterchange(IHTMLEventObj a)
        {
            if (m_onfilterchangeDelegate != null)
            {
                m_onfilterchangeDelegate(a);
            }
        }

        /// <summary>
        /// Follows the same check-then-invoke pattern. With no handler attached, a select-start
        /// event yields false.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a)
        {
            if (m_onselectstartDelegate != null)
            {
                return m_onselectstartDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// The mouse button and movement events are all void relays and do nothing when their
        /// delegate fields are null.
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
        /// Key events differ here: onkeyup and onkeydown are void, while this method returns the
        /// handler's result, or false.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a)
        {
            if (m_onkeypressDelegate != null)
            {
                return m_onkeypressDelegate(a);
            }
            return false;
        }

        public bool ondblclick(IHTMLEventObj a)
        {
            if (m_ondblclickDelegate != null)
            {
                return m_ondblclickDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// Trace: a handler that returns true makes this method return true. If the field is later
        /// set back to null, subsequent clicks return false.
        /// </summary>
        public bool onclick(IHTMLEventObj a)
        {
            if (m_onclickDelegate != null)
            {
                return m_onclickDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// This is the last relay and uses the same null-check-then-invoke steps, returning false
        /// when nothing is attached.
        /// </summary>
        public bool onhelp(IHTMLEventObj a)
        {
            if (m_onhelpDelegate != null)
            {
                return m_onhelpDelegate(a);
            }
            return false;
        }

    }
}
