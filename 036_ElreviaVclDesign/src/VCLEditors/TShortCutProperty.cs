/*
 * Shortcut property editor that shows the ordinal value as text and offers a drop-down of
 * shortcuts. A zero value reads and writes as the unit's none string. Any other text is parsed
 * into a shortcut, and text that parses to zero raises EPropertyError.
 */
namespace Elrevia.Vcl.Design.VCLEditors {
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignEditors;

/// <summary>
/// Shortcut property editor.
/// </summary>
public partial class TShortCutProperty : TOrdinalProperty {

  public override TPropertyAttributes GetAttributes() {
    return TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paRevertable;
  }

  public override string GetValue() {
    TShortCut Value = (TShortCut)GetOrdValue();
    if ((ushort) Value == (ushort)0) 
      return Unit.srNone;
    else 
      return Elrevia.Vcl.Menus.Unit.ShortCutToText(Value);
  }

  public override void GetValues(TGetStrProc Proc) {
    // The none entry always comes first, followed by the ShortCuts entries at indexes 1 through
    // 0x6C, 108 in all, in table order.
    Proc.Invoke(Unit.srNone);
    int I = 1;
    do {
      Proc.Invoke( Elrevia.Vcl.Menus.Unit.ShortCutToText(Unit.ShortCuts[I]));
      I+= 1;
    } while( I != 0x6D);
  }

  public override void SetValue(string Value) {
    TShortCut ShortCut = (TShortCut)0;
    // Empty text, or the none string compared without regard to case, leaves ShortCut at zero and
    // clears the property.
    if (!string.IsNullOrEmpty(Value) && Elrevia.Vcl.Units.SysUtils.AnsiCompareText(Value, Unit.srNone) != 0) {
      ShortCut = Elrevia.Vcl.Menus.Unit.TextToShortCut(Value);
      if ((ushort) ShortCut == (ushort)0) 
        throw new Elrevia.Vcl.TypInfo.EPropertyError(Elrevia.Vcl.RTLConsts.Unit.SInvalidPropertyValue);
    }
    SetOrdValue((ushort) ShortCut);
  }

  public TShortCutProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) {
  }
}

}
