namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Permissions;

    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class HTMLTableEvents2_SinkHelper
    {
        /// <summary>
        /// Called from unmanaged code to dispatch calls to onmousewheel
        /// </summary>
		public bool onmousewheel(IHTMLEventObj pevtObj)
        {
           // The && short-circuits, so the handler runs only when one is set. With no handler the
           // method returns false without calling anything. With a handler, its bool comes back
           // unchanged: a handler returning true yields true, one returning false yields false.
           return ((m_onmousewheelDelegate != null)&&(m_onmousewheelDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onresizeend
        /// </summary>
		public void onresizeend(IHTMLEventObj pevtObj)
        {
           // With no handler the method returns normally and the event is dropped. Void events
           // give the engine no answer either way.
           if(m_onresizeendDelegate != null) {
                // pevtObj is passed on without a check, so a null event object reaches the handler
                // as null. An exception thrown by the handler propagates out of this method.
                m_onresizeendDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onresizestart
        /// </summary>
		public bool onresizestart(IHTMLEventObj pevtObj)
        {
           // Only the start of a resize is answered from managed code. onresizeend and onresize
           // below are void, so their handlers' outcome never reaches the engine.
           return ((m_onresizestartDelegate != null)&&(m_onresizestartDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onmoveend
        /// </summary>
		public void onmoveend(IHTMLEventObj pevtObj)
        {
           if(m_onmoveendDelegate != null) {
                m_onmoveendDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onmovestart
        /// </summary>
		public bool onmovestart(IHTMLEventObj pevtObj)
        {
           // As with resizing, only onmovestart returns an answer. onmove and onmoveend are void.
           return ((m_onmovestartDelegate != null)&&(m_onmovestartDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to oncontrolselect
        /// </summary>
		public bool oncontrolselect(IHTMLEventObj pevtObj)
        {
           return ((m_oncontrolselectDelegate != null)&&(m_oncontrolselectDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onmove
        /// </summary>
		public void onmove(IHTMLEventObj pevtObj)
        {
           if(m_onmoveDelegate != null) {
                m_onmoveDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onfocusout
        /// </summary>
		public void onfocusout(IHTMLEventObj pevtObj)
        {
           // onfocusout and onfocusin, like onblur and onfocus, are void. Focus changes are only
           // reported to managed code and get no answer.
           if(m_onfocusoutDelegate != null) {
                m_onfocusoutDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onfocusin
        /// </summary>
		public void onfocusin(IHTMLEventObj pevtObj)
        {
           if(m_onfocusinDelegate != null) {
                m_onfocusinDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onbeforeactivate
        /// </summary>
		public bool onbeforeactivate(IHTMLEventObj pevtObj)
        {
           // The before-activation events return a bool, while onactivate and ondeactivate are
           // void. Only the before stage can pass a handler's answer back.
           return ((m_onbeforeactivateDelegate != null)&&(m_onbeforeactivateDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onbeforedeactivate
        /// </summary>
		public bool onbeforedeactivate(IHTMLEventObj pevtObj)
        {
           // Unset, this returns false just like onbeforeactivate. The two handlers are
           // independent fields and can be set separately.
           return ((m_onbeforedeactivateDelegate != null)&&(m_onbeforedeactivateDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to ondeactivate
        /// </summary>
		public void ondeactivate(IHTMLEventObj pevtObj)
        {
           if(m_ondeactivateDelegate != null) {
                m_ondeactivateDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onactivate
        /// </summary>
		public void onactivate(IHTMLEventObj pevtObj)
        {
           if(m_onactivateDelegate != null) {
                m_onactivateDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onmouseleave
        /// </summary>
		public void onmouseleave(IHTMLEventObj pevtObj)
        {
           // onmouseleave and onmouseenter are void and have separate fields from onmouseout and
           // onmouseover, so each needs its own handler.
           if(m_onmouseleaveDelegate != null) {
                m_onmouseleaveDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onmouseenter
        /// </summary>
		public void onmouseenter(IHTMLEventObj pevtObj)
        {
           if(m_onmouseenterDelegate != null) {
                m_onmouseenterDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onpage
        /// </summary>
		public void onpage(IHTMLEventObj pevtObj)
        {
           // onpage, onlayoutcomplete and onreadystatechange are void. A handler set on any of
           // them is called with the event object and nothing is returned.
           if(m_onpageDelegate != null) {
                m_onpageDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onlayoutcomplete
        /// </summary>
		public void onlayoutcomplete(IHTMLEventObj pevtObj)
        {
           if(m_onlayoutcompleteDelegate != null) {
                m_onlayoutcompleteDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onreadystatechange
        /// </summary>
		public void onreadystatechange(IHTMLEventObj pevtObj)
        {
           if(m_onreadystatechangeDelegate != null) {
                m_onreadystatechangeDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to oncellchange
        /// </summary>
		public void oncellchange(IHTMLEventObj pevtObj)
        {
           // oncellchange, onrowsinserted and onrowsdelete only notify. Each runs its handler if
           // set and otherwise does nothing.
           if(m_oncellchangeDelegate != null) {
                m_oncellchangeDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onrowsinserted
        /// </summary>
		public void onrowsinserted(IHTMLEventObj pevtObj)
        {
           if(m_onrowsinsertedDelegate != null) {
                m_onrowsinsertedDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onrowsdelete
        /// </summary>
		public void onrowsdelete(IHTMLEventObj pevtObj)
        {
           if(m_onrowsdeleteDelegate != null) {
                m_onrowsdeleteDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to oncontextmenu
        /// </summary>
		public bool oncontextmenu(IHTMLEventObj pevtObj)
        {
           // oncontextmenu returns the handler's answer. When no handler is set it returns false
           // and no managed code runs.
           return ((m_oncontextmenuDelegate != null)&&(m_oncontextmenuDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onpaste
        /// </summary>
		public bool onpaste(IHTMLEventObj pevtObj)
        {
           // Both onbeforepaste and onpaste return bool. Each gets its own answer, and setting one
           // handler does not affect the other's result.
           return ((m_onpasteDelegate != null)&&(m_onpasteDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onbeforepaste
        /// </summary>
		public bool onbeforepaste(IHTMLEventObj pevtObj)
        {
           return ((m_onbeforepasteDelegate != null)&&(m_onbeforepasteDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to oncopy
        /// </summary>
		public bool oncopy(IHTMLEventObj pevtObj)
        {
           // The copy and cut pairs follow the same rule as paste. Every before and main event
           // answers separately, false when its handler is unset.
           return ((m_oncopyDelegate != null)&&(m_oncopyDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onbeforecopy
        /// </summary>
		public bool onbeforecopy(IHTMLEventObj pevtObj)
        {
           return ((m_onbeforecopyDelegate != null)&&(m_onbeforecopyDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to oncut
        /// </summary>
		public bool oncut(IHTMLEventObj pevtObj)
        {
           return ((m_oncutDelegate != null)&&(m_oncutDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onbeforecut
        /// </summary>
		public bool onbeforecut(IHTMLEventObj pevtObj)
        {
           return ((m_onbeforecutDelegate != null)&&(m_onbeforecutDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to ondrop
        /// </summary>
		public bool ondrop(IHTMLEventObj pevtObj)
        {
           // Among the drag events, ondragstart, ondrag, ondragenter, ondragover and ondrop return
           // bool. ondragleave and ondragend are void.
           return ((m_ondropDelegate != null)&&(m_ondropDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to ondragleave
        /// </summary>
		public void ondragleave(IHTMLEventObj pevtObj)
        {
           if(m_ondragleaveDelegate != null) {
                m_ondragleaveDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to ondragover
        /// </summary>
		public bool ondragover(IHTMLEventObj pevtObj)
        {
           // ondragover is reached through its own field. A handler set for ondragenter does not
           // answer for it, and an unset ondragover handler gives false.
           return ((m_ondragoverDelegate != null)&&(m_ondragoverDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to ondragenter
        /// </summary>
		public bool ondragenter(IHTMLEventObj pevtObj)
        {
           return ((m_ondragenterDelegate != null)&&(m_ondragenterDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to ondragend
        /// </summary>
		public void ondragend(IHTMLEventObj pevtObj)
        {
           if(m_ondragendDelegate != null) {
                m_ondragendDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to ondrag
        /// </summary>
		public bool ondrag(IHTMLEventObj pevtObj)
        {
           return ((m_ondragDelegate != null)&&(m_ondragDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onresize
        /// </summary>
		public void onresize(IHTMLEventObj pevtObj)
        {
           if(m_onresizeDelegate != null) {
                m_onresizeDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onblur
        /// </summary>
		public void onblur(IHTMLEventObj pevtObj)
        {
           if(m_onblurDelegate != null) {
                m_onblurDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onfocus
        /// </summary>
		public void onfocus(IHTMLEventObj pevtObj)
        {
           if(m_onfocusDelegate != null) {
                m_onfocusDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onscroll
        /// </summary>
		public void onscroll(IHTMLEventObj pevtObj)
        {
           // onscroll, onresize and onlosecapture are void and do nothing when their handler is
           // unset.
           if(m_onscrollDelegate != null) {
                m_onscrollDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onpropertychange
        /// </summary>
		public void onpropertychange(IHTMLEventObj pevtObj)
        {
           // onpropertychange is void. A handler here cannot return an answer, only act on
           // pevtObj.
           if(m_onpropertychangeDelegate != null) {
                m_onpropertychangeDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onlosecapture
        /// </summary>
		public void onlosecapture(IHTMLEventObj pevtObj)
        {
           if(m_onlosecaptureDelegate != null) {
                m_onlosecaptureDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to ondatasetcomplete
        /// </summary>
		public void ondatasetcomplete(IHTMLEventObj pevtObj)
        {
           // The data set events, ondatasetcomplete, ondataavailable and ondatasetchanged, are all
           // void and are dispatched only when their own handler is set.
           if(m_ondatasetcompleteDelegate != null) {
                m_ondatasetcompleteDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to ondataavailable
        /// </summary>
		public void ondataavailable(IHTMLEventObj pevtObj)
        {
           if(m_ondataavailableDelegate != null) {
                m_ondataavailableDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to ondatasetchanged
        /// </summary>
		public void ondatasetchanged(IHTMLEventObj pevtObj)
        {
           if(m_ondatasetchangedDelegate != null) {
                m_ondatasetchangedDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onrowenter
        /// </summary>
		public void onrowenter(IHTMLEventObj pevtObj)
        {
           if(m_onrowenterDelegate != null) {
                m_onrowenterDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onrowexit
        /// </summary>
		public bool onrowexit(IHTMLEventObj pevtObj)
        {
           // Only leaving a row returns an answer. onrowenter is void.
           return ((m_onrowexitDelegate != null)&&(m_onrowexitDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onerrorupdate
        /// </summary>
		public bool onerrorupdate(IHTMLEventObj pevtObj)
        {
           // onerrorupdate and onbeforeupdate return bool, and onafterupdate is void. So of the
           // update events only the before and error stages carry a handler's answer.
           return ((m_onerrorupdateDelegate != null)&&(m_onerrorupdateDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onafterupdate
        /// </summary>
		public void onafterupdate(IHTMLEventObj pevtObj)
        {
           if(m_onafterupdateDelegate != null) {
                m_onafterupdateDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onbeforeupdate
        /// </summary>
		public bool onbeforeupdate(IHTMLEventObj pevtObj)
        {
           return ((m_onbeforeupdateDelegate != null)&&(m_onbeforeupdateDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to ondragstart
        /// </summary>
		public bool ondragstart(IHTMLEventObj pevtObj)
        {
           return ((m_ondragstartDelegate != null)&&(m_ondragstartDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onfilterchange
        /// </summary>
		public void onfilterchange(IHTMLEventObj pevtObj)
        {
           // onfilterchange is void and gives nothing back to the caller.
           if(m_onfilterchangeDelegate != null) {
                m_onfilterchangeDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onselectstart
        /// </summary>
		public bool onselectstart(IHTMLEventObj pevtObj)
        {
           // onselectstart returns the handler's answer, or false when unset. oncontrolselect
           // follows the same rule through its own field.
           return ((m_onselectstartDelegate != null)&&(m_onselectstartDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onmouseup
        /// </summary>
		public void onmouseup(IHTMLEventObj pevtObj)
        {
           if(m_onmouseupDelegate != null) {
                m_onmouseupDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onmousedown
        /// </summary>
		public void onmousedown(IHTMLEventObj pevtObj)
        {
           if(m_onmousedownDelegate != null) {
                m_onmousedownDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onmousemove
        /// </summary>
		public void onmousemove(IHTMLEventObj pevtObj)
        {
           if(m_onmousemoveDelegate != null) {
                m_onmousemoveDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onmouseover
        /// </summary>
		public void onmouseover(IHTMLEventObj pevtObj)
        {
           if(m_onmouseoverDelegate != null) {
                m_onmouseoverDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onmouseout
        /// </summary>
		public void onmouseout(IHTMLEventObj pevtObj)
        {
           if(m_onmouseoutDelegate != null) {
                m_onmouseoutDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onkeyup
        /// </summary>
		public void onkeyup(IHTMLEventObj pevtObj)
        {
           if(m_onkeyupDelegate != null) {
                m_onkeyupDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onkeydown
        /// </summary>
		public void onkeydown(IHTMLEventObj pevtObj)
        {
           if(m_onkeydownDelegate != null) {
                m_onkeydownDelegate(pevtObj);
                return;
            }

        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onkeypress
        /// </summary>
		public bool onkeypress(IHTMLEventObj pevtObj)
        {
           // Of the key events only onkeypress returns bool. onkeydown and onkeyup run their
           // handlers but return nothing.
           return ((m_onkeypressDelegate != null)&&(m_onkeypressDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to ondblclick
        /// </summary>
		public bool ondblclick(IHTMLEventObj pevtObj)
        {
           return ((m_ondblclickDelegate != null)&&(m_ondblclickDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onclick
        /// </summary>
		public bool onclick(IHTMLEventObj pevtObj)
        {
           // onclick and ondblclick return bool, while onmousedown, onmouseup, onmousemove,
           // onmouseover and onmouseout are void. Of the mouse events only the click events, along
           // with onmousewheel, answer.
           return ((m_onclickDelegate != null)&&(m_onclickDelegate(pevtObj)));
        }

        /// <summary>
        /// Called from unmanaged code to dispatch calls to onhelp
        /// </summary>
		public bool onhelp(IHTMLEventObj pevtObj)
        {
           // onhelp follows the same short-circuit rule: false without a handler, otherwise the
           // handler's own result.
           return ((m_onhelpDelegate != null)&&(m_onhelpDelegate(pevtObj)));
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a sink. Every handler starts unset,
        /// so until one is assigned each bool method returns false and each void method does
        /// nothing.
        /// </summary>
        internal HTMLTableEvents2_SinkHelper()
        {
        // The cookie starts at zero. Nothing in this file changes it afterwards.
        m_dwCookie = 0;
        // Each handler field is cleared here one by one. An event added to this class needs its
        // own line so that its dispatch method starts with no handler.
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
    }
}
