/*
 * Keeps the design-time list of component designers and which one is active, and passes removal,
 * activation, deactivation and root-removal calls on to the IInteropComponentDesigners object
 * given to the constructor. Each interface member forwards to the protected internal method of the
 * same name, so both call paths share the same state. AddDesigner and ActivateDesigner set
 * FActiveDesigner. Deactivation, removal of that designer and Dispose clear it. The remaining
 * members wrap TObjectHelper to give Delphi-style object methods.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.SysUtils;
using Meta = Elrevia.Vcl.Design.Interop.TInteropInternalComponentDesigners.MetaClass;
using TClass = Elrevia.Delphi.ClassReference;

namespace Elrevia.Vcl.Design.Interop {
  public partial class TInteropInternalComponentDesigners
    : IComponentDesigners, IInternalComponentDesigners, IDisposable {
    /// <summary>
    /// Receives removal, activation, deactivation and root-removal calls, but not additions;
    /// Dispose sets it to null.
    /// </summary>
    internal IInteropComponentDesigners FInteropComponentDesigners;
    /// <summary>
    /// Null means no designer is active; DesignerActive and GetActiveDesigner read this field
    /// directly.
    /// </summary>
    internal IComponentDesigner FActiveDesigner;       
    internal IInterfaceList FDesigners;
    protected internal bool Disposed_ ;
    
    protected internal bool DesignerActive() {
      return FActiveDesigner != null;
    }
    
    bool IComponentDesigners.DesignerActive() {
      return this.DesignerActive();
    }
    
    protected internal IComponentDesigner GetActiveDesigner() {
      return FActiveDesigner;
    }
    
    IComponentDesigner IComponentDesigners.GetActiveDesigner() {
      return this.GetActiveDesigner();
    }
    
    /// <summary>
    /// Callers always get null here rather than an empty array, so they must check before
    /// iterating.
    /// </summary>
    protected internal  string[] RegisteredExtensions() {
      return null;  
    }
    
    string[] IComponentDesigners.RegisteredExtensions() {
      return this.RegisteredExtensions();
    }
    
    /// <summary>
    /// The local active designer is cleared before the interop side is told, so DesignerActive
    /// already reports false while that call runs.
    /// </summary>
    protected internal void DeactivateActiveDesigner() {
      FActiveDesigner = null;
      FInteropComponentDesigners.DeactivateActiveDesigner();
    }
    
    void IComponentDesigners.DeactivateActiveDesigner() {
      this.DeactivateActiveDesigner();
    }
    
    /// <summary>
    /// Every added designer becomes the active one. If it does not implement IComponentDesigner,
    /// the as-cast yields null and DesignerActive turns false. The interop side is not told of the
    /// addition.
    /// </summary>
    protected internal void AddDesigner([In] IInternalComponentDesigner Designer) {
      FDesigners.Add(Designer);
      FActiveDesigner = Designer as IComponentDesigner;
    }
    
    void IInternalComponentDesigners.AddDesigner(IInternalComponentDesigner Designer) {
      this.AddDesigner(Designer);
    }
    
    /// <summary>
    /// Only an IInteropDesignerHolder is removed from the interop side and can clear
    /// FActiveDesigner. Any other designer is only dropped from FDesigners, and the active designer
    /// stays as it was.
    /// </summary>
    protected internal void RemoveDesigner([In] IInternalComponentDesigner Designer) {
      if (Designer is IInteropDesignerHolder) {
        IInteropComponentDesigner LDesigner = ((IInteropDesignerHolder)Designer).InteropDesigner as IInteropComponentDesigner;
        FInteropComponentDesigners.RemoveDesigner(LDesigner);
        IComponentDesigner LCDesigner = Designer as IComponentDesigner;
        if (FActiveDesigner == LCDesigner)
          FActiveDesigner = null;
      }
      FDesigners.Remove(Designer);
    }
    
    void IInternalComponentDesigners.RemoveDesigner(IInternalComponentDesigner Designer) {
      this.RemoveDesigner(Designer);
    }
    
    /// <summary>
    /// Designers that are not an IInteropDesignerHolder are ignored: neither the interop side nor
    /// FActiveDesigner changes.
    /// </summary>
    protected internal void ActivateDesigner([In] IInternalComponentDesigner Designer) {
      if (Designer is IInteropDesignerHolder) {
        IInteropComponentDesigner LDesigner = ((IInteropDesignerHolder)Designer).InteropDesigner as IInteropComponentDesigner;
        FInteropComponentDesigners.ActivateDesigner(LDesigner);
        FActiveDesigner = Designer as IComponentDesigner;
      }
    }
    
    void IInternalComponentDesigners.ActivateDesigner(IInternalComponentDesigner Designer) {
      this.ActivateDesigner(Designer);
    }
    
    protected internal void RemoveRoot([In] IRoot ARoot) {
      // The root is converted with Unit.InteropRoot before it is handed to the interop side.
      FInteropComponentDesigners.RemoveRoot(Unit.InteropRoot(ARoot));
    }
    
    void IInternalComponentDesigners.RemoveRoot(IRoot ARoot) {
      this.RemoveRoot(ARoot);
    }
    
    public TInteropInternalComponentDesigners([In] IInteropComponentDesigners AInteropComponentDesigners)
      : base() {
      FDesigners = (IInterfaceList)new TInterfaceList();  ;
      FInteropComponentDesigners = AInteropComponentDesigners;
    }
    
    /// <summary>
    /// Disposed_ turns a second call into a no-op. The list is cleared rather than dropped, so
    /// FDesigners stays non-null.
    /// </summary>
    public virtual void Dispose() {
      if (!Disposed_) {
        FInteropComponentDesigners = null;
        FActiveDesigner = null;
        FDesigners.Clear();
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// Free and the members below delegate to TObjectHelper to give this class the Delphi TObject
    /// surface.
    /// </summary>
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public TClass ClassType() {
      return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(Meta Self) {
      return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(Meta Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public static TClass ClassParent(Meta Self) {
      return TObjectHelper.ClassParent(Self);
    }
    
    public static Type ClassInfo(Meta Self) {
      return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(Meta Self, TClass AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static System.Reflection.MemberInfo MethodAddress(Meta Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(Meta Self, System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }
    
    public System.Object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref System.Object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
