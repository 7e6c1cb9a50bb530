/*
 * Metaclass for DdeItem. Its type initializer keeps one DdeItemClass instance in
 * HiddenDefaultObjectMetaclassInstance and forces DdeItem's static constructor. CreateInstance
 * returns a new DdeItem built without arguments.
 */
namespace Elrevia.Vcl {
  using System;
  using Elrevia.Delphi;

  internal partial class DdeItem {
    
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class DdeItemClass : ClassReference {
      
      public DdeItemClass() {
        FInstanceTypeHandle = typeof(DdeItem).TypeHandle;
      }

      static DdeItemClass() {
        HiddenDefaultObjectMetaclassInstance = new DdeItemClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DdeItem).TypeHandle);
      }

      public virtual object CreateInstance() {
        object Result = new DdeItem();
        return Result;
      }
    }
  }
}
