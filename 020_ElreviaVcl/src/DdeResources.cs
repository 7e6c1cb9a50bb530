/*
 * Supplies class-reference objects for TDdeResources and PlaceholderClass, and both follow the
 * same pattern. The instance constructor stores the described type's handle in
 * FInstanceTypeHandle. The static constructor assigns Instance once and runs the described type's
 * class constructor, so its static setup has happened before the reference is handed out.
 * CreateInstance builds a new object through the parameterless constructor.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl {
[TUnitNameAttribute("Elrevia.Vcl.DdeMan")]
public partial class TDdeResources : System.IDisposable {
[ComVisibleAttribute(false)]
[CLSCompliant(false)]
public partial class DdeResourcesClassRef : DelphiClassRef  {
    public DdeResourcesClassRef() : base() { this.FInstanceTypeHandle = typeof(TDdeResources).TypeHandle; }
    static DdeResourcesClassRef() { Instance = new DdeResourcesClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDdeResources).TypeHandle); }
    public virtual object CreateInstance() { return new TDdeResources(); }
}
}

internal partial class PlaceholderClass {
[ComVisibleAttribute(false)]
[CLSCompliant(false)]
public partial class PlaceholderClassRef : DelphiClassRef  {
    public PlaceholderClassRef() : base() { this.FInstanceTypeHandle = typeof(PlaceholderClass).TypeHandle; }
    static PlaceholderClassRef() { Instance = new PlaceholderClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PlaceholderClass).TypeHandle); }
    public virtual object CreateInstance() { return new PlaceholderClass(); }
}
}

}
