/*
 * Declares static extern entry points into the native library dccaarm280.dll, which the enclosing
 * compiler class calls for command-line compiles and symbol browsing. Each method is bound by its
 * own name with the StdCall convention and resolved at its first call. A missing library or export
 * therefore fails at that first call, with DllNotFoundException or EntryPointNotFoundException,
 * not when the class loads. Symbols, units, scopes and types cross as opaque IntPtr handles that
 * one call returns and another takes, so lookups chain, for example BrowserFindUnit feeding
 * BrowserFindSymUnit or BrowserGetSymbolsFromUnit. Names go in as Byte[], so the caller does the
 * text encoding.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
	internal partial class Dcc32Compiler
	{
		
		protected class DccAndroidARMExterns
		{
			/// <summary>
			/// With no CharSet given, DllImport defaults to Ansi, so makeFlag reaches the library
			/// as a one-byte character, not a two-byte UTF-16 one. Both ref parameters pass
			/// pointers, and anything the library writes into result is copied back into the
			/// caller's variable.
			/// </summary>
			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void KibitzCompilerCmdLine( Byte[] options, Byte[] fileName, ref UnitNameFileNamePair unitFileNamePairs, 
				Byte[] stopSrc, Int32 stopLine, Int32 stopCol, Char makeFlag, ref KibitzResult result);

			/// <summary>
			/// By default each Boolean marshals as a four-byte Win32 BOOL, so true and false arrive
			/// as the ints 1 and 0.
			/// </summary>
			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr CompilerGetUnitCmdLine( Byte[] options, Byte[] fileName, Byte[] unitName, Boolean performCompile, Boolean debugging);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymbol( Byte[] symbolName, IntPtr scope, FS_Flags flags);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Byte BrowserGetTypeCode( IntPtr sym);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern GSF_Flags BrowserGetSymbolFlags( IntPtr sym);

			/// <summary>
			/// LPArray marshaling hands the library only a pointer to the first element, with no
			/// length, so the caller must size symList for everything the library may write.
			/// Because IntPtr is blittable, the array is pinned rather than copied, so entries
			/// written natively are visible without an Out attribute. The same holds for each
			/// IntPtr[] parameter below.
			/// </summary>
			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Int32 BrowserGetSymbols( IntPtr root, SQ_Flags flags, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] IntPtr[] symList);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Int32 BrowserGetOverloads( IntPtr scope, IntPtr symbol, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] IntPtr[] symList);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindUnit( Byte[] unitName);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymUnit( IntPtr unit, Byte[] symbolName);

			/// <summary>
			/// CodePos is returned by value, so its managed layout must match the native one field
			/// for field, or the values read back are shifted.
			/// </summary>
			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern CodePos BrowserFindDeclaration( IntPtr symbol, FD_Flags flags);

			/// <summary>
			/// The pointer stays the library's own: GetFileName reads the text and frees nothing.
			/// </summary>
			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr GetFileName( Int32 index);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserFindSymNamespace( Byte[] namespaceName, Byte[] symbolName);

			/// <summary>
			/// buffLen states the capacity of buff in bytes; [In, Out] returns the bytes the
			/// library fills into the managed array.
			/// </summary>
			[ DllImport("dccaarm280.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern Int32 BrowserGetSymbolTextBuff( IntPtr sym, [In, Out] Byte[] buff, Int32 buffLen, ST_Flags flags);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeSymbol( IntPtr sym);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetClassRef( IntPtr sym);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetSymbolValue( IntPtr sym);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultType( IntPtr sym);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetInheritedScope( IntPtr sym);

			/// <summary>
			/// The first argument is a unit handle, as from BrowserFindUnit, not a symbol handle.
			/// </summary>
			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Int32 BrowserGetClassHelpers( IntPtr unit, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] IntPtr[] helpers);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Int32 BrowserGetClassTypeParams( IntPtr symbol, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] IntPtr[] typeParams);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Int32 BrowserGetImplementedInterfaces( IntPtr symbol, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] IntPtr[] interfaces);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetHelpedType( IntPtr sym);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompState(int compState);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void SetCompStateFast(int compState);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetUnitSymbol( IntPtr unit);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetSymbolsFromUnit(IntPtr unit, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] IntPtr[] symbols);

			/// <summary>
			/// This follows the same buffer-then-length order as BrowserGetSymbolTextBuff.
			/// </summary>
			[ DllImport("dccaarm280.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
			public static extern int  BrowserGetAssemblyLocation( IntPtr unit,
				[In, Out] Byte[] buff, int buffLen)	;

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetPointedType( IntPtr symbol);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int  BrowserGetContainsList( Byte[] pkgName,
				[In, Out] Byte[] buff, int buffLen)	;

			/// <summary>
			/// The length comes before the buffer here, the reverse of BrowserGetSymbolTextBuff and
			/// BrowserGetAssemblyLocation. Arguments must therefore follow this declared order, or
			/// the library gets a pointer where it expects a count.
			/// </summary>
			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int BrowserGetDefaultValue( IntPtr procSym, IntPtr parSym, int buffLen,
				[In, Out] Byte[] buff);

			/// <summary>
			/// No other member here yields the int that SetCompState, SetCompStateFast and
			/// ClearCompState take, so this is the shown source of values for those three calls.
			/// </summary>
			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern int NewCompState();

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void ClearCompState(int compState);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
          public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);

			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern Byte BrowserGetTypeCodeType(IntPtr type);

			/// <summary>
			/// The array helpers below take either a symbol handle or a type handle, as their
			/// parameters are named. A result from one of these calls can therefore be passed to
			/// the helper that expects that kind.
			/// </summary>
			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);

		    [ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);

	        [ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);

	        [ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);
      
	        [ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);

			/// <summary>
			/// This takes a unit handle of the same kind that BrowserFindUnit returns and
			/// BrowserGetUnitSymbol takes.
			/// </summary>
			[ DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall)]
			public static extern void MakeSureUnitIsLinked(IntPtr unit);
		}
	}
}
