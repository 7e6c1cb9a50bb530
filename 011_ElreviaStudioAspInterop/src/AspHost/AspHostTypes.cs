// The web designer host's types that the IDE's native web designer hands to this part or gets from
// it (Elrevia.Studio.AspHost, missing from the parts). Written from their callers in this part,
// with only the members these name.
using System;
using Elrevia.mshtml;

namespace Elrevia.Studio.AspHost
{
    /// <summary>What the designer's selection is, as the core's commands ask.</summary>
    public enum AspSelectionState
    {
        NoSelection, Page, Control, Object,
    }

    /// <summary>Which documents linked into the page's view the core asks for.</summary>
    public enum ViewLinkDocumentType
    {
        All,
    }

    /// <summary>The core's list of the components a user may select, by name.</summary>
    public interface ISelectableComponents
    {
        void Add(string name, string displayName, string typeName);
    }

    /// <summary>The core's list of the documents linked into the page's view.</summary>
    public interface IViewLinkDocuments
    {
        void Add(IHTMLDocument document);
    }

    /// <summary>The core's list of a theme's style sheets.</summary>
    public interface IThemeStyleSheets
    {
    }

    /// <summary>The core's list of a content page's content elements.</summary>
    public interface IContentElements
    {
    }

    /// <summary>An HTML element of the core's designer that carries a designer behaviour.</summary>
    public interface IAspInteropBehaviorElement
    {
    }

    /// <summary>The core's designer behaviour on an element, which this part implements.</summary>
    public interface IAspInteropBehavior
    {
    }

    /// <summary>What the core knows of a content page when it starts to load it: its master.</summary>
    public class AspContentPageInfo
    {
    }
}
