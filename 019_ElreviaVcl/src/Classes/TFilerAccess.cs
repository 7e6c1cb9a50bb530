/*
 * Wraps one persistent object and forwards streaming-related calls to it. DefineProperties goes
 * through the TPersistentHelper interface that GetHelperInterface returns for the target. The
 * child, ancestor, ordering and update calls go through the TComponentHelper interface, except
 * that GetChildren first uses the target's own IVclComponent implementation when it has one. The
 * remaining TObject-style members forward to TObjectHelper with the wrapper itself, not the
 * target.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl.Classes {

public partial class TFilerAccess : System.Object {

  /// <summary>
  /// Target object, set once by the constructor and read by every forwarding call; nothing here
  /// checks it for null.
  /// </summary>
  internal System.MarshalByRefObject FPersistent;

public TFilerAccess(System.MarshalByRefObject APersistent) : base() { FPersistent = APersistent; }
public void DefineProperties(Elrevia.Vcl.Classes.TFiler AFiler) { ((Elrevia.Vcl.Classes.IPersistentHelper) Elrevia.Delphi.Units.System.GetHelperInterface(FPersistent, typeof(Elrevia.Vcl.Classes.TPersistentHelper))).DefineProperties(AFiler); }
/// <summary>
/// This and the following members cast to Component first and then reach the helper's members, so
/// they throw for a non-component target.
/// A component that lists its children itself (a data module its owned components) is asked
/// first; the helper lists none.
/// </summary>
public void GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root) { ((FPersistent as Elrevia.Vcl.Classes.IVclComponent) ?? (Elrevia.Vcl.Classes.IVclComponent) Elrevia.Delphi.Units.System.GetHelperInterface((System.ComponentModel.Component) FPersistent, typeof(Elrevia.Vcl.Classes.TComponentHelper))).GetChildren(Proc, Root); }
/// <summary>
/// Unlike GetChildren, this and the other component calls below never consult the target's own
/// IVclComponent; they always go through the helper. Because FPersistent is typed as
/// MarshalByRefObject, the explicit cast to Component throws InvalidCastException for a target that
/// is not a Component.
/// </summary>
public System.ComponentModel.Component GetChildOwner() { return ((Elrevia.Vcl.Classes.IVclComponent) Elrevia.Delphi.Units.System.GetHelperInterface((System.ComponentModel.Component) FPersistent, typeof(Elrevia.Vcl.Classes.TComponentHelper))).GetChildOwner(); }
public System.ComponentModel.Component GetChildParent() { return ((Elrevia.Vcl.Classes.IVclComponent) Elrevia.Delphi.Units.System.GetHelperInterface((System.ComponentModel.Component) FPersistent, typeof(Elrevia.Vcl.Classes.TComponentHelper))).GetChildParent(); }
/// <summary>
/// Uses an as-cast, so a target that is not a Component reaches TComponentHelper.SetAncestor as
/// null instead of failing here.
/// </summary>
public void SetAncestor(bool Value) { TComponentHelper.SetAncestor(FPersistent as System.ComponentModel.Component, Value); }
public void SetChildOrder(System.ComponentModel.Component Child, System.Int32 Order) { ((Elrevia.Vcl.Classes.IVclComponent) Elrevia.Delphi.Units.System.GetHelperInterface((System.ComponentModel.Component) FPersistent, typeof(Elrevia.Vcl.Classes.TComponentHelper))).SetChildOrder(Child, Order); }
public void Updated() { ((Elrevia.Vcl.Classes.IVclComponent) Elrevia.Delphi.Units.System.GetHelperInterface((System.ComponentModel.Component) FPersistent, typeof(Elrevia.Vcl.Classes.TComponentHelper))).Updated(); }
public void Updating() { ((Elrevia.Vcl.Classes.IVclComponent) Elrevia.Delphi.Units.System.GetHelperInterface((System.ComponentModel.Component) FPersistent, typeof(Elrevia.Vcl.Classes.TComponentHelper))).Updating(); }
/// <summary>
/// These TObject-style members pass this wrapper, not FPersistent, to TObjectHelper, so ClassType
/// and FieldAddress describe TFilerAccess itself.
/// </summary>
public void Free() { TObjectHelper.Free(this); }
[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
public Elrevia.Delphi.ClassReference ClassType() { return TObjectHelper.ClassType(this); }
public static System.String ClassName(Elrevia.Delphi.ClassReference Self) { return TObjectHelper.ClassName(Self); }
public static System.Boolean ClassNameIs(Elrevia.Delphi.ClassReference Self,  System.String Name) { return TObjectHelper.ClassNameIs(Self, Name); }
[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Delphi.ClassReference Self) { return TObjectHelper.ClassParent(Self); }
public static System.Type ClassInfo(Elrevia.Delphi.ClassReference Self) { return TObjectHelper.ClassInfo(Self); }
public static System.Boolean InheritsFrom(Elrevia.Delphi.ClassReference Self,  Elrevia.Delphi.ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
public static System.Reflection.MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self,  System.String AName) { return TObjectHelper.MethodAddress(Self, AName); }
public static System.String MethodName(Elrevia.Delphi.ClassReference Self,  System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
public System.Object FieldAddress(System.String AName) { return TObjectHelper.FieldAddress(this, AName); }
public void Dispatch(ref System.Object Message) { TObjectHelper.Dispatch(this, ref Message); }

/// <summary>
/// Runs the Unit class constructor before any TFilerAccess member is used, so unit-level state is
/// initialized first.
/// </summary>
static TFilerAccess() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle); }
} /* TFilerAccess */
} /* Elrevia.Vcl.Classes */
