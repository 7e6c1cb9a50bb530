namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Bool return tells the browser whether cutting stays enabled.
    /// </summary>
    [ComVisible(false), TypeLibType((short) 0x10)]
    public delegate bool HTMLInputTextElementEvents2_onbeforecutEventHandler([In, MarshalAs(UnmanagedType.Interface)] IHTMLEventObj pEvtObj);
}
