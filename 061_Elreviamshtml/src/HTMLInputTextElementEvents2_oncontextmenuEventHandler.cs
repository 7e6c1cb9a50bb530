namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Bool return decides whether the default context menu appears.
    /// </summary>
    [ComVisible(false), TypeLibType((short) 0x10)]
    public delegate bool HTMLInputTextElementEvents2_oncontextmenuEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
