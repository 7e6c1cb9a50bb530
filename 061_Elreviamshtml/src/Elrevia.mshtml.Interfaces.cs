// Part of the HTML engine's COM interop that no registry serves: the document, element, markup
// and behaviour interfaces, with the members that this program calls. Written from their callers
// (011); the engine's type library GUIDs and DISPIDs are not known here, so these are plain
// dispatch interfaces. The engine itself (a COM server) stands in stubs/HtmlEngine.
namespace Elrevia.mshtml
{
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLEventObj
    {
        bool cancelBubble { get; set; }
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLElement
    {
        /// <summary>The prefix of the element's tag (uc of uc:Menu).</summary>
        string scopeName { get; }
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLControlRange
    {
        int length { get; }
        IHTMLElement item(int index);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDocument
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDocument2
    {
    }
}
