/*
 * Declares two matching sets of P/Invoke entry points for Dcc32Compiler: one bound to
 * dccnx32280.dll and one to dccosx280.dll, with the same method names and signatures in each.
 * Every method is static extern and stdcall, so callers choose a class and call straight through
 * it. The runtime loads a library and resolves an entry point only when one of its methods is
 * first called, so a process that only uses one class never loads the other library. Text goes in
 * as byte arrays and comes back either in byte buffers the caller supplies or as raw IntPtr
 * values. Symbol lists come back in IntPtr arrays the caller allocates.
 */
using System;
using System.Runtime.InteropServices;
namespace Elrevia.Delphi
{
    internal partial class Dcc32Compiler : Compiler
    {
        /// <summary>
        /// Bound to dccnx32280.dll by name alone, so the normal library search path decides which
        /// file is loaded. A missing library or export shows up as DllNotFoundException or
        /// EntryPointNotFoundException at the first call, not when Dcc32Compiler is built.
        /// KibitzCompilerCmdLine below takes a char, which marshals as one ANSI byte under the
        /// default CharSet. It passes both structs by ref, so the native code gets their addresses
        /// and the caller sees whatever it writes into them.
        /// </summary>
        protected class DccNX32Externs
        {
            //----------------------------
            // dccnx32280 Imports

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern void KibitzCompilerCmdLine( byte[] options, byte[] fileName, ref UnitNameFileNamePair unitFileNamePairs,
                                                               byte[] stopSrc, int stopLine, int stopCol, char makeFlag, ref KibitzResult result );

            /// <summary>
            /// Both bool arguments marshal by default as four-byte Win32 BOOL values, 0 or 1, so
            /// the export must take 32-bit integers in those two slots. The returned IntPtr is
            /// handed back untouched; turning it into text is left to the caller.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr CompilerGetUnitCmdLine( byte[] options, byte[] fileName, byte[] unitName,
                                                                 bool performCompile, bool debugging );

            /// <summary>
            /// FS_Flags is marshaled as its underlying integer type, so that type's width has to
            /// match the export. Scope is passed through as a raw pointer with no managed check on
            /// it.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserFindSymbol( byte[] symbolName, IntPtr scope, FS_Flags flags );

            /// <summary>
            /// The result is a single byte; BrowserGetTypeCodeType further down returns a byte too
            /// but takes a parameter named type instead of sym.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern byte BrowserGetTypeCode( IntPtr sym );

            /// <summary>
            /// The returned integer is reinterpreted as GSF_Flags with no validation, so bits the
            /// enum does not name still come through.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern GSF_Flags BrowserGetSymbolFlags( IntPtr sym );

            /// <summary>
            /// The caller allocates symList. With LPArray the runtime passes only the address of
            /// its first element and no length, so the array must already be big enough for
            /// whatever the native side writes. IntPtr is blittable, so the array is pinned for the
            /// call and entries written natively land directly in it.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetSymbols( IntPtr root, SQ_Flags flags, [MarshalAs( UnmanagedType.LPArray )] IntPtr[] symList );

            /// <summary>
            /// Same array contract as BrowserGetSymbols: no length travels with symList, so sizing
            /// it is entirely the caller's job.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetOverloads( IntPtr scope, IntPtr symbol, [MarshalAs( UnmanagedType.LPArray )] IntPtr[] symList );

            /// <summary>
            /// unitName is passed as the address of the array's bytes with nothing appended. Any
            /// terminator the native code expects must already be inside the array.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserFindUnit( byte[] unitName );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserFindSymUnit( IntPtr unit, byte[] symbolName );

            /// <summary>
            /// CodePos comes back by value, so its managed layout must match the native struct
            /// field for field; one wrong field size shifts every field after it.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern CodePos BrowserFindDeclaration( IntPtr symbol, FD_Flags flags );

            /// <summary>
            /// The pointer stays the library's own: GetFileName reads the text and frees nothing.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr GetFileName( int index );

            /// <summary>
            /// Both names follow the same byte-array rule as BrowserFindUnit.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserFindSymNamespace( byte[] namespaceName, byte[] symbolName );

            /// <summary>
            /// Unlike the list calls, buffLen tells the native side how much room buff has, so it
            /// must not exceed buff.Length. [In, Out] makes the marshaler carry the filled bytes
            /// back into buff. CharSet.Ansi is the C# default, so it marshals exactly like the
            /// declarations without it.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall, CharSet=CharSet.Ansi )]
            public static extern int BrowserGetSymbolTextBuff( IntPtr sym, [In, Out] byte[] buff, int buffLen, ST_Flags flags );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetTypeSymbol( IntPtr sym );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetClassRef( IntPtr sym );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetSymbolValue( IntPtr sym );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetResultType( IntPtr sym );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetInheritedScope( IntPtr sym );

            /// <summary>
            /// helpers uses the same length-less array contract as BrowserGetSymbols, but it is
            /// keyed on a unit pointer rather than a symbol.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetClassHelpers( IntPtr unit, [MarshalAs( UnmanagedType.LPArray )] IntPtr[] helpers );

            /// <summary>
            /// typeParams is another caller-sized array with no length passed; the int result is
            /// the only value coming back besides what lands in the array.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetClassTypeParams( IntPtr symbol, [MarshalAs( UnmanagedType.LPArray )] IntPtr[] typeParams );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetImplementedInterfaces( IntPtr symbol, [MarshalAs( UnmanagedType.LPArray )] IntPtr[] interfaces );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetHelpedType( IntPtr sym );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetDefaultProperty( IntPtr obj );

            /// <summary>
            /// OT_Flags is marshaled as its underlying integer, like the other flag enums in this
            /// class.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetObjType( IntPtr sym, OT_Flags flags );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetArrayIndex( IntPtr sym );

            /// <summary>
            /// Takes the same int type that NewCompState returns; nothing here tracks which values
            /// are live, so the managed side treats it as a plain number.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern void SetCompState( int compState );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern void SetCompStateFast( int compState );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetUnitSymbol( IntPtr unit );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetSymbolsFromUnit( IntPtr unit, [MarshalAs( UnmanagedType.LPArray )] IntPtr[] symbols );

            /// <summary>
            /// Same buffer contract as BrowserGetSymbolTextBuff: buffLen bounds the writes and [In,
            /// Out] carries the bytes back.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall, CharSet=CharSet.Ansi )]
            public static extern int BrowserGetAssemblyLocation( IntPtr unit, [In, Out] byte[] buff, int buffLen );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetPointedType( IntPtr symbol );

            /// <summary>
            /// pkgName goes in as raw bytes, and the output buffer follows the same buffLen and
            /// [In, Out] contract as the other text calls.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetContainsList( byte[] pkgName, [In, Out] byte[] buff, int buffLen );

            /// <summary>
            /// The length comes before the buffer here, the reverse of the other buffer calls. It
            /// has to stay that way, because stdcall arguments are matched by position and swapping
            /// them would hand the native side a pointer as a length.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetDefaultValue( IntPtr procSym, IntPtr parSym, int buffLen, [In, Out] byte[] buff );

            /// <summary>
            /// Returns a plain int; ClearCompState, SetCompState and SetCompStateFast take the same
            /// int type.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int NewCompState();

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern void ClearCompState( int compState );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetResultTypeType( IntPtr sym );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetGenInstTypeSymbol( IntPtr type );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern byte BrowserGetTypeCodeType( IntPtr type );

            /// <summary>
            /// Symbols, units and types are all plain IntPtr here. Nothing at compile time stops a
            /// symbol pointer from being passed where a parameter is named type, as in the calls
            /// just below.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetTypeFromSymbol( IntPtr sym );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetArrayOfSymFromType( IntPtr type );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetArrayOfSym( IntPtr sym );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetArrayOfType( IntPtr sym );

            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetArrayIndexSymFromType( IntPtr type );

            /// <summary>
            /// Takes only a unit pointer and returns nothing, so this signature reports no result
            /// back to the caller.
            /// </summary>
            [DllImport( "dccnx32280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern void MakeSureUnitIsLinked( IntPtr unit );
        }

        /// <summary>
        /// Mirrors DccNX32Externs entry for entry and differs only in the library name, so the
        /// marshaling, buffer and array rules noted there hold here too. The two libraries load
        /// independently: calling into this class does not load dccnx32280.dll.
        /// </summary>
        protected class DccOsx32Externs
        {
            //----------------------------
            // dccosx280 Imports

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern void KibitzCompilerCmdLine( byte[] options, byte[] fileName, ref UnitNameFileNamePair unitFileNamePairs,
                                                               byte[] stopSrc, int stopLine, int stopCol, char makeFlag, ref KibitzResult result );

            /// <summary>
            /// The two bools marshal as four-byte BOOL values, as in the other class.
            /// </summary>
            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr CompilerGetUnitCmdLine( byte[] options, byte[] fileName, byte[] unitName,
                                                                 bool performCompile, bool debugging );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserFindSymbol( byte[] symbolName, IntPtr scope, FS_Flags flags );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern byte BrowserGetTypeCode( IntPtr sym );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern GSF_Flags BrowserGetSymbolFlags( IntPtr sym );

            /// <summary>
            /// symList must be preallocated large enough, since no length is passed to the native
            /// side.
            /// </summary>
            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetSymbols( IntPtr root, SQ_Flags flags, [MarshalAs( UnmanagedType.LPArray )] IntPtr[] symList );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetOverloads( IntPtr scope, IntPtr symbol, [MarshalAs( UnmanagedType.LPArray )] IntPtr[] symList );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserFindUnit( byte[] unitName );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserFindSymUnit( IntPtr unit, byte[] symbolName );

            /// <summary>
            /// CodePos is returned by value here too, so the same struct layout must suit both
            /// libraries.
            /// </summary>
            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern CodePos BrowserFindDeclaration( IntPtr symbol, FD_Flags flags );

            /// <summary>
            /// The pointer stays the library's own: GetFileName reads the text and frees nothing.
            /// </summary>
            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr GetFileName( int index );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserFindSymNamespace( byte[] namespaceName, byte[] symbolName );

            /// <summary>
            /// buffLen must not exceed buff.Length; [In, Out] carries the written bytes back.
            /// </summary>
            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall, CharSet=CharSet.Ansi )]
            public static extern int BrowserGetSymbolTextBuff( IntPtr sym, [In, Out] byte[] buff, int buffLen, ST_Flags flags );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetTypeSymbol( IntPtr sym );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetClassRef( IntPtr sym );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetSymbolValue( IntPtr sym );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetResultType( IntPtr sym );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetInheritedScope( IntPtr sym );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetClassHelpers( IntPtr unit, [MarshalAs( UnmanagedType.LPArray )] IntPtr[] helpers );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetClassTypeParams( IntPtr symbol, [MarshalAs( UnmanagedType.LPArray )] IntPtr[] typeParams );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetImplementedInterfaces( IntPtr symbol, [MarshalAs( UnmanagedType.LPArray )] IntPtr[] interfaces );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetHelpedType( IntPtr sym );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetDefaultProperty( IntPtr obj );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetObjType( IntPtr sym, OT_Flags flags );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetArrayIndex( IntPtr sym );

            /// <summary>
            /// The int is passed by value, so the native side cannot change the caller's copy.
            /// </summary>
            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern void SetCompState( int compState );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern void SetCompStateFast( int compState );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetUnitSymbol( IntPtr unit );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetSymbolsFromUnit( IntPtr unit, [MarshalAs( UnmanagedType.LPArray )] IntPtr[] symbols );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall, CharSet=CharSet.Ansi )]
            public static extern int BrowserGetAssemblyLocation( IntPtr unit, [In, Out] byte[] buff, int buffLen );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetPointedType( IntPtr symbol );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetContainsList( byte[] pkgName, [In, Out] byte[] buff, int buffLen );

            /// <summary>
            /// Length-before-buffer order, as in the other class; it must match the export's
            /// positional order.
            /// </summary>
            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int BrowserGetDefaultValue( IntPtr procSym, IntPtr parSym, int buffLen, [In, Out] byte[] buff );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern int NewCompState();

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern void ClearCompState( int compState );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetResultTypeType( IntPtr sym );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetGenInstTypeSymbol( IntPtr type );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern byte BrowserGetTypeCodeType( IntPtr type );

            /// <summary>
            /// Returns another raw IntPtr with no type tag; the caller must keep track of whether
            /// it holds a symbol or a type.
            /// </summary>
            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetTypeFromSymbol( IntPtr sym );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetArrayOfSymFromType( IntPtr type );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetArrayOfSym( IntPtr sym );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetArrayOfType( IntPtr sym );

            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern IntPtr BrowserGetArrayIndexSymFromType( IntPtr type );

            /// <summary>
            /// Last entry in the mirror; any entry added to one class needs its counterpart here
            /// for this library to offer the same calls.
            /// </summary>
            [DllImport( "dccosx280.dll", CallingConvention = CallingConvention.StdCall )]
            public static extern void MakeSureUnitIsLinked( IntPtr unit );
        }
    }
}
