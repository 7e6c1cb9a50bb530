/*
 * Metaclass for the hidden CheckBox type. Its type initializer stores one shared instance and
 * forces CheckBox's own static constructor to run. CreateInstance builds a CheckBox with no
 * arguments.
 */
namespace Elrevia.Vcl {
  using System;
  using Elrevia.Delphi;

  internal partial class CheckBox {
    
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class HiddenObjectMetaclass : ClassReference {
      
      public HiddenObjectMetaclass() {
        FInstanceTypeHandle = typeof(CheckBox).TypeHandle;
      }

      static HiddenObjectMetaclass() {
        HiddenObjectMetaclassInstance = new HiddenObjectMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckBox).TypeHandle);
      }

      public virtual object CreateInstance() {
        object Result = new CheckBox();
        return Result;
      }
    }
  }
}
