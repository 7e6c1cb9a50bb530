/*
 * Receives the image-element events of HTMLImgEvents2 and hands each one to a managed delegate
 * held in a matching field. Every interface method reads only its own field: when a delegate is
 * set, the IHTMLEventObj is passed to it unchanged, and when the field is null the call does
 * nothing. Methods whose interface signature returns bool give back the delegate's result, or
 * false when no delegate is attached. The internal constructor sets every delegate field to null
 * and the cookie field to zero, so a new instance forwards nothing until code in the same assembly
 * assigns delegates. The class is marked ClassInterfaceType.None, so COM clients see only the
 * interfaces it implements and no generated class interface.
 */
namespace Elrevia.mshtml {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///<para>This interface exposes  Elrevia.mshtml.HTMLImgEvents2  Events.</para>
    ///</summary>
    
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class HTMLImgEvents2_SinkHelper : HTMLImgEvents2 {
        
        /// <summary>
        /// A void handler: when m_onabortDelegate is null the event is dropped, and the caller gets
        /// no value either way, so there is no default to choose.
        /// </summary>
        public void onabort(IHTMLEventObj a) {
            if ((this.m_onabortDelegate != null)) {
                this.m_onabortDelegate(a);
            }
        }
        
        /// <summary>
        /// Same forwarding shape as onabort. The event object is the caller's own instance, so
        /// anything the delegate reads or changes on it acts on the object that was passed in.
        /// </summary>
        public void onerror(IHTMLEventObj a) {
            if ((this.m_onerrorDelegate != null)) {
                this.m_onerrorDelegate(a);
            }
        }
        
        /// <summary>
        /// Assigning m_onloadDelegate is the only way a handler can react to this event through
        /// this class; with the field at its constructor value of null, the call returns at once.
        /// </summary>
        public void onload(IHTMLEventObj a) {
            if ((this.m_onloadDelegate != null)) {
                this.m_onloadDelegate(a);
            }
        }
        
        /// <summary>
        /// The first bool-returning method. The delegate's own bool becomes the return value, so
        /// this field's delegate type must return bool, while the void methods' delegates return
        /// nothing.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a) {
            if ((this.m_onmousewheelDelegate != null)) {
                return this.m_onmousewheelDelegate(a);
            }
            else {
                // The fallback when nothing is attached. For example, if m_onmousewheelDelegate
                // still holds the null set by the constructor, a call returns false without
                // touching the event object.
                return false;
            }
        }
        
        /// <summary>
        /// Resize is split into a void end notification here and a bool start method below; only
        /// the start method passes a value back.
        /// </summary>
        public void onresizeend(IHTMLEventObj a) {
            if ((this.m_onresizeendDelegate != null)) {
                this.m_onresizeendDelegate(a);
            }
        }
        
        /// <summary>
        /// Returns the attached delegate's answer, or false when m_onresizestartDelegate is null,
        /// so the same event gives a different result depending on whether a delegate is set.
        /// </summary>
        public bool onresizestart(IHTMLEventObj a) {
            if ((this.m_onresizestartDelegate != null)) {
                return this.m_onresizestartDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Move follows the resize pattern: onmoveend and onmove are void, and only onmovestart
        /// returns a value.
        /// </summary>
        public void onmoveend(IHTMLEventObj a) {
            if ((this.m_onmoveendDelegate != null)) {
                this.m_onmoveendDelegate(a);
            }
        }
        
        /// <summary>
        /// Same rule as onresizestart: the delegate's bool is returned if one is attached,
        /// otherwise false.
        /// </summary>
        public bool onmovestart(IHTMLEventObj a) {
            if ((this.m_onmovestartDelegate != null)) {
                return this.m_onmovestartDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Bool-returning; with no delegate on m_oncontrolselectDelegate the result is false.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a) {
            if ((this.m_oncontrolselectDelegate != null)) {
                return this.m_oncontrolselectDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void onmove(IHTMLEventObj a) {
            if ((this.m_onmoveDelegate != null)) {
                this.m_onmoveDelegate(a);
            }
        }
        
        /// <summary>
        /// The focus-out and focus-in handlers are both void and independent of each other; setting
        /// one field has no effect on the other method.
        /// </summary>
        public void onfocusout(IHTMLEventObj a) {
            if ((this.m_onfocusoutDelegate != null)) {
                this.m_onfocusoutDelegate(a);
            }
        }
        
        public void onfocusin(IHTMLEventObj a) {
            if ((this.m_onfocusinDelegate != null)) {
                this.m_onfocusinDelegate(a);
            }
        }
        
        /// <summary>
        /// The before-activation pair returns bool, while ondeactivate and onactivate below are
        /// void. A delegate on either before method supplies the returned value; otherwise the
        /// method returns false.
        /// </summary>
        public bool onbeforeactivate(IHTMLEventObj a) {
            if ((this.m_onbeforeactivateDelegate != null)) {
                return this.m_onbeforeactivateDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onbeforedeactivate(IHTMLEventObj a) {
            if ((this.m_onbeforedeactivateDelegate != null)) {
                return this.m_onbeforedeactivateDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// A void notification. It runs separately from onbeforedeactivate, and nothing here links
        /// the two calls or their fields.
        /// </summary>
        public void ondeactivate(IHTMLEventObj a) {
            if ((this.m_ondeactivateDelegate != null)) {
                this.m_ondeactivateDelegate(a);
            }
        }
        
        public void onactivate(IHTMLEventObj a) {
            if ((this.m_onactivateDelegate != null)) {
                this.m_onactivateDelegate(a);
            }
        }
        
        /// <summary>
        /// Mouse enter and leave are void. Each forwards only when its own field is non-null.
        /// </summary>
        public void onmouseleave(IHTMLEventObj a) {
            if ((this.m_onmouseleaveDelegate != null)) {
                this.m_onmouseleaveDelegate(a);
            }
        }
        
        public void onmouseenter(IHTMLEventObj a) {
            if ((this.m_onmouseenterDelegate != null)) {
                this.m_onmouseenterDelegate(a);
            }
        }
        
        /// <summary>
        /// A void handler following the same null-check-then-invoke pattern as the others.
        /// </summary>
        public void onpage(IHTMLEventObj a) {
            if ((this.m_onpageDelegate != null)) {
                this.m_onpageDelegate(a);
            }
        }
        
        public void onlayoutcomplete(IHTMLEventObj a) {
            if ((this.m_onlayoutcompleteDelegate != null)) {
                this.m_onlayoutcompleteDelegate(a);
            }
        }
        
        /// <summary>
        /// A void handler. The event object is passed through unchanged, just as in every other
        /// method.
        /// </summary>
        public void onreadystatechange(IHTMLEventObj a) {
            if ((this.m_onreadystatechangeDelegate != null)) {
                this.m_onreadystatechangeDelegate(a);
            }
        }
        
        /// <summary>
        /// The cell and row-change handlers here (cell change, rows inserted, rows deleted) are
        /// void, unlike onrowexit further down.
        /// </summary>
        public void oncellchange(IHTMLEventObj a) {
            if ((this.m_oncellchangeDelegate != null)) {
                this.m_oncellchangeDelegate(a);
            }
        }
        
        public void onrowsinserted(IHTMLEventObj a) {
            if ((this.m_onrowsinsertedDelegate != null)) {
                this.m_onrowsinsertedDelegate(a);
            }
        }
        
        public void onrowsdelete(IHTMLEventObj a) {
            if ((this.m_onrowsdeleteDelegate != null)) {
                this.m_onrowsdeleteDelegate(a);
            }
        }
        
        /// <summary>
        /// Bool-returning. With no delegate, the value handed back for a context-menu event is
        /// false.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a) {
            if ((this.m_oncontextmenuDelegate != null)) {
                return this.m_oncontextmenuDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// The clipboard group (paste, copy, cut and their before variants) all return bool. Each
        /// reads only its own field, so attaching m_oncopyDelegate does not change what oncut or
        /// onbeforecopy return.
        /// </summary>
        public bool onpaste(IHTMLEventObj a) {
            if ((this.m_onpasteDelegate != null)) {
                return this.m_onpasteDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// A before variant with the same default: when m_onbeforepasteDelegate is null, the call
        /// returns false.
        /// </summary>
        public bool onbeforepaste(IHTMLEventObj a) {
            if ((this.m_onbeforepasteDelegate != null)) {
                return this.m_onbeforepasteDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool oncopy(IHTMLEventObj a) {
            if ((this.m_oncopyDelegate != null)) {
                return this.m_oncopyDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onbeforecopy(IHTMLEventObj a) {
            if ((this.m_onbeforecopyDelegate != null)) {
                return this.m_onbeforecopyDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Cut and before-cut each return their delegate's value, or false when the field is null.
        /// </summary>
        public bool oncut(IHTMLEventObj a) {
            if ((this.m_oncutDelegate != null)) {
                return this.m_oncutDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onbeforecut(IHTMLEventObj a) {
            if ((this.m_onbeforecutDelegate != null)) {
                return this.m_onbeforecutDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Among the drag handlers, ondrop, ondragover, ondragenter, ondrag and ondragstart return
        /// bool, while ondragleave and ondragend are void.
        /// </summary>
        public bool ondrop(IHTMLEventObj a) {
            if ((this.m_ondropDelegate != null)) {
                return this.m_ondropDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// A void drag notification. Because it returns nothing, there is no fallback value when
        /// m_ondragleaveDelegate is null.
        /// </summary>
        public void ondragleave(IHTMLEventObj a) {
            if ((this.m_ondragleaveDelegate != null)) {
                this.m_ondragleaveDelegate(a);
            }
        }
        
        public bool ondragover(IHTMLEventObj a) {
            if ((this.m_ondragoverDelegate != null)) {
                return this.m_ondragoverDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool ondragenter(IHTMLEventObj a) {
            if ((this.m_ondragenterDelegate != null)) {
                return this.m_ondragenterDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void ondragend(IHTMLEventObj a) {
            if ((this.m_ondragendDelegate != null)) {
                this.m_ondragendDelegate(a);
            }
        }
        
        public bool ondrag(IHTMLEventObj a) {
            if ((this.m_ondragDelegate != null)) {
                return this.m_ondragDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Resize, blur, focus, scroll, property-change and lose-capture handlers below are all
        /// void and forward only when their field is set.
        /// </summary>
        public void onresize(IHTMLEventObj a) {
            if ((this.m_onresizeDelegate != null)) {
                this.m_onresizeDelegate(a);
            }
        }
        
        public void onblur(IHTMLEventObj a) {
            if ((this.m_onblurDelegate != null)) {
                this.m_onblurDelegate(a);
            }
        }
        
        public void onfocus(IHTMLEventObj a) {
            if ((this.m_onfocusDelegate != null)) {
                this.m_onfocusDelegate(a);
            }
        }
        
        public void onscroll(IHTMLEventObj a) {
            if ((this.m_onscrollDelegate != null)) {
                this.m_onscrollDelegate(a);
            }
        }
        
        public void onpropertychange(IHTMLEventObj a) {
            if ((this.m_onpropertychangeDelegate != null)) {
                this.m_onpropertychangeDelegate(a);
            }
        }
        
        public void onlosecapture(IHTMLEventObj a) {
            if ((this.m_onlosecaptureDelegate != null)) {
                this.m_onlosecaptureDelegate(a);
            }
        }
        
        /// <summary>
        /// The data-set handlers (complete, available, changed) and onrowenter are void. Row exit,
        /// error update and before update return bool.
        /// </summary>
        public void ondatasetcomplete(IHTMLEventObj a) {
            if ((this.m_ondatasetcompleteDelegate != null)) {
                this.m_ondatasetcompleteDelegate(a);
            }
        }
        
        public void ondataavailable(IHTMLEventObj a) {
            if ((this.m_ondataavailableDelegate != null)) {
                this.m_ondataavailableDelegate(a);
            }
        }
        
        public void ondatasetchanged(IHTMLEventObj a) {
            if ((this.m_ondatasetchangedDelegate != null)) {
                this.m_ondatasetchangedDelegate(a);
            }
        }
        
        public void onrowenter(IHTMLEventObj a) {
            if ((this.m_onrowenterDelegate != null)) {
                this.m_onrowenterDelegate(a);
            }
        }
        
        /// <summary>
        /// Returns the delegate's bool, or false when m_onrowexitDelegate is null. This makes it
        /// the only bool method among the row-related handlers.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a) {
            if ((this.m_onrowexitDelegate != null)) {
                return this.m_onrowexitDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Bool-returning, with false as the value when no delegate is assigned.
        /// </summary>
        public bool onerrorupdate(IHTMLEventObj a) {
            if ((this.m_onerrorupdateDelegate != null)) {
                return this.m_onerrorupdateDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// The after-update notification is void, while its before counterpart below returns bool.
        /// </summary>
        public void onafterupdate(IHTMLEventObj a) {
            if ((this.m_onafterupdateDelegate != null)) {
                this.m_onafterupdateDelegate(a);
            }
        }
        
        /// <summary>
        /// Gives back m_onbeforeupdateDelegate's result, or false when that field is null.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a) {
            if ((this.m_onbeforeupdateDelegate != null)) {
                return this.m_onbeforeupdateDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Drag start returns a bool like ondrag and ondrop, defaulting to false.
        /// </summary>
        public bool ondragstart(IHTMLEventObj a) {
            if ((this.m_ondragstartDelegate != null)) {
                return this.m_ondragstartDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void onfilterchange(IHTMLEventObj a) {
            if ((this.m_onfilterchangeDelegate != null)) {
                this.m_onfilterchangeDelegate(a);
            }
        }
        
        /// <summary>
        /// Bool-returning: a selection-start event with no attached delegate yields false.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a) {
            if ((this.m_onselectstartDelegate != null)) {
                return this.m_onselectstartDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// The mouse button and movement handlers (up, down, move, over, out) are all void, so no
        /// result flows back from any of them.
        /// </summary>
        public void onmouseup(IHTMLEventObj a) {
            if ((this.m_onmouseupDelegate != null)) {
                this.m_onmouseupDelegate(a);
            }
        }
        
        public void onmousedown(IHTMLEventObj a) {
            if ((this.m_onmousedownDelegate != null)) {
                this.m_onmousedownDelegate(a);
            }
        }
        
        public void onmousemove(IHTMLEventObj a) {
            if ((this.m_onmousemoveDelegate != null)) {
                this.m_onmousemoveDelegate(a);
            }
        }
        
        public void onmouseover(IHTMLEventObj a) {
            if ((this.m_onmouseoverDelegate != null)) {
                this.m_onmouseoverDelegate(a);
            }
        }
        
        public void onmouseout(IHTMLEventObj a) {
            if ((this.m_onmouseoutDelegate != null)) {
                this.m_onmouseoutDelegate(a);
            }
        }
        
        /// <summary>
        /// The key handlers differ in shape: onkeyup and onkeydown are void, while onkeypress below
        /// returns bool.
        /// </summary>
        public void onkeyup(IHTMLEventObj a) {
            if ((this.m_onkeyupDelegate != null)) {
                this.m_onkeyupDelegate(a);
            }
        }
        
        public void onkeydown(IHTMLEventObj a) {
            if ((this.m_onkeydownDelegate != null)) {
                this.m_onkeydownDelegate(a);
            }
        }
        
        /// <summary>
        /// Returns the delegate's value for a key press, or false when m_onkeypressDelegate is
        /// null.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a) {
            if ((this.m_onkeypressDelegate != null)) {
                return this.m_onkeypressDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Double click and click both return bool, each from its own delegate field, defaulting to
        /// false.
        /// </summary>
        public bool ondblclick(IHTMLEventObj a) {
            if ((this.m_ondblclickDelegate != null)) {
                return this.m_ondblclickDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onclick(IHTMLEventObj a) {
            if ((this.m_onclickDelegate != null)) {
                return this.m_onclickDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// The last bool handler, with the same rule: the delegate's result if one is set,
        /// otherwise false.
        /// </summary>
        public bool onhelp(IHTMLEventObj a) {
            if ((this.m_onhelpDelegate != null)) {
                return this.m_onhelpDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create the helper. Nulling every delegate
        /// gives each handler its do-nothing or return-false behaviour until a delegate is
        /// assigned.
        /// </summary>
        internal HTMLImgEvents2_SinkHelper() {
            // The cookie field starts at zero. None of the handler methods read it.
            this.m_dwCookie = 0;
            this.m_onabortDelegate = null;
            this.m_onerrorDelegate = null;
            this.m_onloadDelegate = null;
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
            // The delegate fields are reset in the same order as the methods above, one per
            // method. Adding an event therefore means adding a method, its field and a reset line
            // here.
            this.m_onhelpDelegate = null;
        }
    }
}
