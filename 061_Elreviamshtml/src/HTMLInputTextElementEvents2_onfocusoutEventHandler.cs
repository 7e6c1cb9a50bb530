namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Void return; raised as focus leaves the element.
    /// </summary>
    [ComVisible(false), TypeLibType((short) 0x10)]
    public delegate void HTMLInputTextElementEvents2_onfocusoutEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
