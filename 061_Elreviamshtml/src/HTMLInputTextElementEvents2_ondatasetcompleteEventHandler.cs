/*
 * Handler signature for ondatasetcomplete: receives the event object, returns void.
 */
namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void HTMLInputTextElementEvents2_ondatasetcompleteEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
