/*
 * Edits a property that holds a component reference, for one or more selected objects at once. The
 * value is shown and typed as the referenced component's name, and the designer resolves names in
 * both directions. When every selected object points at the same component under a designer-backed
 * root, GetSelections gathers those components and GetProperties expands their properties, with
 * FilterFunc dropping any marked not nestable.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.TypInfo;

namespace Elrevia.Vcl.Design.DesignEditors {
  public partial class TComponentProperty : TPropertyEditor, IReferenceProperty, IShowReferenceProperty {
    /// <summary>
    /// Keeps a nested editor unless its attributes include paNotNestable; TComponentNameProperty
    /// returns that flag, so a referenced component's Name is left out of the expanded list.
    /// </summary>
    protected internal bool FilterFunc(IProperty ATestEditor) {
      return (ATestEditor.GetAttributes() & TPropertyAttributes.paNotNestable) == 0;
    }

    protected internal virtual Component GetComponentReference() {
      return GetObjValue() as Component;
    }

    Component IReferenceProperty.GetComponentReference() {
      return GetComponentReference();
    }

    /// <summary>
    /// Returns true unless the reference is a non-null non-subcomponent whose owner is null, or
    /// whose owner has an owner of its own and is not a TDataModule. For example, a component owned
    /// by a TDataModule that itself has an owner gives true, while an unowned component gives
    /// false.
    /// </summary>
    protected internal virtual bool ShowReferenceProperty() {
      Component Component;

      Component = GetComponentReference();
      return !(Component != null && (Vcl.Classes.TComponentHelper.get_ComponentStyle(Component) & Vcl.Classes.TComponentStyle.csSubComponent) == 0 && (Vcl.Classes.TComponentHelper.get_Owner(Component) == null || (Vcl.Classes.TComponentHelper.get_Owner(Vcl.Classes.TComponentHelper.get_Owner(Component)) != null && !(Vcl.Classes.TComponentHelper.get_Owner(Component) is TDataModule))));
    }

    bool IShowReferenceProperty.ShowReferenceProperty() {
      return ShowReferenceProperty();
    }

    /// <summary>
    /// Null unless there is a reference and AllEqual holds; otherwise it holds one entry per
    /// selected object, all the same component.
    /// </summary>
    protected internal virtual IDesignerSelections GetSelections() {
      int I;
      IDesignerSelections Result = null;
      if(GetComponentReference() != null && AllEqual()) {
        Result = new TDesignerSelections();
        for(I = 0; I < PropCount; I++) {
          Result.Add(GetObjValueAt(I) as Component);
        }
      }
      return Result;
    }

    /// <summary>
    /// With one selected object the loop is skipped. Otherwise any differing reference returns
    /// false at once. Even when all match, the reference's root designer must still support
    /// IDesigner.
    /// </summary>
    public override bool AllEqual() {
      int I;
      Component Ref;

      Ref = GetObjValue() as Component;
      if(PropCount > 1) {
        for(I = 1; I < PropCount; I++) {
          if((GetObjValueAt(I) as Component) != Ref) {
            return false;
          }
        }
      }
      return Vcl.Units.SysUtils.Supports(Vcl.Classes.TPersistentHelper.GetRootDesigner(Ref), typeof(IDesigner).TypeHandle);
    }

    public override void Edit() {
      Component Component;

      // Both Ctrl and the left button must be down to jump to the referenced component; otherwise,
      // or with no reference, the inherited Edit runs.
      if((Designer.GetShiftState() & (TShiftState.ssCtrl | TShiftState.ssLeft)) == (TShiftState.ssCtrl | TShiftState.ssLeft)) {
        Component = GetComponentReference();
        if(Component != null)
          ((IDesigner60)Designer).SelectComponent(Component);
        else
          base.Edit();
      } else
        base.Edit();
    }

    /// <summary>
    /// paMultiSelect is always set. A writable property adds a sorted, revertable value list, and
    /// one that cannot be written is read-only.
    /// </summary>
    public override TPropertyAttributes GetAttributes() {
      TPropertyAttributes Result;
      Result = TPropertyAttributes.paMultiSelect;
      if(Vcl.TypInfo.Unit.CanWrite(GetPropInfo()))
        Result |= TPropertyAttributes.paValueList | TPropertyAttributes.paSortList | TPropertyAttributes.paRevertable;
      else
        Result |= TPropertyAttributes.paReadOnly;
      if(Vcl.Design.DesignIntf.Unit.GReferenceExpandable && GetComponentReference() != null && AllEqual())
        Result |= TPropertyAttributes.paSubProperties | TPropertyAttributes.paVolatileSubProperties;
      return Result;
    }

    public override void GetProperties(TGetPropProc Proc) {
      bool Supports;
      IDesignerSelections Selections;
      IDesigner LDesigner;
      Selections = GetSelections();
      if(Selections != null) {
        // The designer that owns the first selected component serves the nested editors, falling
        // back to this editor's Designer when that root does not support IDesigner.
        Supports = Vcl.Units.SysUtils.Supports(Vcl.Classes.TPersistentHelper.GetRootDesigner(Selections[0]), typeof(IDesigner).TypeHandle, out object LDesigner_tmp);
        LDesigner = LDesigner_tmp as IDesigner;
        if(!Supports) LDesigner = Designer;
        Unit.GetComponentProperties(Selections, Vcl.TypInfo.Unit.tkAny, LDesigner, Proc, this.FilterFunc);
      }
    }

    public override int GetEditLimit() {
      return 127;
    }

    public override string GetValue() {
      return Designer.GetComponentName(GetComponentReference());
    }

    public override void GetValues(TGetStrProc Proc) {
      Designer.GetComponentNames(Vcl.TypInfo.Unit.GetTypeData(GetPropType()), Proc);
    }

    public override void SetValue(string Value) {
      Component Component;

      // An empty string clears the reference. Any other name is looked up and must be an instance
      // of the property's class type, or EPropertyError is thrown before anything is set.
      if(string.IsNullOrEmpty(Value)) {
        Component = null;
      } else {
        Component = Designer.GetComponent(Value);
        if(!(Vcl.TypInfo.Unit.GetTypeData(GetPropType()).ClassType().InstanceType().IsInstanceOfType(Component))) {
          throw new EPropertyError(RTLConsts.Unit.SInvalidPropertyValue);
        }
      }
      SetObjValue(Component);
    }

    public TComponentProperty([In] IDesigner ADesigner, int APropCount) :
      base(ADesigner, APropCount) {
    }
  }
}
