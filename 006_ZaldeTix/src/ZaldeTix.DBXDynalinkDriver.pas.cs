/*
 * Declares delegate signatures for writing one typed value into a native row. Each takes the row's
 * native handle and a column ordinal and returns an int. All but SetNull also take the value to
 * write.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace ZaldeTix
{
	#region Types
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalink")]
	public delegate int TDBXWritableRow_SetInt16(nint Handle, int Ordinal, short Value);
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalink")]
	public delegate int TDBXWritableRow_SetInt32(nint Handle, int Ordinal, int Value);
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalink")]
	public delegate int TDBXWritableRow_SetInt64(nint Handle, int Ordinal, Int64 Value);
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalink")]
	public delegate int TDBXWritableRow_SetString(nint Handle, int Ordinal, string Value, Int64 Length);
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalink")]
	public delegate int TDBXWritableRow_SetWideString(nint Handle, int Ordinal, [MarshalAs(UnmanagedType.LPWStr)] string Value, Int64 Length);
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalink")]
	public delegate int TDBXWritableRow_SetBytes(nint Handle, int Ordinal, Int64 BlobOffset, byte[] Value, int LastIndex, Int64 ValueOffset, Int64 Length);
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalink")]
	public delegate int TDBXWritableRow_SetDouble(nint Handle, int Ordinal, double Value);
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalink")]
	public delegate int TDBXWritableRow_SetNull(nint Handle, int Ordinal);
	[Elrevia.Delphi.TUnitName("ZaldeTix.DBXDynalink")]
	public delegate int TDBXWritableRow_SetTimeStamp(nint Handle, int Ordinal, ref Elrevia.Vcl.TSQLTimeStamp Value);
	#endregion
}
