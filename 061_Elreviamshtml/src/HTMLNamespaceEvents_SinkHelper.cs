/*
 * Forwards the namespace readystatechange event to a delegate, passing its IHTMLEventObj argument
 * unchanged; with no delegate set the call does nothing.
 */
using System.Runtime.InteropServices;

namespace Elrevia.mshtml
{
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class HTMLNamespaceEvents_SinkHelper
    {
        public void onreadystatechange(IHTMLEventObj a)
        {
            if (m_onreadystatechangeDelegate != null)
            {
                m_onreadystatechangeDelegate(a);
            }
        }

        internal HTMLNamespaceEvents_SinkHelper()
        {
            // m_dwCookie starts at zero.
            m_dwCookie = 0;
            m_onreadystatechangeDelegate = null;
        }
    }
}
