/*
 * Forwards the events of the HTMLLabelEvents2 interface to per-event delegate fields, so a caller
 * can attach handlers one event at a time instead of implementing the whole interface. Each
 * interface method reads its own m_on...Delegate field and invokes it with the event object when
 * the field is set. Methods declared bool pass the handler's result back to whoever raised the
 * event, and return false when no handler is attached. Void methods do nothing when their field is
 * null. The constructor starts the instance with no handlers attached and a cookie of 0; the
 * fields are filled in afterwards by code outside this file.
 */
using System.Runtime.InteropServices;

namespace Elrevia.mshtml
{
    // HTMLLabelEvents2_SinkHelper
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class HTMLLabelEvents2_SinkHelper : HTMLLabelEvents2
    {
        /// <summary>
        /// Shows the pattern used by every bool method in this class. The event object is passed
        /// through unchanged, and the delegate's return value becomes this method's return value.
        /// For example, a handler that returns true makes onmousewheel return true. If the handler
        /// throws, the exception leaves this method, because nothing here catches it.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a)
        {
            if (m_onmousewheelDelegate != null)
                return m_onmousewheelDelegate(a);
            // This fallback runs only when no handler is attached, so an unhandled event reports
            // false to the caller rather than true.
            return false;
        }
        /// <summary>
        /// Shows the pattern used by every void method. The handler is called only for its side
        /// effects, and when the field is null the call does nothing.
        /// </summary>
        public void onresizeend(IHTMLEventObj a)
        {
            if (m_onresizeendDelegate != null)
                m_onresizeendDelegate(a);
        }
        /// <summary>
        /// onresizestart and onresizeend read separate fields, so attaching a handler to one leaves
        /// the other unhandled. The start method returns the handler's bool, while the end method
        /// returns nothing.
        /// </summary>
        public bool onresizestart(IHTMLEventObj a)
        {
            if (m_onresizestartDelegate != null)
                return m_onresizestartDelegate(a);
            return false;
        }
        public void onmoveend(IHTMLEventObj a)
        {
            if (m_onmoveendDelegate != null)
                m_onmoveendDelegate(a);
        }
        /// <summary>
        /// The same start/end split applies to moving: onmovestart returns the handler's result,
        /// while onmove and onmoveend only invoke theirs.
        /// </summary>
        public bool onmovestart(IHTMLEventObj a)
        {
            if (m_onmovestartDelegate != null)
                return m_onmovestartDelegate(a);
            return false;
        }
        /// <summary>
        /// Like every bool method here, this returns false when m_oncontrolselectDelegate is unset.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a)
        {
            if (m_oncontrolselectDelegate != null)
                return m_oncontrolselectDelegate(a);
            return false;
        }
        public void onmove(IHTMLEventObj a)
        {
            if (m_onmoveDelegate != null)
                m_onmoveDelegate(a);
        }
        public void onfocusout(IHTMLEventObj a)
        {
            if (m_onfocusoutDelegate != null)
                m_onfocusoutDelegate(a);
        }
        public void onfocusin(IHTMLEventObj a)
        {
            if (m_onfocusinDelegate != null)
                m_onfocusinDelegate(a);
        }
        /// <summary>
        /// onbeforeactivate and onbeforedeactivate return the handler's bool, whereas onactivate
        /// and ondeactivate below are void. Only the "before" step can hand a result back to the
        /// caller.
        /// </summary>
        public bool onbeforeactivate(IHTMLEventObj a)
        {
            if (m_onbeforeactivateDelegate != null)
                return m_onbeforeactivateDelegate(a);
            return false;
        }
        public bool onbeforedeactivate(IHTMLEventObj a)
        {
            if (m_onbeforedeactivateDelegate != null)
                return m_onbeforedeactivateDelegate(a);
            return false;
        }
        public void ondeactivate(IHTMLEventObj a)
        {
            if (m_ondeactivateDelegate != null)
                m_ondeactivateDelegate(a);
        }
        public void onactivate(IHTMLEventObj a)
        {
            if (m_onactivateDelegate != null)
                m_onactivateDelegate(a);
        }
        public void onmouseleave(IHTMLEventObj a)
        {
            if (m_onmouseleaveDelegate != null)
                m_onmouseleaveDelegate(a);
        }
        /// <summary>
        /// onmouseenter and onmouseleave each invoke their own field. Setting only one of them
        /// leaves the other event ignored.
        /// </summary>
        public void onmouseenter(IHTMLEventObj a)
        {
            if (m_onmouseenterDelegate != null)
                m_onmouseenterDelegate(a);
        }
        public void onpage(IHTMLEventObj a)
        {
            if (m_onpageDelegate != null)
                m_onpageDelegate(a);
        }
        public void onlayoutcomplete(IHTMLEventObj a)
        {
            if (m_onlayoutcompleteDelegate != null)
                m_onlayoutcompleteDelegate(a);
        }
        public void onreadystatechange(IHTMLEventObj a)
        {
            if (m_onreadystatechangeDelegate != null)
                m_onreadystatechangeDelegate(a);
        }
        public void oncellchange(IHTMLEventObj a)
        {
            if (m_oncellchangeDelegate != null)
                m_oncellchangeDelegate(a);
        }
        public void onrowsinserted(IHTMLEventObj a)
        {
            if (m_onrowsinsertedDelegate != null)
                m_onrowsinsertedDelegate(a);
        }
        public void onrowsdelete(IHTMLEventObj a)
        {
            if (m_onrowsdeleteDelegate != null)
                m_onrowsdeleteDelegate(a);
        }
        /// <summary>
        /// Returns the context menu handler's result, or false when m_oncontextmenuDelegate is
        /// null.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a)
        {
            if (m_oncontextmenuDelegate != null)
                return m_oncontextmenuDelegate(a);
            return false;
        }
        /// <summary>
        /// The clipboard methods (paste, copy, cut and their "before" variants) are all bool. Each
        /// reads a distinct field, so handling onbeforepaste says nothing about onpaste. With only
        /// the "before" handler attached, for example, onpaste still returns false.
        /// </summary>
        public bool onpaste(IHTMLEventObj a)
        {
            if (m_onpasteDelegate != null)
                return m_onpasteDelegate(a);
            return false;
        }
        public bool onbeforepaste(IHTMLEventObj a)
        {
            if (m_onbeforepasteDelegate != null)
                return m_onbeforepasteDelegate(a);
            return false;
        }
        public bool oncopy(IHTMLEventObj a)
        {
            if (m_oncopyDelegate != null)
                return m_oncopyDelegate(a);
            return false;
        }
        public bool onbeforecopy(IHTMLEventObj a)
        {
            if (m_onbeforecopyDelegate != null)
                return m_onbeforecopyDelegate(a);
            return false;
        }
        public bool oncut(IHTMLEventObj a)
        {
            if (m_oncutDelegate != null)
                return m_oncutDelegate(a);
            return false;
        }
        public bool onbeforecut(IHTMLEventObj a)
        {
            if (m_onbeforecutDelegate != null)
                return m_onbeforecutDelegate(a);
            return false;
        }
        /// <summary>
        /// Among the drag methods, ondrop, ondragover, ondragenter, ondrag and ondragstart return
        /// the handler's bool. ondragleave and ondragend are void.
        /// </summary>
        public bool ondrop(IHTMLEventObj a)
        {
            if (m_ondropDelegate != null)
                return m_ondropDelegate(a);
            return false;
        }
        public void ondragleave(IHTMLEventObj a)
        {
            if (m_ondragleaveDelegate != null)
                m_ondragleaveDelegate(a);
        }
        public bool ondragover(IHTMLEventObj a)
        {
            if (m_ondragoverDelegate != null)
                return m_ondragoverDelegate(a);
            return false;
        }
        public bool ondragenter(IHTMLEventObj a)
        {
            if (m_ondragenterDelegate != null)
                return m_ondragenterDelegate(a);
            return false;
        }
        public void ondragend(IHTMLEventObj a)
        {
            if (m_ondragendDelegate != null)
                m_ondragendDelegate(a);
        }
        public bool ondrag(IHTMLEventObj a)
        {
            if (m_ondragDelegate != null)
                return m_ondragDelegate(a);
            return false;
        }
        /// <summary>
        /// Resize, blur, focus, scroll, propertychange and losecapture all follow the void pattern.
        /// An unset field means the event is ignored.
        /// </summary>
        public void onresize(IHTMLEventObj a)
        {
            if (m_onresizeDelegate != null)
                m_onresizeDelegate(a);
        }
        public void onblur(IHTMLEventObj a)
        {
            if (m_onblurDelegate != null)
                m_onblurDelegate(a);
        }
        public void onfocus(IHTMLEventObj a)
        {
            if (m_onfocusDelegate != null)
                m_onfocusDelegate(a);
        }
        public void onscroll(IHTMLEventObj a)
        {
            if (m_onscrollDelegate != null)
                m_onscrollDelegate(a);
        }
        public void onpropertychange(IHTMLEventObj a)
        {
            if (m_onpropertychangeDelegate != null)
                m_onpropertychangeDelegate(a);
        }
        public void onlosecapture(IHTMLEventObj a)
        {
            if (m_onlosecaptureDelegate != null)
                m_onlosecaptureDelegate(a);
        }
        /// <summary>
        /// The data events ondatasetcomplete, ondataavailable and ondatasetchanged are void, so a
        /// handler attached to them cannot return a value through this class.
        /// </summary>
        public void ondatasetcomplete(IHTMLEventObj a)
        {
            if (m_ondatasetcompleteDelegate != null)
                m_ondatasetcompleteDelegate(a);
        }
        public void ondataavailable(IHTMLEventObj a)
        {
            if (m_ondataavailableDelegate != null)
                m_ondataavailableDelegate(a);
        }
        public void ondatasetchanged(IHTMLEventObj a)
        {
            if (m_ondatasetchangedDelegate != null)
                m_ondatasetchangedDelegate(a);
        }
        public void onrowenter(IHTMLEventObj a)
        {
            if (m_onrowenterDelegate != null)
                m_onrowenterDelegate(a);
        }
        /// <summary>
        /// onrowexit returns the handler's bool, while onrowenter above is void. Of the row pair,
        /// only the exit event can report a result.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a)
        {
            if (m_onrowexitDelegate != null)
                return m_onrowexitDelegate(a);
            return false;
        }
        public bool onerrorupdate(IHTMLEventObj a)
        {
            if (m_onerrorupdateDelegate != null)
                return m_onerrorupdateDelegate(a);
            return false;
        }
        public void onafterupdate(IHTMLEventObj a)
        {
            if (m_onafterupdateDelegate != null)
                m_onafterupdateDelegate(a);
        }
        /// <summary>
        /// onbeforeupdate and onerrorupdate return the handler's bool, while onafterupdate is void.
        /// When no handler is attached, both bool methods return false.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a)
        {
            if (m_onbeforeupdateDelegate != null)
                return m_onbeforeupdateDelegate(a);
            return false;
        }
        public bool ondragstart(IHTMLEventObj a)
        {
            if (m_ondragstartDelegate != null)
                return m_ondragstartDelegate(a);
            return false;
        }
        public void onfilterchange(IHTMLEventObj a)
        {
            if (m_onfilterchangeDelegate != null)
                m_onfilterchangeDelegate(a);
        }
        /// <summary>
        /// Returns the handler's result for a selection start, or false when
        /// m_onselectstartDelegate is unset.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a)
        {
            if (m_onselectstartDelegate != null)
                return m_onselectstartDelegate(a);
            return false;
        }
        /// <summary>
        /// The mouse button and movement methods (up, down, move, over, out) are all void. Their
        /// handlers only observe the event object.
        /// </summary>
        public void onmouseup(IHTMLEventObj a)
        {
            if (m_onmouseupDelegate != null)
                m_onmouseupDelegate(a);
        }
        public void onmousedown(IHTMLEventObj a)
        {
            if (m_onmousedownDelegate != null)
                m_onmousedownDelegate(a);
        }
        public void onmousemove(IHTMLEventObj a)
        {
            if (m_onmousemoveDelegate != null)
                m_onmousemoveDelegate(a);
        }
        public void onmouseover(IHTMLEventObj a)
        {
            if (m_onmouseoverDelegate != null)
                m_onmouseoverDelegate(a);
        }
        public void onmouseout(IHTMLEventObj a)
        {
            if (m_onmouseoutDelegate != null)
                m_onmouseoutDelegate(a);
        }
        public void onkeyup(IHTMLEventObj a)
        {
            if (m_onkeyupDelegate != null)
                m_onkeyupDelegate(a);
        }
        public void onkeydown(IHTMLEventObj a)
        {
            if (m_onkeydownDelegate != null)
                m_onkeydownDelegate(a);
        }
        /// <summary>
        /// onkeypress returns the handler's bool, but onkeyup and onkeydown above are void. Of the
        /// three key events, only the keypress can report a result.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a)
        {
            if (m_onkeypressDelegate != null)
                return m_onkeypressDelegate(a);
            return false;
        }
        public bool ondblclick(IHTMLEventObj a)
        {
            if (m_ondblclickDelegate != null)
                return m_ondblclickDelegate(a);
            return false;
        }
        /// <summary>
        /// onclick, ondblclick and onhelp all return their handler's result, and false when their
        /// field is null.
        /// </summary>
        public bool onclick(IHTMLEventObj a)
        {
            if (m_onclickDelegate != null)
                return m_onclickDelegate(a);
            return false;
        }
        public bool onhelp(IHTMLEventObj a)
        {
            if (m_onhelpDelegate != null)
                return m_onhelpDelegate(a);
            return false;
        }
        /// <summary>
        /// The constructor is internal, so only code in the same assembly can create a helper. The
        /// object starts with no handlers attached, and handlers are then assigned field by field.
        /// </summary>
        internal HTMLLabelEvents2_SinkHelper()
        {
            // m_dwCookie starts at 0. Nothing in this file reads or changes it afterwards.
            m_dwCookie = 0;
            // Setting every delegate field to null means each interface method takes its fallback
            // until a handler is assigned: bool methods return false and void methods do nothing.
            // Because these fields are compared with null and invoked, they hold references, so
            // null is also the value they would have by default.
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
            // This is the last field cleared. Every method declared above has its matching field
            // set to null in this constructor, so no event is forwarded anywhere until its handler
            // is assigned.
            m_onhelpDelegate = null;
        }
    }
}
