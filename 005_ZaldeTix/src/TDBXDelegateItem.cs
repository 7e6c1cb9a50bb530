/*
 * Forms a singly linked chain of named items through FNext, with each item owning a TDBXProperties
 * in FProperties. Disposing an item frees its own properties and then releases the next item, so
 * releasing the head carries on down the chain. FreeProperties walks the same chain but releases
 * only the property sets, leaving the items linked.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using ZaldeTix;
using Elrevia.Vcl.Units;
#pragma warning disable 109

namespace ZaldeTix {
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
public partial class TDBXDelegateItem : System.IDisposable {
public string FName;
public TDBXDelegateItem FNext;
protected internal bool Disposed_;
/// <summary>
/// This method is recursive: for a chain A -&gt; B -&gt; C, calling it on A frees the properties of
/// A, then B, then C. The call depth therefore grows with the chain length.
/// </summary>
internal void FreeProperties()
{
  {
    // FreeAndNil takes an untyped object by reference, so the field is copied into a local, freed
    // and set to nil there, and then cast back so the field ends up null.
    object tempobject=FProperties;
    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempobject);
    FProperties=((TDBXProperties)tempobject);
  }
  if (FNext != null) {
    FNext.FreeProperties();
  }
}
[Elrevia.Delphi.TIdentifierAttribute("Destroy")]
public virtual void Dispose()
{
  if (!Disposed_) {
    {
      object tempobject=FProperties;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempobject);
      FProperties=((TDBXProperties)tempobject);
    }
    {
      // The head owns everything after it, because FNext is released here and not by whoever built
      // the chain.
      object tempobject=FNext;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempobject);
      FNext=((TDBXDelegateItem)tempobject);
    }
    // The flag makes a second Dispose call a no-op.
    Disposed_ = true;
  }
}
public void Free()
{
  Elrevia.Delphi.TObjectHelper.Free(this);
}
[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
public Elrevia.Delphi.ClassReference ClassType()
{
  return Elrevia.Delphi.TObjectHelper.ClassType(this);
}
[Elrevia.Delphi.TMethodAttribute(4)]
public static string ClassName(Meta Self)
{
  return Elrevia.Delphi.TObjectHelper.ClassName(Self);
}
[Elrevia.Delphi.TMethodAttribute(4)]
public static bool ClassNameIs(Meta Self, [System.Runtime.InteropServices.In] string Name)
{
  return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
}
[Elrevia.Delphi.TMethodAttribute(4)]
[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
public static Elrevia.Delphi.ClassReference ClassParent(Meta Self)
{
  return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
}
[Elrevia.Delphi.TMethodAttribute(4)]
public static System.Type ClassInfo(Meta Self)
{
  return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
}
[Elrevia.Delphi.TMethodAttribute(4)]
public static bool InheritsFrom(Meta Self, Elrevia.Delphi.ClassReference AClass)
{
  return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
}
[Elrevia.Delphi.TMethodAttribute(4)]
public static System.Reflection.MemberInfo MethodAddress(Meta Self, [System.Runtime.InteropServices.In] string AName)
{
  return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
}
[Elrevia.Delphi.TMethodAttribute(4)]
public static string MethodName(Meta Self, System.Reflection.MemberInfo ACode)
{
  return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
}
public object FieldAddress([System.Runtime.InteropServices.In] string AName)
{
  return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
}
public void Dispatch(ref object Message)
{
  Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
}
static TDBXDelegateItem()
{
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
}
} // TDBXDelegateItem
} // ZaldeTix
