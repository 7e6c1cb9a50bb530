/*
 * Picks the sprig class for a component class from two registration lists, checking interface
 * registrations before class registrations. The last answer is kept in a one-entry cache. Add
 * inserts at index 0, so later registrations are seen first. FreeEditorGroup removes every
 * registration made under a given group and empties the cache, so the cache cannot return a
 * removed entry.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Design.TreeIntf {
  public partial class TSprigTypeList : IDisposable { 
    internal TObjectList FClassTypes;
    internal TObjectList FIntfTypes;
    protected internal bool Disposed_ ;
    
    /// <summary>
    /// Runs before group removals so that Match cannot hand back a sprig class whose registration
    /// is gone.
    /// </summary>
    protected internal void ClearCache() {
      FCachedClass = null;
      FCachedSprigClass = null;
    }
    
    [return: TAliasTypeAttribute(typeof(TSprigClass))]
    protected internal TSprig.MetaClass MatchCache([In] [TAliasTypeAttribute(typeof(TClass))] TClass AClass) {
      TSprig.MetaClass LResult = null;
      if (Object.Equals(FCachedClass, AClass))
        LResult = FCachedSprigClass;
      return LResult;
    }
    
    [return: TAliasTypeAttribute(typeof(TSprigClass))]
    protected internal TSprig.MetaClass MatchClass([In] [TAliasTypeAttribute(typeof(TClass))] TClass AClass) {
      int I, LScore, LBestScore;  TSprig.MetaClass LResult;
      LResult = null;
      // Interface registrations win outright. The first one whose Match succeeds is taken, and
      // because Add inserts at 0, that is the newest.
      for (I = 0; I <= FIntfTypes.Count - 1; I ++) {
        if (((TSprigIntfType)FIntfTypes[I]).Match(AClass)) {
          LResult = ((TSprigIntfType)FIntfTypes[I]).SprigClass;
          break;
        }
      }
      // Class registrations compete by Score, and strict less-than keeps the earlier entry on a
      // tie. Example: records scoring 3, 1, 1 yield the one at index 1, the newer of the two ones.
      // If every score is Int32.MaxValue, LResult stays null.
      if (LResult == null) {
        LBestScore = Int32.MaxValue;
        for (I = 0; I <= FClassTypes.Count - 1; I ++) {
          LScore = ((TSprigType)FClassTypes[I]).Score(AClass);
          if (LScore < LBestScore) {
            LBestScore = LScore;
            LResult = ((TSprigType)FClassTypes[I]).SprigClass;
          }
        }
      }
      // Only a found result is cached, so a class with no match is rescanned on every call.
      if (LResult != null) {
        FCachedClass = AClass;
        FCachedSprigClass = LResult;
      }
      return LResult;
    }
    
    public TSprigTypeList()
      : base() {
      FClassTypes = new TObjectList();
      FIntfTypes = new TObjectList();
    }
    
    public virtual void Dispose() {
      if (!Disposed_) {
        ((TList)FClassTypes).Free();
        ((TList)FIntfTypes).Free();
        Disposed_ = true;
      }
    }
    
    [return: TAliasTypeAttribute(typeof(TSprigClass))]
    public TSprig.MetaClass Match([In] [TAliasTypeAttribute(typeof(TClass))] TClass AClass) {
      TSprig.MetaClass LResult = MatchCache(AClass);
      if (LResult == null)
        LResult = MatchClass(AClass);
      return LResult;
    }
    
    public void Add([In] [TAliasTypeAttribute(typeof(TClass))] TClass AClass, [In] [TAliasTypeAttribute(typeof(TSprigClass))] TSprig.MetaClass ASprigClass) {
      ((TList)FClassTypes).Insert(0, new TSprigType(AClass, ASprigClass));
    }
    
    public void Add([In] RuntimeTypeHandle[] AInterfaces, [In] [TAliasTypeAttribute(typeof(TSprigClass))] TSprig.MetaClass ASprigClass) {
      ((TList)FIntfTypes).Insert(0, new TSprigIntfType(AInterfaces, ASprigClass));
    }
    
    public void FreeEditorGroup(int AGroup) {
      ClearCache();
      // Each list is walked from the end so that Delete does not shift entries not yet visited.
      for (int i=((TList)FClassTypes).Count - 1; i>= 0; i--) {
        if (((TSprigType)FClassTypes[i]).FGroup == AGroup) 
          ((TList)FClassTypes).Delete(i);
      }
      for (int i=((TList)FIntfTypes).Count - 1; i>= 0; i--) {
        if (((TSprigIntfType)FIntfTypes[i]).FGroup == AGroup) 
          ((TList)FIntfTypes).Delete(i);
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
}
