/*
 * Edits properties that hold a variant, as text plus a nested Type subproperty. SetValue tries to
 * keep the current variant type: empty text clears the value, the null keyword stores Null, and
 * other text is cast to the current type only if it survives a round trip, otherwise it is stored
 * as a string. TVariantTypeProperty maps type codes below 21 to names in VarTypeNames and back,
 * and casts the parent's value to the chosen type.
 */
using System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignIntf;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.DesignEditors {
  /// <summary>A variant type name as the editor reads it (its text).</summary>
  internal struct TVarTypeRec {
    public string Value;
  }

  public partial class TVariantProperty : TPropertyEditor {
    public override TPropertyAttributes GetAttributes() {
      return (TPropertyAttributes.paSubProperties | TPropertyAttributes.paMultiSelect);
    }

    /// <summary>
    /// Casts VarA to VarTypeB and replaces it only when the cast succeeds and the result's text
    /// equals the original text; a date target skips the text check. For example, if casting the
    /// text 1.50 yields a value whose text is 1.5, the result is false and VarA stays as the text.
    /// </summary>
    private static bool VarTypeCompare(ref object VarA, int VarTypeB)
    {
      bool Result;
      object Tmp;
      Result = true;
      // A currency target first requires the text to contain CurrencyString; otherwise no cast is
      // tried.
      if (VarTypeB == Vcl.Variants.Unit.varCurrency) {
        Result = Vcl.Units.SysUtils.AnsiPos(Vcl.Units.SysUtils.CurrencyString, Variants.Unit.VarToStr(VarA)) > 0;
      }
      Tmp = null;
      if (Result) {
        try {
          Vcl.Variants.Unit.VarCast(ref Tmp, VarA, VarTypeB);
          Result = (VarTypeB == Vcl.Variants.Unit.varDate || Variants.Unit.VarToStr(Tmp) == Variants.Unit.VarToStr(VarA));
          if(Result) {
            VarA = Tmp;
          }
        } catch(Exception) {
          Result = false;
        }
      }
      return Result;
    } 

    /// <summary>The text of a variant: Null for a null, its string form otherwise.</summary>
    private static string GetVariantStr(object Value) {
      return Value is DBNull ? "Null" : Vcl.Variants.Unit.VarToStr(Value);
    }

    public override string GetValue() {
        object Value;
        Value = GetVarValue();
        return GetVariantStr(Value);
    }

    public override void SetValue(string Value) {
      int CurType;
      object VTemp;

      CurType = Vcl.Variants.Unit.VarType(GetVarValue());

      VTemp = Value;
      if(string.IsNullOrEmpty(Value)) {
        Vcl.Variants.Unit.VarClear(ref VTemp);
      } else if(Vcl.Units.SysUtils.SameText(Value, ((Vcl.Design.DesignConst.Unit.SNull)))) {
        VTemp = Vcl.Variants.Unit.Null();
      } else if(!VarTypeCompare(ref VTemp, CurType)) {
        VTemp = Value;
      }

      SetVarValue(VTemp);
    }
    
    public override void GetProperties(TGetPropProc Proc) {
      Proc(new TVariantTypeProperty(this));
    }

    public TVariantProperty([In] IDesigner ADesigner, int APropCount) :
      base(ADesigner, APropCount) {
    }
  }

  internal class TVariantTypeProperty : TNestedProperty 
  {
    /// <summary>
    /// Values count as equal here when their variant type codes match, whatever the values
    /// themselves are.
    /// </summary>
    public override bool AllEqual() {
      int I;
      object Value;

      if(PropCount > 1) {
        Value = GetVarValue();
        for(I = 1; I < PropCount; I++) {
          if(Variants.Unit.VarType(Value) != Variants.Unit.VarType(GetVarValueAt(I))) {
            return false;
          }
        }
      }
      return true;
    }

    public override TPropertyAttributes GetAttributes() {
      return (TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSortList);
    }

    public override string GetName() {
      return "Type";
    }

    public override string GetValue() {
      // The code is masked with varTypeMask before the lookup. Code 8 shows as SString instead of
      // its table entry, and codes of 21 or more show as SUnknown.
      int VarValue = (Vcl.Variants.Unit.VarType(GetVarValue()) & Vcl.Variants.Unit.varTypeMask);
      if (VarValue < 21) {
        if (VarValue == 8) return
      (Vcl.Design.DesignConst.Unit.SString);
        else return Unit.VarTypeNames[VarValue];
      } else return Vcl.Design.DesignConst.Unit.SUnknown;
    }

    public override void GetValues(TGetStrProc Proc) {
      for (int T = 0; T < 21; T++) if (!string.IsNullOrEmpty(Unit.VarTypeNames[T])) Proc(Unit.VarTypeNames[T]);
      Proc(Vcl.Design.DesignConst.Unit.SString);
    }

    private static int VarTypeToKind([In] ref TVarTypeRec VTypeRec) {
      int Kind;
      Kind = -1;
      for(int K = 0; K < 21; K++) {
        // A null name or null text compares as empty, so empty text matches the first index whose
        // name is null or empty.
        if ((Unit.VarTypeNames[K] ?? "") == (VTypeRec.Value ?? "")) {
          Kind = K;
          break;
        }
      }
      // SString, which GetValues lists last, maps back to 8 when no table name matched; any other
      // unmatched text gives -1.
      if(Kind == -1 && VTypeRec.Value == Vcl.Design.DesignConst.Unit.SString ) Kind = 8;
      return Kind;
    }

    public override void SetValue(string Value) {
      TVarTypeRec VTypeRec;

      VTypeRec.Value = Value;
      int VType;
      object NewValue = GetVarValue();
      VType = VarTypeToKind(ref VTypeRec);
      switch (VType) {
        case -1:
          throw new Exception(Vcl.Design.DesignConst.Unit.SUnknownType);
        case Vcl.Variants.Unit.varEmpty:
          Vcl.Variants.Unit.VarClear(ref NewValue);
          break;
        case Vcl.Variants.Unit.varNull:
          NewValue = Vcl.Variants.Unit.Null();
          break;
        default:
          try {
            // If casting the current value fails, the value is cleared and cast again from empty.
            // An exception from that second cast leaves SetValue before SetVarValue runs.
            Vcl.Variants.Unit.VarCast(ref NewValue, NewValue, VType);
          } catch
          {
            Vcl.Variants.Unit.VarClear(ref NewValue);
            Vcl.Variants.Unit.VarCast(ref NewValue, NewValue, VType);
          }
          break;
      }
      SetVarValue(NewValue);
    }

    public TVariantTypeProperty(TPropertyEditor Parent) :
      base(Parent) {
    }
  }
}
