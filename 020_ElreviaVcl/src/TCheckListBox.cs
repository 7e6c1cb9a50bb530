/*
 * Metaclass for TCheckListBox, chained to the list box metaclass singleton through FClassParent.
 * The type initializer builds the shared instance before forcing TCheckListBox's static
 * constructor. CreateInstance constructs the control with the given owner component.
 */
namespace Elrevia.Vcl {
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;

  [TUnitName("Elrevia.Vcl.CheckLst")]
  public partial class TCheckListBox : TCustomListBox {

    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CheckListBoxMetaclass : TCustomListBox.ListBoxMetaclass {
      
      public CheckListBoxMetaclass() {
        FInstanceTypeHandle = typeof(TCheckListBox).TypeHandle;
        FClassParent = TCustomListBox.ListBoxMetaclass.ListBoxMetaclassInstance;
      }

      static CheckListBoxMetaclass() {
        CheckListBoxMetaclassInstance = new CheckListBoxMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCheckListBox).TypeHandle);
      }

      public override object CreateInstance(Component AOwner) {
        object Result = new TCheckListBox(AOwner);
        return Result;
      }
    }
  }
}
