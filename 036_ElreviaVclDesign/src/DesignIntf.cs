/*
 * Declares the design-time contracts for the form designer: two delegate shapes that build a
 * module's host form, interfaces for class metadata, component info trees, design surfaces, the
 * component designer and its registry, and component editors, plus small enums and value-type
 * holder structs. Control runs from IComponentDesigners, which hands out the active
 * IComponentDesigner. That designer in turn creates, finds and lists IRoot objects and moves
 * selections between designers, streams and property callbacks. ICompInfo describes a component as
 * indexed events plus nested sub-infos, so a whole tree is reached through GetSubInfo. No type
 * here carries an implementation or holds shared state.
 */
using System;
using System.IO;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Elrevia.Vcl.Design
{
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Studio.ToolsAPI;

/// <summary>
/// Both delegate types take the module, its designer and the root component, and give back the host
/// form and the component container through out parameters, so a bound method must assign both
/// before it returns normally.
/// </summary>
public delegate void DesignFormCreator(TCustomModule CustomModule,  IDesigner Designer,  Component Root, [Out] out IHostForm DesignForm, [Out] out TWinControl ComponentContainer);
/// <summary>
/// It has the same signature as DesignFormCreator, so one method can be bound to either type, but a
/// value of one delegate type can't be assigned to the other.
/// </summary>
public delegate void DesignFormInitializer(TCustomModule CustomModule,  IDesigner Designer,  Component Root, [Out] out IHostForm DesignForm, [Out] out TWinControl ComponentContainer);
/// <summary>
/// ComVisible and the Guid give the interface a fixed COM identity; it is the type that
/// ModalEditDone takes as the window to return to.
/// </summary>
[ComVisible(true)]
    [TUnitName("Elrevia.Vcl.Design.DesignIntf")]
    [Guid("D978119C-FE9A-4831-AC5F-70B2260693B6")]
    public interface IActivatable
    {
        void Activate();
    }
    /// <summary>
    /// IClass models a class by name: ClassNameIs tests a name, and ClassParent returns another
    /// IClass, so ancestors are reached by following it step by step.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Design.DesignIntf")]
    [Guid("94CD802C-3E83-4C38-AB36-1CD9DB196519")]
    public interface IClass
    {
        bool ClassNameIs([In] string AClassName);

        /// <summary>
        /// Browsable(false) keeps ClassName and ClassParent out of property browsers that honour
        /// System.ComponentModel attributes.
        /// </summary>
        [Browsable(false)]
        string ClassName
        {
            get;
        }
        [Browsable(false)]
        IClass ClassParent { get; }
    }
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [Guid("AF859551-7401-11D1-9FBC-0020AF3D82DA")]
    public interface ICompInfo
    {
        /// <summary>
        /// Events are addressed by index, and GetEventCount gives how many there are; ClearEvent,
        /// GetEventInfo, GetEventName and GetEventValue all take that same index.
        /// </summary>
        void ClearEvent(int Index);

        string GetClassName();

        int GetEventCount();
        IEventInfo GetEventInfo(int Index);

        string GetEventName(int Index);

        string GetEventValue(int Index);
        IDesignObject GetComponentHandle();

        string GetNamePath();

        /// <summary>
        /// GetSubInfo returns ICompInfo again, so recursing over GetSubInfoCount children visits
        /// the whole info tree.
        /// </summary>
        int GetSubInfoCount();
        ICompInfo GetSubInfo(int Index);
    }
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [Guid("7ED7BF33-E349-11D3-AB4A-00C04FB17A72")]
    public interface IComponentDesignSurface : IDesignSurface
    {
        /// <summary>
        /// ItemFor maps a persistent object to the surface's IItem; InstanceRemoved takes an
        /// instance in the same MarshalByRefObject form.
        /// </summary>
        IItem ItemFor(MarshalByRefObject APersistent);

        void MoveContainersFront();

        void ResyncContainers();

        void Update();

        void InstanceRemoved(MarshalByRefObject AInstance);
        TShiftState GetShiftState();
        void FlipContainers();

        void SetOptions([In] TDesignSurfaceOptions Value);

        void SetInitializing(bool Value);
    }
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [Guid("7ED7BF25-E349-11D3-AB4A-00C04FB17A72")]
    public interface IComponentDesigner
    {
        /// <summary>
        /// Copy and paste both go through a TMemoryStream. The copy side also takes a TStrings for
        /// unit dependencies, and the paste side takes a parent component and a TRect.
        /// </summary>
        void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies);
        /// <summary>
        /// There are three ways to get an IRoot, and all take the owning IDesignerModule:
        /// CreateRoot from a file name with root and ancestor names, CreateFromStream from a dated
        /// stream, and CreateNewRoot from a creator object.
        /// </summary>
        IRoot CreateRoot([In] IDesignerModule AModule, [In] string AFileName, bool Existing, [In] string ARootName, [In] string AAncestor, [In] string AFileSystem);
        IRoot CreateFromStream([In] IDesignerModule AModule, [In] string AFileName, [In] string AFileSystem, [In] IDatedStream Stream);
        IRoot CreateNewRoot([In] IDesignerModule AModule, [In] string AFileName, [In, IInterface] object Creator);
        bool Active();

        void DesignerOptionsChanged();

        bool EditAction(TEditAction Action);
        IFile FindFile([In] string FileName);

        /// <summary>
        /// FindRoot is overloaded to look a root up either by one of its components or by its root
        /// name.
        /// </summary>
        IRoot FindRoot(Component Component);

        IRoot FindRoot([In] string RootName);
        IRoot GetActiveRoot();

        void GetClassUnits([In] string ClassName, TGetStrProc Proc);
        TEditState GetEditState();

        string GetFirstSelectionType();

        string GetFirstSelectionUnit();

        void GetRootNames(TGetStrProc Proc);

        /// <summary>
        /// Both overloads report properties through a TGetPropProc callback rather than returning a
        /// list; the second one takes the selection and designer explicitly.
        /// </summary>
        void GetProperties(TGetPropProc Proc);

        void GetProperties([In] IDesignerSelections ASelections, [In] IDesigner ADesigner, TGetPropProc Proc);

        string GetSelectionName();

        string GetSelectionType();
        void HideWindows();
        void ShowWindows();

        void ModalEditDone([In] IActivatable ReturnWindow);
        IRoot OpenRootClass([In] string ClassName);
        
        void PasteSelectionFromStream(TMemoryStream S, Component Parent, [In] TRect Rect);
        void GetSelection([In] IDesignerSelections ASelection);
        void SetSelection([In] IDesigner Designer, [In] IDesignWindow DesignWindow, [In] IDesignerSelections ASelection);
        void CancelModes();

        [Browsable(false)]
        bool ControlsLocked
        {
            get;
            set;
        }

        /// <summary>
        /// IndexerName makes the indexer appear to other languages as a property named Roots;
        /// GetRootsCount gives its range.
        /// </summary>
        [Browsable(false)]
        [IndexerName("Roots")]
        IRoot this[int Index] { get; }

        int GetRootsCount();
        bool IsNestable([In] string ClassName);
        string GetExtension();
    }
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    [Guid("6442103E-4A8A-4276-9976-0BBABDD27CD7")]
    public interface IComponentDesigners
    {
        bool DesignerActive();
        IComponentDesigner GetActiveDesigner();
        
        string[] RegisteredExtensions();

        void DeactivateActiveDesigner();
    }
    [TUnitName("Elrevia.Vcl.Design.DesignIntf")]
    [Guid("ECACBA34-DCDF-4BE2-A645-E4404BC06106")]
    public interface IComponentEditor
    {
        void Edit();

        /// <summary>
        /// Verbs are addressed by index, and GetVerbCount gives the count; GetVerb, ExecuteVerb and
        /// PrepareItem all take that index.
        /// </summary>
        void ExecuteVerb(int Index);

        string GetVerb(int Index);

        int GetVerbCount();

        void PrepareItem(int Index, [In] IMenuItem AItem);
        void Copy();
        bool IsInInlined();

        Component GetComponent();

        IDesigner GetDesigner();
    }

    /// <summary>
    /// This is an internal view of a control's position and size. ClientHeight and ClientWidth are
    /// read-only while the bounds are settable, and Parent returns the same interface, so layouts
    /// can be walked upward.
    /// </summary>
    internal interface IControlLayout
    {
        [Browsable(false)]
        int Left { get; set; }
        [Browsable(false)]
        int Top { get; set; }
        [Browsable(false)]
        int Width { get; set; }
        [Browsable(false)]
        int Height { get; set; }
        [Browsable(false)]
        int ClientHeight { get; }
        [Browsable(false)]
        int ClientWidth { get; }
        [Browsable(false)]
        TRect Bounds
        {
            get;
            [param: In]
            set;
        }
        [Browsable(false)]
        IControlLayout Parent { get; }
    }

/// <summary>
/// The enum is byte-backed, so its values are 0, 1 and 2 in declaration order.
/// </summary>
public enum WindowState : byte
{
    dsVisible,
    dsIconic,
    dsZoomed
}

public enum AnchorSide : byte
{
    gaLeft,
    gaTop,
    gaRight,
    gaBottom
}

/// <summary>
/// With [Flags] and one bit per member, kinds combine: lmBase | lmSelection is 0x05, and all four
/// together make 0x0F.
/// </summary>
[Flags]
[Serializable]
[TSetElementType(typeof(TLocalMenuType))]
public enum LocalMenuKinds : byte
{
    lmBase = 0x01,
    lmModule = 0x02,
    lmSelection = 0x04,
    lmComponent = 0x08
}

/// <summary>
/// Auto layout lets the runtime order fields freely, so these structs can't be marshalled to
/// unmanaged code; each one just bundles one or a few values.
/// </summary>
[StructLayout(LayoutKind.Auto)]
internal struct AncestorHolder
{
    public IUpdateManager AAncestorManager;
}

/// <summary>
/// Being structs, these holders copy on assignment. A copy shares the referenced objects, such as
/// the stream or reader, but reassigning a field in one copy isn't seen in the other.
/// </summary>
[StructLayout(LayoutKind.Auto)]
internal struct PairingState
{
    public TStream Stream;
    public TReader Reader;
    public TWriter Writer;
    public ComponentPairing Pairing;
}

[StructLayout(LayoutKind.Auto)]
internal struct SourceStreamHolder
{
    public TStream SourceStream;
}

[StructLayout(LayoutKind.Auto)]
internal struct ReadDataHolder
{
    public TStreamProc ReadData;
}

[StructLayout(LayoutKind.Auto)]
internal struct FileNameHolder
{
    public string FileName;
}

[StructLayout(LayoutKind.Auto)]
internal struct ToDoListHolder
{
    public TList ToDo;
}

[StructLayout(LayoutKind.Auto)]
internal struct NameHolder
{
    public string AName;
}

[StructLayout(LayoutKind.Auto)]
internal struct CurrentDesignerHolder
{
    public IDesigner CurDesigner;
}

[StructLayout(LayoutKind.Auto)]
internal struct ComponentListHolder
{
    public TStrings ComponentList;
}

[StructLayout(LayoutKind.Auto)]
internal struct RootInvalidComponents
{
    public Component Root;
    public TStrings InvalidComponents;
}

[StructLayout(LayoutKind.Auto)]
internal struct IterateFuncHolder
{
    public TIterateMethodsProc Func;
}

[StructLayout(LayoutKind.Auto)]
internal struct StreamReaderState
{
    public TStream Stream;
    public TReader Reader;
}

[StructLayout(LayoutKind.Auto)]
internal struct DesignerFileSystemState
{
    public IInternalComponentDesigner Designer;
    public string AFileSystem;
}

[StructLayout(LayoutKind.Auto)]
internal struct StringProcHolder
{
    public TGetStrProc Proc;
}

[StructLayout(LayoutKind.Auto)]
internal struct AffectHolder
{
    public OTAAffect Affect;
}

[StructLayout(LayoutKind.Auto)]
internal struct RootAncestorNames
{
    public string ARootName;
    public string AAncestor;
}

[StructLayout(LayoutKind.Auto)]
internal struct ValueHolder
{
    public string Value;
}

[StructLayout(LayoutKind.Auto)]
internal struct StreamHolder
{
    public Stream Stream;
}

[StructLayout(LayoutKind.Auto)]
internal struct ItemHolder
{
    public string Item;
}

[StructLayout(LayoutKind.Auto)]
internal struct MenusHolder
{
    public TPopupMenu LMenus;
}

[StructLayout(LayoutKind.Auto)]
internal struct DeviceContextState
{
    public bool Anchor;
    public IntPtr DeviceContext;
}

[StructLayout(LayoutKind.Auto)]
internal struct ListHolder
{
    public TList List;
}

[StructLayout(LayoutKind.Auto)]
internal struct UpdatedListHolder
{
    public TList Updated;
}

[StructLayout(LayoutKind.Auto)]
internal struct SenderHolder
{
    public TControl Sender;
}

[StructLayout(LayoutKind.Auto)]
internal struct PropertyHolder
{
    public IProperty Prop;
}

[StructLayout(LayoutKind.Auto)]
internal struct PropertyNameTypePair
{
    public string APropertyName;
    public Type APropertyType;
}

[StructLayout(LayoutKind.Auto)]
internal struct AdjustmentBoundsState
{
    public TRect AdjustmentBounds;
    public TRect AdjustmentRect;
}

[StructLayout(LayoutKind.Auto)]
internal struct MenuItemHolder
{
    public IMenuItem AItem;
}

[StructLayout(LayoutKind.Auto)]
internal struct SelectedHolder
{
    public bool ASelected;
}

[StructLayout(LayoutKind.Auto)]
internal struct IniColorDialogState
{
    public TRegIniFile IniFile;
    public ColorPickerDialog ColorDialog;
}

[StructLayout(LayoutKind.Auto)]
internal struct ObjectAncestorCompare
{
    public MarshalByRefObject AObject;
    public MarshalByRefObject AAncestor;
    public bool Compare;
}

}
