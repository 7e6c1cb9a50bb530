/*
 * Adapts calls on the HTMLLabelEvents interface into invocations of per-event delegate fields, so
 * that code in the same assembly can attach a handler for each label event. The sealed partial
 * class exposes no generated class interface, so callers reach it only through the interface it
 * implements. Each event method checks its own delegate field and invokes it if one is set.
 * Methods without a return value then simply return, while those returning bool pass back the
 * handler's result, or false when no handler is attached. The internal constructor starts every
 * delegate field as null and the cookie as zero, so a new instance forwards nothing until fields
 * are assigned.
 */
namespace Elrevia.mshtml
{
	#region HTMLLabelEvents_SinkHelper

	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed partial class HTMLLabelEvents_SinkHelper : Elrevia.mshtml.HTMLLabelEvents
	{
		/// <summary>
		/// Integer kept alongside the handlers and reachable from anywhere in the assembly; the
		/// constructor sets it to 0, and nothing in this class reads or changes it afterwards.
		/// </summary>
		internal int					m_dwCookie;

        /// <summary>
        /// With no handler attached, the notification is dropped and the method returns without
        /// doing anything, so an unset field never raises an exception here.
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
        /// The bool-returning events follow one rule: the handler's answer is passed straight back
        /// to the caller, and an unset handler yields false. For example, with no wheel handler
        /// assigned, onmousewheel returns false.
        /// </summary>
        public bool onmousewheel() {
            if (m_onmousewheelDelegate != null) {
                // If the field holds a multicast delegate combined from several handlers, every
                // handler runs, but only the last one's return value reaches the caller.
                return m_onmousewheelDelegate();
            }
            // false is the fixed answer for the no-handler case; it is not computed from any
            // state.
            return false;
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

        /// <summary>
        /// Start-type events such as resize start, move start and control selection return a bool,
        /// whereas their matching end events, onresizeend and onmoveend, return nothing.
        /// </summary>
        public bool onresizestart() {
            if (m_onresizestartDelegate != null) {
                return m_onresizestartDelegate();
            }
            return false;
        }

        public void onmoveend() {
            if (m_onmoveendDelegate != null) {
                m_onmoveendDelegate();
            }
        }

        public bool onmovestart() {
            if (m_onmovestartDelegate != null) {
                return m_onmovestartDelegate();
            }
            return false;
        }

        public bool oncontrolselect() {
            if (m_oncontrolselectDelegate != null) {
                return m_oncontrolselectDelegate();
            }
            return false;
        }

        public void onmove() {
            if (m_onmoveDelegate != null) {
                m_onmoveDelegate();
            }
        }

        public bool onbeforeactivate() {
            if (m_onbeforeactivateDelegate != null) {
                return m_onbeforeactivateDelegate();
            }
            return false;
        }

        public bool onbeforedeactivate() {
            if (m_onbeforedeactivateDelegate != null) {
                return m_onbeforedeactivateDelegate();
            }
            return false;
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

        /// <summary>
        /// Unlike the other "before" events here, this one is void, so its handler has no way to
        /// send an answer back through this method.
        /// </summary>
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
        /// Context-menu and clipboard events, from oncontextmenu through onbeforecut, all return
        /// bool and each has its own delegate field. The "before" and main variants are separate
        /// fields, so attaching only an oncopy handler leaves onbeforecopy answering false.
        /// </summary>
        public bool oncontextmenu() {
            if (m_oncontextmenuDelegate != null) {
                return m_oncontextmenuDelegate();
            }
            return false;
        }

        public bool onpaste() {
            if (m_onpasteDelegate != null) {
                return m_onpasteDelegate();
            }
            return false;
        }

        public bool onbeforepaste() {
            if (m_onbeforepasteDelegate != null) {
                return m_onbeforepasteDelegate();
            }
            return false;
        }

        public bool oncopy() {
            if (m_oncopyDelegate != null) {
                return m_oncopyDelegate();
            }
            return false;
        }

        public bool onbeforecopy() {
            if (m_onbeforecopyDelegate != null) {
                return m_onbeforecopyDelegate();
            }
            return false;
        }

        public bool oncut() {
            if (m_oncutDelegate != null) {
                return m_oncutDelegate();
            }
            return false;
        }

        public bool onbeforecut() {
            if (m_onbeforecutDelegate != null) {
                return m_onbeforecutDelegate();
            }
            return false;
        }

        /// <summary>
        /// Among the drag-and-drop events, ondragleave and ondragend are void, while ondrop,
        /// ondragover, ondragenter, ondrag and ondragstart return the handler's bool.
        /// </summary>
        public bool ondrop() {
            if (m_ondropDelegate != null) {
                return m_ondropDelegate();
            }
            return false;
        }

        public void ondragleave() {
            if (m_ondragleaveDelegate != null) {
                m_ondragleaveDelegate();
            }
        }

        public bool ondragover() {
            if (m_ondragoverDelegate != null) {
                return m_ondragoverDelegate();
            }
            return false;
        }

        public bool ondragenter() {
            if (m_ondragenterDelegate != null) {
                return m_ondragenterDelegate();
            }
            return false;
        }

        public void ondragend() {
            if (m_ondragendDelegate != null) {
                m_ondragendDelegate();
            }
        }

        public bool ondrag() {
            if (m_ondragDelegate != null) {
                return m_ondragDelegate();
            }
            return false;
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

        /// <summary>
        /// The data-binding group mixes shapes: ondatasetcomplete, ondataavailable,
        /// ondatasetchanged, onrowenter and onafterupdate are void, while onrowexit, onerrorupdate
        /// and onbeforeupdate return bool.
        /// </summary>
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
        /// A handler returning true here is handed unchanged to the caller; this class adds no
        /// logic of its own on top of the answer.
        /// </summary>
        public bool onrowexit() {
            if (m_onrowexitDelegate != null) {
                return m_onrowexitDelegate();
            }
            return false;
        }

        public bool onerrorupdate() {
            if (m_onerrorupdateDelegate != null) {
                return m_onerrorupdateDelegate();
            }
            return false;
        }

        public void onafterupdate() {
            if (m_onafterupdateDelegate != null) {
                m_onafterupdateDelegate();
            }
        }

        public bool onbeforeupdate() {
            if (m_onbeforeupdateDelegate != null) {
                return m_onbeforeupdateDelegate();
            }
            return false;
        }

        public bool ondragstart() {
            if (m_ondragstartDelegate != null) {
                return m_ondragstartDelegate();
            }
            return false;
        }

        public void onfilterchange() {
            if (m_onfilterchangeDelegate != null) {
                m_onfilterchangeDelegate();
            }
        }

        public bool onselectstart() {
            if (m_onselectstartDelegate != null) {
                return m_onselectstartDelegate();
            }
            return false;
        }

        /// <summary>
        /// None of the mouse or key methods takes arguments, and only the delegate is invoked, so
        /// nothing about the event is passed on to the handler.
        /// </summary>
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
        /// Of the three key events, only onkeypress returns the handler's bool; onkeyup and
        /// onkeydown are void.
        /// </summary>
        public bool onkeypress() {
            if (m_onkeypressDelegate != null) {
                return m_onkeypressDelegate();
            }
            return false;
        }

        public bool ondblclick() {
            if (m_ondblclickDelegate != null) {
                return m_ondblclickDelegate();
            }
            return false;
        }

        /// <summary>
        /// Both click methods return false when no handler is set, the same answer the other bool
        /// events give.
        /// </summary>
        public bool onclick() {
            if (m_onclickDelegate != null) {
                return m_onclickDelegate();
            }
            return false;
        }

        /// <summary>
        /// Last of the forwarding methods; it has the same shape as the other bool events, with its
        /// own field and a false default.
        /// </summary>
        public bool onhelp() {
            if (m_onhelpDelegate != null) {
                return m_onhelpDelegate();
            }
            return false;
        }

        #region Constructor

        /// <summary>
        /// Because the constructor is internal, instances can be created only within this assembly.
        /// After construction, every event method behaves as if no handler existed, and the bool
        /// events answer false until a field is assigned.
        /// </summary>
        internal HTMLLabelEvents_SinkHelper()
		{
			// Zero is the starting cookie value; no other value is assigned anywhere inside this
			// class.
			m_dwCookie					= 0;

			// These explicit nulls match the default that fields already get in C#, so the effect
			// is to show the empty-handler starting state in one place.
			m_onfocusoutDelegate		= null;
			m_onfocusinDelegate		= null;
			m_ondeactivateDelegate		= null;
			m_onactivateDelegate		= null;
			m_onmousewheelDelegate		= null;
			m_onmouseleaveDelegate		= null;
			m_onmouseenterDelegate		= null;
			m_onresizeendDelegate		= null;
			m_onresizestartDelegate		= null;
			m_onmoveendDelegate		= null;
			m_onmovestartDelegate		= null;
			m_oncontrolselectDelegate		= null;
			m_onmoveDelegate		= null;
			m_onbeforeactivateDelegate		= null;
			m_onbeforedeactivateDelegate		= null;
			m_onpageDelegate		= null;
			m_onlayoutcompleteDelegate		= null;
			m_onbeforeeditfocusDelegate		= null;
			m_onreadystatechangeDelegate		= null;
			m_oncellchangeDelegate		= null;
			m_onrowsinsertedDelegate		= null;
			m_onrowsdeleteDelegate		= null;
			m_oncontextmenuDelegate		= null;
			m_onpasteDelegate		= null;
			m_onbeforepasteDelegate		= null;
			m_oncopyDelegate		= null;
			m_onbeforecopyDelegate		= null;
			m_oncutDelegate		= null;
			m_onbeforecutDelegate		= null;
			m_ondropDelegate		= null;
			m_ondragleaveDelegate		= null;
			m_ondragoverDelegate		= null;
			m_ondragenterDelegate		= null;
			m_ondragendDelegate		= null;
			m_ondragDelegate		= null;
			m_onresizeDelegate		= null;
			m_onblurDelegate		= null;
			m_onfocusDelegate		= null;
			m_onscrollDelegate		= null;
			m_onpropertychangeDelegate		= null;
			m_onlosecaptureDelegate		= null;
			m_ondatasetcompleteDelegate		= null;
			m_ondataavailableDelegate		= null;
			m_ondatasetchangedDelegate		= null;
			m_onrowenterDelegate		= null;
			m_onrowexitDelegate		= null;
			m_onerrorupdateDelegate		= null;
			m_onafterupdateDelegate		= null;
			m_onbeforeupdateDelegate		= null;
			m_ondragstartDelegate		= null;
			m_onfilterchangeDelegate		= null;
			m_onselectstartDelegate		= null;
			m_onmouseupDelegate		= null;
			m_onmousedownDelegate		= null;
			m_onmousemoveDelegate		= null;
			m_onmouseoverDelegate		= null;
			m_onmouseoutDelegate		= null;
			m_onkeyupDelegate		= null;
			m_onkeydownDelegate		= null;
			m_onkeypressDelegate		= null;
			m_ondblclickDelegate		= null;
			m_onclickDelegate		= null;
			// After this assignment, all sixty-three delegate fields set in this constructor are
			// null.
			m_onhelpDelegate		= null;
		}
		#endregion
	}
	#endregion
}
