/*
 * Relays event calls for an object element to handler delegates held in fields of this partial
 * class. Each event method checks its own delegate field and, when one is set, calls it with the
 * event object. With no handler, void events do nothing and bool events return false. The
 * constructor starts every handler as null and m_dwCookie at 0, so a handler must be assigned
 * before its event call has any effect. ClassInterfaceType.None keeps COM from generating a class
 * interface, so callers reach these methods only through interfaces the class implements.
 */
namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;
    using Microsoft.Win32;

    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class HTMLObjectElementEvents2_SinkHelper
    {
        public void onreadystatechange(IHTMLEventObj a)
        {
            // The readystatechange event reaches its handler only when one is assigned; otherwise
            // the call is silently dropped.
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
        /// Unlike the void events, this one passes the handler's result back to the caller, cast to
        /// bool.
        /// </summary>
        public bool onerror(IHTMLEventObj a)
        {
            if (m_onerrorDelegate != null)
            {
                return (bool)(m_onerrorDelegate(a));
            }
            // With no handler assigned, the caller gets false, so an unhandled error event reports
            // false.
            return false;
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
        /// Follows the same pattern as onerror: the handler's result is cast to bool, and false is
        /// returned when no handler is assigned.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a)
        {
            if (m_onrowexitDelegate != null)
            {
                return (bool)(m_onrowexitDelegate(a));
            }
            return false;
        }
        
        public bool onerrorupdate(IHTMLEventObj a)
        {
            if (m_onerrorupdateDelegate != null)
            {
                return (bool)(m_onerrorupdateDelegate(a));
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
        /// Last of the bool events; the same null check decides between the handler's answer and
        /// false.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a)
        {
            if (m_onbeforeupdateDelegate != null)
            {
                return (bool)(m_onbeforeupdateDelegate(a));
            }
            return false;
        }

        #region Default Constructor
        /// <summary>
        /// Internal, so only code in this assembly can create the helper.
        /// </summary>
        internal HTMLObjectElementEvents2_SinkHelper()
        {
            // m_dwCookie starts at 0, alongside thirteen null handlers, one for each event method
            // above.
            m_dwCookie = 0;
            m_onreadystatechangeDelegate = null;
            m_oncellchangeDelegate = null;
            m_onrowsinsertedDelegate = null;
            m_onrowsdeleteDelegate = null;
            m_onerrorDelegate = null;
            m_ondatasetcompleteDelegate = null;
            m_ondataavailableDelegate = null;
            m_ondatasetchangedDelegate = null;
            m_onrowenterDelegate = null;
            m_onrowexitDelegate = null;
            m_onerrorupdateDelegate = null;
            m_onafterupdateDelegate = null;
            m_onbeforeupdateDelegate = null;
        }
        #endregion
    }
}
