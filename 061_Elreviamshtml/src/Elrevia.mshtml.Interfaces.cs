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

        /// <summary>The document that holds the element.</summary>
        object document { get; }

        /// <summary>An attribute's value, or null where the element has none.</summary>
        object getAttribute(string strAttributeName, int lFlags);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLElement2
    {
        /// <summary>A new, empty control range of the element's document.</summary>
        object createControlRange();
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLControlRange
    {
        int length { get; }
        IHTMLElement item(int index);

        /// <summary>Makes the range the document's selection.</summary>
        void select();
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLControlRange2
    {
        void addElement(IHTMLElement item);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDocument
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDocument2
    {
        IHTMLElement body { get; }
    }
}
