/*
 * Edits 64-bit integer properties as decimal text across one or more selected objects.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.DesignEditors {
  public partial class TInt64Property : TPropertyEditor {
    /// <summary>
    /// True with a single object; otherwise every object must hold the same value as the first.
    /// </summary>
    public override bool AllEqual() {
      int I;
      long V;

      if(PropCount > 1) {
        V = GetInt64Value();
        for(I = 1; I < PropCount; I++) {
          if(GetInt64ValueAt(I) != V) {
            return false;
          }
        }
      }
      return true;
    }

    public override int GetEditLimit() {
      return 63;
    }

    public override string GetValue() {
        return Vcl.Units.SysUtils.IntToStr(GetInt64Value());
    }

    public override void SetValue(string Value) {
      SetInt64Value(Vcl.Units.SysUtils.StrToInt64(Value));
    }

    public TInt64Property([In] IDesigner ADesigner, int APropCount) :
      base(ADesigner, APropCount) {
    }
  }
}
