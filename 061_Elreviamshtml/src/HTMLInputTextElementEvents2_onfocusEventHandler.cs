namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Void return; focus has already arrived when this runs.
    /// </summary>
    [ComVisible(false), TypeLibType((short) 0x10)]
    public delegate void HTMLInputTextElementEvents2_onfocusEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
