/*
 * Links a DDE client conversation to a TDdeClientItem control. It holds the conversation passed to
 * its constructor, the control set through Control, and a DdeItem whose FName serves as the item's
 * string handle. Data change notices reach the control through DataChange, and raw DDE data is
 * read by pairing AccessData with ReleaseData around the DDEML access calls. Dispose stops
 * advising, then removes the item from the DDE manager's client item list and frees it. The
 * remaining members forward object and persistence calls to shared helper classes.
 */
using Elrevia.Delphi;
using System;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Elrevia.Vcl {

  /// <summary>
  /// 'TDdeClientItem.DataProvider' ist nicht exportiert.
  /// </summary>
  [RootDesignerSerializer("", "", false)]
  internal partial class DdeClientLink : MarshalByRefObject, IDisposable, Elrevia.Vcl.IPersistent {
    /// <summary>
    /// Gives IntPtr.Zero while no DdeItem is held, so callers get a zero handle instead of a null
    /// reference before an item exists or after Dispose has cleared it.
    /// </summary>
    [return: THandle]
    internal IntPtr GetHszItem() {
      IntPtr Result = default;
      if (FHszItem == null) Result = IntPtr.Zero; else Result = FHszItem.FName;
      return Result;
    }

    /// <summary>
    ///   Forwards a data change to the owning control.
    /// </summary>
    protected internal void DataChange() {
      // Control must be set first; with FCtrl null this call throws. The control then notifies a
      // designing form and raises its OnChange.
      FCtrl.OnAdvise();
    }

    /// <summary>
    ///   Releases access to the DDE data handle obtained from AccessData.
    /// </summary>
    /// <param name="DdeDat">
    ///   Type THandle<br></br>
    ///   DDE data handle returned from AccessData.
    /// </param>
    protected internal void ReleaseData([THandle] IntPtr DdeDat) {
      // Call this once for each successful AccessData on the same handle, because DDEML keeps the
      // data accessed until DdeUnaccessData runs.
      Units.DDEml.DdeUnaccessData(DdeDat);
    }

    /// <summary>
    ///   Gives access to the DDE data of the given handle until ReleaseData is called.
    /// </summary>
    /// <param name="DdeDat">
    ///   Type THandle<br></br>
    ///   DDE data handle.
    /// </param>
    /// <param name="DataLen">
    ///   Type Cardinal<br></br>
    ///   Receives the size of the data.
    /// </param>
    /// <returns>
    ///   Type PChar<br></br>
    ///   Reference to the data.
    /// </returns>
    protected internal IntPtr AccessData([THandle] IntPtr DdeDat, ref uint DataLen) {
      IntPtr Result = default;
      // DdeAccessData returns a pointer to the data and writes its size in bytes into DataLen. The
      // pointer is meant to be used only until ReleaseData is called on DdeDat.
      Result = Units.DDEml.DdeAccessData(DdeDat, out DataLen);
      return Result;
    }

    /// <summary>
    /// Runs the shared persistent setup and then keeps ADS as this link's conversation; Control is
    /// not set here and must be assigned before DataChange is used.
    /// </summary>
    public DdeClientLink(TDdeClientConv ADS) {
      TPersistentHelper.Create(this);
      FCliConv = ADS;
    }

    [THandle]
    [Browsable(false)]
    public IntPtr HszItem {
      [return: THandle]
      get {
        IntPtr Result = default;
        Result = GetHszItem();
        return Result;
      }
    }

    [Browsable(false)]
    public TDdeClientItem Control {
      get {
        TDdeClientItem Result = default;
        Result = FCtrl;
        return Result;
      }
      set {
        FCtrl = value;
      }
    }

    [Browsable(true)]
    public string Item {
      get {
        string Result = default;
        Result = FItem;
        return Result;
      }
    }

    /// <summary>
    /// Override the Dispose to dispose of the item.
    /// </summary>
    public virtual void Dispose() {
      // Disposed_ turns a second Dispose into a no-op. StopAdvise runs while the item still
      // exists, and the item is removed from the manager's FCliItems list before it is freed, so
      // the list does not keep a freed item.
      if (!Disposed_) {
        StopAdvise();
        if (FHszItem != null) {
          Units.DdeMan.ddeMgr.FResources.FCliItems.Remove(FHszItem);
          // FreeAndNil takes a ref object, so the field is copied into a local, freed there, and
          // written back through an as cast; FHszItem therefore becomes null when the local has
          // been cleared.
          object Obj = FHszItem;
          Units.SysUtils.FreeAndNil(ref Obj);
          FHszItem = Obj as DdeItem;
        }

        Disposed_ = true;
      }
    }

    protected internal virtual void AssignTo(MarshalByRefObject Dest) {
      TPersistentHelper.AssignTo(this, Dest);
    }
    void Elrevia.Vcl.IPersistent.AssignTo(MarshalByRefObject Dest) {this.AssignTo(Dest); }

    protected internal virtual void DefineProperties(TFiler Filer) {
      TPersistentHelper.DefineProperties(this, Filer);
    }
    void Elrevia.Vcl.IPersistent.DefineProperties(TFiler Filer) {this.DefineProperties(Filer); }

    protected internal virtual MarshalByRefObject GetOwner() {
      return TPersistentHelper.GetOwner(this);
    }
    MarshalByRefObject Elrevia.Vcl.IPersistent.GetOwner() {return this.GetOwner();}

    public virtual void Assign(MarshalByRefObject Source) {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual string GetNamePath() {
      return TPersistentHelper.GetNamePath(this);
    }

    public virtual IDesignerNotify GetRootDesigner() {
      return TPersistentHelper.GetRootDesigner(this);
    }

    public void Free() {
      TObjectHelper.Free(this);
    }

    [return: Delphi.TAliasTypeAttribute(typeof(ClassReference))]
    public ClassReference ClassType() {
      return TObjectHelper.ClassType(this);
    }

    [TMethodAttribute((uint)4)]
    public static string ClassName(DdeClientLinkClass Self) {
      return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute((uint)4)]
    public static bool ClassNameIs(DdeClientLinkClass Self, [In] string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute((uint)4)]
    [return: Delphi.TAliasTypeAttribute(typeof(ClassReference))]
    public static ClassReference ClassParent(DdeClientLinkClass Self) {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute((uint)4)]
    public static Type ClassInfo(DdeClientLinkClass Self) {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute((uint)4)]
    public static bool InheritsFrom(DdeClientLinkClass Self, ClassReference AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute((uint)4)]
    public static System.Reflection.MemberInfo MethodAddress(DdeClientLinkClass Self, [In] string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute((uint)4)]
    public static string MethodName(DdeClientLinkClass Self, System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }

    [ComVisible(false), System.CLSCompliant(false)]
    public partial class DdeClientLinkClass : Delphi.ClassReference {
      /// <summary>
      /// Stores DdeClientLink's type handle, so class lookups made through this reference refer to
      /// DdeClientLink.
      /// </summary>
      public DdeClientLinkClass() {
        FInstanceTypeHandle = typeof(DdeClientLink).TypeHandle;
      }

      public virtual object CreateDdeClientLink(TDdeClientConv ADS) {
        object Result = default;
        Result = new DdeClientLink(ADS);
        return Result;
      }

      /// <summary>
      /// Puts the single class reference into cw, then forces DdeClientLink's static constructor,
      /// which in turn runs the DdeMan unit's static setup.
      /// </summary>
      static DdeClientLinkClass() {
        cw = new DdeClientLink.DdeClientLinkClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DdeClientLink).TypeHandle);
      }

    }


    /// <summary>
    /// Makes sure the DdeMan unit's static setup has run before any link is used, since Dispose
    /// reaches ddeMgr through that unit.
    /// </summary>
    static DdeClientLink() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.DdeMan).TypeHandle);
    }

  }
}
