/*
 * Two activator classes each hold one .NET object obtained at run time: one that is passed in, one
 * built from a type, or one built from a type found by name in an assembly. TNetObjectActivator
 * stores that object and its owner, and counts as active while the object is non-null.
 * TNetControlActivator owns a TNetObjectActivator, hands every Activate and Clear call to it, and
 * exposes the held object as a Control. When the inner activator raises its activation event, the
 * outer one raises its own event with itself as the sender. Each class also has Delphi-style
 * TObject members that forward to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using System.Windows.Forms;
using Elrevia.Vcl.NetActivator;

namespace Elrevia.Vcl.NetActivator {
  public partial class TNetObjectActivator  {
    
    /// <summary>
    /// These Delphi-style members pass this instance, or the class given as Self, to TObjectHelper
    /// and return its result unchanged.
    /// </summary>
    [return: TAliasType(typeof(TClass))]
    public System.Type ClassType() {
       return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(TClass Self) {
       return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(TClass Self, [In] string Name) {
       return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [return: TAliasType(typeof(TClass))]
    public static System.Type ClassParent(TClass Self) {
       return TObjectHelper.ClassParent(Self);
    }
    
    public static System.Type ClassInfo(TClass Self) {
       return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(TClass Self, [TAliasType(typeof(TClass))] System.Type AClass) {
       return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static MemberInfo MethodAddress(TClass Self, [In] string AName) {
       return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(TClass Self, System.Reflection.MemberInfo ACode) {
       return TObjectHelper.MethodName(Self, ACode);
    }
    
    public object FieldAddress([In] string AName) {
       return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    /// <summary>
    /// FOwner is stored by the constructor and only read back through Owner.
    /// </summary>
    internal object FOwner;
    /// <summary>
    /// FObj is the activated object; being active means only that this field is non-null.
    /// </summary>
    internal object FObj;
    internal TNotifyEvent FOnActivate;
    
    internal bool GetActive() {
      return (FObj != null);
    }
    
    public TNetObjectActivator(object AOwner) {
      FOwner = AOwner;
    }
    
    /// <summary>
    /// A null argument is stored too, so Active becomes false and the result is false, yet
    /// OnActivate still fires. The result is taken before the handler runs, so a handler that calls
    /// Clear does not change the returned value.
    /// </summary>
    public bool Activate(object AObject) {
      FObj = AObject;
      bool result = GetActive();
      if (FOnActivate != null)
        FOnActivate(this);
      return result;
    }
    
    public bool Activate(System.Type AObjectType) {
      // Activator.CreateInstance needs a public parameterless constructor. If it throws, the
      // exception propagates before FObj is assigned, so the previous object stays and no event
      // fires.
      FObj = System.Activator.CreateInstance(AObjectType);
      bool result = GetActive();
      if (FOnActivate != null)
        FOnActivate(this);
      return result;
    }
    
    /// <summary>
    /// This returns false without raising OnActivate when the assembly or the type cannot be found;
    /// otherwise the result comes from Activate(Type).
    /// </summary>
    public bool Activate([In] string AAssemblyName, [In] string AObjectName) {
      bool result = false;
      Assembly asmb;
      asmb = Assembly.LoadWithPartialName(AAssemblyName);
      if (asmb != null) {
        // Assembly.GetType expects the full type name including its namespace, and returns null
        // rather than throwing when the name is not found.
        System.Type objTyp = asmb.GetType(AObjectName);
        if (objTyp != null)
          result = Activate(objTyp);
      }
      return result;
    }
    
    /// <summary>
    /// Clearing makes Active false and does not raise OnActivate.
    /// </summary>
    public void Clear() {
      FObj = null;
    }
    
    [Browsable(false)]
    public object Owner { get { return FOwner; } }
    [Browsable(false)]
    public object Obj { get { return FObj; } }
    [Browsable(false)]
    public bool Active { get { return GetActive(); } }
    /// <summary>
    /// Synchronized locks on this instance, so get, set, add and remove are serialized against one
    /// another.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnActivate() { return FOnActivate; }
    [MethodImpl(MethodImplOptions.Synchronized)] public void set_OnActivate(TNotifyEvent Value) { FOnActivate = Value; }
    [Browsable(false)]
    public event TNotifyEvent OnActivate
    { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnActivate(value); }
      // The event holds one handler: add replaces any earlier handler. Remove clears it only when
      // the given delegate is the same object as the stored one.
      [MethodImpl(MethodImplOptions.Synchronized)] remove { if((object)get_OnActivate() == (object)value) set_OnActivate(null); } }
  }
  
  public partial class TNetControlActivator : IDisposable {
    
    /// <summary>
    /// As in TNetObjectActivator, these members forward to TObjectHelper with this instance or
    /// Self.
    /// </summary>
    [return: TAliasType(typeof(TClass))]
    public System.Type ClassType() {
       return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(TClass Self) {
       return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(TClass Self, [In] string Name) {
       return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [return: TAliasType(typeof(TClass))]
    public static System.Type ClassParent(TClass Self) {
       return TObjectHelper.ClassParent(Self);
    }
    
    public static System.Type ClassInfo(TClass Self) {
       return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(TClass Self, [TAliasType(typeof(TClass))] System.Type AClass) {
       return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static MemberInfo MethodAddress(TClass Self, [In] string AName) {
       return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(TClass Self, System.Reflection.MemberInfo ACode) {
       return TObjectHelper.MethodName(Self, ACode);
    }
    
    public object FieldAddress([In] string AName) {
       return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    /// <summary>
    /// FActivator is created in the constructor and freed in Dispose, and every other member reads
    /// through it.
    /// </summary>
    internal TNetObjectActivator FActivator;
    internal TNotifyEvent FOnActivate;
    protected internal bool Disposed_;
    
    internal bool GetActive() {
      return FActivator.Active;
    }
    
    internal Control GetControl() {
      // Any type can be activated through the Type or name overloads, so Control returns null for
      // a non-Control object even while Active is true.
      return (FActivator.Obj as Control);
    }
    
    internal object GetOwner() {
      return FActivator.Owner;
    }
    
    /// <summary>
    /// Re-raises the inner activation with this wrapper as the sender, so handlers see the control
    /// activator rather than the inner one.
    /// </summary>
    internal void ActivatorActivate(object Sender) {
      if (FOnActivate != null)
        FOnActivate(this);
    }
    
    public TNetControlActivator(object AOwner) {
      FActivator = new TNetObjectActivator(AOwner);
      // Wiring this in the constructor means every Activate call below reaches this object's
      // OnActivate.
      FActivator.set_OnActivate(ActivatorActivate);
    }
    
    /// <summary>
    /// Disposed_ makes repeated Dispose calls free the inner activator only once.
    /// </summary>
    public virtual void Dispose() {
      if (! Disposed_) {
        FActivator.Free();
        Disposed_ = true;
      }
    }
    
    public bool Activate(Control AControl) {
      return FActivator.Activate((object)AControl);
    }
    
    public bool Activate(System.Type AControlType) {
      return FActivator.Activate(AControlType);
    }
    
    public bool Activate([In] string AAssemblyName, [In] string AControlName) {
      return FActivator.Activate(AAssemblyName, AControlName);
    }
    
    public void Clear() {
      FActivator.Clear();
    }
    
    [Browsable(false)]
    public object Owner { get { return GetOwner(); } }
    [Browsable(false)]
    public Control Control { get { return GetControl(); } }
    [Browsable(false)]
    public bool Active { get { return GetActive(); } }
    /// <summary>
    /// Same single-handler rules as the object activator: add replaces the handler, and remove
    /// clears it only for the same delegate object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnActivate() { return FOnActivate; }
    [MethodImpl(MethodImplOptions.Synchronized)] public void set_OnActivate(TNotifyEvent Value) { FOnActivate = Value; }
    [Browsable(false)]
    public event TNotifyEvent OnActivate
    { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnActivate(value); }
      [MethodImpl(MethodImplOptions.Synchronized)] remove { if((object)get_OnActivate() == (object)value) set_OnActivate(null); } }
  }
}
