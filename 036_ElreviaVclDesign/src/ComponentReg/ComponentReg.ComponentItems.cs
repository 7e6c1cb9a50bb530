/*
 * Keeps registration records for components and custom modules: each item holds a class name, a
 * component item also holds a unit name, package and profile data, and each owns a string list in
 * FItems. A component item takes its names either directly or from a class reference, reading the
 * unit name through the class's type data. Every constructor creates FItems, and Dispose frees it
 * at most once, guarded by Disposed_. The remaining members forward object-model queries for the
 * instance or an explicit Self argument to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Studio.ToolsAPI;
using TVclDragObject = Elrevia.Vcl.Controls.TDragObject;

namespace Elrevia.Vcl.Design.ComponentReg
{
internal partial class TNoIconComponentItem : IDisposable
{
  internal string FUnitName;
  internal string FClassName;
  internal TInstalledPackage FPackage;
  internal TProfileData FProfileData;
  internal TStrings FItems;
  internal bool FValid;
  protected internal bool Disposed_;
  /// <summary>
  /// When AComponentClass is non-null it takes precedence: AUnitName and AClassName are ignored and
  /// both names are read from the class reference instead.
  /// </summary>
  public TNoIconComponentItem([In] string AUnitName, [In] string AClassName, TInstalledPackage APackage, TProfileData AProfileData, [TAliasType(typeof(TComponentClass))] ClassReference AComponentClass = null)
  {
    if (AComponentClass == null)
    {
      this.FUnitName = AUnitName;
      this.FClassName = AClassName;
    }
    else
    {
      this.FComponentClass = AComponentClass;
      // The unit name comes from the type data of the class's runtime type information, so it
      // names the unit that declares the class, not one passed by the caller.
      this.FUnitName = TypInfo.Unit.GetTypeData(TObjectHelper.ClassInfo(this.FComponentClass)).UnitName();
      this.FClassName = TObjectHelper.ClassName(this.FComponentClass);
    }
    this.FProfileData = AProfileData;
    this.FPackage = APackage;
    this.FItems = new TStringList();
  }
  /// <summary>
  /// Disposed_ makes repeated calls harmless: the string list is freed on the first call only, and
  /// later calls do nothing.
  /// </summary>
  public virtual void Dispose()
  {
    if (!this.Disposed_)
    {
      this.FItems.Free();
      this.Disposed_ = true;
    }
  }
  public void CheckValid([In] ICustomModule CustomModule)
  {
  }
  [Browsable(false)]
  public bool Valid
  {
    get {return this.FValid;}
  }
  public void Free()
  {
    TObjectHelper.Free(this);
  }
  [return: TAliasType(typeof(TClass))]
  public ClassReference ClassType()
  {
    return TObjectHelper.ClassType(this);
  }
  /// <summary>
  /// The static members take the instance as an explicit Self argument and pass it unchanged to the
  /// matching TObjectHelper method.
  /// </summary>
  public static string ClassName(gu Self)
  {
    return TObjectHelper.ClassName(Self);
  }
  public static bool ClassNameIs(gu Self, [In] string Name)
  {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  [return: TAliasType(typeof(TClass))]
  public static ClassReference ClassParent(gu Self)
  {
    return TObjectHelper.ClassParent(Self);
  }
  public static Type ClassInfo(gu Self)
  {
    return TObjectHelper.ClassInfo(Self);
  }
  public static bool InheritsFrom(gu Self, ClassReference AClass)
  {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  public static MemberInfo MethodAddress(gu Self, [In] string AName)
  {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  public static string MethodName(gu Self, MemberInfo ACode)
  {
    return TObjectHelper.MethodName(Self, ACode);
  }
  public Object FieldAddress([In] string AName)
  {
    return TObjectHelper.FieldAddress(this, AName);
  }
  public void Dispatch(ref Object Message)
  {
    TObjectHelper.Dispatch(this, ref Message);
  }
  /// <summary>
  /// Forces the static constructor of Unit to run before this type is first used, so whatever Unit
  /// initializes is in place.
  /// </summary>
  static TNoIconComponentItem()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
  }
}

} // End of namespace Elrevia.Vcl.Design.ComponentReg
namespace Elrevia.Vcl.Design.ComponentReg
{

internal partial class TCustomModuleItem : IDisposable
{
  internal string FClassName;
  internal TStrings FItems;
  protected internal bool Disposed_;
  /// <summary>
  /// Only the class name is taken from the reference; nothing else about the base class is stored.
  /// </summary>
  public TCustomModuleItem([TAliasType(typeof(TComponentClass))] ClassReference ComponentBaseClass)
  {
    this.FClassName = TObjectHelper.ClassName(ComponentBaseClass);
    this.FItems = new TStringList();
    ComponentDesigner.Unit.Designers().RegisteredExtensions();
  }
  public TCustomModuleItem([In] string AClassName)
  {
    this.FClassName = AClassName;
    this.FItems = new TStringList();
  }
  /// <summary>
  /// Form with no class name; FItems is still created so Dispose can free it.
  /// </summary>
  public TCustomModuleItem()
  {
    this.FItems = new TStringList();
  }
  /// <summary>
  /// Frees the string list once; Disposed_ turns any second call into a no-op.
  /// </summary>
  public virtual void Dispose()
  {
    if (!this.Disposed_)
    {
      this.FItems.Free();
      this.Disposed_ = true;
    }
  }
  public void Free()
  {
    TObjectHelper.Free(this);
  }
  [return: TAliasType(typeof(TClass))]
  public ClassReference ClassType()
  {
    return TObjectHelper.ClassType(this);
  }
  public static string ClassName(gv Self)
  {
    return TObjectHelper.ClassName(Self);
  }
  public static bool ClassNameIs(gv Self, [In] string Name)
  {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  [return: TAliasType(typeof(TClass))]
  public static ClassReference ClassParent(gv Self)
  {
    return TObjectHelper.ClassParent(Self);
  }
  public static Type ClassInfo(gv Self)
  {
    return TObjectHelper.ClassInfo(Self);
  }
  public static bool InheritsFrom(gv Self, ClassReference AClass)
  {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  public static MemberInfo MethodAddress(gv Self, [In] string AName)
  {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  public static string MethodName(gv Self, MemberInfo ACode)
  {
    return TObjectHelper.MethodName(Self, ACode);
  }
  public Object FieldAddress([In] string AName)
  {
    return TObjectHelper.FieldAddress(this, AName);
  }
  public void Dispatch(ref Object Message)
  {
    TObjectHelper.Dispatch(this, ref Message);
  }
  /// <summary>
  /// Runs the Unit type's static constructor first, as the component item type does.
  /// </summary>
  static TCustomModuleItem()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
  }
}

} // End of namespace Elrevia.Vcl.Design.ComponentReg
