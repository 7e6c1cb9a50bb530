namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Bool return, raised when a bound data update fails.
    /// </summary>
    [TypeLibType((short) 0x10), ComVisible(false)]
    public delegate bool HTMLInputTextElementEvents2_onerrorupdateEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
