/*
 * Declares two sets of P/Invoke entry points into native compiler libraries, nested inside the
 * compiler class so that only Dcc32Compiler and types derived from it can reach them. The first
 * set binds to the ARM32 library and the second to the ARM64 library. The two sets declare the
 * same methods with the same signatures, so a caller picks the target library simply by choosing
 * which nested class to call through. Neither class holds any fields. Any handle, state number or
 * buffer passed between calls is kept and sized by the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
	internal partial class Dcc32Compiler : Compiler
	{
		/// <summary>
		/// Holds only static externs bound to the ARM32 library. The runtime loads the library on
		/// the first call made through this class, not when the class is first used. A missing
		/// library raises DllNotFoundException on that first call, and a missing export raises
		/// EntryPointNotFoundException. No EntryPoint is given, so each export is looked up by the
		/// method's own name, and renaming a method breaks the binding. In KibitzCompilerCmdLine,
		/// the two ref structs are passed as pointers, so native writes into KibitzResult reach the
		/// caller's variable. The char makeFlag goes out as a single ANSI byte.
		/// </summary>
		protected class DccLinuxARM32Externs
		{
			// library functions:

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void KibitzCompilerCmdLine(byte[] options, byte[] fileName, ref UnitNameFileNamePair unitFileNamePairs, byte[] stopSrc, int stopLine, int stopCol, char makeFlag, ref KibitzResult result);

			/// <summary>
			/// Each bool is marshaled by default as a 4-byte Win32 BOOL, not as one byte. The
			/// IntPtr result is handed back untouched: the marshaler neither copies nor frees what
			/// it points to, so reading it is up to the caller.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr CompilerGetUnitCmdLine(byte[] options, byte[] fileName, byte[] unitName, bool performCompile, bool debugging);

			/// <summary>
			/// Name arguments are raw byte arrays, pinned or copied as they are. The marshaler
			/// appends no terminator, so whatever end marker the library needs must already be in
			/// the array. FS_Flags is marshaled as its underlying integer type, so that type's
			/// width must match the native parameter.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymbol(byte[] symbolName, IntPtr scope, FS_Flags flags);

			/// <summary>
			/// The type code comes back as one byte. Wider native values would be cut off, so this
			/// declaration and the library must agree on the width.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern byte BrowserGetTypeCode(IntPtr sym);

			/// <summary>
			/// An enum return value is read with the width of its underlying type. If GSF_Flags
			/// changes its base type, the value read from the library changes with it.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern GSF_Flags BrowserGetSymbolFlags(IntPtr sym);

			/// <summary>
			/// The IntPtr array is passed as a pointer to its first element and carries no length.
			/// The only bound on how much the library writes is the size the caller allocated, so
			/// the array must already be large enough.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbols(IntPtr root, SQ_Flags flags, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

			/// <summary>
			/// Works like BrowserGetSymbols. The caller-allocated array is the only bound on how
			/// many overload handles the library can store.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetOverloads(IntPtr scope, IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindUnit(byte[] unitName);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymUnit(IntPtr unit, byte[] symbolName);

			/// <summary>
			/// CodePos is returned by value. Its managed layout must match the native struct field
			/// for field, or every field after the first mismatch is read from the wrong place.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern CodePos BrowserFindDeclaration(IntPtr symbol, FD_Flags flags);

			/// <summary>
			/// The pointer stays the library's own: GetFileName reads the text and frees nothing.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr GetFileName(int index);

			/// <summary>
			/// Both names are byte arrays that pass straight through, as in BrowserFindSymbol. The
			/// returned handle is opaque to managed code.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymNamespace(byte[] namespaceName, byte[] symbolName);

			/// <summary>
			/// CharSet affects only string and char parameters, and this signature has none, so the
			/// buffer travels as raw bytes either way. [In, Out] makes the marshaler copy the
			/// library's writes back into the array. buffLen is a separate argument, so the caller
			/// must keep it no larger than buff.Length.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolTextBuff(IntPtr sym, [In, Out] byte[] buff, int buffLen, ST_Flags flags);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeSymbol(IntPtr sym);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetClassRef(IntPtr sym);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetSymbolValue(IntPtr sym);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultType(IntPtr sym);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetInheritedScope(IntPtr sym);

			/// <summary>
			/// The first argument is a unit handle, like the ones BrowserFindUnit returns. The
			/// helpers array follows the same unbounded LPArray rule as BrowserGetSymbols.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetClassHelpers(IntPtr unit, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] helpers);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetClassTypeParams(IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] typeParams);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetImplementedInterfaces(IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] interfaces);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetHelpedType(IntPtr sym);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);

			/// <summary>
			/// Takes the int value that NewCompState returns. SetCompStateFast has the same
			/// signature, and callers tell the two apart only by name.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompState(int compState);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompStateFast(int compState);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetUnitSymbol(IntPtr unit);

			/// <summary>
			/// Fills a caller-sized handle array from a unit handle, with no length passed. Sizing
			/// works as in BrowserGetSymbols.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolsFromUnit(IntPtr unit, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symbols);

			/// <summary>
			/// Uses the same buffer pattern as BrowserGetSymbolTextBuff: [In, Out] copies the text
			/// back, and buffLen is trusted as the capacity.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetAssemblyLocation(IntPtr unit, [In, Out] byte[] buff, int buffLen);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetPointedType(IntPtr symbol);

			/// <summary>
			/// Only buff is marked [In, Out]. pkgName is an in-only byte array, so any change the
			/// library makes to it need not reach the caller.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetContainsList(byte[] pkgName, [In, Out] byte[] buff, int buffLen);

			/// <summary>
			/// Here the length comes before the buffer, unlike the other buffer calls. The argument
			/// order in this declaration has to match the native export exactly, because the
			/// marshaler maps arguments by position.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym, int buffLen, [In, Out] byte[] buff);

			/// <summary>
			/// Returns a plain int that SetCompState, SetCompStateFast and ClearCompState all take
			/// back. These classes store none of these values, so whoever creates one keeps it
			/// until it is cleared.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int NewCompState();

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void ClearCompState(int compState);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern byte BrowserGetTypeCodeType(IntPtr type);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);

			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);

			/// <summary>
			/// Returns nothing, so the managed side gets no result to check after the call.
			/// </summary>
			[DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void MakeSureUnitIsLinked(IntPtr unit);
		}

		/// <summary>
		/// Mirrors the ARM32 class member by member and differs only in the library name. A
		/// signature change in one class has to be copied to the other, or the two targets will
		/// marshal the same call differently. Each library loads on its own on first use, so one
		/// can work while the other is absent.
		/// </summary>
		protected class DccLinuxARM64Externs
		{
			// library functions:

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void KibitzCompilerCmdLine(byte[] options, byte[] fileName, ref UnitNameFileNamePair unitFileNamePairs, byte[] stopSrc, int stopLine, int stopCol, char makeFlag, ref KibitzResult result);

			/// <summary>
			/// Has the same 4-byte bool marshaling and raw IntPtr result as the ARM32
			/// CompilerGetUnitCmdLine.
			/// </summary>
			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr CompilerGetUnitCmdLine(byte[] options, byte[] fileName, byte[] unitName, bool performCompile, bool debugging);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymbol(byte[] symbolName, IntPtr scope, FS_Flags flags);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern byte BrowserGetTypeCode(IntPtr sym);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern GSF_Flags BrowserGetSymbolFlags(IntPtr sym);

			/// <summary>
			/// Takes a caller-allocated array with no length, as in the ARM32 version. Pointers are
			/// 8 bytes on a 64-bit process, so the array's byte size grows with the process width,
			/// not with this declaration.
			/// </summary>
			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbols(IntPtr root, SQ_Flags flags, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetOverloads(IntPtr scope, IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindUnit(byte[] unitName);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymUnit(IntPtr unit, byte[] symbolName);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern CodePos BrowserFindDeclaration(IntPtr symbol, FD_Flags flags);

			/// <summary>
			/// The pointer stays the library's own: GetFileName reads the text and frees nothing.
			/// </summary>
			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr GetFileName(int index);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymNamespace(byte[] namespaceName, byte[] symbolName);

			/// <summary>
			/// Has the same [In, Out] copy-back behavior and caller-trusted buffLen as the ARM32
			/// version. CharSet again has no effect on a byte array.
			/// </summary>
			[DllImport("dcclinuxarm64280.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolTextBuff(IntPtr sym, [In, Out] byte[] buff, int buffLen, ST_Flags flags);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeSymbol(IntPtr sym);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetClassRef(IntPtr sym);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetSymbolValue(IntPtr sym);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultType(IntPtr sym);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetInheritedScope(IntPtr sym);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetClassHelpers(IntPtr unit, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] helpers);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetClassTypeParams(IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] typeParams);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetImplementedInterfaces(IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] interfaces);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetHelpedType(IntPtr sym);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompState(int compState);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompStateFast(int compState);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetUnitSymbol(IntPtr unit);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolsFromUnit(IntPtr unit, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symbols);

			[DllImport("dcclinuxarm64280.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetAssemblyLocation(IntPtr unit, [In, Out] byte[] buff, int buffLen);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetPointedType(IntPtr symbol);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetContainsList(byte[] pkgName, [In, Out] byte[] buff, int buffLen);

			/// <summary>
			/// Keeps the buffLen-before-buff order of its ARM32 twin. Reordering it in only one
			/// class would send the two libraries different arguments.
			/// </summary>
			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym, int buffLen, [In, Out] byte[] buff);

			/// <summary>
			/// Returns an int state value that is independent of the ARM32 library's values, since
			/// the two libraries keep separate native state. A value from one class should go back
			/// only to that same class.
			/// </summary>
			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int NewCompState();

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void ClearCompState(int compState);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern byte BrowserGetTypeCodeType(IntPtr type);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);

			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);

			/// <summary>
			/// Returns nothing, like the ARM32 version, so there is no status for the caller to
			/// read.
			/// </summary>
			[DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void MakeSureUnitIsLinked(IntPtr unit);
		}
	}
}
