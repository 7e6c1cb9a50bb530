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
        MasterImposed,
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
        void Dispose();
        bool IsReadOnly { get; }
        bool IsFrozen { get; }
        bool RegionEditing { get; }
        IAspInteropAutoFormats AutoFormats { get; }
        IAspInteropTemplateGroups TemplateGroups { get; }
        int InstanceID { get; }
        bool HasAutoFormats { get; }
        bool HasTemplateGroups { get; }
        bool SetActive();
        IAspInteropTemplateEditingVerbs TemplateEditingVerbs { get; }
        IAspInteropTemplateEditingVerbs Verbs { get; }
        bool HasVerbs { get; }
        bool InTemplateMode { get; }
        bool IsTemplateControl { get; }
        bool CanEnterTemplateMode { get; }
        void ExitTemplateMode();
        bool IsControlSelected { get; }
        void SelectControl(AspInteropSelectionType selectionType);
        void RemoveControl();
        bool IsValidID(string id);
        void SetID(string id);
        bool CanClickRegion(int region);
        bool CanEditRegion(int region);
        void OnRegionClick(int region, int x, int y);
        void OnDoubleClick();
        void OnMouseEnter();
        void OnMouseLeave();
        void UpdateRuntimeWidth();
        bool OnResizeStart();
        void OnResize();
        void OnResizeEnd();
        void OpenSmartTasks();
        bool CanOpenSmartTasks { get; }
        bool CanCloseSmartTasks { get; }
        void CloseSmartTasks();
    }

    /// <summary>How the core asks a behaviour to select its control.</summary>
    public enum AspInteropSelectionType
    {
        PrimarySelection, AddSelection, RemoveSelection,
    }

    /// <summary>A behaviour's designer verbs, as the core's menu lists them.</summary>
    public interface IAspInteropTemplateEditingVerbs
    {
        int Count { get; }
        string GetCommand(int index);
        bool GetEnabled(int index);
        bool GetChecked(int index);
        bool GetVisible(int index);
        void CommandClicked(int index);
    }

    /// <summary>A behaviour's auto formats, as the core's dialog lists and applies them.</summary>
    public interface IAspInteropAutoFormats
    {
        int Count { get; }
        string GetName(int index);
        void Apply(int index);
        string GetPreview(int index);
    }

    /// <summary>A behaviour's template groups, as the core's menu lists them.</summary>
    public interface IAspInteropTemplateGroups
    {
        int Count { get; }
        string GetName(int index);
        void Edit(int index);
    }

    /// <summary>The element behaviour events the core sends to this part's behaviour.</summary>
    public interface IAspInteropBehaviorNotify
    {
        void OnContentReady();
        void OnContentSave();
        void OnDetach();
        void OnDocumentContextChange();
        void OnInit(IAspInteropBehaviorObject behaviorObject);
    }

    /// <summary>What the core knows of a content page when it starts to load it: its master.</summary>
    public class AspContentPageInfo
    {
    }
}
