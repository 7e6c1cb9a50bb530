/*
 * Declares what a design surface can ask of its host. The host finds components and selections,
 * and it supplies the custom module, the component editor and the selection editors. It validates
 * renames and modifications, receives notices of inserted and removed instances and of changes,
 * and runs dialogs, commands, undelete, deletion and help. It also exposes the selectable
 * components by index.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;

using Elrevia.Vcl.Design;

namespace Elrevia.Vcl.Design
{
[    
Guid("5DAEC2D5-5746-4DAD-ABD0-61ED54BFFF25"),
TUnitName("Elrevia.Vcl.Design.ComponentDesigner")
]
public interface ISurfaceHost
{
    Component FindGlobalComponent([In] string Name);
    ICustomModule GetCustomModule();
    ISelectionEditorList GetSelectionEditors();
    IComponentEditor GetComponentEditor();
    IItem FindSelection(MarshalByRefObject Instance);
    bool IsAnchorSelection(MarshalByRefObject Instance);
    /// <summary>
    /// ValidateRename is given the component with both its current and proposed names.
    /// </summary>
    void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName);
    void InstanceInserted(MarshalByRefObject AInstance);
    void InstanceRemoved(MarshalByRefObject AInstance);
    void Modified();
    bool ModifiableFrame(Component AComponent);
    void ValidateModification();
    bool HasSelectableChildren(Component AComponent);
    string UniqueName([In] string ClassName);
    void EditComponent([In] Component Component);
    void Activate(bool Activating);
    bool GetTextDFM();
    bool CanRevert();
    bool CanModify();
    IDesignerSelections GetSelection();
    bool GetLocked();
    bool CanUndelete();
    void Dialog(TDesignDialog Dialog);
    void Command(TDesignCommand Command);
    void DoUndelete();
    /// <summary>
    /// DefaultParameterValue records false as ADoAll's default in metadata.
    /// </summary>
    void DeleteSelection([DefaultParameterValue(false)] bool ADoAll);
    void ShowHelp();
    void ModalEdit(char EditKey, [In] IActivatable ReturnWindow);
    void SelectItemName([In] string PropertyName);
    [Browsable(false)]
    int SelectableComponentCount
    {
        get;
    }
    /// <summary>
    /// The indexer is emitted under the name SelectableComponents, and SelectableComponentCount
    /// gives its count.
    /// </summary>
    [Browsable(false), IndexerName("SelectableComponents")]
    Component this[int Index]
    {
    	get;
    }
}
}
