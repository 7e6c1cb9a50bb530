/*
 * Declares the native entry points of one compiler back end, plus a managed route to them through
 * delegates. DccAndroidARM64Externs maps each export of the native library named in its DllImport
 * attributes to a static extern method. That library is loaded on the first call, not when the
 * class is first touched. Each private delegate type below repeats one extern signature, so an
 * extern method group can be assigned to the like-named field of CompilerDelegates. Those fields
 * are static, so every Dcc32Compiler instance and thread shares them. They stay null until
 * assigned, and invoking one before that throws NullReferenceException.
 */
using System;
using Elrevia.Studio.ToolsAPI;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Delphi
{
	/// <summary>
	/// DCC compiler implementation.
	/// </summary>
	internal partial class Dcc32Compiler : Compiler
	{
		/// <summary>
		/// This class holds the externals that are to be used by the Android ARM64 compiler.
		/// </summary>
		protected class DccAndroidARM64Externs
		{
			/// <summary>
			/// Both ref arguments travel as pointers, so the native side can read the unit/file
			/// pair and write its findings into result. No CharSet is given and the C# default is
			/// Ansi, so makeFlag marshals as a single ANSI byte. Each byte[] argument passes a
			/// pointer to the array's first byte, so the caller must already have encoded any text.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void KibitzCompilerCmdLine(byte[] options, byte[] fileName, ref UnitNameFileNamePair unitFileNamePairs, byte[] stopSrc, int stopLine, int stopCol, char makeFlag, ref KibitzResult result);

			/// <summary>
			/// By default the two bool arguments marshal as four-byte Win32 BOOL values, not single
			/// bytes. The returned IntPtr is a raw native address, and turning it into text is left
			/// to the caller.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr CompilerGetUnitCmdLine(byte[] options, byte[] fileName, byte[] unitName, bool performCompile, bool debugging);

			/// <summary>
			/// No EntryPoint is set, so each export is resolved by the method's own name. A missing
			/// library raises DllNotFoundException and a missing export raises
			/// EntryPointNotFoundException, both at the first call of that method. The returned
			/// symbol handle is opaque to managed code; the other Browser imports accept such
			/// handles as IntPtr.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymbol(byte[] symbolName, IntPtr scope, FS_Flags flags);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern byte BrowserGetTypeCode(IntPtr sym);

			/// <summary>
			/// The enum's underlying type decides how many bytes of the native return value are
			/// read, so it has to match the native return size.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern GSF_Flags BrowserGetSymbolFlags(IntPtr sym);

			/// <summary>
			/// LPArray passes a pointer to the first element of symList and sends no length, so
			/// nothing here tells the native side how large the array is. IntPtr is blittable, so
			/// the runtime pins the array and the native writes land directly in it.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbols(IntPtr root, SQ_Flags flags, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

			/// <summary>
			/// This follows the same array contract as BrowserGetSymbols: overload handles are
			/// written into symList, and no size is passed alongside it.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetOverloads(IntPtr scope, IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

			/// <summary>
			/// unitName goes across as raw bytes. The returned handle is of the kind taken by the
			/// IntPtr unit parameters of BrowserFindSymUnit, BrowserGetUnitSymbol and the other
			/// unit calls.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindUnit(byte[] unitName);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymUnit(IntPtr unit, byte[] symbolName);

			/// <summary>
			/// CodePos is returned by value, so its managed layout has to match the native
			/// structure field for field.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern CodePos BrowserFindDeclaration(IntPtr symbol, FD_Flags flags);

			/// <summary>
			/// The pointer stays the library's own: GetFileName reads the text and frees nothing.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr GetFileName(int index);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymNamespace(byte[] namespaceName, byte[] symbolName);

			/// <summary>
			/// The caller allocates buff and states its size in buffLen. The array is pinned and
			/// filled in place, and the bytes come back undecoded, so building a string from them
			/// happens after the call.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
			public static extern int BrowserGetSymbolTextBuff(IntPtr sym, [In, Out] byte[] buff, int buffLen, ST_Flags flags);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeSymbol(IntPtr sym);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetClassRef(IntPtr sym);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetSymbolValue(IntPtr sym);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultType(IntPtr sym);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetInheritedScope(IntPtr sym);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetClassHelpers(IntPtr unit, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] helpers);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetClassTypeParams(IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] typeParams);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetImplementedInterfaces(IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] interfaces);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetHelpedType(IntPtr sym);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompState(int compState);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompStateFast(int compState);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetUnitSymbol(IntPtr unit);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolsFromUnit(IntPtr unit, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symbols);

			/// <summary>
			/// This uses the same caller-allocated buffer pattern as BrowserGetSymbolTextBuff, with
			/// the unit handle choosing what is written.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
			public static extern int BrowserGetAssemblyLocation(IntPtr unit, [In, Out] byte[] buff, int buffLen);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetPointedType(IntPtr symbol);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetContainsList(byte[] pkgName, [In, Out] byte[] buff, int buffLen);

			/// <summary>
			/// Unlike the other buffer imports, buffLen comes before buff here.
			/// delBrowserGetDefaultValue keeps the same order, which keeps the method group
			/// assignable to it.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym, int buffLen, [In, Out] byte[] buff);

			/// <summary>
			/// This is the only import with no arguments. Its int result has the same type that
			/// SetCompState, SetCompStateFast and ClearCompState accept.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int NewCompState();

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void ClearCompState(int compState);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern byte BrowserGetTypeCodeType(IntPtr type);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);

			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);

			/// <summary>
			/// With a void return, no success or failure from the native call reaches managed code
			/// through this signature.
			/// </summary>
			[DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void MakeSureUnitIsLinked(IntPtr unit);
		}

		/// <summary>
		/// This struct holds only static fields, so its instances carry no data and all state lives
		/// on the type itself. Each field starts null and is typed by the matching del delegate
		/// declared below.
		/// </summary>
		private struct CompilerDelegates
		{
			/// <summary>
			/// When a field holds an extern method group, the call still goes through that import's
			/// DllImport marshalling. The delegate adds one managed indirection on top of it.
			/// </summary>
			static public delKibitzCompilerCmdLine KibitzCompilerCmdLine;
			static public delCompilerGetUnitCmdLine CompilerGetUnitCmdLine;
			static public delBrowserFindSymbol BrowserFindSymbol;
			static public delBrowserGetTypeCode BrowserGetTypeCode;
			static public delBrowserGetSymbolFlags BrowserGetSymbolFlags;
			static public delBrowserGetSymbols BrowserGetSymbols;
			static public delBrowserGetOverloads BrowserGetOverloads;
			static public delBrowserFindUnit BrowserFindUnit;
			static public delBrowserFindSymUnit BrowserFindSymUnit;
			static public delBrowserFindDeclaration BrowserFindDeclaration;
			static public delGetFileName GetFileName;
			static public delBrowserFindSymNamespace BrowserFindSymNamespace;
			static public delBrowserGetSymbolTextBuff BrowserGetSymbolTextBuff;
			static public delBrowserGetTypeSymbol BrowserGetTypeSymbol;
			static public delBrowserGetClassRef BrowserGetClassRef;
			static public delBrowserGetSymbolValue BrowserGetSymbolValue;
			static public delBrowserGetResultType BrowserGetResultType;
			static public delBrowserGetInheritedScope BrowserGetInheritedScope;
			static public delBrowserGetClassHelpers BrowserGetClassHelpers;
			static public delBrowserGetClassTypeParams BrowserGetClassTypeParams;
			static public delBrowserGetImplementedInterfaces BrowserGetImplementedInterfaces;
			static public delBrowserGetHelpedType BrowserGetHelpedType;
			static public delBrowserGetDefaultProperty BrowserGetDefaultProperty;
			static public delBrowserGetObjType BrowserGetObjType;
			static public delBrowserGetArrayIndex BrowserGetArrayIndex;
			static public delSetCompState SetCompState;
			static public delSetCompStateFast SetCompStateFast;
			static public delBrowserGetUnitSymbol BrowserGetUnitSymbol;
			static public delBrowserGetSymbolsFromUnit BrowserGetSymbolsFromUnit;
			static public delBrowserGetAssemblyLocation BrowserGetAssemblyLocation;
			static public delBrowserGetPointedType BrowserGetPointedType;
			static public delBrowserGetContainsList BrowserGetContainsList;
			static public delBrowserGetDefaultValue BrowserGetDefaultValue;
			static public delNewCompState NewCompState;
			static public delClearCompState ClearCompState;
			static public delBrowserGetResultTypeType BrowserGetResultTypeType;
			static public delBrowserGetGenInstTypeSymbol BrowserGetGenInstTypeSymbol;
			static public delBrowserGetTypeCodeType BrowserGetTypeCodeType;
			static public delBrowserGetTypeFromSymbol BrowserGetTypeFromSymbol;
			static public delBrowserGetArrayOfSymFromType BrowserGetArrayOfSymFromType;
			static public delBrowserGetArrayOfSym BrowserGetArrayOfSym;
			static public delBrowserGetArrayOfType BrowserGetArrayOfType;
			static public delBrowserGetArrayIndexSymFromType BrowserGetArrayIndexSymFromType;
			static public delMakeSureUnitIsLinked MakeSureUnitIsLinked;
		}

		/// <summary>
		/// Each delegate type repeats one extern signature so the method group converts to it. If a
		/// signature here drifts from its import, the assignment to the CompilerDelegates field
		/// stops compiling.
		/// </summary>
		private delegate CodePos delBrowserFindDeclaration(IntPtr symbol, FD_Flags flags);
		private delegate IntPtr delBrowserFindSymNamespace(byte[] namespaceName, byte[] symbolName);
		private delegate IntPtr delBrowserFindSymUnit(IntPtr unit, byte[] symbolName);
		private delegate IntPtr delBrowserFindSymbol(byte[] symbolName, IntPtr scope, FS_Flags flags);
		private delegate IntPtr delBrowserFindUnit(byte[] unitName);
		private delegate IntPtr delBrowserGetArrayIndex(IntPtr sym);
		private delegate IntPtr delBrowserGetArrayIndexSymFromType(IntPtr type);
		private delegate IntPtr delBrowserGetArrayOfSym(IntPtr sym);
		private delegate IntPtr delBrowserGetArrayOfSymFromType(IntPtr type);
		private delegate IntPtr delBrowserGetArrayOfType(IntPtr sym);
		/// <summary>
		/// [In, Out] on a delegate parameter only matters when the delegate itself is marshaled to
		/// or from a native function pointer. A call through an extern method group uses the
		/// import's own attributes.
		/// </summary>
		private delegate int delBrowserGetAssemblyLocation(IntPtr unit, [In, Out] byte[] buff, int buffLen);
		/// <summary>
		/// These IntPtr[] parameters carry no MarshalAs, but arrays still marshal as C-style arrays
		/// by default in unmanaged calls. If the delegate is ever marshaled, they therefore match
		/// the LPArray imports.
		/// </summary>
		private delegate int delBrowserGetClassHelpers(IntPtr unit, IntPtr[] helpers);
		private delegate IntPtr delBrowserGetClassRef(IntPtr sym);
		private delegate int delBrowserGetClassTypeParams(IntPtr symbol, IntPtr[] typeParams);
		private delegate int delBrowserGetContainsList(byte[] pkgName, [In, Out] byte[] buff, int buffLen);
		private delegate IntPtr delBrowserGetDefaultProperty(IntPtr obj);
		private delegate int delBrowserGetDefaultValue(IntPtr procSym, IntPtr parSym, int buffLen, [In, Out] byte[] buff);
		private delegate IntPtr delBrowserGetGenInstTypeSymbol(IntPtr type);
		private delegate IntPtr delBrowserGetHelpedType(IntPtr sym);
		private delegate int delBrowserGetImplementedInterfaces(IntPtr symbol, IntPtr[] interfaces);
		private delegate IntPtr delBrowserGetInheritedScope(IntPtr sym);
		private delegate IntPtr delBrowserGetObjType(IntPtr sym, OT_Flags flags);
		private delegate int delBrowserGetOverloads(IntPtr scope, IntPtr symbol, IntPtr[] symList);
		private delegate IntPtr delBrowserGetPointedType(IntPtr symbol);
		private delegate IntPtr delBrowserGetResultType(IntPtr sym);
		private delegate IntPtr delBrowserGetResultTypeType(IntPtr sym);
		private delegate GSF_Flags delBrowserGetSymbolFlags(IntPtr sym);
		private delegate int delBrowserGetSymbolTextBuff(IntPtr sym, [In, Out] byte[] buff, int buffLen, ST_Flags flags);
		private delegate IntPtr delBrowserGetSymbolValue(IntPtr sym);
		private delegate int delBrowserGetSymbols(IntPtr root, SQ_Flags flags, IntPtr[] symList);
		private delegate int delBrowserGetSymbolsFromUnit(IntPtr unit, IntPtr[] symbols);
		private delegate byte delBrowserGetTypeCode(IntPtr sym);
		private delegate byte delBrowserGetTypeCodeType(IntPtr type);
		private delegate IntPtr delBrowserGetTypeFromSymbol(IntPtr sym);
		private delegate IntPtr delBrowserGetTypeSymbol(IntPtr sym);
		private delegate IntPtr delBrowserGetUnitSymbol(IntPtr unit);
		private delegate void delClearCompState(int compState);
		/// <summary>
		/// If this delegate crosses to native code, its bool parameters also marshal as four-byte
		/// BOOL values, which keeps it in line with the import.
		/// </summary>
		private delegate IntPtr delCompilerGetUnitCmdLine(byte[] options, byte[] fileName, byte[] unitName, bool performCompile, bool debugging);
		/// <summary>
		/// The return is the import's GetFileName pointer, read by GetFileName.
		/// </summary>
		private delegate IntPtr delGetFileName(int index);
		/// <summary>
		/// The delegate types carry no UnmanagedFunctionPointer attribute. If one is bound to a
		/// native function pointer, the platform default calling convention applies rather than an
		/// explicit StdCall as on the imports.
		/// </summary>
		private delegate void delKibitzCompilerCmdLine(byte[] options, byte[] fileName, ref UnitNameFileNamePair unitFileNamePairs, byte[] stopSrc, int stopLine, int stopCol, char makeFlag, ref KibitzResult result);
		private delegate void delMakeSureUnitIsLinked(IntPtr unit);
		/// <summary>
		/// The int this returns is the state value that the two delegates after it take as
		/// compState.
		/// </summary>
		private delegate int delNewCompState();
		private delegate void delSetCompState(int compState);
		private delegate void delSetCompStateFast(int compState);
	}
}
