/*
 * Holds a single TDBXCreateCommandEvent in FOnCreateCommand and otherwise carries the same
 * TObjectHelper-backed lifetime, identity, reflection and dispatch members as the other DBXCommon
 * classes.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using ZaldeTix;
#pragma warning disable 109

namespace ZaldeTix {
internal partial class TDBXCreateCommandItem{
/// <summary>
/// This is the handler stored by the item. Because it is internal, only code in this assembly reads
/// or assigns it, and nothing here checks it for null.
/// </summary>
internal TDBXCreateCommandEvent FOnCreateCommand;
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
/// <summary>
/// Looks up a field of this instance by name through TObjectHelper and returns it as a plain
/// object.
/// </summary>
public object FieldAddress([System.Runtime.InteropServices.In] string AName)
{
  return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
}
/// <summary>
/// Message is passed by reference so the helper can hand a replaced message back to the caller.
/// </summary>
public void Dispatch(ref object Message)
{
  Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
}
/// <summary>
/// Running the DBXCommon unit's static initializer here means it has already run whenever this item
/// type is first touched.
/// </summary>
static TDBXCreateCommandItem()
{
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
}
} // TDBXCreateCommandItem
} // ZaldeTix
