/*
 * Handler signature for onresizestart: takes the COM event object, returns bool.
 */
namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate bool HTMLInputTextElementEvents2_onresizestartEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
