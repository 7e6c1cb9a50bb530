/*
 * Class reference for TCustomRichEdit: its factory method builds a new control for the given
 * owner, and its static constructor stores one shared instance in bdc, then runs TCustomRichEdit's
 * own class constructor.
 */
namespace Elrevia.Vcl {
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using System.Runtime.InteropServices;


public partial class TCustomRichEdit {

  [System.CLSCompliant(false)]
  [ComVisible(false)]
  public class wh : TCustomMemo.qu {

    public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
      object Result = (object)default(object);
      Result = new TCustomRichEdit(AOwner);
      return Result;
    }

    public wh() { FInstanceTypeHandle = typeof(TCustomRichEdit).TypeHandle; FClassParent = TCustomMemo.qu.axs; }
    static wh() { bdc = new wh(); RuntimeHelpers.RunClassConstructor(typeof(TCustomRichEdit).TypeHandle); }
  }
}

}
