/*
 * Metaclass for TDdeResources. CreateInstance takes no owner and calls the parameterless
 * constructor. The type initializer stores the singleton in DdeResourcesMetaclassInstance and then
 * forces TDdeResources's static constructor.
 */
namespace Elrevia.Vcl {
  using System;
  using System.Security.Permissions;
  using Elrevia.Delphi;

  [TUnitName("Elrevia.Vcl.DdeMan")]
  [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
  public partial class TDdeResources : IDisposable {

    [System.Runtime.InteropServices.ComVisible(false)]
    [CLSCompliant(false)]
    public partial class DdeResourcesClass : ClassReference {
      
      public DdeResourcesClass() {
        FInstanceTypeHandle = typeof(TDdeResources).TypeHandle;
      }

      static DdeResourcesClass() {
        DdeResourcesMetaclassInstance = new DdeResourcesClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDdeResources).TypeHandle);
      }

      public virtual object CreateInstance() {
        object Result = new TDdeResources();
        return Result;
      }
    }
  }
}
