/*
 * Passes each event call on the HTMLInputImageEvents interface to a matching delegate field, and
 * does nothing when that field is unset. The methods come in two shapes. Void events invoke their
 * delegate if one is set. Bool events return false when the delegate is null, and otherwise return
 * whatever the delegate returns. The internal constructor clears the cookie and every delegate
 * field, so no handler runs until code in the same assembly assigns one. With
 * ClassInterfaceType.None, COM clients reach the object only through the interfaces it implements,
 * not through a generated class interface.
 */
using System.Runtime.InteropServices;

namespace Elrevia.mshtml
{
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class HTMLInputImageEvents_SinkHelper : HTMLInputImageEvents
    {
        /// <summary>
        /// Void shape: the null check turns an unset handler into a no-op, so the event is simply
        /// ignored rather than raising a NullReferenceException. Nothing is returned, so any result
        /// of the handler has nowhere to go.
        /// </summary>
        public void onabort()
        {
            if (m_onabortDelegate != null)
            {
                m_onabortDelegate();
            }
        }

        /// <summary>
        /// Follows the same void shape as onabort; with m_onerrorDelegate unset, the call returns
        /// at once with no effect.
        /// </summary>
        public void onerror()
        {
            if (m_onerrorDelegate != null)
            {
                m_onerrorDelegate();
            }
        }

        public void onload()
        {
            if (m_onloadDelegate != null)
            {
                m_onloadDelegate();
            }
        }

        public void onfocusout()
        {
            if (m_onfocusoutDelegate != null)
            {
                m_onfocusoutDelegate();
            }
        }

        public void onfocusin()
        {
            if (m_onfocusinDelegate != null)
            {
                m_onfocusinDelegate();
            }
        }

        public void ondeactivate()
        {
            if (m_ondeactivateDelegate != null)
            {
                m_ondeactivateDelegate();
            }
        }

        public void onactivate()
        {
            if (m_onactivateDelegate != null)
            {
                m_onactivateDelegate();
            }
        }

        /// <summary>
        /// Bool shape: &amp;&amp; short-circuits, so with no delegate the handler is never called
        /// and the result is false. With a delegate that returns true, the result is true; with one
        /// that returns false, the result is false.
        /// </summary>
        public bool onmousewheel()
        {
            return (m_onmousewheelDelegate != null && m_onmousewheelDelegate());
        }

        public void onmouseleave()
        {
            if (m_onmouseleaveDelegate != null)
            {
                m_onmouseleaveDelegate();
            }
        }

        public void onmouseenter()
        {
            if (m_onmouseenterDelegate != null)
            {
                m_onmouseenterDelegate();
            }
        }

        public void onresizeend()
        {
            if (m_onresizeendDelegate != null)
            {
                m_onresizeendDelegate();
            }
        }

        /// <summary>
        /// Returns false both when no handler is set and when the handler itself returns false, so
        /// the caller cannot tell those two cases apart from the result.
        /// </summary>
        public bool onresizestart()
        {
            return (m_onresizestartDelegate != null && m_onresizestartDelegate());
        }

        public void onmoveend()
        {
            if (m_onmoveendDelegate != null)
            {
                m_onmoveendDelegate();
            }
        }

        /// <summary>
        /// Same bool shape. The start events onresizestart and onmovestart return a value, while
        /// their end and progress partners onresizeend, onmoveend and onmove are void and give no
        /// result back.
        /// </summary>
        public bool onmovestart()
        {
            return (m_onmovestartDelegate != null && m_onmovestartDelegate());
        }

        public bool oncontrolselect()
        {
            return (m_oncontrolselectDelegate != null && m_oncontrolselectDelegate());
        }

        public void onmove()
        {
            if (m_onmoveDelegate != null)
            {
                m_onmoveDelegate();
            }
        }

        /// <summary>
        /// The before events onbeforeactivate and onbeforedeactivate return the handler's result,
        /// while onactivate and ondeactivate are void. Only the before side can pass a value back
        /// to the caller.
        /// </summary>
        public bool onbeforeactivate()
        {
            return (m_onbeforeactivateDelegate != null && m_onbeforeactivateDelegate());
        }

        public bool onbeforedeactivate()
        {
            return (m_onbeforedeactivateDelegate != null && m_onbeforedeactivateDelegate());
        }

        public void onpage()
        {
            if (m_onpageDelegate != null)
            {
                m_onpageDelegate();
            }
        }

        public void onlayoutcomplete()
        {
            if (m_onlayoutcompleteDelegate != null)
            {
                m_onlayoutcompleteDelegate();
            }
        }

        public void onbeforeeditfocus()
        {
            if (m_onbeforeeditfocusDelegate != null)
            {
                m_onbeforeeditfocusDelegate();
            }
        }

        /// <summary>
        /// Void shape, same as onabort: calls m_onreadystatechangeDelegate only when it is not
        /// null, and returns nothing.
        /// </summary>
        public void onreadystatechange()
        {
            if (m_onreadystatechangeDelegate != null)
            {
                m_onreadystatechangeDelegate();
            }
        }

        public void oncellchange()
        {
            if (m_oncellchangeDelegate != null)
            {
                m_oncellchangeDelegate();
            }
        }

        public void onrowsinserted()
        {
            if (m_onrowsinsertedDelegate != null)
            {
                m_onrowsinsertedDelegate();
            }
        }

        public void onrowsdelete()
        {
            if (m_onrowsdeleteDelegate != null)
            {
                m_onrowsdeleteDelegate();
            }
        }

        /// <summary>
        /// Bool shape: the result is false unless a handler is set and that handler returns true.
        /// </summary>
        public bool oncontextmenu()
        {
            return (m_oncontextmenuDelegate != null && m_oncontextmenuDelegate());
        }

        public bool onpaste()
        {
            return (m_onpasteDelegate != null && m_onpasteDelegate());
        }

        /// <summary>
        /// The clipboard events all return bool, both the before and the plain forms: paste, copy
        /// and cut. Each of the six yields false when its own field is unset, independent of the
        /// others.
        /// </summary>
        public bool onbeforepaste()
        {
            return (m_onbeforepasteDelegate != null && m_onbeforepasteDelegate());
        }

        public bool oncopy()
        {
            return (m_oncopyDelegate != null && m_oncopyDelegate());
        }

        public bool onbeforecopy()
        {
            return (m_onbeforecopyDelegate != null && m_onbeforecopyDelegate());
        }

        public bool oncut()
        {
            return (m_oncutDelegate != null && m_oncutDelegate());
        }

        public bool onbeforecut()
        {
            return (m_onbeforecutDelegate != null && m_onbeforecutDelegate());
        }

        /// <summary>
        /// In the drag group, ondrop, ondragover, ondragenter, ondrag and ondragstart return the
        /// handler's value, while ondragleave and ondragend are void.
        /// </summary>
        public bool ondrop()
        {
            return (m_ondropDelegate != null && m_ondropDelegate());
        }

        /// <summary>
        /// Void shape: with m_ondragleaveDelegate set, the handler runs once per call; with it
        /// unset, nothing happens.
        /// </summary>
        public void ondragleave()
        {
            if (m_ondragleaveDelegate != null)
            {
                m_ondragleaveDelegate();
            }
        }

        public bool ondragover()
        {
            return (m_ondragoverDelegate != null && m_ondragoverDelegate());
        }

        public bool ondragenter()
        {
            return (m_ondragenterDelegate != null && m_ondragenterDelegate());
        }

        public void ondragend()
        {
            if (m_ondragendDelegate != null)
            {
                m_ondragendDelegate();
            }
        }

        public bool ondrag()
        {
            return (m_ondragDelegate != null && m_ondragDelegate());
        }

        public void onresize()
        {
            if (m_onresizeDelegate != null)
            {
                m_onresizeDelegate();
            }
        }

        public void onblur()
        {
            if (m_onblurDelegate != null)
            {
                m_onblurDelegate();
            }
        }

        public void onfocus()
        {
            if (m_onfocusDelegate != null)
            {
                m_onfocusDelegate();
            }
        }

        public void onscroll()
        {
            if (m_onscrollDelegate != null)
            {
                m_onscrollDelegate();
            }
        }

        /// <summary>
        /// Void shape with no arguments. The handler gets only the fact that the event fired, with
        /// no details passed through this method.
        /// </summary>
        public void onpropertychange()
        {
            if (m_onpropertychangeDelegate != null)
            {
                m_onpropertychangeDelegate();
            }
        }

        public void onlosecapture()
        {
            if (m_onlosecaptureDelegate != null)
            {
                m_onlosecaptureDelegate();
            }
        }

        public void ondatasetcomplete()
        {
            if (m_ondatasetcompleteDelegate != null)
            {
                m_ondatasetcompleteDelegate();
            }
        }

        public void ondataavailable()
        {
            if (m_ondataavailableDelegate != null)
            {
                m_ondataavailableDelegate();
            }
        }

        public void ondatasetchanged()
        {
            if (m_ondatasetchangedDelegate != null)
            {
                m_ondatasetchangedDelegate();
            }
        }

        public void onrowenter()
        {
            if (m_onrowenterDelegate != null)
            {
                m_onrowenterDelegate();
            }
        }

        /// <summary>
        /// Among the row events, only onrowexit returns a value; onrowenter is void.
        /// </summary>
        public bool onrowexit()
        {
            return (m_onrowexitDelegate != null && m_onrowexitDelegate());
        }

        /// <summary>
        /// Bool shape: an unset m_onerrorupdateDelegate makes this return false without calling
        /// anything.
        /// </summary>
        public bool onerrorupdate()
        {
            return (m_onerrorupdateDelegate != null && m_onerrorupdateDelegate());
        }

        public void onafterupdate()
        {
            if (m_onafterupdateDelegate != null)
            {
                m_onafterupdateDelegate();
            }
        }

        /// <summary>
        /// onbeforeupdate returns the handler's bool, while onafterupdate is void, matching the
        /// before/after split seen in the activate events.
        /// </summary>
        public bool onbeforeupdate()
        {
            return (m_onbeforeupdateDelegate != null && m_onbeforeupdateDelegate());
        }

        public bool ondragstart()
        {
            return (m_ondragstartDelegate != null && m_ondragstartDelegate());
        }

        public void onfilterchange()
        {
            if (m_onfilterchangeDelegate != null)
            {
                m_onfilterchangeDelegate();
            }
        }

        /// <summary>
        /// Bool shape: returns false unless a handler is set and returns true.
        /// </summary>
        public bool onselectstart()
        {
            return (m_onselectstartDelegate != null && m_onselectstartDelegate());
        }

        /// <summary>
        /// The mouse button, move and over/out events are void, while onmousewheel returns bool; a
        /// handler's result for these void events is not passed on.
        /// </summary>
        public void onmouseup()
        {
            if (m_onmouseupDelegate != null)
            {
                m_onmouseupDelegate();
            }
        }

        public void onmousedown()
        {
            if (m_onmousedownDelegate != null)
            {
                m_onmousedownDelegate();
            }
        }

        public void onmousemove()
        {
            if (m_onmousemoveDelegate != null)
            {
                m_onmousemoveDelegate();
            }
        }

        public void onmouseover()
        {
            if (m_onmouseoverDelegate != null)
            {
                m_onmouseoverDelegate();
            }
        }

        public void onmouseout()
        {
            if (m_onmouseoutDelegate != null)
            {
                m_onmouseoutDelegate();
            }
        }

        public void onkeyup()
        {
            if (m_onkeyupDelegate != null)
            {
                m_onkeyupDelegate();
            }
        }

        public void onkeydown()
        {
            if (m_onkeydownDelegate != null)
            {
                m_onkeydownDelegate();
            }
        }

        /// <summary>
        /// onkeypress returns bool, while onkeyup and onkeydown are void.
        /// </summary>
        public bool onkeypress()
        {
            return (m_onkeypressDelegate != null && m_onkeypressDelegate());
        }

        public bool ondblclick()
        {
            return (m_ondblclickDelegate != null && m_ondblclickDelegate());
        }

        /// <summary>
        /// Bool shape as in ondblclick: the result is false unless m_onclickDelegate is set and
        /// returns true.
        /// </summary>
        public bool onclick()
        {
            return (m_onclickDelegate != null && m_onclickDelegate());
        }

        /// <summary>
        /// Last bool event, same shape: false when m_onhelpDelegate is null, otherwise the
        /// handler's own result.
        /// </summary>
        public bool onhelp()
        {
            return (m_onhelpDelegate != null && m_onhelpDelegate());
        }


        /// <summary>
        /// Internal, so only code in this assembly can create the helper. Each assignment sets a
        /// field to the value C# would give it anyway, so the order of the steps has no effect.
        /// </summary>
        internal HTMLInputImageEvents_SinkHelper()
        {
            // The cookie starts at zero before any other value is stored in it.
            m_dwCookie = 0;
            // Every event method checks its field for null first. With all fields null, each bool
            // event returns false and each void event does nothing until a handler is assigned.
            m_onabortDelegate = null;
            m_onerrorDelegate = null;
            m_onloadDelegate = null;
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
            // When the constructor ends, all delegate fields are null and m_dwCookie is zero.
            m_onhelpDelegate = null;
        }
    }
}
