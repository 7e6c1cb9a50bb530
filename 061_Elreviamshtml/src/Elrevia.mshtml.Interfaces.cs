// Part of the HTML engine's COM interop that no registry serves: the document, element, markup
// and behaviour interfaces, with the members that this program calls. Written from their callers
// (011); the engine's type library GUIDs and DISPIDs are not known here, so these are plain
// dispatch interfaces. The engine itself (a COM server) is not here; IdeHost stands in for one
// of its elements (Jobs011.HtmlEngineElement).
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

        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
        bool removeAttribute(string strAttributeName, int lFlags);
        string tagName { get; }
        string innerHTML { get; set; }
        string outerHTML { get; set; }
        IHTMLElement parentElement { get; }
        IHTMLStyle style { get; }
        object children { get; }
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLElement3
    {
        void setActive();
        string contentEditable { get; set; }
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLElementCollection
    {
        int length { get; }
        object item(object name, object index);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDOMNode
    {
        IHTMLDOMNode firstChild { get; }
        IHTMLDOMNode nextSibling { get; }
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLBodyElement
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLWindow2
    {
        IHTMLEventObj @event { get; }
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDocument4
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMarkupContainer
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMarkupContainer2
    {
        void RegisterForDirtyRange(IHTMLChangeSink pChangeSink, out uint pdwCookie);
        void UnRegisterForDirtyRange(uint dwCookie);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMarkupPointer
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLElement2
    {
        /// <summary>A new, empty control range of the element's document.</summary>
        object createControlRange();

        string scopeName { get; }
        int clientWidth { get; }
        int clientHeight { get; }
        IHTMLRect getBoundingClientRect();
        IHTMLStyle runtimeStyle { get; }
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
        IHTMLWindow2 parentWindow { get; }
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLRect
    {
        int left { get; set; }
        int top { get; set; }
        int right { get; set; }
        int bottom { get; set; }
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLStyle
    {
        string cssText { get; set; }
        string display { get; set; }
        object width { get; set; }
        object height { get; set; }
        int pixelWidth { get; set; }
        object marginLeft { get; set; }
        object marginTop { get; set; }
        object marginBottom { get; set; }
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
        bool removeAttribute(string strAttributeName, int lFlags);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHTMLChangeSink
    {
        void Notify();
    }
}
