/*
 * Collection of selection message handlers backed by an interface list. Add appends entries, and
 * Count and the Items indexer read them back through GetCount and Get. Get casts with as, so an
 * entry that does not implement ISelectionMessage reads as null. The remaining methods mirror the
 * TObject API by forwarding each call to TObjectHelper, passing either this instance or the given
 * class reference.
 */
namespace Elrevia.Vcl.Design.VCLEditors {
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using TMetaClass = Elrevia.Delphi.ClassReference;

internal partial class TSelectionMessageList : ISelectionMessageList {

  /// <summary>
  /// Created along with the instance, so the list is never null and starts empty.
  /// </summary>
  internal IInterfaceList FList = (IInterfaceList)new TInterfaceList();

  /// <summary>
  /// Reachable only inside the assembly or from subclasses, so outside callers can read the list
  /// but cannot add to it.
  /// </summary>
  protected internal void Add(ISelectionMessage AEditor) {
    FList.Add(AEditor);
  }

  public ISelectionMessage Get(int Index) {
    // The index goes straight to the underlying list; no range check is made here.
    return FList.Get(Index) as ISelectionMessage;
  }

  public int GetCount() {
    return FList.GetCount();
  }

  [Browsable(false)]
  public int Count {
    get { return GetCount(); }
  }

  [System.Runtime.CompilerServices.IndexerName("Items")]
  [Browsable(false)]
  public ISelectionMessage this[int Index] {
    get { return Get(Index); }
  }

  // System.TObject methods
  public void Free() {
    // Freeing goes through TObjectHelper with this instance, rather than through a destructor on
    // this class.
    TObjectHelper.Free(this);
  }
  public TMetaClass ClassType() {
    return TObjectHelper.ClassType(this);
  }
  public static string ClassName(TMetaClass Self) {
    return TObjectHelper.ClassName(Self);
  }
  public static bool ClassNameIs(TMetaClass Self, string Name) {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  public static TMetaClass ClassParent(TMetaClass Self) {
    return TObjectHelper.ClassParent(Self);
  }
  public static Type ClassInfo(TMetaClass Self) {
    return TObjectHelper.ClassInfo(Self);
  }
  public static bool InheritsFrom(TMetaClass Self, TMetaClass AClass) {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  public static System.Reflection.MemberInfo MethodAddress(TMetaClass Self, string AName) {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  public static string MethodName(TMetaClass Self, System.Reflection.MemberInfo ACode) {
    return TObjectHelper.MethodName(Self, ACode);
  }
  public object FieldAddress(string AName) {
    return TObjectHelper.FieldAddress(this, AName);
  }
  public void Dispatch(ref object Message) {
    TObjectHelper.Dispatch(this, ref Message);
  }
}
}
