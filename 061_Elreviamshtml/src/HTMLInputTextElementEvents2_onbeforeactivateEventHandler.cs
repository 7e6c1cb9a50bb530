namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Bool return: the handler's result decides whether activation proceeds.
    /// </summary>
    [ComVisible(false), TypeLibType((short) 0x10)]
    public delegate bool HTMLInputTextElementEvents2_onbeforeactivateEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
