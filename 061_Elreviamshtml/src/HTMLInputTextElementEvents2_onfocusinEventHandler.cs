namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Void return; raised as the element is about to get focus.
    /// </summary>
    [ComVisible(false), TypeLibType((short) 0x10)]
    public delegate void HTMLInputTextElementEvents2_onfocusinEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
