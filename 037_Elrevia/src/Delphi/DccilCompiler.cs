/*
 * Binds the abstract Compiler surface to exports of dccil280.dll: the nested Externs class
 * declares the stdcall P/Invoke entry points, and each override either forwards its arguments to
 * one of them or adapts them. String inputs go through GetUTF8Bytes before they cross into native
 * code. Text results come back through shared byte buffers, read with a call, a size check and one
 * retry, then decoded as UTF-8. Symbol, unit, scope and type values travel as opaque IntPtr
 * handles that are handed back into later browser calls unchanged. One static UnitFreeHooker is
 * created by the first constructor call and shared by every instance.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi {
	internal class DccilCompiler : Compiler {
		/// <summary>
		/// Every entry point uses StdCall and takes names as byte arrays rather than string, so the
		/// managed side chooses the encoding; IntPtr[] parameters marked LPArray are passed as a
		/// pointer to the first element of an array the caller allocates.
		/// </summary>
		protected class Externs
		{
			/// <summary>
			/// The two structs are passed by reference, so native code can read the unit and file
			/// pair through a pointer and write its outcome back into the caller's KibitzResult.
			/// </summary>
			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void 				KibitzCompilerCmdLine(byte[] options, byte[] filename, ref Compiler.UnitNameFileNamePair unitFileNamePairs,
				byte[] stopSrc, int stopLine, int stopCol, char makeFlag, ref Compiler.KibitzResult result);


			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			CompilerGetUnitCmdLine(byte[] options, byte[] fileName,
				byte[] unitName, bool performCompile, bool debugging);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserFindSymbol(byte[] symbolName, IntPtr scope, Compiler.FS_Flags flags);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern byte 				BrowserGetTypeCode(IntPtr sym);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Compiler.GSF_Flags BrowserGetSymbolFlags(IntPtr sym);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int				BrowserGetSymbols(IntPtr root, Compiler.SQ_Flags flags,
													[MarshalAs(UnmanagedType.LPArray)]
													IntPtr[] symList);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int				BrowserGetOverloads(IntPtr scope, IntPtr symbol,
													[MarshalAs(UnmanagedType.LPArray)]
													IntPtr[] symList);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserFindUnit(byte[] unitName);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserFindSymUnit(IntPtr unit, byte[] symbolName);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Compiler.CodePos	BrowserFindDeclaration(IntPtr symbol, Compiler.FD_Flags flags);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr				GetFileName(int index);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserFindSymNamespace(byte[] namespaceName, byte[] symbolName);

			/// <summary>
			/// [In, Out] makes the marshaler copy what native code writes into buff back to the
			/// managed array; the int result is the length that BrowserGetSymbolTextBuff compares
			/// against the buffer size.
			/// </summary>
			[DllImport("dccil280.dll", CharSet= System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolTextBuff(IntPtr sym,  [In, Out] byte[]  buff, int buffLen,
				Compiler.ST_Flags flags);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserGetTypeSymbol(IntPtr sym);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserGetClassRef(IntPtr sym);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserGetSymbolValue(IntPtr sym);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserGetResultType(IntPtr sym);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserGetInheritedScope(IntPtr sym);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int				BrowserGetClassHelpers(IntPtr unit,
													[MarshalAs(UnmanagedType.LPArray)]
													IntPtr[] helpers);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int				BrowserGetClassTypeParams(IntPtr symbol,
													[MarshalAs(UnmanagedType.LPArray)]
													IntPtr[] typeParams);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int				BrowserGetImplementedInterfaces(IntPtr symbol,
													[MarshalAs(UnmanagedType.LPArray)]
													IntPtr[] interfaces);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserGetHelpedType(IntPtr sym);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr				BrowserGetDefaultProperty(IntPtr obj);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr				BrowserGetObjType(IntPtr sym, Compiler.OT_Flags flags);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr				BrowserGetArrayIndex(IntPtr sym);

			/// <summary>
			/// The override named SetCompState routes to SetCompStateFast below, not to this entry
			/// point.
			/// </summary>
			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public extern static void				SetCompState(int compState);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public extern static void				SetCompStateFast(int compState);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr				BrowserGetUnitSymbol(IntPtr unit);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int				BrowserGetSymbolsFromUnit(IntPtr unit,
													[MarshalAs(UnmanagedType.LPArray)]
													IntPtr[] symbols);

			[DllImport("dccil280.dll", CharSet= System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetAssemblyLocation(IntPtr unit, [In, Out] byte[]  buff, int buffLen);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserGetPointedType(IntPtr symbol);

			[DllImport("dccil280.dll", CharSet= System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int				BrowserGetContainsList(byte[] pkgName, [In, Out] byte[]  buff, int buffLen);

			/// <summary>
			/// The length comes before the buffer here, unlike the other text getters, and the
			/// BrowserGetDefaultValue override passes its arguments in this order.
			/// </summary>
			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int				BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym, int buffLen, [In, Out] byte[]  buff);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int				NewCompState();

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void				ClearCompState(int compState);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr				BrowserGetResultTypeType(IntPtr sym);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr				BrowserGetGenInstTypeSymbol(IntPtr type);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern byte 				BrowserGetTypeCodeType(IntPtr type);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserGetTypeFromSymbol(IntPtr sym);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserGetArrayOfSymFromType(IntPtr type);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserGetArrayOfSym(IntPtr sym);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserGetArrayOfType(IntPtr sym);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr 			BrowserGetArrayIndexSymFromType(IntPtr type);

			[DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void				MakeSureUnitIsLinked(IntPtr unit);
		}

		/// <summary>
		/// Because hooker is static, only the first instance creates it and later instances reuse
		/// the same object.
		/// </summary>
		public DccilCompiler() {
			if (hooker == null) {
				hooker = new ExternUnitFreeHooker(true, "");
			}
		}

		/// <summary>
		/// Shared by all DccilCompiler instances and exposed through the UnitFreeHooker property;
		/// it stays null until a constructor has run.
		/// </summary>
		private static UnitFreeHooker hooker = null;
		public override UnitFreeHooker UnitFreeHooker {
			get {
				return hooker;
			}
		}

		public override String Platform {
			get {
				return "";
			}
		}

		public override int NewCompState() {
			return Externs.NewCompState();
		}

		public override void ClearCompState(int compState) {
			Externs.ClearCompState(compState);
		}

		public override IntPtr BrowserGetUnitSymbol(IntPtr unit) {
			return Externs.BrowserGetUnitSymbol(unit);
		}

		public override int BrowserGetSymbolsFromUnit(IntPtr unit, IntPtr[] symbols) {
			return Externs.BrowserGetSymbolsFromUnit(unit, symbols);
		}

		/// <summary>
		/// Calls ValidateAssemblyLocBuffer with 0 so assemblyLocBuffer is ready before its Length
		/// is read, then asks native code for the location. If the reported length exceeds the
		/// buffer, for example 300 against 256, it calls ValidateAssemblyLocBuffer(300) and repeats
		/// the native call. A length of zero or less yields the empty string.
		/// </summary>
		public override String BrowserGetAssemblyLocation(IntPtr unit) {
			int    length = 0;
			ValidateAssemblyLocBuffer(length);
			length = Externs.BrowserGetAssemblyLocation(unit, assemblyLocBuffer, assemblyLocBuffer.Length);
			if (length > 0) {
				if (length > assemblyLocBuffer.Length) {
					ValidateAssemblyLocBuffer(length);
					length = Externs.BrowserGetAssemblyLocation(unit, assemblyLocBuffer, assemblyLocBuffer.Length);
				}
				// Only the first length bytes are decoded, and after a retry length is the value
				// from the second call.
				return System.Text.Encoding.UTF8.GetString(assemblyLocBuffer, 0,length);
			} else {
				return "";
			}
		}

		public override IntPtr BrowserGetPointerTo(IntPtr sym) {
			return Externs.BrowserGetPointedType(sym);
		}

		/// <summary>
		/// Uses the same size check and retry as BrowserGetSymbolTextBuff but fills the shared
		/// textBuffer; the package name is converted once and reused for both native calls.
		/// </summary>
		public override String BrowserGetContainsList(string pkgName)
		{
			int    length = 0;
			byte[] pkgNameBytes = GetUTF8Bytes(pkgName);
			ValidateTextBuffer(length);
			length = Externs.BrowserGetContainsList(pkgNameBytes, textBuffer, textBuffer.Length);
			if (length > 0) {
				if (length > textBuffer.Length) {
					ValidateTextBuffer(length);
					length = Externs.BrowserGetContainsList(pkgNameBytes, textBuffer, textBuffer.Length);
				}
				return System.Text.Encoding.UTF8.GetString(textBuffer, 0,length);
			} else {
				return "";
			}
		}

		/// <summary>
		/// Fills textBuffer with the same single retry as the other text getters, but returns null
		/// instead of the empty string when native code reports no bytes, so callers must check for
		/// null.
		/// </summary>
		public override string BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym) {
			int length = 0;
			ValidateTextBuffer(length);
			length = Externs.BrowserGetDefaultValue(procSym, parSym, textBuffer.Length, textBuffer);
			if (length > 0) {
				if (length > textBuffer.Length) {
					ValidateTextBuffer(length);
					length = Externs.BrowserGetDefaultValue(procSym, parSym, textBuffer.Length, textBuffer);
				}
				return System.Text.Encoding.UTF8.GetString(textBuffer, 0,length);
			} else {
				return null;
			}
		}

		/// <summary>
		/// Forwards to the native SetCompStateFast export; the SetCompState extern is not used by
		/// this override.
		/// </summary>
		public override void SetCompState(int compState)
		{
			Externs.SetCompStateFast(compState);
		}

		/// <summary>
		/// All three strings are converted to UTF-8 bytes before the call, and the two flags pass
		/// through as default-marshaled bools, sent as four-byte Win32 BOOL values.
		/// </summary>
		public override IntPtr CompilerGetUnit(String options, String fileName, String unitName, bool performCompile, bool debugging) {
			return Externs.CompilerGetUnitCmdLine(GetUTF8Bytes(options), GetUTF8Bytes(fileName), GetUTF8Bytes(unitName), performCompile, debugging);
		}

		public override IntPtr FindSymFromScope(String symbolName, IntPtr scope, Compiler.FS_Flags flags) {
			return Externs.BrowserFindSymbol(GetUTF8Bytes(symbolName), scope, flags);
		}

		public override byte GetTypeCodeFromSym(IntPtr sym) {
			return Externs.BrowserGetTypeCode(sym);
		}

		public override Compiler.GSF_Flags GetSymbolFlags(IntPtr sym) {
			return Externs.BrowserGetSymbolFlags(sym);
		}

		public override int GetSymbolsFromRoot(IntPtr root, Compiler.SQ_Flags flags, IntPtr[] symList) {
			return Externs.BrowserGetSymbols(root, flags, symList);
		}

		public override int BrowserGetOverloads(IntPtr scope, IntPtr symbol, IntPtr[] symList) {
			return Externs.BrowserGetOverloads(scope, symbol, symList);
		}

		public override IntPtr BrowserFindSymUnit(IntPtr unit, String symbolName) {
			return Externs.BrowserFindSymUnit(unit, GetUTF8Bytes(symbolName));
		}

		public override Compiler.CodePos BrowserFindDeclaration(IntPtr symbol, Compiler.FD_Flags flags) {
			return Externs.BrowserFindDeclaration(symbol, flags);
		}

		/// <summary>
		/// Decodes the native pointer as an ANSI string rather than UTF-8; Marshal.PtrToStringAnsi
		/// returns null when the pointer is IntPtr.Zero.
		/// </summary>
		public override String GetFileName(int index) {
			return Marshal.PtrToStringAnsi(Externs.GetFileName(index));
		}

		public override IntPtr BrowserFindSymNamespace(String namespaceName, String symbolName) {
			return Externs.BrowserFindSymNamespace(GetUTF8Bytes(namespaceName), GetUTF8Bytes(symbolName));
		}

		/// <summary>
		/// Reads the symbol's text into textBuffer and compares the returned length with the
		/// buffer. For example, with a 256-byte buffer and a reported length of 300, it calls
		/// ValidateTextBuffer(300), repeats the native call and decodes bytes 0 through length
		/// minus one as UTF-8. A result of zero or less gives the empty string. The string is
		/// decoded before returning, so a later call that reuses textBuffer leaves it unchanged.
		/// </summary>
		public override String BrowserGetSymbolTextBuff(IntPtr sym, Compiler.ST_Flags flags) {
			int    length = 0;
			ValidateTextBuffer(length);
			length = Externs.BrowserGetSymbolTextBuff(sym, textBuffer, textBuffer.Length, flags);
			if (length > 0) {
				if (length > textBuffer.Length) {
					ValidateTextBuffer(length);
					length = Externs.BrowserGetSymbolTextBuff(sym, textBuffer, textBuffer.Length, flags);
				}
				return System.Text.Encoding.UTF8.GetString(textBuffer, 0,length);
			} else {
				return "";
			}
		}

		public override IntPtr BrowserGetTypeSymbol(IntPtr sym) {
			return Externs.BrowserGetTypeSymbol(sym);
		}

		public override IntPtr BrowserGetClassRef(IntPtr sym) {
			return Externs.BrowserGetClassRef(sym);
		}

		public override IntPtr BrowserGetSymbolValue(IntPtr sym) {
			return Externs.BrowserGetSymbolValue(sym);
		}

		public override IntPtr BrowserGetResultType(IntPtr sym) {
			return Externs.BrowserGetResultType(sym);
		}

		public override IntPtr BrowserGetInheritedScope(IntPtr sym) {
			return Externs.BrowserGetInheritedScope(sym);
		}

		public override int BrowserGetClassHelpers(IntPtr unit, IntPtr[] helpers) {
			return Externs.BrowserGetClassHelpers(unit, helpers);
		}

		public override int BrowserGetClassTypeParams(IntPtr symbol, IntPtr[] typeParams) {
			return Externs.BrowserGetClassTypeParams(symbol, typeParams);
		}

		public override int BrowserGetImplementedInterfaces(IntPtr symbol, IntPtr[] interfaces) {
			return Externs.BrowserGetImplementedInterfaces(symbol, interfaces);
		}

		/// <summary>
		/// A zero handle returns IntPtr.Zero without calling native code; most other forwarders
		/// here pass a zero handle straight through.
		/// </summary>
		public override IntPtr GetHelpedTypeFromSym(IntPtr sym) {
			if (sym != IntPtr.Zero) {
				return Externs.BrowserGetHelpedType(sym);
			} else {
				return IntPtr.Zero;
			}
		}

		public override IntPtr BrowserGetDefaultProperty(IntPtr obj) {
			return Externs.BrowserGetDefaultProperty(obj);
		}

		public override IntPtr BrowserGetObjType(IntPtr sym, Compiler.OT_Flags flags) {
			return Externs.BrowserGetObjType(sym, flags);
		}

		public override IntPtr BrowserGetArrayIndex(IntPtr sym) {
			return Externs.BrowserGetArrayIndex(sym);
		}

		public override IntPtr BrowserGetResultTypeType(IntPtr sym) {
			return Externs.BrowserGetResultTypeType(sym);
		}

		public override IntPtr BrowserGetGenInstTypeSymbol(IntPtr type) {
			return Externs.BrowserGetGenInstTypeSymbol(type);
		}

		public override byte BrowserGetTypeCodeType(IntPtr type) {
			return Externs.BrowserGetTypeCodeType(type);
		}

		public override IntPtr GetTypeFromSymbol(IntPtr sym) {
			return Externs.BrowserGetTypeFromSymbol(sym);
		}

		public override IntPtr GetArrayOfSymFromType(IntPtr type) {
			return Externs.BrowserGetArrayOfSymFromType(type);
		}

		/// <summary>
		/// Same guard as GetHelpedTypeFromSym: a zero symbol short-circuits to IntPtr.Zero before
		/// any native call.
		/// </summary>
		public override IntPtr GetArrayOfSym(IntPtr sym) {
			if (sym != IntPtr.Zero) {
				return Externs.BrowserGetArrayOfSym(sym);
			} else {
				return IntPtr.Zero;
			}
		}

		/// <summary>
		/// Guards a zero handle the same way, returning IntPtr.Zero without calling
		/// BrowserGetArrayOfType.
		/// </summary>
		public override IntPtr GetArrayOfType(IntPtr sym) {
			if (sym != IntPtr.Zero) {
				return Externs.BrowserGetArrayOfType(sym);
			} else {
				return IntPtr.Zero;
			}
		}

		/// <summary>
		/// Unlike GetArrayOfSym and GetArrayOfType, this passes a zero handle to native code
		/// unchecked.
		/// </summary>
		public override IntPtr GetArrayIndexSymFromType(IntPtr type) {
			return Externs.BrowserGetArrayIndexSymFromType(type);
		}

		/// <summary>
		/// Forwards the unit handle as is; any effect comes from the native export alone.
		/// </summary>
		public override void MakeSureUnitIsLinked(IntPtr unit) {
			Externs.MakeSureUnitIsLinked(unit);
		}
	}
}
