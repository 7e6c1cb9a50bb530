/*
 * Passes HTML document events on to optional delegates: each public method checks its matching
 * delegate field, calls the delegate if one is set, and otherwise does nothing. There are two
 * kinds of method. Void ones just run the handler. Bool ones return the handler's result
 * unchanged, or false when no handler is attached. The methods take no arguments, so a handler
 * learns only that the event fired, with no event details. The ClassInterface(None) attribute
 * stops .NET from generating a class interface, so COM callers reach the class only through
 * interfaces it implements.
 */
using System.Runtime.InteropServices;

namespace Elrevia.mshtml
{
    #region HTMLDocument Events

    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class HTMLDocumentEvents_SinkHelper
    {
        // Method
        public bool onbeforedeactivate()
        {
            // Only this null check guards the call; without it, an event with no handler attached
            // would throw a NullReferenceException instead of falling through to the default
            // result below.
            if (m_onbeforedeactivateDelegate != null)
            {
                // The handler's bool is passed back as is: a handler returning true makes
                // onbeforedeactivate return true, and one returning false makes it return false.
                return m_onbeforedeactivateDelegate();
            }

            // With no handler the event reports false. Every bool-returning method here uses the
            // same default, so a caller cannot tell "no handler" from "handler said false".
            return false;
        }
        public bool onbeforeactivate()
        {
            if (m_onbeforeactivateDelegate != null)
            {
                return m_onbeforeactivateDelegate();
            }

            return false;
        }
        public void ondeactivate()
        {
            if (m_ondeactivateDelegate != null)
            {
                // A void handler has no result to pass on, so the helper just runs it and ends.
                m_ondeactivateDelegate();
                return;
            }

            // Reached only when no handler is set; both paths leave the method the same way,
            // differing only in whether the delegate ran.
            return;
        }
        public void onactivate()
        {
            if (m_onactivateDelegate != null)
            {
                m_onactivateDelegate();
                return;
            }

            return;
        }
        public void onfocusout()
        {
            if (m_onfocusoutDelegate != null)
            {
                m_onfocusoutDelegate();
                return;
            }

            return;
        }
        public void onfocusin()
        {
            if (m_onfocusinDelegate != null)
            {
                m_onfocusinDelegate();
                return;
            }

            return;
        }
        public bool onmousewheel()
        {
            if (m_onmousewheelDelegate != null)
            {
                // Same shape as the other bool events: with a handler returning true, onmousewheel
                // returns true, and with no handler it returns false without calling anything.
                return m_onmousewheelDelegate();
            }

            return false;
        }
        public bool oncontrolselect()
        {
            if (m_oncontrolselectDelegate != null)
            {
                return m_oncontrolselectDelegate();
            }

            return false;
        }
        public void onselectionchange()
        {
            if (m_onselectionchangeDelegate != null)
            {
                // Selection changes are void events, so any result the caller might want must come
                // through other state, not from this method.
                m_onselectionchangeDelegate();
                return;
            }

            return;
        }
        public void onbeforeeditfocus()
        {
            if (m_onbeforeeditfocusDelegate != null)
            {
                m_onbeforeeditfocusDelegate();
                return;
            }

            return;
        }
        public void ondatasetcomplete()
        {
            if (m_ondatasetcompleteDelegate != null)
            {
                m_ondatasetcompleteDelegate();
                return;
            }

            return;
        }
        public void ondataavailable()
        {
            if (m_ondataavailableDelegate != null)
            {
                m_ondataavailableDelegate();
                return;
            }

            return;
        }
        public void ondatasetchanged()
        {
            if (m_ondatasetchangedDelegate != null)
            {
                m_ondatasetchangedDelegate();
                return;
            }

            return;
        }
        public void onpropertychange()
        {
            if (m_onpropertychangeDelegate != null)
            {
                // The handler gets no property name or event object; it runs the same way
                // whichever property changed.
                m_onpropertychangeDelegate();
                return;
            }

            return;
        }
        public void oncellchange()
        {
            if (m_oncellchangeDelegate != null)
            {
                m_oncellchangeDelegate();
                return;
            }

            return;
        }
        public void onrowsinserted()
        {
            if (m_onrowsinsertedDelegate != null)
            {
                m_onrowsinsertedDelegate();
                return;
            }

            return;
        }
        public void onrowsdelete()
        {
            if (m_onrowsdeleteDelegate != null)
            {
                m_onrowsdeleteDelegate();
                return;
            }

            return;
        }
        public bool onstop()
        {
            if (m_onstopDelegate != null)
            {
                // onstop returns the handler's answer directly; when m_onstopDelegate is null no
                // call is made and false is returned.
                return m_onstopDelegate();
            }

            return false;
        }
        public bool oncontextmenu()
        {
            if (m_oncontextmenuDelegate != null)
            {
                // The context-menu handler decides the bool outcome; with no handler the default
                // false is used, as with every other bool event.
                return m_oncontextmenuDelegate();
            }

            return false;
        }
        public bool onerrorupdate()
        {
            if (m_onerrorupdateDelegate != null)
            {
                return m_onerrorupdateDelegate();
            }

            return false;
        }
        public bool onselectstart()
        {
            if (m_onselectstartDelegate != null)
            {
                return m_onselectstartDelegate();
            }

            return false;
        }
        public bool ondragstart()
        {
            if (m_ondragstartDelegate != null)
            {
                return m_ondragstartDelegate();
            }

            return false;
        }
        public void onrowenter()
        {
            if (m_onrowenterDelegate != null)
            {
                m_onrowenterDelegate();
                return;
            }

            return;
        }
        public bool onrowexit()
        {
            if (m_onrowexitDelegate != null)
            {
                // onrowexit is one of the row events that returns a value; onrowenter above it
                // returns nothing.
                return m_onrowexitDelegate();
            }

            return false;
        }
        public void onafterupdate()
        {
            if (m_onafterupdateDelegate != null)
            {
                m_onafterupdateDelegate();
                return;
            }

            return;
        }
        public bool onbeforeupdate()
        {
            if (m_onbeforeupdateDelegate != null)
            {
                return m_onbeforeupdateDelegate();
            }

            return false;
        }
        public void onreadystatechange()
        {
            if (m_onreadystatechangeDelegate != null)
            {
                // Ready-state changes reach the handler only as a signal; it must read any state
                // it needs itself, since none is passed.
                m_onreadystatechangeDelegate();
                return;
            }

            return;
        }
        public void onmouseover()
        {
            if (m_onmouseoverDelegate != null)
            {
                m_onmouseoverDelegate();
                return;
            }

            return;
        }
        public void onmouseout()
        {
            if (m_onmouseoutDelegate != null)
            {
                m_onmouseoutDelegate();
                return;
            }

            return;
        }
        public void onmouseup()
        {
            if (m_onmouseupDelegate != null)
            {
                m_onmouseupDelegate();
                return;
            }

            return;
        }
        public void onmousemove()
        {
            if (m_onmousemoveDelegate != null)
            {
                m_onmousemoveDelegate();
                return;
            }

            return;
        }
        public void onmousedown()
        {
            if (m_onmousedownDelegate != null)
            {
                m_onmousedownDelegate();
                return;
            }

            return;
        }
        public bool onkeypress()
        {
            if (m_onkeypressDelegate != null)
            {
                // Of the three key events, only keypress returns the handler's bool; keyup and
                // keydown below are void.
                return m_onkeypressDelegate();
            }

            return false;
        }
        public void onkeyup()
        {
            if (m_onkeyupDelegate != null)
            {
                m_onkeyupDelegate();
                return;
            }

            return;
        }
        public void onkeydown()
        {
            if (m_onkeydownDelegate != null)
            {
                m_onkeydownDelegate();
                return;
            }

            return;
        }
        public bool ondblclick()
        {
            if (m_ondblclickDelegate != null)
            {
                return m_ondblclickDelegate();
            }

            return false;
        }
        public bool onclick()
        {
            if (m_onclickDelegate != null)
            {
                // Example trace: if m_onclickDelegate is set to a handler returning true, onclick
                // returns true. If the field is null, onclick skips the call and returns false.
                return m_onclickDelegate();
            }

            return false;
        }
        public bool onhelp()
        {
            if (m_onhelpDelegate != null)
            {
                // onhelp works like the other bool events: the handler's result is returned, and
                // false is returned when none is set.
                return m_onhelpDelegate();
            }

            return false;
        }

        // Constructor
        internal HTMLDocumentEvents_SinkHelper()
        {
            // The constructor is internal, so only code in the same assembly can create a helper.
            // Starting the cookie at zero gives every new instance the same known value.
            m_dwCookie = 0;
            // Nulling each delegate matches the runtime's default for reference fields. It leaves
            // every event method on its no-handler path until a delegate is assigned.
            m_onbeforedeactivateDelegate = null;
            m_onbeforeactivateDelegate = null;
            m_ondeactivateDelegate = null;
            m_onactivateDelegate = null;
            m_onfocusoutDelegate = null;
            m_onfocusinDelegate = null;
            m_onmousewheelDelegate = null;
            m_oncontrolselectDelegate = null;
            m_onselectionchangeDelegate = null;
            m_onbeforeeditfocusDelegate = null;
            m_ondatasetcompleteDelegate = null;
            m_ondataavailableDelegate = null;
            m_ondatasetchangedDelegate = null;
            m_onpropertychangeDelegate = null;
            m_oncellchangeDelegate = null;
            m_onrowsinsertedDelegate = null;
            m_onrowsdeleteDelegate = null;
            m_onstopDelegate = null;
            m_oncontextmenuDelegate = null;
            m_onerrorupdateDelegate = null;
            m_onselectstartDelegate = null;
            m_ondragstartDelegate = null;
            m_onrowenterDelegate = null;
            m_onrowexitDelegate = null;
            m_onafterupdateDelegate = null;
            m_onbeforeupdateDelegate = null;
            m_onreadystatechangeDelegate = null;
            m_onmouseoverDelegate = null;
            m_onmouseoutDelegate = null;
            m_onmouseupDelegate = null;
            m_onmousemoveDelegate = null;
            m_onmousedownDelegate = null;
            m_onkeypressDelegate = null;
            m_onkeyupDelegate = null;
            m_onkeydownDelegate = null;
            m_ondblclickDelegate = null;
            m_onclickDelegate = null;
            // After this last assignment, every event method here finds its field null: void
            // events return at once, and bool events return false.
            m_onhelpDelegate = null;
        }
    }
    #endregion
}
