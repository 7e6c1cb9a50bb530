/*
 * Declares two matching sets of platform-invoke imports. One set is bound to dcclinux280.dll and
 * the other to dcclinux64280.dll, with the same names and signatures in each, so calling code can
 * pick whichever nested class fits the target and make identical calls. Every import uses StdCall.
 * Names and options travel as raw Byte arrays, units, scopes and symbols travel as opaque IntPtr
 * values, and lists are written into caller-supplied IntPtr arrays. Neither class keeps managed
 * state; compile state lives in the native library and is reached through Int32 values.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.ToolsAPI;


namespace Elrevia.Delphi
{
    internal partial class Dcc32Compiler : Elrevia.Delphi.Compiler
    {
        #region Linux externs

        /// <summary>
        /// Holds the imports for dcclinux280.dll. The runtime loads the library only when one of
        /// these methods is first called, so a missing library shows up as DllNotFoundException at
        /// that call, and a missing export as EntryPointNotFoundException.
        /// </summary>
        protected class DccLinux32Externs
        {
            /// <summary>
            /// Each Byte array reaches native code as a pointer to its first element, and no length
            /// goes with options, fileName or stopSrc, so whatever ends them has to be inside the
            /// arrays the caller builds. Char is marshaled as a one-byte ANSI character under the
            /// default character set. Both ref parameters pass the address of the caller's struct,
            /// so the library can write into result.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void KibitzCompilerCmdLine(Byte[] options,
                                                            Byte[] fileName,
                                                            ref UnitNameFileNamePair unitFileNamePairs,
                                                            Byte[] stopSrc,
                                                            Int32 stopLine,
                                                            Int32 stopCol,
                                                            Char makeFlag,
                                                            ref KibitzResult result);

            /// <summary>
            /// Under default marshaling the two Boolean arguments go across as four-byte Win32 BOOL
            /// values. The IntPtr result is handed back as it is; the marshaler neither converts
            /// nor releases it.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr CompilerGetUnitCmdLine(Byte[] options,
                                                               Byte[] fileName,
                                                               Byte[] unitName,
                                                               Boolean performCompile,
                                                               Boolean debugging);

            /// <summary>
            /// FS_Flags is passed as its underlying integer, so combined bits reach the library
            /// unchanged. The IntPtr result has the same type as the sym, scope and symbol
            /// parameters of the other Browser imports.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindSymbol(Byte[] symbolName, IntPtr scope, FS_Flags flags);

            /// <summary>
            /// The single-byte return limits the type code to the range 0 to 255.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern byte BrowserGetTypeCode(IntPtr sym);

            /// <summary>
            /// The native integer is reinterpreted as GSF_Flags, so bits that have no named member
            /// still come through and can be tested with bitwise checks.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern GSF_Flags BrowserGetSymbolFlags(IntPtr sym);

            /// <summary>
            /// IntPtr is blittable, so the marshaler pins symList and the library writes straight
            /// into the caller's array even without an Out attribute. No capacity is passed, so the
            /// array must already be large enough for everything the library writes.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetSymbols(IntPtr root,
                                                         SQ_Flags flags,
                                                         [MarshalAs(UnmanagedType.LPArray)]
                                                         IntPtr[] symList);

            /// <summary>
            /// Follows the same array rule as BrowserGetSymbols: symList is pinned, no capacity is
            /// passed, and it must be sized before the call.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetOverloads(IntPtr scope,
                                                           IntPtr symbol,
                                                           [MarshalAs(UnmanagedType.LPArray)]
                                                           IntPtr[] symList);

            /// <summary>
            /// The returned IntPtr is the kind taken by the unit parameter of BrowserFindSymUnit,
            /// BrowserGetClassHelpers, BrowserGetUnitSymbol, BrowserGetSymbolsFromUnit,
            /// BrowserGetAssemblyLocation and MakeSureUnitIsLinked.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindUnit(Byte[] unitName);

            /// <summary>
            /// Combines a unit value from BrowserFindUnit with a raw-byte symbol name.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindSymUnit(IntPtr unit, Byte[] symbolName);

            /// <summary>
            /// CodePos is returned by value, so its managed layout has to match what the library
            /// returns, or the fields read back will be shifted.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern CodePos BrowserFindDeclaration(IntPtr symbol, FD_Flags flags);

            /// <summary>
            /// The pointer stays the library's own: GetFileName reads the text and frees nothing.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr GetFileName(Int32 index);

            /// <summary>
            /// Both names are passed as raw byte pointers with no lengths, so the same end-of-array
            /// rule as in KibitzCompilerCmdLine applies to both.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindSymNamespace(Byte[] namespaceName, Byte[] symbolName);

            /// <summary>
            /// [In, Out] copies buff back after the call, and buffLen tells the library how many
            /// bytes it may fill. buffLen should not exceed buff.Length, because the library only
            /// knows the number it is given.
            /// </summary>
            [DllImport("dcclinux280.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetSymbolTextBuff(IntPtr sym,
                                                                [In, Out] Byte[] buff,
                                                                int buffLen,
                                                                ST_Flags flags);

            /// <summary>
            /// Each of the single-argument lookups from here on takes a symbol IntPtr and returns
            /// another IntPtr of the same opaque kind, so results can be chained into further
            /// Browser calls.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetTypeSymbol(IntPtr sym);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetClassRef(IntPtr sym);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetSymbolValue(IntPtr sym);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetResultType(IntPtr sym);

            /// <summary>
            /// Its result fits the scope parameter of BrowserFindSymbol and BrowserGetOverloads.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetInheritedScope(IntPtr sym);

            /// <summary>
            /// Writes into the pinned helpers array with no capacity given, so the caller must size
            /// it beforehand.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetClassHelpers(IntPtr unit,
                                                              [MarshalAs(UnmanagedType.LPArray)]
                                                              IntPtr[] helpers);

            /// <summary>
            /// Uses the same pinned-array convention as BrowserGetClassHelpers, applied to
            /// typeParams.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetClassTypeParams(IntPtr symbol,
                                                                 [MarshalAs(UnmanagedType.LPArray)]
                                                                 IntPtr[] typeParams);

            /// <summary>
            /// Uses the same pinned-array convention, applied to interfaces.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetImplementedInterfaces(IntPtr symbol,
                                                                       [MarshalAs(UnmanagedType.LPArray)]
                                                                       IntPtr[] interfaces);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetHelpedType(IntPtr sym);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);

            /// <summary>
            /// OT_Flags is passed as its underlying integer, as FS_Flags is in BrowserFindSymbol.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);

            /// <summary>
            /// Takes an Int32 of the same type that NewCompState returns and ClearCompState
            /// accepts.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void SetCompState(Int32 compState);

            /// <summary>
            /// Shares SetCompState's signature and takes the same kind of Int32 compile-state
            /// value.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void SetCompStateFast(Int32 compState);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetUnitSymbol(IntPtr unit);

            /// <summary>
            /// The symbols array is pinned and filled in place, with no capacity passed.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetSymbolsFromUnit(IntPtr unit,
                                                                 [MarshalAs(UnmanagedType.LPArray)]
                                                                 IntPtr[] symbols);

            /// <summary>
            /// Follows the same buffer rule as BrowserGetSymbolTextBuff: buffLen bounds what the
            /// library may write into buff, and buff is copied back after the call.
            /// </summary>
            [DllImport("dcclinux280.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetAssemblyLocation(IntPtr unit,
                                                                  [In, Out] Byte[] buff,
                                                                  Int32 buffLen);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetPointedType(IntPtr symbol);

            /// <summary>
            /// Takes a raw-byte package name and fills buff within buffLen bytes.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetContainsList(Byte[] pkgName,
                                                              [In, Out] Byte[] buff,
                                                              int buffLen);

            /// <summary>
            /// The argument order differs from the other buffer imports: buffLen comes before buff,
            /// so a call written after BrowserGetSymbolTextBuff's pattern will not compile until
            /// the two are swapped.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetDefaultValue(IntPtr procSym,
                                                              IntPtr parSym,
                                                              Int32 buffLen,
                                                              [In, Out] Byte[] buff);

            /// <summary>
            /// Returns an Int32 that fits the compState parameter of SetCompState, SetCompStateFast
            /// and ClearCompState.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 NewCompState();

            /// <summary>
            /// Takes the same kind of Int32 compile-state value that NewCompState produces.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void ClearCompState(Int32 compState);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);

            /// <summary>
            /// Returns a byte type code like BrowserGetTypeCode, but takes a type value instead of
            /// a symbol.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern byte BrowserGetTypeCodeType(IntPtr type);

            /// <summary>
            /// Its IntPtr result fits the type parameter of BrowserGetGenInstTypeSymbol,
            /// BrowserGetTypeCodeType, BrowserGetArrayOfSymFromType and
            /// BrowserGetArrayIndexSymFromType.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);

            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);

            /// <summary>
            /// Returns nothing, so the call reports no result; any failure shows only through later
            /// calls or exceptions raised by the marshaler.
            /// </summary>
            [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void MakeSureUnitIsLinked(IntPtr unit);
        }

        #endregion

        #region linux64 externs

        /// <summary>
        /// Mirrors DccLinux32Externs entry for entry against dcclinux64280.dll. A signature changed
        /// in one class needs the same change in the other, or code that switches between them will
        /// stop compiling or will marshal different arguments. Inside a 64-bit process each IntPtr
        /// is eight bytes, while every Int32 stays four bytes.
        /// </summary>
        protected class DccLinux64Externs
        {
            /// <summary>
            /// Marshals the same way as its counterpart in DccLinux32Externs: byte arrays as
            /// first-element pointers with no lengths, Char as one ANSI byte, and both structs by
            /// address.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void KibitzCompilerCmdLine(Byte[] options,
                                                            Byte[] fileName,
                                                            ref UnitNameFileNamePair unitFileNamePairs,
                                                            Byte[] stopSrc,
                                                            Int32 stopLine,
                                                            Int32 stopCol,
                                                            Char makeFlag,
                                                            ref KibitzResult result);
            /// <summary>
            /// The two Boolean arguments go across as four-byte BOOL values, and the IntPtr result
            /// is returned without conversion.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr CompilerGetUnitCmdLine(Byte[] options,
                                                               Byte[] fileName,
                                                               Byte[] unitName,
                                                               Boolean performCompile,
                                                               Boolean debugging);

            /// <summary>
            /// Passes FS_Flags through as its underlying integer and returns an opaque IntPtr used
            /// by the other Browser imports.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindSymbol(Byte[] symbolName, IntPtr scope, FS_Flags flags);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern byte BrowserGetTypeCode(IntPtr sym);

            /// <summary>
            /// As with the 32-bit import, unnamed flag bits survive the cast to GSF_Flags.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern GSF_Flags BrowserGetSymbolFlags(IntPtr sym);

            /// <summary>
            /// symList is pinned and filled in place with no capacity passed, so it must be sized
            /// before the call.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetSymbols(IntPtr root,
                                                         SQ_Flags flags,
                                                         [MarshalAs(UnmanagedType.LPArray)]
                                                         IntPtr[] symList);

            /// <summary>
            /// Uses the same pinned-array rule as BrowserGetSymbols.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetOverloads(IntPtr scope,
                                                           IntPtr symbol,
                                                           [MarshalAs(UnmanagedType.LPArray)]
                                                           IntPtr[] symList);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindUnit(Byte[] unitName);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindSymUnit(IntPtr unit, Byte[] symbolName);

            /// <summary>
            /// The managed CodePos layout must match the struct this library returns by value.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern CodePos BrowserFindDeclaration(IntPtr symbol, FD_Flags flags);

            /// <summary>
            /// The pointer stays the library's own: GetFileName reads the text and frees nothing.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr GetFileName(Int32 index);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserFindSymNamespace(Byte[] namespaceName, Byte[] symbolName);

            /// <summary>
            /// buffLen must stay within buff.Length, and [In, Out] copies the filled bytes back
            /// into buff.
            /// </summary>
            [DllImport("dcclinux64280.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetSymbolTextBuff(IntPtr sym,
                                                                [In, Out] Byte[] buff,
                                                                int buffLen,
                                                                ST_Flags flags);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetTypeSymbol(IntPtr sym);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetClassRef(IntPtr sym);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetSymbolValue(IntPtr sym);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetResultType(IntPtr sym);

            /// <summary>
            /// Its result fits the scope parameters of BrowserFindSymbol and BrowserGetOverloads.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetInheritedScope(IntPtr sym);

            /// <summary>
            /// Each of the list imports that follow writes into a pinned IntPtr array with no
            /// capacity argument.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetClassHelpers(IntPtr unit,
                                                              [MarshalAs(UnmanagedType.LPArray)]
                                                              IntPtr[] helpers);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetClassTypeParams(IntPtr symbol,
                                                                 [MarshalAs(UnmanagedType.LPArray)]
                                                                 IntPtr[] typeParams);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetImplementedInterfaces(IntPtr symbol,
                                                                       [MarshalAs(UnmanagedType.LPArray)]
                                                                       IntPtr[] interfaces);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetHelpedType(IntPtr sym);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);

            /// <summary>
            /// OT_Flags reaches the library as its underlying integer value.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);

            /// <summary>
            /// The compState argument is the Int32 type returned by NewCompState in this class;
            /// values from the 32-bit library are a separate set and are not mixed in.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void SetCompState(Int32 compState);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void SetCompStateFast(Int32 compState);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetUnitSymbol(IntPtr unit);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetSymbolsFromUnit(IntPtr unit,
                                                                 [MarshalAs(UnmanagedType.LPArray)]
                                                                 IntPtr[] symbols);

            /// <summary>
            /// Uses the same buffer rule as BrowserGetSymbolTextBuff in this class.
            /// </summary>
            [DllImport("dcclinux64280.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetAssemblyLocation(IntPtr unit,
                                                                  [In, Out] Byte[] buff,
                                                                  Int32 buffLen);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetPointedType(IntPtr symbol);

            /// <summary>
            /// Fills buff within buffLen bytes for the raw-byte package name.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetContainsList(Byte[] pkgName,
                                                              [In, Out] Byte[] buff,
                                                              int buffLen);

            /// <summary>
            /// As in the 32-bit class, buffLen comes before buff here, unlike the other buffer
            /// imports.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 BrowserGetDefaultValue(IntPtr procSym,
                                                              IntPtr parSym,
                                                              Int32 buffLen,
                                                              [In, Out] Byte[] buff);

            /// <summary>
            /// Returns the Int32 compile-state value taken by SetCompState, SetCompStateFast and
            /// ClearCompState in this class.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern Int32 NewCompState();

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void ClearCompState(Int32 compState);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);

            /// <summary>
            /// Returns a single byte in the range 0 to 255, matching BrowserGetTypeCode's return
            /// type.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern byte BrowserGetTypeCodeType(IntPtr type);

            /// <summary>
            /// Its result fits the type parameters of the type-based imports around it.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);

            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);

            /// <summary>
            /// Like its 32-bit counterpart it returns nothing, so its outcome can only be observed
            /// through later calls.
            /// </summary>
            [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall)]
            public static extern void MakeSureUnitIsLinked(IntPtr unit);
        }

        #endregion
    }
}
