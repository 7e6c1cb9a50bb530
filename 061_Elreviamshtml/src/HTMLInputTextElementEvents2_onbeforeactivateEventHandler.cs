/*
 * Handler signature for onbeforeactivate: takes the COM event object, returns bool.
 */
namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate bool HTMLInputTextElementEvents2_onbeforeactivateEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
