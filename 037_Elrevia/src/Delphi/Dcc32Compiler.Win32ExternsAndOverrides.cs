/*
 * Binds the 32-bit Windows compiler library dcc32280.dll through StdCall P/Invoke entries and
 * exposes them as overrides of Compiler. Most overrides hand their arguments to CompilerDelegates
 * unchanged, except that strings are first turned into byte arrays by GetUTF8Bytes. Text results
 * come back through the shared byte buffers textBuffer and assemblyLocBuffer, using a call, grow,
 * call-again pattern, and are decoded as UTF-8. Symbols, scopes, units and types travel as opaque
 * IntPtr handles that only the library can interpret. Compiler state is an int handle made by
 * NewCompState and later passed to SetCompState and ClearCompState.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Elrevia.Delphi {
	/// <summary>
	/// This compiler is for 32-bit Windows architecture
	/// </summary>
	partial class Dcc32Compiler : Compiler {


		/// <summary>
		/// Looks up this instance's Platform in the static table. The Dictionary indexer throws
		/// KeyNotFoundException when no entry exists for that key, so an entry must be added before
		/// this property is read.
		/// </summary>
		public override UnitFreeHooker UnitFreeHooker {
			get { return hooker[Platform]; }
		}

		/// <summary>
		/// Shared by every Dcc32Compiler instance and keyed by platform string, so one hooker
		/// serves all compilers of the same platform.
		/// </summary>
		static Dictionary<string, UnitFreeHooker> hooker = new Dictionary<string, UnitFreeHooker>();

		/// <summary>
		/// Raw entry points of dcc32280.dll, each declared StdCall. Strings go in as byte arrays,
		/// so no CharSet conversion applies to them. Handles come back as IntPtr and mean something
		/// only to the library.
		/// </summary>
		protected class DccWin32Externs {

			// KibitzCompilerCmdLine are exported with Stdcall calling convention...
			[DllImport("dcc32280.dll", EntryPoint="KibitzCompilerCmdLine", CallingConvention=CallingConvention.StdCall)]
			public static extern void KibitzCompilerCmdLine(byte[] options, byte[] fileName,
				ref UnitNameFileNamePair unitFileNamePairs, byte[] stopSrc, int stopLine, int stopCol,
				char makeFlag, ref KibitzResult result);

			/// <summary>
			/// The two bool parameters use default marshaling, which sends each one as a 4-byte
			/// Win32 BOOL.
			/// </summary>
			[DllImport("dcc32280.dll", EntryPoint="CompilerGetUnitCmdLine", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr CompilerGetUnitCmdLine(byte[] options, byte[] fileName, byte[] unitName,
																bool performCompile, bool debugging);

			/// <summary>
			/// scope is a handle obtained earlier from the library, and flags are passed through as
			/// given.
			/// </summary>
			[DllImport("dcc32280.dll", EntryPoint="BrowserFindSymbol", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymbol(byte[] symbolName,
															IntPtr scope, FS_Flags flags);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetTypeCode", CallingConvention=CallingConvention.StdCall)]
			public static extern byte BrowserGetTypeCode(IntPtr sym);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetSymbolFlags", CallingConvention=CallingConvention.StdCall)]
			public static extern GSF_Flags BrowserGetSymbolFlags(IntPtr sym);

			/// <summary>
			/// An IntPtr array is blittable, so the marshaler pins it and the library writes
			/// handles straight into the caller's array. Its length is not passed, so the caller
			/// must size it before the call. The same holds for every LPArray entry below.
			/// </summary>
			[DllImport("dcc32280.dll", EntryPoint="BrowserGetSymbols", CallingConvention=CallingConvention.StdCall)]
			public static extern int BrowserGetSymbols(IntPtr root, SQ_Flags flags,
													   [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetOverloads", CallingConvention=CallingConvention.StdCall)]
			public static extern int BrowserGetOverloads(IntPtr scope, IntPtr symbol,
													   [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

			[DllImport("dcc32280.dll", EntryPoint="BrowserFindUnit", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindUnit(byte[] unitName);

			[DllImport("dcc32280.dll", EntryPoint="BrowserFindSymUnit", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymUnit(IntPtr unit, byte[] symbolName);

			/// <summary>
			/// The CodePos struct is returned by value, not through a pointer.
			/// </summary>
			[DllImport("dcc32280.dll", EntryPoint="BrowserFindDeclaration", CallingConvention=CallingConvention.StdCall)]
			public static extern CodePos BrowserFindDeclaration(IntPtr symbol,
																FD_Flags flags);

			/// <summary>
			/// The pointer stays the library's own: GetFileName reads the text and frees nothing.
			/// </summary>
			[DllImport("dcc32280.dll", EntryPoint="GetFileName", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr GetFileName(int index);

			[DllImport("dcc32280.dll", EntryPoint="BrowserFindSymNamespace", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymNamespace(byte[] namespaceName, byte[] symbolName);

			/// <summary>
			/// CharSet has no effect on the byte[] buffer. [In, Out] makes the library's writes
			/// visible in the caller's array. buffLen tells the library how much room there is, and
			/// the wrappers read the returned int as a byte count that may exceed buffLen.
			/// </summary>
			[DllImport("dcc32280.dll",
				EntryPoint = "BrowserGetSymbolTextBuff",
				CharSet = CharSet.Ansi,
				CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolTextBuff(IntPtr sym, [In, Out] byte[] buff, int buffLen, ST_Flags flags);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetTypeSymbol", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeSymbol(IntPtr sym);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetClassRef", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetClassRef(IntPtr sym);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetSymbolValue", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetSymbolValue(IntPtr sym);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetResultType", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultType(IntPtr sym);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetInheritedScope", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetInheritedScope(IntPtr sym);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetClassHelpers", CallingConvention=CallingConvention.StdCall)]
			public static extern int BrowserGetClassHelpers(IntPtr unit,
													   [MarshalAs(UnmanagedType.LPArray)] IntPtr[] helpers);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetClassTypeParams", CallingConvention=CallingConvention.StdCall)]
			public static extern int BrowserGetClassTypeParams(IntPtr symbol,
													   [MarshalAs(UnmanagedType.LPArray)] IntPtr[] typeParams);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetImplementedInterfaces", CallingConvention=CallingConvention.StdCall)]
			public static extern int BrowserGetImplementedInterfaces(IntPtr symbol,
													   [MarshalAs(UnmanagedType.LPArray)] IntPtr[] interfaces);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetHelpedType", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetHelpedType(IntPtr sym);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetDefaultProperty", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetObjType", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetArrayIndex", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);

			/// <summary>
			/// Both SetCompState and SetCompStateFast are declared, but the SetCompState override
			/// forwards to SetCompStateFast.
			/// </summary>
			[DllImport("dcc32280.dll", EntryPoint="SetCompState", CallingConvention=CallingConvention.StdCall)]
			public static extern void SetCompState(int compState);

			[DllImport("dcc32280.dll", EntryPoint="SetCompStateFast", CallingConvention=CallingConvention.StdCall)]
			public static extern void SetCompStateFast(int compState);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetUnitSymbol", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetUnitSymbol(IntPtr unit);

			[DllImport("dcc32280.dll", EntryPoint = "BrowserGetSymbolsFromUnit", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolsFromUnit(IntPtr unit,
												   [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symbols);

			/// <summary>
			/// Same buffer contract as BrowserGetSymbolTextBuff: the wrapper compares the int
			/// result with buffLen to decide whether to retry.
			/// </summary>
			[DllImport("dcc32280.dll",
				EntryPoint = "BrowserGetAssemblyLocation",
				CharSet = CharSet.Ansi,
				CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetAssemblyLocation(IntPtr unit, [In, Out] byte[] buff, int buffLen);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetPointedType", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetPointedType(IntPtr symbol);

			/// <summary>
			/// pkgName goes in as bytes and the contains list comes back as text in buff, under the
			/// same length contract.
			/// </summary>
			[DllImport("dcc32280.dll", EntryPoint="BrowserGetContainsList", CallingConvention=CallingConvention.StdCall)]
			public static extern int BrowserGetContainsList(byte[] pkgName, [In, Out] byte[] buff, int buffLen);

			/// <summary>
			/// Unlike the other buffer entries, buffLen comes before buff here, and the
			/// BrowserGetDefaultValue wrapper passes its arguments in that order.
			/// </summary>
			[DllImport("dcc32280.dll", EntryPoint="BrowserGetDefaultValue", CallingConvention=CallingConvention.StdCall)]
			public static extern int BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym, int buffLen,
					[In, Out] byte[] buff);

			/// <summary>
			/// Returns an int that the overrides treat as a compiler-state handle for SetCompState
			/// and ClearCompState.
			/// </summary>
			[DllImport("dcc32280.dll", EntryPoint = "NewCompState", CallingConvention = CallingConvention.StdCall)]
			public static extern int NewCompState();

			[DllImport("dcc32280.dll", EntryPoint = "ClearCompState", CallingConvention = CallingConvention.StdCall)]
			public static extern void ClearCompState(int compState);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetResultTypeType", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetGenInstTypeSymbol", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetTypeCodeType", CallingConvention=CallingConvention.StdCall)]
			public static extern byte BrowserGetTypeCodeType(IntPtr type);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetTypeFromSymbol", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetArrayOfSymFromType", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetArrayOfSym", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetArrayOfType", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);

			[DllImport("dcc32280.dll", EntryPoint="BrowserGetArrayIndexSymFromType", CallingConvention=CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);

			[DllImport("dcc32280.dll", EntryPoint = "MakeSureUnitIsLinked", CallingConvention = CallingConvention.StdCall)]
			public static extern void MakeSureUnitIsLinked(IntPtr unit);
		}

		/// <summary>
		/// Creates a compiler state in the library and returns its handle unchanged.
		/// </summary>
		public override int NewCompState() {
			return CompilerDelegates.NewCompState();
		}

		public override void ClearCompState(int compState) {
			CompilerDelegates.ClearCompState(compState);
		}

		public override IntPtr BrowserGetUnitSymbol(IntPtr unit) {
			return CompilerDelegates.BrowserGetUnitSymbol(unit);
		}

		public override int BrowserGetSymbolsFromUnit(IntPtr unit, IntPtr[] symbols) {
			return CompilerDelegates.BrowserGetSymbolsFromUnit(unit, symbols);
		}

		/// <summary>
		/// Fills assemblyLocBuffer and decodes its first len bytes as UTF-8. Say the buffer holds
		/// 256 bytes and the library reports 300: ValidateAssemblyLocBuffer(300) runs, the library
		/// is called again, and the second result gives the byte count to decode. A result of zero
		/// or less gives an empty string.
		/// </summary>
		public override string BrowserGetAssemblyLocation(IntPtr unit) {
			int len = 0;
			// Called with zero so the buffer check runs before assemblyLocBuffer.Length is read
			// for the first call.
			ValidateAssemblyLocBuffer(len);
			len = CompilerDelegates.BrowserGetAssemblyLocation(unit, assemblyLocBuffer, assemblyLocBuffer.Length);
			if (len > 0) {
				// A result above the buffer length means the text did not fit. The buffer is
				// checked for that length, the library is asked again, and the second result
				// replaces len.
				if (len > assemblyLocBuffer.Length) {
					ValidateAssemblyLocBuffer(len);
					len = CompilerDelegates.BrowserGetAssemblyLocation(unit, assemblyLocBuffer, assemblyLocBuffer.Length);
				}
				return System.Text.Encoding.UTF8.GetString(assemblyLocBuffer, 0, len);
			} else
				return "";
		}

		/// <summary>
		/// The base member is named for a pointer, while the library entry asks for the pointed
		/// type. The handle passes through unchanged.
		/// </summary>
		public override IntPtr BrowserGetPointerTo(IntPtr sym) {
			return CompilerDelegates.BrowserGetPointedType(sym);
		}

		/// <summary>
		/// Converts pkgName once and reuses the same bytes for both calls. The result is read into
		/// the shared textBuffer, and an empty string is returned when the library reports no text.
		/// </summary>
		public override string BrowserGetContainsList(string pkgName) {

			int chars = 0;
			byte[] pkgNameBytes = GetUTF8Bytes(pkgName);
			ValidateTextBuffer(chars);
			chars = CompilerDelegates.BrowserGetContainsList(pkgNameBytes, textBuffer, textBuffer.Length);
			if (chars > 0) {
				if (chars > textBuffer.Length) {
					ValidateTextBuffer(chars);
					chars = CompilerDelegates.BrowserGetContainsList(pkgNameBytes, textBuffer, textBuffer.Length);
				}
				return System.Text.Encoding.UTF8.GetString(textBuffer, 0, chars);
			} else
				return "";

		}

		/// <summary>
		/// Same grow-and-retry read as BrowserGetSymbolTextBuff, but a result of zero or less
		/// returns null rather than an empty string. Callers must therefore test for null.
		/// </summary>
		public override string BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym) {
			int len = 0;
			ValidateTextBuffer(len);
			// buffLen is passed before the buffer, matching the extern's parameter order.
			len = CompilerDelegates.BrowserGetDefaultValue(procSym, parSym, textBuffer.Length, textBuffer);
			if (len > 0) {
				if (len > textBuffer.Length) {
					ValidateTextBuffer(len);
					len = CompilerDelegates.BrowserGetDefaultValue(procSym, parSym, textBuffer.Length, textBuffer);
				}
				return System.Text.Encoding.UTF8.GetString(textBuffer, 0, len);
			} else
				return null;
		}

		/// <summary>
		/// Forwards to SetCompStateFast, not to the SetCompState entry.
		/// </summary>
		public override void SetCompState(int compState) {
			CompilerDelegates.SetCompStateFast(compState);
		}

		/// <summary>
		/// Each of the three strings is converted by GetUTF8Bytes. performCompile and debugging go
		/// through as given.
		/// </summary>
		public override IntPtr CompilerGetUnit(string options, string fileName, string unitName,
											   bool performCompile, bool debugging) {
			return CompilerDelegates.CompilerGetUnitCmdLine(
				GetUTF8Bytes(options),
				GetUTF8Bytes(fileName),
				GetUTF8Bytes(unitName),
				performCompile, debugging);
		}

		/// <summary>
		/// Looks up symbolName within scope. Only the name is converted; scope and flags pass
		/// through unchanged.
		/// </summary>
		public override IntPtr FindSymFromScope(string symbolName, IntPtr scope, FS_Flags flags) {
			return CompilerDelegates.BrowserFindSymbol(GetUTF8Bytes(symbolName), scope, flags);
		}

		public override byte GetTypeCodeFromSym(IntPtr sym) {
			return CompilerDelegates.BrowserGetTypeCode(sym);
		}

		public override GSF_Flags GetSymbolFlags(IntPtr sym) {
			return CompilerDelegates.BrowserGetSymbolFlags(sym);
		}

		/// <summary>
		/// The library receives no length, so symList must already be large enough for what it
		/// writes.
		/// </summary>
		public override int GetSymbolsFromRoot(IntPtr root, SQ_Flags flags, IntPtr[] symList) {
			return CompilerDelegates.BrowserGetSymbols(root, flags, symList);
		}

		public override int BrowserGetOverloads(IntPtr scope, IntPtr symbol, IntPtr[] symList) {
			return CompilerDelegates.BrowserGetOverloads(scope, symbol, symList);
		}

		public override IntPtr BrowserFindSymUnit(IntPtr unit, string symbolName) {
			return CompilerDelegates.BrowserFindSymUnit(unit, GetUTF8Bytes(symbolName));
		}

		public override CodePos BrowserFindDeclaration(IntPtr symbol, FD_Flags flags) {
			return CompilerDelegates.BrowserFindDeclaration(symbol, flags);
		}

		/// <summary>
		/// PtrToStringAnsi copies the text up to its terminating zero into a new managed string. It
		/// returns null if the library hands back IntPtr.Zero.
		/// </summary>
		public override string GetFileName(int index) {
			return Marshal.PtrToStringAnsi(CompilerDelegates.GetFileName(index));
		}

		/// <summary>
		/// Both names are converted separately before the lookup.
		/// </summary>
		public override IntPtr BrowserFindSymNamespace(string namespaceName, string symbolName) {
			return
				CompilerDelegates.BrowserFindSymNamespace(GetUTF8Bytes(namespaceName), GetUTF8Bytes(symbolName));
		}

		/// <summary>
		/// Reads symbol text into textBuffer, which BrowserGetContainsList and
		/// BrowserGetDefaultValue also use. Calls on one instance must not overlap, but the
		/// returned string is its own copy. A reported length of 40 that fits is decoded at once. A
		/// length larger than textBuffer.Length calls ValidateTextBuffer with that length, then
		/// repeats the call.
		/// </summary>
		public override string BrowserGetSymbolTextBuff(IntPtr sym, ST_Flags flags) {
			int chars = 0;
			ValidateTextBuffer(chars);
			chars = CompilerDelegates.BrowserGetSymbolTextBuff(sym, textBuffer, textBuffer.Length, flags);
			if (chars > 0) {
				if (chars > textBuffer.Length) {
					ValidateTextBuffer(chars);
					chars = CompilerDelegates.BrowserGetSymbolTextBuff(sym, textBuffer, textBuffer.Length, flags);
				}
				return System.Text.Encoding.UTF8.GetString(textBuffer, 0, chars);
			} else
				return "";
		}

		public override IntPtr BrowserGetTypeSymbol(IntPtr sym) {
			return CompilerDelegates.BrowserGetTypeSymbol(sym);
		}

		public override IntPtr BrowserGetClassRef(IntPtr sym) {
			return CompilerDelegates.BrowserGetClassRef(sym);
		}

		public override IntPtr BrowserGetSymbolValue(IntPtr sym) {
			return CompilerDelegates.BrowserGetSymbolValue(sym);
		}

		public override IntPtr BrowserGetResultType(IntPtr sym) {
			return CompilerDelegates.BrowserGetResultType(sym);
		}

		public override IntPtr BrowserGetInheritedScope(IntPtr sym) {
			return CompilerDelegates.BrowserGetInheritedScope(sym);
		}

		public override int BrowserGetClassHelpers(IntPtr unit, IntPtr[] helpers) {
			return CompilerDelegates.BrowserGetClassHelpers(unit, helpers);
		}

		public override int BrowserGetClassTypeParams(IntPtr symbol, IntPtr[] typeParams) {
			return CompilerDelegates.BrowserGetClassTypeParams(symbol, typeParams);
		}

		public override int BrowserGetImplementedInterfaces(IntPtr symbol, IntPtr[] interfaces) {
			return CompilerDelegates.BrowserGetImplementedInterfaces(symbol, interfaces);
		}

		/// <summary>
		/// A zero handle short-circuits to IntPtr.Zero without calling the library.
		/// </summary>
		public override IntPtr GetHelpedTypeFromSym(IntPtr sym) {
			if (sym == IntPtr.Zero)
				return IntPtr.Zero;

			return CompilerDelegates.BrowserGetHelpedType(sym);
		}

		public override IntPtr BrowserGetDefaultProperty(IntPtr obj) {
			return CompilerDelegates.BrowserGetDefaultProperty(obj);
		}

		public override IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags) {
			return CompilerDelegates.BrowserGetObjType(sym, flags);
		}

		public override IntPtr BrowserGetArrayIndex(IntPtr sym) {
			return CompilerDelegates.BrowserGetArrayIndex(sym);
		}

		public override IntPtr BrowserGetResultTypeType(IntPtr sym) {
			return CompilerDelegates.BrowserGetResultTypeType(sym);
		}

		public override IntPtr BrowserGetGenInstTypeSymbol(IntPtr type) {
			return CompilerDelegates.BrowserGetGenInstTypeSymbol(type);
		}

		public override byte BrowserGetTypeCodeType(IntPtr type) {
			return CompilerDelegates.BrowserGetTypeCodeType(type);
		}

		public override IntPtr GetTypeFromSymbol(IntPtr sym) {
			return CompilerDelegates.BrowserGetTypeFromSymbol(sym);
		}

		public override IntPtr GetArrayOfSymFromType(IntPtr type) {
			return CompilerDelegates.BrowserGetArrayOfSymFromType(type);
		}

		/// <summary>
		/// As in GetHelpedTypeFromSym, a zero handle returns IntPtr.Zero before the library is
		/// reached.
		/// </summary>
		public override IntPtr GetArrayOfSym(IntPtr sym) {
			if (sym == IntPtr.Zero)
				return IntPtr.Zero;

			return CompilerDelegates.BrowserGetArrayOfSym(sym);
		}

		/// <summary>
		/// Same zero-handle guard as GetArrayOfSym.
		/// </summary>
		public override IntPtr GetArrayOfType(IntPtr sym) {
			if (sym == IntPtr.Zero)
				return IntPtr.Zero;

			return CompilerDelegates.BrowserGetArrayOfType(sym);
		}

		public override IntPtr GetArrayIndexSymFromType(IntPtr type) {
			return CompilerDelegates.BrowserGetArrayIndexSymFromType(type);
		}

		/// <summary>
		/// Passes the unit handle to the library. The library returns nothing, so the override gets
		/// no result to report.
		/// </summary>
		public override void MakeSureUnitIsLinked(IntPtr unit) {
			CompilerDelegates.MakeSureUnitIsLinked(unit);
		}

	}
}
