/*
 * Routes document events, each delivered as an IHTMLEventObj, to optional handler delegates stored
 * in per-event fields of HTMLDocumentEvents2_SinkHelper. Every event method checks its own
 * delegate field and, when one is set, calls it with the event object unchanged. Methods that
 * return bool pass back the delegate's result and fall back to false when no delegate is assigned,
 * while void methods simply skip the call. The internal constructor starts the helper with every
 * delegate null and the cookie field at zero, so events do nothing until handlers are stored. The
 * ClassInterface(None) attribute stops COM from generating a class interface, so COM clients see
 * the class only through interfaces it implements.
 */
namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class HTMLDocumentEvents2_SinkHelper
    {
        /// <summary>
        /// Returns the handler's answer for this event, or false when no handler is set. Every bool
        /// event method below has this same shape, so a caller reading the result cannot tell an
        /// unassigned handler from a handler that returned false.
        /// </summary>
        public bool onbeforedeactivate(IHTMLEventObj a)
        {
            // Each event has its own field, so assigning a handler for one event leaves every
            // other event unhandled.
            if (this.m_onbeforedeactivateDelegate == null)
            {
                return false;
            }
            // The event object is passed through exactly as received, and any exception the
            // delegate throws propagates out of this method because nothing here catches it.
            return this.m_onbeforedeactivateDelegate(a);
        }

        public bool onbeforeactivate(IHTMLEventObj a)
        {
            if (this.m_onbeforeactivateDelegate == null)
            {
                return false;
            }
            return this.m_onbeforeactivateDelegate(a);
        }

        /// <summary>
        /// Void event methods only notify: the delegate's outcome is not reported back, and with no
        /// delegate the call does nothing.
        /// </summary>
        public void ondeactivate(IHTMLEventObj a)
        {
            if (this.m_ondeactivateDelegate != null)
            {
                this.m_ondeactivateDelegate(a);
            }
        }

        public void onactivate(IHTMLEventObj a)
        {
            if (this.m_onactivateDelegate != null)
            {
                this.m_onactivateDelegate(a);
            }
        }

        public void onfocusout(IHTMLEventObj a)
        {
            if (this.m_onfocusoutDelegate != null)
            {
                this.m_onfocusoutDelegate(a);
            }
        }

        public void onfocusin(IHTMLEventObj a)
        {
            if (this.m_onfocusinDelegate != null)
            {
                this.m_onfocusinDelegate(a);
            }
        }

        /// <summary>
        /// Unlike onmousemove, onmouseup, onmousedown, onmouseover and onmouseout, which are void,
        /// this wheel method passes a bool back to its caller.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a)
        {
            if (this.m_onmousewheelDelegate == null)
            {
                return false;
            }
            return this.m_onmousewheelDelegate(a);
        }

        public bool oncontrolselect(IHTMLEventObj a)
        {
            if (this.m_oncontrolselectDelegate == null)
            {
                return false;
            }
            return this.m_oncontrolselectDelegate(a);
        }

        public void onselectionchange(IHTMLEventObj a)
        {
            if (this.m_onselectionchangeDelegate != null)
            {
                this.m_onselectionchangeDelegate(a);
            }
        }

        /// <summary>
        /// Despite the "before" in its name, this method is void, unlike onbeforeactivate,
        /// onbeforedeactivate and onbeforeupdate, which return bool.
        /// </summary>
        public void onbeforeeditfocus(IHTMLEventObj a)
        {
            if (this.m_onbeforeeditfocusDelegate != null)
            {
                this.m_onbeforeeditfocusDelegate(a);
            }
        }

        public void ondatasetcomplete(IHTMLEventObj a)
        {
            if (this.m_ondatasetcompleteDelegate != null)
            {
                this.m_ondatasetcompleteDelegate(a);
            }
        }

        public void ondataavailable(IHTMLEventObj a)
        {
            if (this.m_ondataavailableDelegate != null)
            {
                this.m_ondataavailableDelegate(a);
            }
        }

        public void ondatasetchanged(IHTMLEventObj a)
        {
            if (this.m_ondatasetchangedDelegate != null)
            {
                this.m_ondatasetchangedDelegate(a);
            }
        }

        public void onpropertychange(IHTMLEventObj a)
        {
            if (this.m_onpropertychangeDelegate != null)
            {
                this.m_onpropertychangeDelegate(a);
            }
        }

        public void oncellchange(IHTMLEventObj a)
        {
            if (this.m_oncellchangeDelegate != null)
            {
                this.m_oncellchangeDelegate(a);
            }
        }

        public void onrowsinserted(IHTMLEventObj a)
        {
            if (this.m_onrowsinsertedDelegate != null)
            {
                this.m_onrowsinsertedDelegate(a);
            }
        }

        public void onrowsdelete(IHTMLEventObj a)
        {
            if (this.m_onrowsdeleteDelegate != null)
            {
                this.m_onrowsdeleteDelegate(a);
            }
        }

        public bool onstop(IHTMLEventObj a)
        {
            if (this.m_onstopDelegate == null)
            {
                return false;
            }
            return this.m_onstopDelegate(a);
        }

        public bool oncontextmenu(IHTMLEventObj a)
        {
            if (this.m_oncontextmenuDelegate == null)
            {
                return false;
            }
            return this.m_oncontextmenuDelegate(a);
        }

        public bool onerrorupdate(IHTMLEventObj a)
        {
            if (this.m_onerrorupdateDelegate == null)
            {
                return false;
            }
            return this.m_onerrorupdateDelegate(a);
        }

        public bool onselectstart(IHTMLEventObj a)
        {
            if (this.m_onselectstartDelegate == null)
            {
                return false;
            }
            return this.m_onselectstartDelegate(a);
        }

        public bool ondragstart(IHTMLEventObj a)
        {
            if (this.m_ondragstartDelegate == null)
            {
                return false;
            }
            return this.m_ondragstartDelegate(a);
        }

        public void onrowenter(IHTMLEventObj a)
        {
            if (this.m_onrowenterDelegate != null)
            {
                this.m_onrowenterDelegate(a);
            }
        }

        /// <summary>
        /// Among the row events only onrowexit returns a value; onrowenter, onrowsinserted and
        /// onrowsdelete are void and report nothing back.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a)
        {
            if (this.m_onrowexitDelegate == null)
            {
                return false;
            }
            return this.m_onrowexitDelegate(a);
        }

        public void onafterupdate(IHTMLEventObj a)
        {
            if (this.m_onafterupdateDelegate != null)
            {
                this.m_onafterupdateDelegate(a);
            }
        }

        /// <summary>
        /// This before/after pair splits like the activate pair: onbeforeupdate returns the
        /// handler's bool while onafterupdate is void.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a)
        {
            if (this.m_onbeforeupdateDelegate == null)
            {
                return false;
            }
            return this.m_onbeforeupdateDelegate(a);
        }

        public void onreadystatechange(IHTMLEventObj a)
        {
            if (this.m_onreadystatechangeDelegate != null)
            {
                this.m_onreadystatechangeDelegate(a);
            }
        }

        public void onmouseover(IHTMLEventObj a)
        {
            if (this.m_onmouseoverDelegate != null)
            {
                this.m_onmouseoverDelegate(a);
            }
        }

        public void onmouseout(IHTMLEventObj a)
        {
            if (this.m_onmouseoutDelegate != null)
            {
                this.m_onmouseoutDelegate(a);
            }
        }

        public void onmouseup(IHTMLEventObj a)
        {
            if (this.m_onmouseupDelegate != null)
            {
                this.m_onmouseupDelegate(a);
            }
        }

        public void onmousemove(IHTMLEventObj a)
        {
            if (this.m_onmousemoveDelegate != null)
            {
                this.m_onmousemoveDelegate(a);
            }
        }

        public void onmousedown(IHTMLEventObj a)
        {
            if (this.m_onmousedownDelegate != null)
            {
                this.m_onmousedownDelegate(a);
            }
        }

        /// <summary>
        /// Of the three key events only onkeypress returns bool; onkeyup and onkeydown are void, so
        /// only a keypress handler's answer reaches the caller.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a)
        {
            if (this.m_onkeypressDelegate == null)
            {
                return false;
            }
            return this.m_onkeypressDelegate(a);
        }

        public void onkeyup(IHTMLEventObj a)
        {
            if (this.m_onkeyupDelegate != null)
            {
                this.m_onkeyupDelegate(a);
            }
        }

        public void onkeydown(IHTMLEventObj a)
        {
            if (this.m_onkeydownDelegate != null)
            {
                this.m_onkeydownDelegate(a);
            }
        }

        public bool ondblclick(IHTMLEventObj a)
        {
            if (this.m_ondblclickDelegate == null)
            {
                return false;
            }
            return this.m_ondblclickDelegate(a);
        }

        /// <summary>
        /// onclick and ondblclick both follow the bool pattern, so an unassigned click handler
        /// yields false rather than skipping the result.
        /// </summary>
        public bool onclick(IHTMLEventObj a)
        {
            if (this.m_onclickDelegate == null)
            {
                return false;
            }
            return this.m_onclickDelegate(a);
        }

        /// <summary>
        /// onhelp is the last bool event method and behaves like the others: false without a
        /// handler, otherwise the handler's own result.
        /// </summary>
        public bool onhelp(IHTMLEventObj a)
        {
            if (this.m_onhelpDelegate == null)
            {
                return false;
            }
            return this.m_onhelpDelegate(a);
        }

        /// <summary>
        /// Internal access means only code in this assembly can create the helper, and a new
        /// instance starts with no handlers attached.
        /// </summary>
        internal HTMLDocumentEvents2_SinkHelper()
        {
            // The cookie field starts at zero, and no event method reads or writes it.
            this.m_dwCookie = 0;
            // These assignments match the null default the runtime already gives reference fields,
            // so right after construction every bool event method returns false and every void
            // event method does nothing.
            this.m_onbeforedeactivateDelegate = null;
            this.m_onbeforeactivateDelegate = null;
            this.m_ondeactivateDelegate = null;
            this.m_onactivateDelegate = null;
            this.m_onfocusoutDelegate = null;
            this.m_onfocusinDelegate = null;
            this.m_onmousewheelDelegate = null;
            this.m_oncontrolselectDelegate = null;
            this.m_onselectionchangeDelegate = null;
            this.m_onbeforeeditfocusDelegate = null;
            this.m_ondatasetcompleteDelegate = null;
            this.m_ondataavailableDelegate = null;
            this.m_ondatasetchangedDelegate = null;
            this.m_onpropertychangeDelegate = null;
            this.m_oncellchangeDelegate = null;
            this.m_onrowsinsertedDelegate = null;
            this.m_onrowsdeleteDelegate = null;
            this.m_onstopDelegate = null;
            this.m_oncontextmenuDelegate = null;
            this.m_onerrorupdateDelegate = null;
            this.m_onselectstartDelegate = null;
            this.m_ondragstartDelegate = null;
            this.m_onrowenterDelegate = null;
            this.m_onrowexitDelegate = null;
            this.m_onafterupdateDelegate = null;
            this.m_onbeforeupdateDelegate = null;
            this.m_onreadystatechangeDelegate = null;
            this.m_onmouseoverDelegate = null;
            this.m_onmouseoutDelegate = null;
            this.m_onmouseupDelegate = null;
            this.m_onmousemoveDelegate = null;
            this.m_onmousedownDelegate = null;
            this.m_onkeypressDelegate = null;
            this.m_onkeyupDelegate = null;
            this.m_onkeydownDelegate = null;
            this.m_ondblclickDelegate = null;
            this.m_onclickDelegate = null;
            this.m_onhelpDelegate = null;
        }
    }
}
