/*
 * Holds a list of locale records and answers indexed lookups on it: name, hexadecimal ID string,
 * numeric locale ID and extension, plus reverse lookup from a locale ID to its name. The
 * constructor starts a system locale enumeration with a stored callback delegate. Public get_
 * methods and the Name indexer forward to private getters that read the langs array by position,
 * and the remaining members delegate object-model queries to TObjectHelper.
 */
using System;

namespace Elrevia.Vcl.SysUtils {
public partial class TLanguages : System.Object
{

internal Elrevia.Vcl.SysUtils.TLangRec[] langs;
internal Elrevia.Vcl.Windows.TFNLocaleEnumProc enumProc;

internal System.String GetExt(System.Int32 index)
{
  // The index is not checked, so an out-of-range index fails on the array access; the other
  // positional getters behave the same way.
  return this.langs[index].FExt;
}

internal System.String GetID(System.Int32 index)
{
  // The ID is padded to 8 hex digits; for example, LCID 1033 yields the hex display prefix
  // followed by 00000409.
  return Elrevia.Vcl.Units.SysUtils.HexDisplayPrefix + Elrevia.Vcl.Units.SysUtils.IntToHex((System.Int64)this.langs[index].FLCID, 8);
}

internal System.UInt32 GetLocaleID(System.Int32 index)
{
  return this.langs[index].FLCID;
}

internal System.String GetName(System.Int32 index)
{
  return this.langs[index].FName;
}

internal System.String GetNameFromLocaleID(System.UInt32 localeID)
{
  // IndexOf returns -1 when the ID is absent, and in that case name keeps its default.
  System.Int32 index = this.IndexOf(localeID);
  System.String name = default;
  if (index != -1)
    name = this[index];
  // If the string comparison treats the name as empty, which covers a name that was never
  // assigned, it is replaced with the SUnknown resource string, so callers get a display text
  // instead of nothing.
  if (Elrevia.Delphi.Units.System.CompareStr(name, "") == 0)
    name = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.SysConst.Unit), "Elrevia.Vcl.SysConst:SUnknown");
  return name;
}

internal System.String GetNameFromLCID([System.Runtime.InteropServices.InAttribute()] System.String localeID)
{
  // StrToIntDef turns text that is not a number into 0, so such input is looked up as locale ID 0;
  // a negative value wraps around when cast to UInt32.
  return this.get_NameFromLocaleID((System.UInt32)Elrevia.Vcl.Units.SysUtils.StrToIntDef(localeID, 0));
}

internal System.Int32 GetCount()
{
  Elrevia.Vcl.SysUtils.TLangRec[] list = this.langs;
  // The - 1 + 1 cancels out, so this is the array length, and a null array counts as 0.
  return (list != null ? list.Length : 0) - 1 + 1;
}

static TLanguages()
{
  // Forces the SysUtils unit's static constructor to run before this class is used, so unit-level
  // values such as HexDisplayPrefix are initialized.
  System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
}

public TLanguages(): base()
{
  // The delegate is kept in a field while it is handed to the native enumeration.
  this.enumProc = new Elrevia.Vcl.Windows.TFNLocaleEnumProc(this.a);
  Elrevia.Vcl.Windows.Unit.EnumSystemLocales(this.enumProc, 2u);
}

public System.Int32 IndexOf(System.UInt32 ID)
{
  Elrevia.Vcl.SysUtils.TLangRec[] list = this.langs;
  System.Int32 count = list != null ? list.Length : 0;
  // This is a linear scan that returns the first matching position; a null list gives -1.
  for (System.Int32 i = 0; i < count; i++)
    {
      if (this.langs[i].FLCID == ID)
	return i;
    }
  return -1;
}

[System.Runtime.CompilerServices.SpecialNameAttribute()]
public System.String get_NameFromLocaleID(System.UInt32 ID)
{
  return this.GetNameFromLocaleID(ID);
}

[System.Runtime.CompilerServices.SpecialNameAttribute()]
public System.String get_NameFromLCID([System.Runtime.InteropServices.InAttribute()] System.String ID)
{
  return this.GetNameFromLCID(ID);
}

[System.Runtime.CompilerServices.SpecialNameAttribute()]
public System.String get_ID(System.Int32 Index)
{
  return this.GetID(Index);
}

[System.Runtime.CompilerServices.SpecialNameAttribute()]
public System.UInt32 get_LocaleID(System.Int32 Index)
{
  return this.GetLocaleID(Index);
}

[System.Runtime.CompilerServices.SpecialNameAttribute()]
public System.String get_Ext(System.Int32 Index)
{
  return this.GetExt(Index);
}

/// <summary>
/// Exposes the name getter as an indexer named Name, so this[i] returns the language name at
/// position i.
/// </summary>
[System.Runtime.CompilerServices.IndexerName("Name")]
[System.ComponentModel.BrowsableAttribute(false)]
public System.String this[System.Int32 Index]
{
  get { return this.GetName(Index); }
}

[System.ComponentModel.BrowsableAttribute(false)]
public System.Int32 Count
{
  get { return this.GetCount(); }
}

public void Free()
{
  // Object-lifetime and class-metadata calls from here on are forwarded unchanged to
  // TObjectHelper.
  Elrevia.Delphi.TObjectHelper.Free(this);
}

[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
public Elrevia.Delphi.ClassReference ClassType()
{
  return Elrevia.Delphi.TObjectHelper.ClassType(this);
}

public static System.String ClassName(Elrevia.Vcl.SysUtils.TLanguages.MetaTLanguages Self)
{
  return Elrevia.Delphi.TObjectHelper.ClassName(Self);
}

public static System.Boolean ClassNameIs(Elrevia.Vcl.SysUtils.TLanguages.MetaTLanguages Self, [System.Runtime.InteropServices.InAttribute()] System.String Name)
{
  return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
}

[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Vcl.SysUtils.TLanguages.MetaTLanguages Self)
{
  return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
}

public static System.Type ClassInfo(Elrevia.Vcl.SysUtils.TLanguages.MetaTLanguages Self)
{
  return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
}

public static System.Boolean InheritsFrom(Elrevia.Vcl.SysUtils.TLanguages.MetaTLanguages Self, Elrevia.Delphi.ClassReference AClass)
{
  return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
}

public static System.Reflection.MemberInfo MethodAddress(Elrevia.Vcl.SysUtils.TLanguages.MetaTLanguages Self, [System.Runtime.InteropServices.InAttribute()] System.String AName)
{
  return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
}

public static System.String MethodName(Elrevia.Vcl.SysUtils.TLanguages.MetaTLanguages Self, System.Reflection.MemberInfo ACode)
{
  return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
}

public System.Object FieldAddress([System.Runtime.InteropServices.InAttribute()] System.String AName)
{
  return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
}

public void Dispatch(ref System.Object Message)
{
  Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
}

} // TLanguages

} // Elrevia.Vcl.SysUtils
