/*
 * Wraps a TList so that adding, clearing and removing items all happen under a monitor lock on the
 * TThreadList object itself. Each of these methods calls LockList, works on FList, and releases
 * the lock through UnlockList in a finally block, so an exception cannot leave the lock held.
 * Callers may also call LockList to reach the inner list directly, and they must then call
 * UnlockList on the same thread. Duplicates controls how Add treats an item that is already
 * present.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Reflection;
using System.Security;
using System.Resources;
using SYSUTILS = Elrevia.Vcl.Units.SysUtils;
using CONSTS = Elrevia.Vcl.Units.RTLConsts;
using CLASSES = Elrevia.Vcl.Units.Classes;
using COMPATIBILITY = Elrevia.Vcl.Units.Compatibility;

namespace Elrevia.Vcl {
  [TUnitName("Elrevia.Vcl.Classes")]
  public partial class TThreadList {
    internal TList FList;
    internal TDuplicates FDuplicates;
    public TThreadList() : base() {
      FList = new TList();
      // A new list starts out skipping duplicate items silently instead of storing or rejecting
      // them.
      FDuplicates = TDuplicates.dupIgnore;
    }
    public void Add(object Item) {
      LockList();
      try
      {
        // With dupAccept the IndexOf scan is skipped and the item is appended. Otherwise the item
        // is appended only if it is absent, so under dupIgnore adding the same object twice leaves
        // a single entry.
        if ((Duplicates == TDuplicates.dupAccept) || (FList.IndexOf(Item) == -1))
          FList.Add(Item);
        else
          if (Duplicates == TDuplicates.dupError)
          {
            // Under dupError an item that is already present is reported through TList.Error with
            // the duplicate-item resource message, and the finally block still releases the lock.
            TList.Error(Elrevia.Delphi.Units.System.GetClassOf(FList) as TList.TListMeta, Elrevia.Delphi.Units.System.ResourceString(typeof(Elrevia.Vcl.Units.RTLConsts), "Elrevia.Vcl.RTLConsts:SDuplicateItem"), (int)Item);
          }
      }
      finally
      {
        UnlockList();
      }
    }
    public void Clear() {
      LockList();
      try
      {
        FList.Clear();
      }
      finally
      {
        UnlockList();
      }
    }
    public TList LockList() {
      TList result = null;
      // Blocks until no other thread holds the lock. The same thread may enter again, so the
      // built-in methods can run while a caller holds the list, and each entry needs its own
      // UnlockList.
      System.Threading.Monitor.Enter(this);
      result = FList;
      return result;
    }
    public void Remove(object Item) {
      // Uses the FromBeginning direction, so the search runs from the start of the list.
      RemoveItem(Item, TList.TDirection.FromBeginning);
    }
    public void RemoveItem(object Item, TList.TDirection Direction) {
      LockList();
      try
      {
        FList.RemoveItem(Item, Direction);
      }
      finally
      {
        UnlockList();
      }
    }
    public void UnlockList() {
      // Monitor.Exit throws SynchronizationLockException if the calling thread does not hold the
      // lock, so this call must follow a LockList made on that same thread.
      System.Threading.Monitor.Exit(this);
    }
    [Browsable(false)]
    public TDuplicates Duplicates {
      get {
        TDuplicates result = default(TDuplicates);
        result = FDuplicates;
        return result;
      }
      set {
        this.FDuplicates = value;
      }
    }
    public void Free() {
      TObjectHelper.Free(this);
    }
    public TClass ClassType() {
      TClass result = null;
      result = TObjectHelper.ClassType(this);
      return result;
    }
    [TMethod(4)]
    public static string ClassName(TThreadList.TThreadListMeta Self) {
      string result = null;
      result = TObjectHelper.ClassName(Self);
      return result;
    }
    [TMethod(4)]
    public static bool ClassNameIs(TThreadList.TThreadListMeta Self, string Name) {
      bool result = false;
      result = TObjectHelper.ClassNameIs(Self, Name);
      return result;
    }
    [TMethod(4)]
    public static TClass ClassParent(TThreadList.TThreadListMeta Self) {
      TClass result = null;
      result = TObjectHelper.ClassParent(Self);
      return result;
    }
    [TMethod(4)]
    public static Type ClassInfo(TThreadList.TThreadListMeta Self) {
      Type result = null;
      result = TObjectHelper.ClassInfo(Self);
      return result;
    }
    [TMethod(4)]
    public static bool InheritsFrom(TThreadList.TThreadListMeta Self, TClass AClass) {
      bool result = false;
      result = TObjectHelper.InheritsFrom(Self, AClass);
      return result;
    }
    [TMethod(4)]
    public static MemberInfo MethodAddress(TThreadList.TThreadListMeta Self, string AName) {
      MemberInfo result = null;
      result = TObjectHelper.MethodAddress(Self, AName);
      return result;
    }
    [TMethod(4)]
    public static string MethodName(TThreadList.TThreadListMeta Self, MemberInfo ACode) {
      string result = null;
      result = TObjectHelper.MethodName(Self, ACode);
      return result;
    }
    public object FieldAddress(string AName) {
      object result = null;
      result = TObjectHelper.FieldAddress(this, AName);
      return result;
    }
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    static TThreadList() 
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
    }
  }
}
