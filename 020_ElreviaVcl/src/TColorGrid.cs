/*
 * Metaclass for TColorGrid, whose class parent is the custom control metaclass singleton rather
 * than a list box one. Its type initializer stores the shared instance before running TColorGrid's
 * static constructor. CreateInstance overrides the base factory to build a grid owned by the given
 * component.
 */
namespace Elrevia.Vcl {
  using System;
  using System.ComponentModel;
  using Elrevia.Delphi;

  [TUnitName("Elrevia.Vcl.ColorGrd")]
  public partial class TColorGrid : TCustomControl {

    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ColorGridMetaclass : TCustomControl.CustomControlMetaclass {
      
      public ColorGridMetaclass() {
        FInstanceTypeHandle = typeof(TColorGrid).TypeHandle;
        FClassParent = TCustomControl.CustomControlMetaclass.CustomControlMetaclassInstance;
      }

      static ColorGridMetaclass() {
        ColorGridMetaclassInstance = new ColorGridMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TColorGrid).TypeHandle);
      }

      public override object CreateInstance(Component AOwner) {
        object Result = new TColorGrid(AOwner);
        return Result;
      }
    }
  }
}
