namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Void return; movement has already ended.
    /// </summary>
    [TypeLibType((short) 0x10), ComVisible(false)]
    public delegate void HTMLInputTextElementEvents2_onmoveendEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
