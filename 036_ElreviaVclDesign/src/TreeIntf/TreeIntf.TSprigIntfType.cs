/*
 * Holds the registration records used to pick a sprig class for a component class or a set of
 * interfaces. It also keeps a per-root list of TRootSprig objects in step with designer events.
 * TSprigType and TSprigIntfType each store a sprig class and the group current at construction, so
 * a group's registrations can later be removed together. TRootSprigList keys its entries by each
 * designer's Root component: DesignerOpened creates an entry, DesignerClosed frees it, and the
 * item notifications find it through FindRoot. Every class also wraps TObjectHelper for
 * Delphi-style object methods.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Design.TreeIntf {
  public partial class TSprigType {
    /// <summary>
    /// Group read from Elrevia.Vcl.Classes.Unit.CurrentGroup when the record is made;
    /// TSprigTypeList.FreeEditorGroup removes records by this value.
    /// </summary>
    internal int FGroup;
    
    public TSprigType([In] [TAliasTypeAttribute(typeof(TClass))] TClass AClass, [In] [TAliasTypeAttribute(typeof(TSprigClass))] TSprig.MetaClass ASprigClass)
      : base() {
      FClass = AClass;
      FSprigClass = ASprigClass;  
      FGroup = Elrevia.Vcl.Classes.Unit.CurrentGroup;
    }
    
    /// <summary>
    /// A lower score is a better match, because TSprigTypeList.MatchClass keeps the record with the
    /// smallest score. A class that does not inherit from FClass scores Int32.MaxValue, which never
    /// beats MatchClass's starting best of Int32.MaxValue, so such a record is never chosen.
    /// Otherwise the score is Elrevia.Vcl.Classes.Unit.CountGenerations(FClass, AClass).
    /// </summary>
    public int Score([In] [TAliasTypeAttribute(typeof(TClass))] TClass AClass) {
      int LResult = Int32.MaxValue;
      if (TObjectHelper.InheritsFrom(AClass, FClass)) {
        LResult = Elrevia.Vcl.Classes.Unit.CountGenerations(FClass, AClass);
      }
      return LResult;
    }
    
    [System.ComponentModel.Browsable(false)]
    [TAliasTypeAttribute(typeof(TSprigClass))]
    public TSprig.MetaClass SprigClass {
      [return: TAliasTypeAttribute(typeof(TSprigClass))]
      get {
        return FSprigClass;
      }
    }
    
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public TClass ClassType() {
      return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(MetaClass Self) {
      return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(MetaClass Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public static TClass ClassParent(MetaClass Self) {
      return TObjectHelper.ClassParent(Self);
    }
    
    public static Type ClassInfo(MetaClass Self) {
      return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(MetaClass Self, TClass AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }
    
    public System.Object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref System.Object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
  
  public partial class TSprigIntfType {
    internal int FGroup;
    /// <summary>
    /// Interface handles this record stands for; the constructor stores the array reference as
    /// given.
    /// </summary>
    internal RuntimeTypeHandle[] FInterfaces;
    
    public TSprigIntfType([In] RuntimeTypeHandle[] AInterfaces, [In] [TAliasTypeAttribute(typeof(TSprigClass))] TSprig.MetaClass ASprigClass)
      : base() {
      FInterfaces = AInterfaces;
      FSprigClass = ASprigClass;  
      // Same group capture as TSprigType, so FreeEditorGroup can remove interface registrations
      // too.
      FGroup = Elrevia.Vcl.Classes.Unit.CurrentGroup;
    }
    
    [System.ComponentModel.Browsable(false)]
    [TAliasTypeAttribute(typeof(TSprigClass))]
    public TSprig.MetaClass SprigClass {
      [return: TAliasTypeAttribute(typeof(TSprigClass))]
      get {
        return FSprigClass;
      }
    }
    
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public TClass ClassType() {
      return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(MetaClass Self) {
      return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(MetaClass Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public static TClass ClassParent(MetaClass Self) {
      return TObjectHelper.ClassParent(Self);
    }
    
    public static Type ClassInfo(MetaClass Self) {
      return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(MetaClass Self, TClass AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }
    
    public System.Object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref System.Object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
  
  public partial class TRootSprigList : IDisposable {
    /// <summary>
    /// Maps each designer's Root component to its TRootSprig; the list is created with bl16
    /// buckets.
    /// </summary>
    internal TBucketList FList;
    protected internal bool Disposed_ ;
    
    public TRootSprigList()
      : base() {
      FList = new TBucketList(Elrevia.Vcl.Contnrs.TBucketListSizes.bl16);  ;
    }
    
    public virtual void Dispose() {
      if (!Disposed_) {
        // FreeAndNil takes a ref object, so FList goes through an object variable and the nulled
        // result is cast back, which leaves FList null.
        object LOBJECT = (object)FList as object; object LOBJECT1 = LOBJECT;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LOBJECT1);
        LOBJECT = LOBJECT1;
        FList = LOBJECT as TBucketList;
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// Returns false with ARootSprig null when ADesigner is null or its Root has no entry; the out
    /// parameter is assigned on every path.
    /// </summary>
    public bool FindRoot([In] IDesigner ADesigner, out TRootSprig ARootSprig) {
      bool LResult;
      object LItem = default(Object);
      if (ADesigner != null && ((TCustomBucketList)FList).Find(ADesigner.Root, out LItem))
        LResult = true;
      else LResult = false;
      if (LResult)
        ARootSprig = LItem as TRootSprig;
      else ARootSprig = null;
      return LResult;
    }
    
    /// <summary>
    /// The entry is removed first. The sprig's Designer and SprigDesigner are then cleared before
    /// it is freed, so the freed sprig keeps no designer links. A null designer, or a root with no
    /// entry, does nothing.
    /// </summary>
    public void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant) {
      if (ADesigner != null) {
        System.ComponentModel.Component LRoot = ADesigner.Root;
        object LSprig;
        if (((TCustomBucketList)FList).Find(LRoot, out LSprig)) {
          ((TCustomBucketList)FList).Remove(LRoot);
          (LSprig as TRootSprig).Designer = null;
          (LSprig as TRootSprig).SprigDesigner = null;
          // Same ref-object round trip as Dispose; only the local LSprig ends up null, because the
          // list entry is already gone.
          object LOBJECT = (object)LSprig as object; object LOBJECT1 = LOBJECT;
          Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref LOBJECT1);
          LOBJECT = LOBJECT1;
          LSprig = LOBJECT;
        }
      }
    }
    
    /// <summary>
    /// A root already in the list is left alone, so a repeated open never creates a second sprig
    /// for it.
    /// </summary>
    public void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting) {
      if (ADesigner != null) {
        System.ComponentModel.Component LRoot = ADesigner.Root;
        if (!((TCustomBucketList)FList).Exists(LRoot)) {
          // The root's runtime class selects the best TRootSprig metaclass, and the metaclass's
          // call with the root builds the sprig. Designer is set before the sprig is added to the
          // list.
          TClass LClass = TObjectHelper.ClassType(LRoot); TRootSprig LSprig;
          TRootSprig.MetaClass LResult = Unit.FindBestRootSprigClass(LClass);
          LSprig = LResult.__n44d8890f883820620ec58307(LRoot) as TRootSprig;
          LSprig.Designer = ADesigner;
          ((TCustomBucketList)FList).Add(LRoot, LSprig);
        }
      }
    }
    
    /// <summary>
    /// All three item notifications follow one rule: a null or unknown designer is ignored,
    /// otherwise the call goes to that root's sprig.
    /// </summary>
    public void ItemDeleted([In] IDesigner ADesigner, System.MarshalByRefObject AItem) {
      TRootSprig LSprig;
      if (FindRoot(ADesigner, out LSprig))
        LSprig.ItemDeleted(AItem);
    }
    
    /// <summary>
    /// AItem is not passed on; the sprig only learns that an insertion happened.
    /// </summary>
    public void ItemInserted([In] IDesigner ADesigner, System.MarshalByRefObject AItem) {
      TRootSprig LSprig;
      if (FindRoot(ADesigner, out LSprig))
        LSprig.ItemInserted();
    }
    
    /// <summary>
    /// Always passes true to the sprig's ItemsModified.
    /// </summary>
    public void ItemsModified([In] IDesigner ADesigner) {
      TRootSprig LSprig;
      if (FindRoot(ADesigner, out LSprig))
        LSprig.ItemsModified(true);
    }
    
    /// <summary>
    /// Free and the members below delegate to TObjectHelper.
    /// </summary>
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public TClass ClassType() {
      return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(MetaClass Self) {
      return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(MetaClass Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [return: TAliasTypeAttribute(typeof(TClass))]
    public static TClass ClassParent(MetaClass Self) {
      return TObjectHelper.ClassParent(Self);
    }
    
    public static Type ClassInfo(MetaClass Self) {
      return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(MetaClass Self, TClass AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode) {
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
