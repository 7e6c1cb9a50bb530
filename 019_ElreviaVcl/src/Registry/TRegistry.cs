/*
 * Keeps one open registry handle beside a root key and resolves every key path against one of the
 * two. Opening a key closes the previous handle and records the new key's path. Values are read
 * and written through Key(), which turns the open handle, or the root when nothing is open, into a
 * RegistryKey. They also pass through GetData and PutData, which check the value's kind and turn
 * failures into ERegistryException messages built from RTLConsts resource strings.
 * ERegistryException and TRegKeyHandle also get class-reference types here.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Microsoft.Win32;
using Win = Elrevia.Vcl.Windows.Unit;

namespace Elrevia.Vcl.Registry
{
	public partial class ERegistryException
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class na : Elrevia.Delphi.ClassReference
		{
			public static readonly na Instance = new na();
			public na() { FInstanceTypeHandle = typeof(ERegistryException).TypeHandle; }
		}
	}

	public partial class TRegKeyHandle
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class nb : Elrevia.Delphi.ClassReference
		{
			public nb() { FInstanceTypeHandle = typeof(TRegKeyHandle).TypeHandle; }
		}
	}

	/// <summary>
	/// A registry key opened under RootKey (HKEY_CURRENT_USER unless set), whose values are read and
	/// written by name. A key path that starts with a backslash is taken from RootKey, any other
	/// from the key now open.
	/// </summary>
	public class TRegistry : IDisposable
	{
		internal const uint HKEY_CURRENT_USER = 0x80000001;
		/// <summary>
		/// OpenKeyReadOnly and the KeyExists probe use this whatever Access holds.
		/// </summary>
		internal const uint KEY_READ = 0x20019;
		internal const uint KEY_ALL_ACCESS = 0xF003F;

		/// <summary>
		/// 0 means no key is open, and Key() and GetBaseKey then fall back to FRootKey.
		/// </summary>
		internal uint FCurrentKey;
		internal uint FRootKey = HKEY_CURRENT_USER;
		/// <summary>
		/// The path of the open key below the root, without a leading backslash; it is empty when
		/// no key is open.
		/// </summary>
		internal string FCurrentPath = "";
		internal uint FAccess;
		internal bool FLazyWrite = true;

		/// <summary>
		/// Defaults Access to KEY_ALL_ACCESS, which OpenKey and GetKey pass on.
		/// </summary>
		public TRegistry() : this(KEY_ALL_ACCESS)
		{
		}

		public TRegistry(uint AAccess)
		{
			FAccess = AAccess;
		}

		[Browsable(false)]
		public uint CurrentKey { get { return FCurrentKey; } }

		[Browsable(false)]
		public string CurrentPath { get { return FCurrentPath; } }

		public bool LazyWrite { get { return FLazyWrite; } set { FLazyWrite = value; } }

		public uint Access { get { return FAccess; } set { FAccess = value; } }

		/// <summary>
		/// Changing the root closes the key now open.
		/// </summary>
		public uint RootKey
		{
			get { return FRootKey; }
			set
			{
				// An unchanged root returns early and keeps the open key; any real change closes
				// it, because its path belongs to the old root.
				if (FRootKey == value) return;
				FRootKey = value;
				CloseKey();
			}
		}

		/// <summary>
		/// Replaces the handle without closing the old one or changing CurrentPath, so the caller
		/// stays responsible for both.
		/// </summary>
		public void SetCurrentKey(uint Value)
		{
			FCurrentKey = Value;
		}

		/// <summary>
		/// "\Software" is absolute and returns false, while "Software" and the empty string are
		/// relative.
		/// </summary>
		internal static bool IsRelative(string Value)
		{
			return !(Value != "" && Value[0] == '\\');
		}

		/// <summary>
		/// With no key open, a relative path also resolves against the root.
		/// </summary>
		internal uint GetBaseKey(bool Relative)
		{
			return FCurrentKey == 0 || !Relative ? FRootKey : FCurrentKey;
		}

		/// <summary>
		/// CloseKey runs first so the old handle is released before the field is overwritten. It
		/// also clears FCurrentPath, which the next lines set again.
		/// </summary>
		internal void ChangeKey(uint Value, string Path)
		{
			CloseKey();
			FCurrentKey = Value;
			FCurrentPath = Path;
		}

		internal RegistryKey Key()
		{
			return Win.RegKey(FCurrentKey == 0 ? FRootKey : FCurrentKey);
		}

		/// <summary>
		/// Returns the exception rather than throwing it, so callers write throw Error(...). Ident
		/// names an RTLConsts resource string, and Name fills in its format.
		/// </summary>
		internal static Exception Error(string Ident, string Name)
		{
			return ERegistryException.CreateFmt(ERegistryException.na.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:" + Ident), new object[] { Name });
		}

		public void CloseKey()
		{
			// With nothing open this returns at once, so repeated calls, such as one from Dispose,
			// do nothing.
			if (FCurrentKey == 0) return;
			Win.RegCloseKey(FCurrentKey);
			FCurrentKey = 0;
			FCurrentPath = "";
		}

		internal bool OpenKey(string Key, bool CanCreate, uint Access)
		{
			string S = Key;
			bool Relative = IsRelative(S);
			if (!Relative) S = S.Substring(1);
			uint TempKey;
			uint Disposition;
			// Without CanCreate, or for an empty path, the key is only opened, so a missing key
			// gives false. A zero return code counts as success.
			bool Result = !CanCreate || S == ""
				? Win.RegOpenKeyEx(GetBaseKey(Relative), S, 0, Access, out TempKey) == 0
				: Win.RegCreateKeyEx(GetBaseKey(Relative), S, 0, null, 0, Access, IntPtr.Zero, out TempKey, out Disposition) == 0;
			if (Result)
			{
				// The path must be joined before ChangeKey, whose CloseKey clears FCurrentPath.
				// With "Software\A" open, OpenKey("B") records "Software\A\B", while OpenKey("\X")
				// records "X".
				if (FCurrentKey != 0 && Relative) S = FCurrentPath + "\\" + S;
				ChangeKey(TempKey, S);
			}
			return Result;
		}

		/// <summary>
		/// Makes Key the current key; with CanCreate a missing key is created first.
		/// </summary>
		public bool OpenKey(string Key, bool CanCreate)
		{
			return OpenKey(Key, CanCreate, FAccess);
		}

		public bool OpenKeyReadOnly(string Key)
		{
			return OpenKey(Key, false, KEY_READ);
		}

		/// <summary>
		/// Creates Key (and the keys above it) without opening it; raises when that fails.
		/// </summary>
		public bool CreateKey(string Key)
		{
			string S = Key;
			bool Relative = IsRelative(S);
			if (!Relative) S = S.Substring(1);
			uint TempKey;
			uint Disposition;
			// The new key is opened with full access only to be closed again, so the current key
			// stays as it was. Failure raises, so true is the only value returned.
			if (Win.RegCreateKeyEx(GetBaseKey(Relative), S, 0, null, 0, KEY_ALL_ACCESS, IntPtr.Zero, out TempKey, out Disposition) != 0)
				throw Error("SRegCreateFailed", Key);
			Win.RegCloseKey(TempKey);
			return true;
		}

		/// <summary>
		/// Deletes Key with all the keys under it.
		/// </summary>
		public bool DeleteKey(string Key)
		{
			string S = Key;
			bool Relative = IsRelative(S);
			if (!Relative) S = S.Substring(1);
			RegistryKey Base = Win.RegKey(GetBaseKey(Relative));
			// KeyExists gets the original Key, so it resolves against the same base; a missing key
			// returns false without deleting anything.
			if (Base == null || !KeyExists(Key)) return false;
			Base.DeleteSubKeyTree(S, false);
			return true;
		}

		public bool KeyExists(string Key)
		{
			string S = Key;
			bool Relative = IsRelative(S);
			if (!Relative) S = S.Substring(1);
			uint TempKey;
			if (Win.RegOpenKeyEx(GetBaseKey(Relative), S, 0, KEY_READ, out TempKey) != 0) return false;
			Win.RegCloseKey(TempKey);
			return true;
		}

		/// <summary>
		/// The key of Key under the current one (or under RootKey for a path from the root), opened
		/// with this registry's access, or 0; the caller closes it.
		/// </summary>
		public uint GetKey(string Key)
		{
			string S = Key;
			bool Relative = IsRelative(S);
			if (!Relative) S = S.Substring(1);
			uint Result;
			Win.RegOpenKeyEx(GetBaseKey(Relative), S, 0, FAccess, out Result);
			return Result;
		}

		public bool DeleteValue(string Name)
		{
			// An absent value returns false rather than raising.
			if (!ValueExists(Name)) return false;
			Key().DeleteValue(Name, false);
			return true;
		}

		public bool ValueExists(string Name)
		{
			TRegDataInfo Info = default(TRegDataInfo);
			return GetDataInfo(Name, ref Info);
		}

		/// <summary>
		/// The kind and the size in bytes of the value Name; false when there is no such value.
		/// </summary>
		public bool GetDataInfo(string ValueName, ref TRegDataInfo Value)
		{
			Value = default(TRegDataInfo);
			RegistryKey K = Key();
			// DoNotExpandEnvironmentNames reads an expandable string as stored, so its size is
			// that of the stored text.
			object Data = K == null ? null : K.GetValue(ValueName, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
			if (Data == null) return false;
			// Kinds outside these four leave RegData at its default value.
			switch (K.GetValueKind(ValueName))
			{
				case RegistryValueKind.String: Value.RegData = TRegDataType.rdString; break;
				case RegistryValueKind.ExpandString: Value.RegData = TRegDataType.rdExpandString; break;
				case RegistryValueKind.DWord: Value.RegData = TRegDataType.rdInteger; break;
				case RegistryValueKind.Binary: Value.RegData = TRegDataType.rdBinary; break;
			}
			// Strings count two bytes per character plus a terminator, so "abc" gives (3 + 1) * 2
			// = 8. Data that is neither a string nor bytes counts as 4.
			if (Data is string) Value.DataSize = (uint)(((string)Data).Length + 1) * 2;
			else if (Data is byte[]) Value.DataSize = (uint)((byte[])Data).Length;
			else Value.DataSize = 4;
			return true;
		}

		public TRegDataType GetDataType(string ValueName)
		{
			TRegDataInfo Info = default(TRegDataInfo);
			GetDataInfo(ValueName, ref Info);
			return Info.RegData;
		}

		internal object GetData(string Name, RegistryValueKind Kind)
		{
			RegistryKey K = Key();
			object Data = K == null ? null : K.GetValue(Name);
			if (Data == null) throw Error("SRegGetDataFailed", Name);
			RegistryValueKind Actual = K.GetValueKind(Name);
			// An expandable string passes where a plain string is asked for, and GetValue without
			// options returns it expanded. Any other mismatch raises SInvalidRegType.
			if (Actual != Kind && !(Kind == RegistryValueKind.String && Actual == RegistryValueKind.ExpandString))
				throw Error("SInvalidRegType", Name);
			return Data;
		}

		internal void PutData(string Name, object Data, RegistryValueKind Kind)
		{
			RegistryKey K = Key();
			// Access failures, and a null key from Key(), become ERegistryException; other
			// exceptions pass through.
			try
			{
				K.SetValue(Name, Data, Kind);
			}
			catch (Exception E) when (E is UnauthorizedAccessException || E is System.Security.SecurityException || E is NullReferenceException)
			{
				throw Error("SRegSetDataFailed", Name);
			}
		}

		/// <summary>
		/// A missing value reads as the empty string; a value of another kind raises.
		/// </summary>
		public string ReadString(string Name)
		{
			// Existence is checked first because GetData raises on a missing value.
			return ValueExists(Name) ? (string)GetData(Name, RegistryValueKind.String) : "";
		}

		public void WriteString(string Name, string Value)
		{
			PutData(Name, Value, RegistryValueKind.String);
		}

		public int ReadInteger(string Name)
		{
			// A missing value raises here, unlike in ReadString.
			return (int)GetData(Name, RegistryValueKind.DWord);
		}

		public void WriteInteger(string Name, int Value)
		{
			PutData(Name, Value, RegistryValueKind.DWord);
		}

		public bool ReadBool(string Name)
		{
			return ReadInteger(Name) != 0;
		}

		public void WriteBool(string Name, bool Value)
		{
			WriteInteger(Name, Value ? 1 : 0);
		}

		/// <summary>
		/// Copies at most BufSize bytes of the value into Buffer and returns the value's size.
		/// </summary>
		public int ReadBinaryData(string Name, byte[] Buffer, int BufSize)
		{
			byte[] Data = (byte[])GetData(Name, RegistryValueKind.Binary);
			// Copies the smallest of BufSize, Buffer.Length and the value's length: a 10-byte
			// value with BufSize 4 copies 4 bytes and returns 10.
			Array.Copy(Data, Buffer, System.Math.Min(System.Math.Min(BufSize, Buffer.Length), Data.Length));
			return Data.Length;
		}

		public void WriteBinaryData(string Name, byte[] Buffer, int BufSize)
		{
			// Only the first BufSize bytes are stored, and Array.Copy throws if Buffer is shorter
			// than that.
			byte[] Data = new byte[BufSize];
			Array.Copy(Buffer, Data, BufSize);
			PutData(Name, Data, RegistryValueKind.Binary);
		}

		// Floats and dates are stored as the 8 bytes of a double.
		public double ReadFloat(string Name)
		{
			byte[] Data = (byte[])GetData(Name, RegistryValueKind.Binary);
			// A binary value of any other length raises instead of being read.
			if (Data.Length != sizeof(double)) throw Error("SInvalidRegType", Name);
			return BitConverter.ToDouble(Data, 0);
		}

		public void WriteFloat(string Name, double Value)
		{
			PutData(Name, BitConverter.GetBytes(Value), RegistryValueKind.Binary);
		}

		public TDateTime ReadDateTime(string Name) { return ReadFloat(Name); }
		public TDateTime ReadDate(string Name) { return ReadFloat(Name); }
		public TDateTime ReadTime(string Name) { return ReadFloat(Name); }
		public void WriteDateTime(string Name, TDateTime Value) { WriteFloat(Name, Value); }
		public void WriteDate(string Name, TDateTime Value) { WriteFloat(Name, Value); }
		public void WriteTime(string Name, TDateTime Value) { WriteFloat(Name, Value); }

		public void GetKeyNames(TStrings Strings)
		{
			// Strings is cleared first, so it holds only this key's subkeys; with no key open,
			// they are the root's.
			Strings.Clear();
			RegistryKey K = Key();
			if (K != null) foreach (string S in K.GetSubKeyNames()) Strings.Add(S);
		}

		public void GetValueNames(TStrings Strings)
		{
			Strings.Clear();
			RegistryKey K = Key();
			if (K != null) foreach (string S in K.GetValueNames()) Strings.Add(S);
		}

		public virtual void Dispose()
		{
			CloseKey();
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		static TRegistry()
		{
			// Forces the static constructor of this namespace's Unit class to run before any
			// TRegistry member is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
