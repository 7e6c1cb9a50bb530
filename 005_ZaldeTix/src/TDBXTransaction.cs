/*
 * Represents a transaction tied to a TDBXConnection, with FNext allowing transactions to be
 * chained and FIsolationLevel kept for subclasses. The class defines only a read-only Connection
 * property, a Dispose that merely sets Disposed_, and the TObjectHelper-backed identity,
 * reflection and dispatch members.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using System.ComponentModel;
using ZaldeTix;
#pragma warning disable 109

namespace ZaldeTix {
[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
public partial class TDBXTransaction : System.IDisposable {
/// <summary>
/// Holds the next transaction in a chain, though nothing in this class sets or follows it.
/// </summary>
internal TDBXTransaction FNext;
internal TDBXConnection FConnection;
protected int FIsolationLevel;
protected internal bool Disposed_;
/// <summary>
/// Being protected internal, this constructor is callable only from subclasses and from this
/// assembly.
/// </summary>
protected internal TDBXTransaction(TDBXConnection Connection)
{
}
/// <summary>
/// Browsable(false) hides this property from design-time property browsers. It returns FConnection
/// as stored, which may be null.
/// </summary>
[Browsable(false)]
public TDBXConnection Connection
{
  get {
    TDBXConnection __result0=default(TDBXConnection);
    __result0 = FConnection;
    return __result0;
  }
}
public void Free()
{
  Elrevia.Delphi.TObjectHelper.Free(this);
}
/// <summary>
/// Releases nothing and only marks the object as disposed. It is not virtual, so subclasses cannot
/// override it.
/// </summary>
public void Dispose()
{
  Disposed_ = true;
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
/// <summary>
/// Runs the DBXCommon unit's static initializer before this type is first used.
/// </summary>
static TDBXTransaction()
{
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXCommon).TypeHandle);
}
} // TDBXTransaction
} // ZaldeTix
