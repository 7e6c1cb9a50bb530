/*
 * Handler signature for onmovestart: takes the COM event object, returns bool.
 */
namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate bool HTMLInputTextElementEvents2_onmovestartEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
