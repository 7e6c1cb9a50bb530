/*
 * Forwards each callback of the HTMLAnchorEvents2 interface to a delegate field kept for that
 * event, so a caller handles only the events whose delegate it has set. Every method reads only
 * its own field, so the fields are independent and an unset field turns its event into a no-op.
 * Methods declared void just invoke the delegate, while methods declared bool return the
 * delegate's result, or false when the field is null. The internal constructor starts the object
 * with m_dwCookie at 0 and every delegate field null, so no event reaches a handler until a field
 * is assigned. Because ClassInterface is None, COM clients reach the object only through the
 * interfaces it implements.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Elrevia.mshtml
{
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class HTMLAnchorEvents2_SinkHelper : HTMLAnchorEvents2
    {
        /// <summary>
        /// The bool methods share one pattern: a null delegate yields false, and otherwise the
        /// delegate's own return value passes straight back to the caller. For example, with no
        /// wheel handler set, a wheel event returns false without touching a; with a handler set
        /// that returns true, true is returned.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a) { return m_onmousewheelDelegate == null ? false : m_onmousewheelDelegate(a); }

        /// <summary>
        /// The void methods share one pattern: with no delegate set, the event is dropped silently;
        /// with one set, it is called once with the same event object, and any exception it throws
        /// propagates out of this method because nothing here catches it.
        /// </summary>
        public void onresizeend(IHTMLEventObj a)
        {
            if (m_onresizeendDelegate == null)
            {
                // Returning early here keeps a null delegate from being invoked, which would
                // otherwise throw NullReferenceException.
                return;
            }

            // The delegate receives the event object unchanged; this method adds no checks on a,
            // so a null argument reaches the handler as null.
            m_onresizeendDelegate(a);
            return;
        }

        /// <summary>
        /// As with the other bool events, false is the value reported for a resize start when
        /// nothing handles it.
        /// </summary>
        public bool onresizestart(IHTMLEventObj a) { return m_onresizestartDelegate == null ? false : m_onresizestartDelegate(a); }

        public void onmoveend(IHTMLEventObj a)
        {
            if (m_onmoveendDelegate == null)
            {
                return;
            }

            m_onmoveendDelegate(a);
            return;
        }

        public bool onmovestart(IHTMLEventObj a) { return m_onmovestartDelegate == null ? false : m_onmovestartDelegate(a); }

        public bool oncontrolselect(IHTMLEventObj a) { return m_oncontrolselectDelegate == null ? false : m_oncontrolselectDelegate(a); }

        /// <summary>
        /// The move events split the same way as the resize events: onmovestart returns a result,
        /// while onmove and onmoveend only notify.
        /// </summary>
        public void onmove(IHTMLEventObj a)
        {
            if (m_onmoveDelegate == null)
            {
                return;
            }

            m_onmoveDelegate(a);
            return;
        }

        public void onfocusout(IHTMLEventObj a)
        {
            if (m_onfocusoutDelegate == null)
            {
                return;
            }

            m_onfocusoutDelegate(a);
            return;
        }

        public void onfocusin(IHTMLEventObj a)
        {
            if (m_onfocusinDelegate == null)
            {
                return;
            }

            m_onfocusinDelegate(a);
            return;
        }

        /// <summary>
        /// onbeforeactivate and onbeforedeactivate return bool, while ondeactivate and onactivate
        /// are void; the split follows the signatures the interface requires, not any logic in this
        /// class.
        /// </summary>
        public bool onbeforeactivate(IHTMLEventObj a) { return m_onbeforeactivateDelegate == null ? false : m_onbeforeactivateDelegate(a); }

        public bool onbeforedeactivate(IHTMLEventObj a) { return m_onbeforedeactivateDelegate == null ? false : m_onbeforedeactivateDelegate(a); }

        public void ondeactivate(IHTMLEventObj a)
        {
            if (m_ondeactivateDelegate == null)
            {
                return;
            }

            m_ondeactivateDelegate(a);
            return;
        }

        public void onactivate(IHTMLEventObj a)
        {
            if (m_onactivateDelegate == null)
            {
                return;
            }

            m_onactivateDelegate(a);
            return;
        }

        /// <summary>
        /// Mouse enter and leave, like the other void events here, give the handler no way to pass
        /// a result back through this method.
        /// </summary>
        public void onmouseleave(IHTMLEventObj a)
        {
            if (m_onmouseleaveDelegate == null)
            {
                return;
            }

            m_onmouseleaveDelegate(a);
            return;
        }

        public void onmouseenter(IHTMLEventObj a)
        {
            if (m_onmouseenterDelegate == null)
            {
                return;
            }

            m_onmouseenterDelegate(a);
            return;
        }

        public void onpage(IHTMLEventObj a)
        {
            if (m_onpageDelegate == null)
            {
                return;
            }

            m_onpageDelegate(a);
            return;
        }

        public void onlayoutcomplete(IHTMLEventObj a)
        {
            if (m_onlayoutcompleteDelegate == null)
            {
                return;
            }

            m_onlayoutcompleteDelegate(a);
            return;
        }

        public void onreadystatechange(IHTMLEventObj a)
        {
            if (m_onreadystatechangeDelegate == null)
            {
                return;
            }

            m_onreadystatechangeDelegate(a);
            return;
        }

        public void oncellchange(IHTMLEventObj a)
        {
            if (m_oncellchangeDelegate == null)
            {
                return;
            }

            m_oncellchangeDelegate(a);
            return;
        }

        public void onrowsinserted(IHTMLEventObj a)
        {
            if (m_onrowsinsertedDelegate == null)
            {
                return;
            }

            m_onrowsinsertedDelegate(a);
            return;
        }

        public void onrowsdelete(IHTMLEventObj a)
        {
            if (m_onrowsdeleteDelegate == null)
            {
                return;
            }

            m_onrowsdeleteDelegate(a);
            return;
        }

        /// <summary>
        /// The clipboard group, oncontextmenu through onbeforecut, returns the delegate's result,
        /// so the handler's return value is the only outcome these methods report back.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a) { return m_oncontextmenuDelegate == null ? false : m_oncontextmenuDelegate(a); }

        public bool onpaste(IHTMLEventObj a) { return m_onpasteDelegate == null ? false : m_onpasteDelegate(a); }

        public bool onbeforepaste(IHTMLEventObj a) { return m_onbeforepasteDelegate == null ? false : m_onbeforepasteDelegate(a); }

        public bool oncopy(IHTMLEventObj a) { return m_oncopyDelegate == null ? false : m_oncopyDelegate(a); }

        public bool onbeforecopy(IHTMLEventObj a) { return m_onbeforecopyDelegate == null ? false : m_onbeforecopyDelegate(a); }

        public bool oncut(IHTMLEventObj a) { return m_oncutDelegate == null ? false : m_oncutDelegate(a); }

        public bool onbeforecut(IHTMLEventObj a) { return m_onbeforecutDelegate == null ? false : m_onbeforecutDelegate(a); }

        /// <summary>
        /// In the drag group, ondrop, ondragover, ondragenter, ondrag and ondragstart return a
        /// result, while ondragleave and ondragend only notify.
        /// </summary>
        public bool ondrop(IHTMLEventObj a) { return m_ondropDelegate == null ? false : m_ondropDelegate(a); }

        public void ondragleave(IHTMLEventObj a)
        {
            if (m_ondragleaveDelegate == null)
            {
                return;
            }

            m_ondragleaveDelegate(a);
            return;
        }

        public bool ondragover(IHTMLEventObj a) { return m_ondragoverDelegate == null ? false : m_ondragoverDelegate(a); }

        public bool ondragenter(IHTMLEventObj a) { return m_ondragenterDelegate == null ? false : m_ondragenterDelegate(a); }

        public void ondragend(IHTMLEventObj a)
        {
            if (m_ondragendDelegate == null)
            {
                return;
            }

            m_ondragendDelegate(a);
            return;
        }

        public bool ondrag(IHTMLEventObj a) { return m_ondragDelegate == null ? false : m_ondragDelegate(a); }

        public void onresize(IHTMLEventObj a)
        {
            if (m_onresizeDelegate == null)
            {
                return;
            }

            m_onresizeDelegate(a);
            return;
        }

        public void onblur(IHTMLEventObj a)
        {
            if (m_onblurDelegate == null)
            {
                return;
            }

            m_onblurDelegate(a);
            return;
        }

        public void onfocus(IHTMLEventObj a)
        {
            if (m_onfocusDelegate == null)
            {
                return;
            }

            m_onfocusDelegate(a);
            return;
        }

        public void onscroll(IHTMLEventObj a)
        {
            if (m_onscrollDelegate == null)
            {
                return;
            }

            m_onscrollDelegate(a);
            return;
        }

        /// <summary>
        /// Property change notifications go through the same guard; a handler that throws here ends
        /// the call with that exception.
        /// </summary>
        public void onpropertychange(IHTMLEventObj a)
        {
            if (m_onpropertychangeDelegate == null)
            {
                return;
            }

            m_onpropertychangeDelegate(a);
            return;
        }

        public void onlosecapture(IHTMLEventObj a)
        {
            if (m_onlosecaptureDelegate == null)
            {
                return;
            }

            m_onlosecaptureDelegate(a);
            return;
        }

        public void ondatasetcomplete(IHTMLEventObj a)
        {
            if (m_ondatasetcompleteDelegate == null)
            {
                return;
            }

            m_ondatasetcompleteDelegate(a);
            return;
        }

        public void ondataavailable(IHTMLEventObj a)
        {
            if (m_ondataavailableDelegate == null)
            {
                return;
            }

            m_ondataavailableDelegate(a);
            return;
        }

        public void ondatasetchanged(IHTMLEventObj a)
        {
            if (m_ondatasetchangedDelegate == null)
            {
                return;
            }

            m_ondatasetchangedDelegate(a);
            return;
        }

        public void onrowenter(IHTMLEventObj a)
        {
            if (m_onrowenterDelegate == null)
            {
                return;
            }

            m_onrowenterDelegate(a);
            return;
        }

        /// <summary>
        /// onrowexit, onerrorupdate and onbeforeupdate report a bool, but onrowenter and
        /// onafterupdate only notify.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a) { return m_onrowexitDelegate == null ? false : m_onrowexitDelegate(a); }

        public bool onerrorupdate(IHTMLEventObj a) { return m_onerrorupdateDelegate == null ? false : m_onerrorupdateDelegate(a); }

        public void onafterupdate(IHTMLEventObj a)
        {
            if (m_onafterupdateDelegate == null)
            {
                return;
            }

            m_onafterupdateDelegate(a);
            return;
        }

        public bool onbeforeupdate(IHTMLEventObj a) { return m_onbeforeupdateDelegate == null ? false : m_onbeforeupdateDelegate(a); }

        public bool ondragstart(IHTMLEventObj a) { return m_ondragstartDelegate == null ? false : m_ondragstartDelegate(a); }

        public void onfilterchange(IHTMLEventObj a)
        {
            if (m_onfilterchangeDelegate == null)
            {
                return;
            }

            m_onfilterchangeDelegate(a);
            return;
        }

        public bool onselectstart(IHTMLEventObj a) { return m_onselectstartDelegate == null ? false : m_onselectstartDelegate(a); }

        public void onmouseup(IHTMLEventObj a)
        {
            if (m_onmouseupDelegate == null)
            {
                return;
            }

            m_onmouseupDelegate(a);
            return;
        }

        public void onmousedown(IHTMLEventObj a)
        {
            if (m_onmousedownDelegate == null)
            {
                return;
            }

            m_onmousedownDelegate(a);
            return;
        }

        public void onmousemove(IHTMLEventObj a)
        {
            if (m_onmousemoveDelegate == null)
            {
                return;
            }

            m_onmousemoveDelegate(a);
            return;
        }

        public void onmouseover(IHTMLEventObj a)
        {
            if (m_onmouseoverDelegate == null)
            {
                return;
            }

            m_onmouseoverDelegate(a);
            return;
        }

        public void onmouseout(IHTMLEventObj a)
        {
            if (m_onmouseoutDelegate == null)
            {
                return;
            }

            m_onmouseoutDelegate(a);
            return;
        }

        public void onkeyup(IHTMLEventObj a)
        {
            if (m_onkeyupDelegate == null)
            {
                return;
            }

            m_onkeyupDelegate(a);
            return;
        }

        public void onkeydown(IHTMLEventObj a)
        {
            if (m_onkeydownDelegate == null)
            {
                return;
            }

            m_onkeydownDelegate(a);
            return;
        }

        /// <summary>
        /// Among the key and click events, onkeypress, ondblclick, onclick and onhelp return a
        /// value, while onkeyup and onkeydown are void.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a) { return m_onkeypressDelegate == null ? false : m_onkeypressDelegate(a); }

        public bool ondblclick(IHTMLEventObj a) { return m_ondblclickDelegate == null ? false : m_ondblclickDelegate(a); }

        /// <summary>
        /// onclick returns false both when no handler is set and when a handler returns false, so a
        /// caller cannot tell these two cases apart from the result alone.
        /// </summary>
        public bool onclick(IHTMLEventObj a) { return m_onclickDelegate == null ? false : m_onclickDelegate(a); }

        public bool onhelp(IHTMLEventObj a) { return m_onhelpDelegate == null ? false : m_onhelpDelegate(a); }

        /// <summary>
        /// Being internal, the constructor lets only code in this assembly create instances.
        /// </summary>
        internal HTMLAnchorEvents2_SinkHelper()
        {
            // m_dwCookie starts at 0, and none of the event methods above read it.
            m_dwCookie = 0;
            // Clearing every delegate puts each event method on its null path: void events are
            // dropped and bool events return false until a handler is assigned. C# fields already
            // default to null, so these assignments only make the starting state explicit.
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
            // The constructor leaves one independent field per event, so assigning one handler
            // does not enable any other event.
            return;
        }
    }
}
