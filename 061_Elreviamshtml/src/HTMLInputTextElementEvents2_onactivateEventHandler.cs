namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Void return, so an activate handler cannot cancel activation.
    /// </summary>
    [TypeLibType((short) 0x10), ComVisible(false)]
    public delegate void HTMLInputTextElementEvents2_onactivateEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
