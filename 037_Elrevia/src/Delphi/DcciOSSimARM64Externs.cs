/*
 * Declares static extern entry points into the native library dcciossimarm64280.dll, with the same
 * names and signatures as the Android ARM class. The two classes hold no state, and each call
 * reaches only its own library, so handles from one library should not be passed to the other.
 * Each method is bound by its own name with StdCall and resolved at its first call, which is also
 * when a missing library or export throws. Opaque IntPtr handles for units, symbols and types
 * chain from call to call. The int compilation-state value passes from NewCompState to the set and
 * clear calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
	internal partial class Dcc32Compiler
	{
		protected class DcciOSSimARM64Externs
		{
			/// <summary>
			/// makeFlag marshals as a single ANSI byte, because the DllImport keeps the default
			/// Ansi CharSet. unitFileNamePairs and result go by pointer, and changes the library
			/// makes to result come back into the caller's variable.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void KibitzCompilerCmdLine( Byte[] options, Byte[] fileName, ref UnitNameFileNamePair unitFileNamePairs, 
				Byte[] stopSrc, Int32 stopLine, Int32 stopCol, Char makeFlag, ref KibitzResult result);

			/// <summary>
			/// performCompile and debugging each cross as a four-byte BOOL of 1 or 0, the default
			/// marshaling for Boolean.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr CompilerGetUnitCmdLine( Byte[] options, Byte[] fileName, Byte[] unitName, Boolean performCompile, Boolean debugging);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymbol( Byte[] symbolName, IntPtr scope, FS_Flags flags);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Byte BrowserGetTypeCode( IntPtr sym);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern GSF_Flags BrowserGetSymbolFlags( IntPtr sym);

			/// <summary>
			/// The library receives only the start address of symList and no element count. The
			/// caller must allocate enough slots beforehand, because nothing here bounds how many
			/// the library writes. Since the array is pinned, written handles show up in the
			/// caller's array.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Int32 BrowserGetSymbols( IntPtr root, SQ_Flags flags, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] IntPtr[] symList);

			/// <summary>
			/// Like BrowserGetSymbols, this fills a caller-sized IntPtr array. It takes both the
			/// scope and the symbol handle for the lookup.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Int32 BrowserGetOverloads( IntPtr scope, IntPtr symbol, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] IntPtr[] symList);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindUnit( Byte[] unitName);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymUnit( IntPtr unit, Byte[] symbolName);

			/// <summary>
			/// The CodePos struct comes back by value, so its field order and sizes must mirror the
			/// library's return type.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern CodePos BrowserFindDeclaration( IntPtr symbol, FD_Flags flags);

			/// <summary>
			/// The pointer stays the library's own: GetFileName reads the text and frees nothing.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr GetFileName( Int32 index);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymNamespace( Byte[] namespaceName, Byte[] symbolName);

			/// <summary>
			/// Give buffLen as the real length of buff. [In, Out] copies the bytes the library
			/// writes back into the managed array after the call.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern Int32 BrowserGetSymbolTextBuff( IntPtr sym, [In, Out] Byte[] buff, Int32 buffLen, ST_Flags flags);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeSymbol( IntPtr sym);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetClassRef( IntPtr sym);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetSymbolValue( IntPtr sym);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultType( IntPtr sym);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetInheritedScope( IntPtr sym);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Int32 BrowserGetClassHelpers( IntPtr unit, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] IntPtr[] helpers);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Int32 BrowserGetClassTypeParams( IntPtr symbol, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] IntPtr[] typeParams);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Int32 BrowserGetImplementedInterfaces( IntPtr symbol, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] IntPtr[] interfaces);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetHelpedType( IntPtr sym);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);

			/// <summary>
			/// SetCompState and SetCompStateFast both take the int that NewCompState returns.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompState(int compState);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompStateFast(int compState);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetUnitSymbol( IntPtr unit);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolsFromUnit(IntPtr unit, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] IntPtr[] symbols);

			/// <summary>
			/// Same buffer, then length, pattern as BrowserGetSymbolTextBuff: the caller allocates
			/// the bytes and reads them back after the call.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int  BrowserGetAssemblyLocation( IntPtr unit,
				[In, Out] Byte[] buff, int buffLen)	;

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetPointedType( IntPtr symbol);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int  BrowserGetContainsList( Byte[] pkgName,
				[In, Out] Byte[] buff, int buffLen)	;

			/// <summary>
			/// buffLen precedes buff here, unlike the other buffer calls in this class, so a call
			/// written by copying BrowserGetSymbolTextBuff would swap a pointer and a count.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetDefaultValue( IntPtr procSym, IntPtr parSym, int buffLen,
				[In, Out] Byte[] buff);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int NewCompState();

			/// <summary>
			/// This takes the same int value from NewCompState that SetCompState receives.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void ClearCompState(int compState);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
          public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);

			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Byte BrowserGetTypeCodeType(IntPtr type);

			/// <summary>
			/// Returns a handle that the type-based helpers below, such as
			/// BrowserGetArrayOfSymFromType, take as input.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);

		    [ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);

	        [ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);

	        [ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);
      
	        [ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);

			/// <summary>
			/// The parameter is a unit handle, such as BrowserFindUnit returns.
			/// </summary>
			[ DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void MakeSureUnitIsLinked(IntPtr unit);
		}
	}
}
