/*
 * Declares two parallel sets of P/Invoke entry points, one bound to dcc64280.dll and one to
 * dcciosarm280.dll, with the same 44 functions, signatures and order, so Dcc32Compiler can reach
 * either native library through an identical surface. The functions fall into three groups. One is
 * a compile call that takes option and file bytes plus stop coordinates and receives a result
 * struct by reference. Another is symbol-browser queries that return and accept opaque IntPtr
 * handles for units, symbols and types. The third creates, selects and clears an int compile
 * state. A handle returned by one query can be passed straight into another, so a lookup chains
 * through several calls against the same library, and text crosses the boundary only as raw byte
 * arrays.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.ToolsAPI;
using System.Windows.Forms;
using System.Reflection.Emit;

namespace Elrevia.Delphi
{
    internal partial class Dcc32Compiler : Compiler
    {
        #region ExternalsForWin64
        /// <summary>
        /// Every method here binds to dcc64280.dll under its own method name, since no EntryPoint
        /// is given, so renaming a method changes the export it looks up. The runtime loads the
        /// library on the first call into any of these methods, and throws DllNotFoundException or
        /// EntryPointNotFoundException at that call if the file or the export is absent.
        /// </summary>
        protected class DccWin64Externs{
            /// <summary>
            /// The byte arrays reach the library as bare pointers with no length, so it learns
            /// their extent only from their content. unitFileNamePairs and result go by reference,
            /// so any writes the library makes to them show in the caller's structs after the call.
            /// makeFlag is a C# char under the default ANSI marshaling, so it crosses as a single
            /// byte.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void KibitzCompilerCmdLine([In]  byte[] options, [In]  byte[] fileName, ref UnitNameFileNamePair unitFileNamePairs, [In]   byte[] stopSrc, int stopLine, int stopCol, char makeFlag, ref KibitzResult result);

            /// <summary>
            /// The two bool parameters use default P/Invoke bool marshaling, a 4-byte Win32 BOOL
            /// with true as 1 and false as 0. The IntPtr result is returned raw; nothing here reads
            /// or frees what it points to.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr CompilerGetUnitCmdLine([In] byte[] options, [In]  byte[] fileName, [In]  byte[] unitName, [In]  bool performCompile, [In]  bool debugging);

            /// <summary>
            /// scope is passed through unchanged, whatever handle or zero the caller supplies, and
            /// FS_Flags travels as its underlying integer value.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindSymbol([In] byte[] symbolName, IntPtr scope, FS_Flags flags);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern byte BrowserGetTypeCode(IntPtr sym);

            /// <summary>
            /// The native return value is reinterpreted directly as GSF_Flags, so the enum's
            /// underlying type must match the size of what the library returns.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern GSF_Flags BrowserGetSymbolFlags(IntPtr sym);

            /// <summary>
            /// symList is passed as a pointer to its first element with no capacity argument, so
            /// the library has no way to learn its size. For example, a 64-element array gives room
            /// for 64 handles, but nothing tells the library that number. [Out] makes the handles
            /// written there show in the caller's array after the call.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetSymbols(IntPtr root, SQ_Flags flags, [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

            /// <summary>
            /// Takes both a scope and a symbol handle and passes symList the same way as
            /// BrowserGetSymbols, again with no capacity.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetOverloads(IntPtr scope, IntPtr symbol, [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

            /// <summary>
            /// The returned IntPtr can be handed to the methods below whose parameter is named
            /// unit; nothing on this side tells one kind of handle from another.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindUnit([In]  byte[] unitName);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindSymUnit(IntPtr unit, [In]  byte[] symbolName);

            /// <summary>
            /// CodePos is returned by value, so its managed layout must match the native struct
            /// field for field; a difference in order or size shifts every field read from the
            /// result.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern CodePos BrowserFindDeclaration(IntPtr symbol, FD_Flags flags);

            /// <summary>
            /// The pointer stays the library's own: GetFileName reads the text and frees nothing.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr GetFileName(int index);

            /// <summary>
            /// Needs two byte-array names and no handle, so it can start a lookup chain instead of
            /// depending on an earlier result.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindSymNamespace([In] byte[] namespaceName, [In] byte[] symbolName);

            /// <summary>
            /// buffLen is the only size the library gets for buff, so it should not exceed
            /// buff.Length. The text comes back as raw bytes in buff for the caller to decode;
            /// CharSet.Ansi governs char and string parameters and leaves this byte array as it is.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern Int32 BrowserGetSymbolTextBuff(IntPtr sym, [In, Out] byte[] buff, int buffLen, ST_Flags flags);

            /// <summary>
            /// Like the other single-handle getters that follow, it maps one IntPtr to another and
            /// only copies pointer values across.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetTypeSymbol(IntPtr sym);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetClassRef(IntPtr sym);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetSymbolValue(IntPtr sym);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetResultType(IntPtr sym);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetInheritedScope(IntPtr sym);

            /// <summary>
            /// This and the next two calls follow the BrowserGetSymbols pattern: the caller sizes
            /// an IntPtr[], the library gets only its address, and an int comes back.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetClassHelpers(IntPtr unit, [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] helpers);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetClassTypeParams(IntPtr symbol, [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] typeParams);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetImplementedInterfaces(IntPtr symbol, [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] interfaces);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetHelpedType(IntPtr sym);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);

            /// <summary>
            /// OT_Flags is passed as its underlying integer, so its values must line up with the
            /// constants the library uses.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);

            /// <summary>
            /// The int taken here is opaque on the managed side; nothing in this class tracks which
            /// states exist or have been cleared.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void SetCompState(int compState);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void SetCompStateFast(int compState);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetUnitSymbol(IntPtr unit);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetSymbolsFromUnit(IntPtr unit, [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] symbols);

            /// <summary>
            /// Same caller-sized buffer rule as BrowserGetSymbolTextBuff: buffLen should not exceed
            /// buff.Length, and the bytes written are decoded by the caller.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern int BrowserGetAssemblyLocation(IntPtr unit, [In, Out] byte[] buff, int buffLen);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetPointedType(IntPtr symbol);

            /// <summary>
            /// pkgName has no direction attribute, but a byte array is marshaled as input by
            /// default, the same as the [In] arrays above.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetContainsList(byte[] pkgName,
                [In, Out] byte[] buff, int buffLen);

            /// <summary>
            /// Here buffLen comes before buff, unlike BrowserGetSymbolTextBuff; arguments are
            /// matched by position, so this order has to follow the native export.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym, int buffLen,
                [In, Out] byte[] buff);

            /// <summary>
            /// The returned int is a plain number to the managed side, so no finalizer or managed
            /// object here releases whatever the library holds for it; only ClearCompState is
            /// declared for that.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int NewCompState();

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void ClearCompState(int compState);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);

            /// <summary>
            /// Counterpart to BrowserGetTypeCode that takes a type handle instead of a symbol
            /// handle; both return one byte.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern byte BrowserGetTypeCodeType(IntPtr type);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);

            /// <summary>
            /// The FromType variants take a type handle where their neighbours take a symbol
            /// handle. Both are plain IntPtr, so passing the wrong kind compiles and reaches the
            /// library unchecked.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);

            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);

            /// <summary>
            /// Returns nothing, so the caller cannot tell from this declaration whether the call
            /// had any effect.
            /// </summary>
            [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void MakeSureUnitIsLinked(IntPtr unit);
        }
        #endregion

        #region ExternalsForIOSARM||ANDROIDArm32
        /// <summary>
        /// A copy of the Win64 set bound to dcciosarm280.dll. The two classes stay interchangeable
        /// only while every signature matches, so a change in one has to be made in the other. Each
        /// library loads separately on first use, so a process can load one without the other.
        /// </summary>
        protected class DcciOSARM32Externs
        {
            /// <summary>
            /// Marshals as its Win64 counterpart does: bare byte pointers, the two structs by
            /// reference, and makeFlag as one ANSI byte.
            /// </summary>
            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void KibitzCompilerCmdLine([In] byte[] options, [In] byte[] fileName, ref UnitNameFileNamePair unitFileNamePairs, [In] byte[] stopSrc, int stopLine, int stopCol, char makeFlag, ref KibitzResult result);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr CompilerGetUnitCmdLine([In] byte[] options, [In] byte[] fileName, [In] byte[] unitName, [In] bool performCompile, [In] bool debugging);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindSymbol([In] byte[] symbolName, IntPtr scope, FS_Flags flags);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern byte BrowserGetTypeCode(IntPtr sym);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern GSF_Flags BrowserGetSymbolFlags(IntPtr sym);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetSymbols(IntPtr root, SQ_Flags flags, [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetOverloads(IntPtr scope, IntPtr symbol, [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindUnit([In] byte[] unitName);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindSymUnit(IntPtr unit, [In] byte[] symbolName);

            /// <summary>
            /// Both libraries return into the same managed CodePos type, so its layout has to suit
            /// each of them.
            /// </summary>
            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern CodePos BrowserFindDeclaration(IntPtr symbol, FD_Flags flags);

            /// <summary>
            /// The pointer stays the library's own: GetFileName reads the text and frees nothing.
            /// </summary>
            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr GetFileName(int index);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindSymNamespace([In] byte[] namespaceName, [In] byte[] symbolName);

            /// <summary>
            /// buffLen caps what the library may write into buff, for example 512 for a 512-byte
            /// array; the Int32 result is left for the caller to interpret.
            /// </summary>
            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern Int32 BrowserGetSymbolTextBuff(IntPtr sym, [In, Out] byte[] buff, int buffLen, ST_Flags flags);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetTypeSymbol(IntPtr sym);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetClassRef(IntPtr sym);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetSymbolValue(IntPtr sym);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetResultType(IntPtr sym);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetInheritedScope(IntPtr sym);

            /// <summary>
            /// As in the Win64 class, helpers is passed with no size, so the caller allocates it
            /// before the call.
            /// </summary>
            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetClassHelpers(IntPtr unit, [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] helpers);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetClassTypeParams(IntPtr symbol, [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] typeParams);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetImplementedInterfaces(IntPtr symbol, [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] interfaces);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetHelpedType(IntPtr sym);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);

            /// <summary>
            /// A state number taken here belongs to dcciosarm280.dll; the two DLLs are separate
            /// modules with separate data, so numbers from one are not known to the other.
            /// </summary>
            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void SetCompState(int compState);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void SetCompStateFast(int compState);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetUnitSymbol(IntPtr unit);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetSymbolsFromUnit(IntPtr unit, [Out, MarshalAs(UnmanagedType.LPArray)] IntPtr[] symbols);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
            public static extern int BrowserGetAssemblyLocation(IntPtr unit, [In, Out] byte[] buff, int buffLen);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetPointedType(IntPtr symbol);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetContainsList(byte[] pkgName,
                [In, Out] byte[] buff, int buffLen);

            /// <summary>
            /// buffLen again precedes buff, matching the Win64 declaration and the positional order
            /// of the export.
            /// </summary>
            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym, int buffLen,
                [In, Out] byte[] buff);

            /// <summary>
            /// The int returned here goes with SetCompState, SetCompStateFast and ClearCompState of
            /// this same class.
            /// </summary>
            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern int NewCompState();

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void ClearCompState(int compState);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern byte BrowserGetTypeCodeType(IntPtr type);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);

            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);

            /// <summary>
            /// The unit handle passed here should come from this same library, since handles from
            /// dcc64280.dll point into a different module.
            /// </summary>
            [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void MakeSureUnitIsLinked(IntPtr unit);
        }
        #endregion
    }
}
