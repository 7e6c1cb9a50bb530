namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Void return; blur has already happened when this runs.
    /// </summary>
    [TypeLibType((short) 0x10), ComVisible(false)]
    public delegate void HTMLInputTextElementEvents2_onblurEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
