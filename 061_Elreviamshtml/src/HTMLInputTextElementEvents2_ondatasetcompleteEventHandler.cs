namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Void return; tells that all bound data has arrived.
    /// </summary>
    [ComVisible(false), TypeLibType((short) 0x10)]
    public delegate void HTMLInputTextElementEvents2_ondatasetcompleteEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
