/*
 * Forwards event callbacks for an HTML area element to optional handler delegates, one field per
 * event. Each callback method reads its own field and, if a delegate is stored there, calls it
 * with the event object it was given. Bool callbacks pass the delegate's result back to their
 * caller and return false when the field is null. Void callbacks do nothing when the field is
 * null. The internal constructor sets m_dwCookie to zero and every handler field to null, so no
 * callback reaches user code until a field is assigned. With ClassInterfaceType.None, COM
 * generates no class interface for this type.
 */
namespace Elrevia.mshtml {
    using System.Security.Permissions;
    using System.Runtime.InteropServices;
    
    
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed partial class HTMLAreaEvents2_SinkHelper {
        /// <summary>
        /// This is the pattern every bool-returning callback here follows. The field decides the
        /// result: if a delegate is stored, its return value is the method's return value,
        /// unchanged. If not, the fixed fallback below applies. The caller cannot tell a handler
        /// that returned false from no handler at all.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a) {
            if ((m_onmousewheelDelegate != null)) {
                return m_onmousewheelDelegate(a);
            }
            else {
                // False is the answer for an event with no handler attached. Leaving
                // m_onmousewheelDelegate null is therefore the same, to the caller, as a handler
                // that always returns false.
                return false;
            }
        }
        
        /// <summary>
        /// This is the pattern every void callback here follows. The event object goes to the
        /// delegate if one is set. With no delegate, the method falls through to its end without
        /// touching the event object.
        /// </summary>
        public void onresizeend(IHTMLEventObj a) {
            if ((m_onresizeendDelegate != null)) {
                m_onresizeendDelegate(a);
                // This return ends the method just as falling out of the if-block would. Both
                // paths leave the method with nothing further done.
                return;
            }
        }
        
        /// <summary>
        /// Traced example: with m_onresizestartDelegate holding a handler that returns true,
        /// onresizestart(e) calls it with e and returns true. After the field is set back to null,
        /// the same call returns false without calling anything.
        /// </summary>
        public bool onresizestart(IHTMLEventObj a) {
            if ((m_onresizestartDelegate != null)) {
                return m_onresizestartDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Each callback reads only its own field. Assigning m_onmovestartDelegate has no effect on
        /// onmoveend or onmove, so each event in a group must be wired separately.
        /// </summary>
        public void onmoveend(IHTMLEventObj a) {
            if ((m_onmoveendDelegate != null)) {
                m_onmoveendDelegate(a);
                return;
            }
        }
        
        public bool onmovestart(IHTMLEventObj a) {
            if ((m_onmovestartDelegate != null)) {
                return m_onmovestartDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Same bool forwarding as above, keyed on m_oncontrolselectDelegate. The event object is
        /// handed on as received, with no check for null.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a) {
            if ((m_oncontrolselectDelegate != null)) {
                return m_oncontrolselectDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void onmove(IHTMLEventObj a) {
            if ((m_onmoveDelegate != null)) {
                m_onmoveDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// The focus-related callbacks (onfocusout, onfocusin, onblur, onfocus) each have their own
        /// field. A handler set for one of them is not reached through the others.
        /// </summary>
        public void onfocusout(IHTMLEventObj a) {
            if ((m_onfocusoutDelegate != null)) {
                m_onfocusoutDelegate(a);
                return;
            }
        }
        
        public void onfocusin(IHTMLEventObj a) {
            if ((m_onfocusinDelegate != null)) {
                m_onfocusinDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// The bool callbacks here (onbeforeactivate, onbeforedeactivate) and the void ones
        /// (ondeactivate, onactivate) read separate fields. Each returns false or does nothing
        /// independently when its own field is null.
        /// </summary>
        public bool onbeforeactivate(IHTMLEventObj a) {
            if ((m_onbeforeactivateDelegate != null)) {
                return m_onbeforeactivateDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onbeforedeactivate(IHTMLEventObj a) {
            if ((m_onbeforedeactivateDelegate != null)) {
                return m_onbeforedeactivateDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void ondeactivate(IHTMLEventObj a) {
            if ((m_ondeactivateDelegate != null)) {
                m_ondeactivateDelegate(a);
                return;
            }
        }
        
        public void onactivate(IHTMLEventObj a) {
            if ((m_onactivateDelegate != null)) {
                m_onactivateDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// onmouseleave and onmouseenter use fields distinct from onmouseout and onmouseover
        /// further down. Attaching one pair leaves the other pair inert.
        /// </summary>
        public void onmouseleave(IHTMLEventObj a) {
            if ((m_onmouseleaveDelegate != null)) {
                m_onmouseleaveDelegate(a);
                return;
            }
        }
        
        public void onmouseenter(IHTMLEventObj a) {
            if ((m_onmouseenterDelegate != null)) {
                m_onmouseenterDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// Like every void callback, this forwards to m_onpageDelegate if present and otherwise
        /// returns at once.
        /// </summary>
        public void onpage(IHTMLEventObj a) {
            if ((m_onpageDelegate != null)) {
                m_onpageDelegate(a);
                return;
            }
        }
        
        public void onlayoutcomplete(IHTMLEventObj a) {
            if ((m_onlayoutcompleteDelegate != null)) {
                m_onlayoutcompleteDelegate(a);
                return;
            }
        }
        
        public void onreadystatechange(IHTMLEventObj a) {
            if ((m_onreadystatechangeDelegate != null)) {
                m_onreadystatechangeDelegate(a);
                return;
            }
        }
        
        public void oncellchange(IHTMLEventObj a) {
            if ((m_oncellchangeDelegate != null)) {
                m_oncellchangeDelegate(a);
                return;
            }
        }
        
        public void onrowsinserted(IHTMLEventObj a) {
            if ((m_onrowsinsertedDelegate != null)) {
                m_onrowsinsertedDelegate(a);
                return;
            }
        }
        
        public void onrowsdelete(IHTMLEventObj a) {
            if ((m_onrowsdeleteDelegate != null)) {
                m_onrowsdeleteDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// The delegate's bool result is handed back unchanged. With no handler stored, the caller
        /// receives false.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a) {
            if ((m_oncontextmenuDelegate != null)) {
                return m_oncontextmenuDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// The clipboard callbacks (paste, copy, cut and their before-variants) all return bool.
        /// Each reports false when its own field is null.
        /// </summary>
        public bool onpaste(IHTMLEventObj a) {
            if ((m_onpasteDelegate != null)) {
                return m_onpasteDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onbeforepaste(IHTMLEventObj a) {
            if ((m_onbeforepasteDelegate != null)) {
                return m_onbeforepasteDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool oncopy(IHTMLEventObj a) {
            if ((m_oncopyDelegate != null)) {
                return m_oncopyDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onbeforecopy(IHTMLEventObj a) {
            if ((m_onbeforecopyDelegate != null)) {
                return m_onbeforecopyDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool oncut(IHTMLEventObj a) {
            if ((m_oncutDelegate != null)) {
                return m_oncutDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onbeforecut(IHTMLEventObj a) {
            if ((m_onbeforecutDelegate != null)) {
                return m_onbeforecutDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Of the drag-and-drop callbacks, ondrop, ondragover, ondragenter, ondrag and ondragstart
        /// return a bool. ondragleave and ondragend are void and give no result back.
        /// </summary>
        public bool ondrop(IHTMLEventObj a) {
            if ((m_ondropDelegate != null)) {
                return m_ondropDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Void forwarding: m_ondragleaveDelegate is called with the event object if set. Nothing
        /// is returned to the caller either way.
        /// </summary>
        public void ondragleave(IHTMLEventObj a) {
            if ((m_ondragleaveDelegate != null)) {
                m_ondragleaveDelegate(a);
                return;
            }
        }
        
        public bool ondragover(IHTMLEventObj a) {
            if ((m_ondragoverDelegate != null)) {
                return m_ondragoverDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool ondragenter(IHTMLEventObj a) {
            if ((m_ondragenterDelegate != null)) {
                return m_ondragenterDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void ondragend(IHTMLEventObj a) {
            if ((m_ondragendDelegate != null)) {
                m_ondragendDelegate(a);
                return;
            }
        }
        
        public bool ondrag(IHTMLEventObj a) {
            if ((m_ondragDelegate != null)) {
                return m_ondragDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// onresize is void, unlike onresizestart above, so no handler outcome flows back from this
        /// one.
        /// </summary>
        public void onresize(IHTMLEventObj a) {
            if ((m_onresizeDelegate != null)) {
                m_onresizeDelegate(a);
                return;
            }
        }
        
        public void onblur(IHTMLEventObj a) {
            if ((m_onblurDelegate != null)) {
                m_onblurDelegate(a);
                return;
            }
        }
        
        public void onfocus(IHTMLEventObj a) {
            if ((m_onfocusDelegate != null)) {
                m_onfocusDelegate(a);
                return;
            }
        }
        
        public void onscroll(IHTMLEventObj a) {
            if ((m_onscrollDelegate != null)) {
                m_onscrollDelegate(a);
                return;
            }
        }
        
        public void onpropertychange(IHTMLEventObj a) {
            if ((m_onpropertychangeDelegate != null)) {
                m_onpropertychangeDelegate(a);
                return;
            }
        }
        
        public void onlosecapture(IHTMLEventObj a) {
            if ((m_onlosecaptureDelegate != null)) {
                m_onlosecaptureDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// The data-related void callbacks (ondatasetcomplete, ondataavailable, ondatasetchanged,
        /// onrowenter) each check only their own field before forwarding.
        /// </summary>
        public void ondatasetcomplete(IHTMLEventObj a) {
            if ((m_ondatasetcompleteDelegate != null)) {
                m_ondatasetcompleteDelegate(a);
                return;
            }
        }
        
        public void ondataavailable(IHTMLEventObj a) {
            if ((m_ondataavailableDelegate != null)) {
                m_ondataavailableDelegate(a);
                return;
            }
        }
        
        public void ondatasetchanged(IHTMLEventObj a) {
            if ((m_ondatasetchangedDelegate != null)) {
                m_ondatasetchangedDelegate(a);
                return;
            }
        }
        
        public void onrowenter(IHTMLEventObj a) {
            if ((m_onrowenterDelegate != null)) {
                m_onrowenterDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// onrowexit returns bool, while its neighbour onrowenter is void. With m_onrowexitDelegate
        /// null, the result is false.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a) {
            if ((m_onrowexitDelegate != null)) {
                return m_onrowexitDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onerrorupdate(IHTMLEventObj a) {
            if ((m_onerrorupdateDelegate != null)) {
                return m_onerrorupdateDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void onafterupdate(IHTMLEventObj a) {
            if ((m_onafterupdateDelegate != null)) {
                m_onafterupdateDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// onbeforeupdate and onerrorupdate return the handler's bool, while onafterupdate is void.
        /// Each falls back to false or to doing nothing when its field is unset.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a) {
            if ((m_onbeforeupdateDelegate != null)) {
                return m_onbeforeupdateDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool ondragstart(IHTMLEventObj a) {
            if ((m_ondragstartDelegate != null)) {
                return m_ondragstartDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void onfilterchange(IHTMLEventObj a) {
            if ((m_onfilterchangeDelegate != null)) {
                m_onfilterchangeDelegate(a);
                return;
            }
        }
        
        public bool onselectstart(IHTMLEventObj a) {
            if ((m_onselectstartDelegate != null)) {
                return m_onselectstartDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// The mouse button and movement callbacks here are all void. Handlers attached to them
        /// cannot send a value back through these methods.
        /// </summary>
        public void onmouseup(IHTMLEventObj a) {
            if ((m_onmouseupDelegate != null)) {
                m_onmouseupDelegate(a);
                return;
            }
        }
        
        public void onmousedown(IHTMLEventObj a) {
            if ((m_onmousedownDelegate != null)) {
                m_onmousedownDelegate(a);
                return;
            }
        }
        
        public void onmousemove(IHTMLEventObj a) {
            if ((m_onmousemoveDelegate != null)) {
                m_onmousemoveDelegate(a);
                return;
            }
        }
        
        public void onmouseover(IHTMLEventObj a) {
            if ((m_onmouseoverDelegate != null)) {
                m_onmouseoverDelegate(a);
                return;
            }
        }
        
        public void onmouseout(IHTMLEventObj a) {
            if ((m_onmouseoutDelegate != null)) {
                m_onmouseoutDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// onkeyup and onkeydown are void, while onkeypress below returns bool. Only the latter
        /// passes a handler result back.
        /// </summary>
        public void onkeyup(IHTMLEventObj a) {
            if ((m_onkeyupDelegate != null)) {
                m_onkeyupDelegate(a);
                return;
            }
        }
        
        public void onkeydown(IHTMLEventObj a) {
            if ((m_onkeydownDelegate != null)) {
                m_onkeydownDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// With a handler stored, its bool comes back as is. With none, false is returned without
        /// looking at the event object.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a) {
            if ((m_onkeypressDelegate != null)) {
                return m_onkeypressDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool ondblclick(IHTMLEventObj a) {
            if ((m_ondblclickDelegate != null)) {
                return m_ondblclickDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Traced example: if m_onclickDelegate holds a handler returning true, onclick(e) returns
        /// true. If the handler returns false, or the field is null, onclick(e) returns false.
        /// </summary>
        public bool onclick(IHTMLEventObj a) {
            if ((m_onclickDelegate != null)) {
                return m_onclickDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// This is the last bool callback and behaves like the others: it forwards to
        /// m_onhelpDelegate if present and otherwise returns false.
        /// </summary>
        public bool onhelp(IHTMLEventObj a) {
            if ((m_onhelpDelegate != null)) {
                return m_onhelpDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Because the constructor is internal, only code in the same assembly can create this
        /// helper. Every instance starts in the state set below.
        /// </summary>
        internal HTMLAreaEvents2_SinkHelper() {
            // m_dwCookie starts at zero. Nothing in the callbacks above reads or changes it.
            this.m_dwCookie = 0;
            // Each handler field is set to null explicitly, which matches the runtime default for
            // reference fields. Right after construction, every bool callback returns false and
            // every void callback does nothing.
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
            // m_onhelpDelegate is the last handler field reset. Once the constructor finishes, no
            // event reaches user code until some field is assigned a delegate.
            this.m_onhelpDelegate = null;
        }
    }
}
