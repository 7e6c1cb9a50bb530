/*
 * Adapts the component-reference editor to properties that hold an interface value. Each read goes
 * through GetIntfValue and turns the value into a Component by a type test, so a value that is not
 * a Component counts as no reference.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using System.ComponentModel;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.DesignEditors {
  public partial class TInterfaceProperty : TComponentProperty {
    /// <summary>
    /// Holds the caller's callback only while GetValues runs. The finally block resets it to null
    /// even if the name listing throws.
    /// </summary>
    internal TGetStrProc FProc;

    protected internal void ReceiveComponentNames(string S) {
    }

    protected internal Component GetComponent(object AInterface) {
      return AInterface as Component;
    }

    protected internal override Component GetComponentReference() {
      return GetComponent(GetIntfValue());
    }

    protected internal override IDesignerSelections GetSelections() {
      int I;
      IDesignerSelections Result = null;
      if(GetIntfValue() != null && AllEqual()) {
        Result = new TDesignerSelections();
        for(I = 0; I < PropCount; I++) {
          Result.Add(GetComponent(GetIntfValueAt(I)));
        }
      }
      return Result;
    }

    public override bool AllEqual() {
      int I;
      object V;

      V = GetIntfValue();
      if(PropCount > 1) {
        for(I = 1; I < PropCount; I++) {
          // Compares with object inequality, so values match only when they are the same
          // reference.
          if(GetIntfValueAt(I) != V) {
            return false;
          }
        }
      }
      return Vcl.Units.SysUtils.Supports(Vcl.Classes.TPersistentHelper.GetRootDesigner(GetComponent(V)), typeof(IDesigner).TypeHandle);
    }

    public override void GetValues(TGetStrProc Proc) {
      FProc = Proc;
      try {
        Designer.GetComponentNames(Vcl.TypInfo.Unit.GetTypeData(typeof(Component)), this.ReceiveComponentNames);
      } finally {
        FProc = null;
      }
    }

    /// <summary>
    /// Unlike the inherited SetValue, this stores the looked-up component without checking it
    /// against the property's type. An empty string stores null.
    /// </summary>
    public override void SetValue(string Value) {
      Component C;
      object V;

      if(string.IsNullOrEmpty(Value)) {
        V = null;
      } else {
        C = Designer.GetComponent(Value);
        V = C;
      }
      SetIntfValue(V);
    }

    public TInterfaceProperty([In] IDesigner ADesigner, int APropCount) :
      base(ADesigner, APropCount) {
    }
  }
}
