/*
 * Handler signature for onactivate: receives the COM event object, returns void.
 */
namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void HTMLInputTextElementEvents2_onactivateEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
