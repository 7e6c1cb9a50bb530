namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Void return, so mouse-down cannot cancel by return value.
    /// </summary>
    [TypeLibType((short) 0x10), ComVisible(false)]
    public delegate void HTMLInputTextElementEvents2_onmousedownEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
