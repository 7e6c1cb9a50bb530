/*
 * Declares two parallel sets of platform-invoke bindings, nested in Dcc32Compiler, that call into
 * two separate native libraries using the stdcall convention. Each nested class binds the same
 * entry-point names with the same signatures, so code inside Dcc32Compiler or its subclasses can
 * send a call to one library or the other just by choosing the class. Strings and buffers cross as
 * byte arrays, and native objects come back as opaque IntPtr values that are passed back into
 * other functions of the same class. The managed side holds no state, so any value returned, such
 * as the int from NewCompState, must be kept by the caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Delphi
{
	#region Compiler

	internal partial class Dcc32Compiler : global::Elrevia.Delphi.Compiler
	{
		/// <summary>
		/// Binds every member to dcciosarm64280.dll. The library is loaded on the first call to any
		/// member, not when the class is loaded, so a missing file surfaces as DllNotFoundException
		/// at that first call and a missing export as EntryPointNotFoundException. Handles from
		/// this library belong to it and should not be passed to DcciOS32Externs, which loads a
		/// separate library.
		/// </summary>
		protected class DcciOSARM64Externs
		{
			/// <summary>
			/// Both ref structs are passed by pointer, so the native side can write through them
			/// and the caller sees the updated KibitzResult once the call returns. The char
			/// makeFlag is marshaled under the default ANSI character set as a single byte. The
			/// arguments must stay in exactly this order, because the callee reads them by
			/// position.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void KibitzCompilerCmdLine(byte [] options, byte [] fileName, ref UnitNameFileNamePair unitFileNamePairs,
				byte [] stopSrc, int stopLine, int stopCol, char makeFlag, ref KibitzResult result);
			/// <summary>
			/// The two bool parameters are marshaled as 4-byte Win32 BOOL values by default. The
			/// returned IntPtr is raw, so converting it to text is left to the caller.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr CompilerGetUnitCmdLine(byte [] options, byte [] fileName, byte [] unitName, bool performCompile, bool debugging);
			/// <summary>
			/// A byte[] argument arrives as a pointer to its first element with no length. Any
			/// terminator the native side reads up to must therefore already be in the array. The
			/// returned handle is opaque and is fed back to the other Browser functions of this
			/// same class.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymbol(byte[] symbolName, IntPtr scope, FS_Flags flags);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern byte BrowserGetTypeCode(IntPtr sym);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern GSF_Flags BrowserGetSymbolFlags(IntPtr sym);
			/// <summary>
			/// With LPArray and no SizeParamIndex, only a pointer to symList is passed, so the
			/// native side cannot learn its length and the caller must allocate it large enough.
			/// Because IntPtr is blittable, the array is pinned rather than copied, so entries the
			/// native side writes are visible without an Out attribute. The int result is the
			/// native return value, unchanged.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbols(IntPtr root, SQ_Flags flags,
				[MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);
			/// <summary>
			/// Uses the same array rule as BrowserGetSymbols: the caller sizes the IntPtr array,
			/// only its address is passed, and it is filled in place.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetOverloads(IntPtr scope, IntPtr symbol,
				[MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindUnit(byte [] unitName);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymUnit(IntPtr unit, byte [] symbolName);
			/// <summary>
			/// CodePos is returned by value, so its managed layout must match the native struct
			/// field for field, or the fields are read back shifted.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern CodePos BrowserFindDeclaration(IntPtr symbol, FD_Flags flags);
			/// <summary>
			/// The pointer stays the library's own: GetFileName reads the text and frees nothing.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr GetFileName(int index);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymNamespace(byte[] namespaceName, byte[] symbolName);
			/// <summary>
			/// buffLen travels separately because the array's own length is not passed. It must not
			/// exceed buff.Length, or the native side may write past the array. With [In, Out], the
			/// bytes written are visible to the caller after the call. The CharSet setting leaves
			/// byte arrays as raw bytes, so decoding the text is up to the caller.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolTextBuff(IntPtr sym, [In, Out] byte[] buff,
				int buffLen, ST_Flags flags);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeSymbol(IntPtr sym);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetClassRef(IntPtr sym);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetSymbolValue(IntPtr sym);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultType(IntPtr sym);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetInheritedScope(IntPtr sym);
			/// <summary>
			/// Returns into a caller-supplied IntPtr array by the same pointer-only rule. The
			/// type-parameter and interface lists below work the same way.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetClassHelpers(IntPtr unit,
				[MarshalAs(UnmanagedType.LPArray)] IntPtr[] helpers);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetClassTypeParams(IntPtr symbol,
				[MarshalAs(UnmanagedType.LPArray)] IntPtr[] typeParams);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetImplementedInterfaces(IntPtr symbol,
				[MarshalAs(UnmanagedType.LPArray)] IntPtr[] interfaces);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetHelpedType(IntPtr sym);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);

			/// <summary>
			/// SetCompState and SetCompStateFast take the same int type that NewCompState returns
			/// and ClearCompState takes. The binding keeps no record of which values are live.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompState(int compState);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompStateFast(int compState);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetUnitSymbol(IntPtr unit);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolsFromUnit(IntPtr unit,
				[MarshalAs(UnmanagedType.LPArray)] IntPtr[] symbols);
			/// <summary>
			/// Follows the same buffer rule as BrowserGetSymbolTextBuff: buffLen is the only size
			/// the native side sees.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetAssemblyLocation(IntPtr unit,
				[In, Out] byte[] buff, int buffLen);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetPointedType(IntPtr symbol);

			/// <summary>
			/// The package name goes in as a bare byte pointer, while the output buffer is bounded
			/// only by buffLen.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetContainsList(byte[] pkgName, [In, Out] byte[] buff, int buffLen);
			/// <summary>
			/// Here buffLen comes before buff, unlike the other buffer functions. The order must
			/// match the native export exactly, because swapping the two would pass a length where
			/// a pointer is expected.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym, int buffLen, [In, Out] byte[] buff);
			/// <summary>
			/// The returned int is the only record of the new value on the managed side. It is the
			/// value SetCompState, SetCompStateFast and ClearCompState accept.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int NewCompState();
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void ClearCompState(int compState);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern byte BrowserGetTypeCodeType(IntPtr type);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);
			/// <summary>
			/// Takes a unit handle of the same IntPtr kind that BrowserFindUnit returns, and hands
			/// nothing back to the caller.
			/// </summary>
			[DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void MakeSureUnitIsLinked(IntPtr unit);
		}

		/// <summary>
		/// Mirrors DcciOSARM64Externs member for member but binds to dccios32280.dll, so each class
		/// loads and resolves its own library on first use. Any signature change in one class has
		/// to be made in the other. Otherwise, callers that switch between the two get calls whose
		/// arguments no longer line up.
		/// </summary>
		protected class DcciOS32Externs
		{
			/// <summary>
			/// Matches the ARM64 declaration: the ref structs go by pointer, the char goes as one
			/// ANSI byte, and the argument order is fixed.
			/// </summary>
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void KibitzCompilerCmdLine(byte [] options, byte [] fileName, ref UnitNameFileNamePair unitFileNamePairs,
				byte [] stopSrc, int stopLine, int stopCol, char makeFlag, ref KibitzResult result);
			/// <summary>
			/// The bool parameters again cross as 4-byte BOOL values, and the IntPtr result is left
			/// raw for the caller.
			/// </summary>
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr CompilerGetUnitCmdLine(byte [] options, byte [] fileName, byte [] unitName, bool performCompile, bool debugging);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymbol(byte[] symbolName, IntPtr scope, FS_Flags flags);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern byte BrowserGetTypeCode(IntPtr sym);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern GSF_Flags BrowserGetSymbolFlags(IntPtr sym);
			/// <summary>
			/// The caller must size symList, since only its address reaches the native side. The
			/// pinned array is filled in place.
			/// </summary>
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbols(IntPtr root, SQ_Flags flags,
				[MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetOverloads(IntPtr scope, IntPtr symbol,
				[MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindUnit(byte [] unitName);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymUnit(IntPtr unit, byte [] symbolName);
			/// <summary>
			/// As in the ARM64 class, CodePos must keep the native struct layout, because it is
			/// returned by value.
			/// </summary>
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern CodePos BrowserFindDeclaration(IntPtr symbol, FD_Flags flags);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr GetFileName(int index);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymNamespace(byte[] namespaceName, byte[] symbolName);
			/// <summary>
			/// buffLen must not exceed buff.Length, since the native side sees no other size for
			/// the buffer.
			/// </summary>
			[DllImport("dccios32280.dll", CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolTextBuff(IntPtr sym, [In, Out] byte[] buff,
				int buffLen, ST_Flags flags);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeSymbol(IntPtr sym);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetClassRef(IntPtr sym);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetSymbolValue(IntPtr sym);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultType(IntPtr sym);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetInheritedScope(IntPtr sym);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetClassHelpers(IntPtr unit,
				[MarshalAs(UnmanagedType.LPArray)] IntPtr[] helpers);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetClassTypeParams(IntPtr symbol,
				[MarshalAs(UnmanagedType.LPArray)] IntPtr[] typeParams);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetImplementedInterfaces(IntPtr symbol,
				[MarshalAs(UnmanagedType.LPArray)] IntPtr[] interfaces);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetHelpedType(IntPtr sym);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);

			/// <summary>
			/// Takes an int of the kind NewCompState in this class returns. Values from the ARM64
			/// library belong to a different library.
			/// </summary>
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompState(int compState);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompStateFast(int compState);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetUnitSymbol(IntPtr unit);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolsFromUnit(IntPtr unit, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symbols);
			/// <summary>
			/// Uses the same rule as the other buffer calls: buffLen alone bounds what the native
			/// side may write into buff.
			/// </summary>
			[DllImport("dccios32280.dll", CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetAssemblyLocation(IntPtr unit, [In, Out] byte[] buff, int buffLen);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetPointedType(IntPtr symbol);

			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetContainsList(byte[] pkgName, [In, Out] byte[] buff, int buffLen);
			/// <summary>
			/// Keeps buffLen before buff, matching the ARM64 declaration and the native argument
			/// order.
			/// </summary>
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym, int buffLen, [In, Out] byte[] buff);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int NewCompState();
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void ClearCompState(int compState);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern byte BrowserGetTypeCodeType(IntPtr type);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);
			/// <summary>
			/// An entry point missing from dccios32280.dll fails only when this member is first
			/// called, not when the class loads.
			/// </summary>
			[DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void MakeSureUnitIsLinked(IntPtr unit);
		}
	}

	#endregion
}
