/*
 * Binds the exported C functions of two native libraries to static methods through platform
 * invoke, one nested class of Dcc32Compiler per library. Both classes declare the same entry
 * points with the same managed signatures and differ only in the library named in their DllImport
 * attributes. A caller therefore chooses a library by choosing the class. The runtime finds and
 * loads each library on the first call into one of its methods, and the two classes share no
 * handle or managed state. Text crosses the boundary as byte arrays, while symbols, units, types
 * and scopes cross as opaque IntPtr values that one call returns and a later call takes back.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Delphi
{
  //
  // This class contains wrapper code for a class of compilers
  // like DCCOSX64 targeting MacOS 64 bit, and DCCOSXARM64 targeting MacOS ARM 64 bit.
  //
  internal partial class Dcc32Compiler : Compiler
  {
    //
    // Declare a class containing all the externals of the DCCOSX64.DLL C-API
    // (routines that interest us, at least)
    //
    protected class DccOsx64Externs
    {
      /// <summary>
      /// No CharSet is given, so the char makeFlag is marshaled as a one-byte ANSI character. Each
      /// ref parameter passes a pointer to the caller's own struct, so whatever the native side
      /// writes into the KibitzResult is visible to the caller after the call returns. Each byte[]
      /// arrives as a pointer to its first byte with no length attached, so any terminator the
      /// native side reads up to must already be inside the array.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "KibitzCompilerCmdLine")]
      public static extern void KibitzCompilerCmdLine(byte[] options, byte[] fileName, ref UnitNameFileNamePair unitFileNamePairs, byte[] stopSrc, int stopLine, int stopCol, char makeFlag, ref KibitzResult result);

      /// <summary>
      /// By default each Boolean argument is marshaled as a four-byte BOOL, not a single byte. The
      /// IntPtr result comes back unchanged: nothing here turns it into a managed string or
      /// releases it.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "CompilerGetUnitCmdLine")]
      public static extern IntPtr CompilerGetUnitCmdLine(byte[] options, byte[] fileName, byte[] unitName, Boolean performCompile, Boolean debugging);

      /// <summary>
      /// The scope parameter is an IntPtr, just like the result. A handle returned by an earlier
      /// Browser call can therefore be passed back here as scope. IntPtr.Zero as a result is not
      /// translated into null or into an exception.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserFindSymbol")]
      public static extern IntPtr BrowserFindSymbol(byte[] symbolName, IntPtr scope, FS_Flags flags);

      /// <summary>
      /// The byte comes back raw, and this class gives it no meaning.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetTypeCode")]
      public static extern byte BrowserGetTypeCode(IntPtr sym);

      /// <summary>
      /// An enum return type is marshaled as its underlying integral type. GSF_Flags must therefore
      /// match the width of the native return value, or the upper bits are lost or read as garbage.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetSymbolFlags")]
      public static extern GSF_Flags BrowserGetSymbolFlags(IntPtr sym);

      /// <summary>
      /// IntPtr is blittable, so the symList array is pinned, and the native side writes straight
      /// into the caller's array. Only a pointer is passed, with no length, so the caller has to
      /// size the array before the call. The int result is returned unchanged.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetSymbols")]
      public static extern int BrowserGetSymbols(IntPtr root, SQ_Flags flags, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

      /// <summary>
      /// This method fills its array under the same rules as BrowserGetSymbols. Both a scope handle
      /// and a symbol handle are passed in.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetOverloads")]
      public static extern int BrowserGetOverloads(IntPtr scope, IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

      /// <summary>
      /// The unit name is handed over as raw bytes, with no encoding done here. The IntPtr result
      /// is of the same type that the parameters named unit in the methods below expect.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserFindUnit")]
      public static extern IntPtr BrowserFindUnit(byte[] unitName);

      [DllImport("dccosx64280.dll", EntryPoint = "BrowserFindSymUnit")]
      public static extern IntPtr BrowserFindSymUnit(IntPtr unit, byte[] symbolName);

      /// <summary>
      /// CodePos is returned by value. The runtime copies the native struct into a managed CodePos,
      /// so the two layouts must agree field for field.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserFindDeclaration")]
      public static extern CodePos BrowserFindDeclaration(IntPtr symbol, FD_Flags flags);

      /// <summary>
      /// The pointer stays the library's own: GetFileName reads the text and frees nothing.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "GetFileName")]
      public static extern IntPtr GetFileName(Int32 index);

      /// <summary>
      /// Each of the two names is a separate byte array, passed as a bare pointer.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserFindSymNamespace")]
      public static extern IntPtr BrowserFindSymNamespace(byte[] namespaceName, byte[] symbolName);

      /// <summary>
      /// Marking the array [In, Out] makes bytes written by the native side visible in buff after
      /// the call. Because the pointer carries no length, buffLen is the only size the native side
      /// receives. The int result is returned unchanged.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetSymbolTextBuff", CharSet = CharSet.Ansi)]
      public static extern int BrowserGetSymbolTextBuff(IntPtr sym, [In, Out]byte[] buff, int buffLen, ST_Flags flags);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetTypeSymbol")]
      public static extern IntPtr BrowserGetTypeSymbol(IntPtr sym);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetClassRef")]
      public static extern IntPtr BrowserGetClassRef(IntPtr sym);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetSymbolValue")]
      public static extern IntPtr BrowserGetSymbolValue(IntPtr sym);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetResultType")]
      public static extern IntPtr BrowserGetResultType(IntPtr sym);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetInheritedScope")]
      public static extern IntPtr BrowserGetInheritedScope(IntPtr sym);
      /// <summary>
      /// Unlike the other array-filling calls, this one takes a unit handle rather than a symbol
      /// handle. It fills the helpers array under the same sizing rule as BrowserGetSymbols.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetClassHelpers")]
      public static extern int BrowserGetClassHelpers(IntPtr unit, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] helpers);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetClassTypeParams")]
      public static extern int BrowserGetClassTypeParams(IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] typeParams);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetImplementedInterfaces")]
      public static extern int BrowserGetImplementedInterfaces(IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] interfaces);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetHelpedType")]
      public static extern IntPtr BrowserGetHelpedType(IntPtr sym);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetDefaultProperty")]
      public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);
      /// <summary>
      /// OT_Flags, like the other flag enums, is passed as its underlying integer value.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetObjType")]
      public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetArrayIndex")]
      public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);
      /// <summary>
      /// The int that NewCompState returns has the same type as the Int32 this method takes.
      /// Nothing in this class links the two values any further.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "SetCompState")]
      public static extern void SetCompState(Int32 compState);
      [DllImport("dccosx64280.dll", EntryPoint = "SetCompStateFast")]
      public static extern void SetCompStateFast(Int32 compState);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetUnitSymbol")]
      public static extern IntPtr BrowserGetUnitSymbol(IntPtr unit);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetSymbolsFromUnit")]
      public static extern int BrowserGetSymbolsFromUnit(IntPtr unit, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symbols);
      /// <summary>
      /// The buffer and buffLen follow the same rule as BrowserGetSymbolTextBuff: the buffer comes
      /// first, then its length.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetAssemblyLocation", CharSet = CharSet.Ansi)]
      public static extern int BrowserGetAssemblyLocation(IntPtr unit, [In, Out]byte[] buff, int buffLen);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetPointedType")]
      public static extern IntPtr BrowserGetPointedType(IntPtr symbol);
      /// <summary>
      /// Both pkgName and buff are raw bytes. The package name goes in as a bare pointer, while
      /// buff is filled in place under the limit set by buffLen.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetContainsList")]
      public static extern int BrowserGetContainsList(byte[] pkgName, [In, Out]byte[] buff, int buffLen);
      /// <summary>
      /// This call takes buffLen before buff, the reverse of the order used by
      /// BrowserGetSymbolTextBuff and BrowserGetAssemblyLocation. Code modelled on those calls must
      /// swap the two arguments here.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetDefaultValue")]
      public static extern int BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym, int buffLen, [In, Out]byte[] buff);
      /// <summary>
      /// Returns a plain int. It is not wrapped in a handle type, so the managed side never
      /// releases anything automatically.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "NewCompState")]
      public static extern int NewCompState();
      /// <summary>
      /// ClearCompState takes an int of the same type that NewCompState returns and returns
      /// nothing, so the caller has no status to check.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "ClearCompState")]
      public static extern void ClearCompState(int compState);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetResultTypeType")]
      public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetGenInstTypeSymbol")]
      public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);
      /// <summary>
      /// This call mirrors BrowserGetTypeCode but takes a type handle instead of a symbol handle.
      /// It also returns a raw byte.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetTypeCodeType")]
      public static extern byte BrowserGetTypeCodeType(IntPtr type);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetTypeFromSymbol")]
      public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetArrayOfSymFromType")]
      public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetArrayOfSym")]
      public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetArrayOfType")]
      public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);
      [DllImport("dccosx64280.dll", EntryPoint = "BrowserGetArrayIndexSymFromType")]
      public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);
      /// <summary>
      /// Returns void, so the call gives the caller no result to check.
      /// </summary>
      [DllImport("dccosx64280.dll", EntryPoint = "MakeSureUnitIsLinked")]
      public static extern void MakeSureUnitIsLinked(IntPtr unit);
    }

    //
    // Declare a class containing all the externals of the DCCOSXARM64.DLL C-API
    // (routines that interest us, at least)
    //
    protected class DccOsxARM64Externs
    {
      /// <summary>
      /// DccOsxARM64Externs binds to a different library name, and its methods are loaded
      /// separately from those in DccOsx64Externs. Calling into one class never loads the other's
      /// library, and a missing library only surfaces as a DllNotFoundException on the first call
      /// into that class. This first entry point follows the same marshaling rules as its
      /// counterpart in DccOsx64Externs: a one-byte ANSI char and results written back through ref.
      /// </summary>
      [DllImport("dccosxarm64280.dll", EntryPoint = "KibitzCompilerCmdLine")]
      public static extern void KibitzCompilerCmdLine(byte[] options, byte[] fileName, ref UnitNameFileNamePair unitFileNamePairs, byte[] stopSrc, int stopLine, int stopCol, char makeFlag, ref KibitzResult result);

      /// <summary>
      /// The two Boolean arguments are marshaled here as four-byte BOOL values.
      /// </summary>
      [DllImport("dccosxarm64280.dll", EntryPoint = "CompilerGetUnitCmdLine")]
      public static extern IntPtr CompilerGetUnitCmdLine(byte[] options, byte[] fileName, byte[] unitName, Boolean performCompile, Boolean debugging);

      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserFindSymbol")]
      public static extern IntPtr BrowserFindSymbol(byte[] symbolName, IntPtr scope, FS_Flags flags);

      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetTypeCode")]
      public static extern byte BrowserGetTypeCode(IntPtr sym);

      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetSymbolFlags")]
      public static extern GSF_Flags BrowserGetSymbolFlags(IntPtr sym);

      /// <summary>
      /// The caller must size symList before the call, because only a pointer reaches the native
      /// side and the array is written in place.
      /// </summary>
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetSymbols")]
      public static extern int BrowserGetSymbols(IntPtr root, SQ_Flags flags, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetOverloads")]
      public static extern int BrowserGetOverloads(IntPtr scope, IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symList);

      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserFindUnit")]
      public static extern IntPtr BrowserFindUnit(byte[] unitName);

      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserFindSymUnit")]
      public static extern IntPtr BrowserFindSymUnit(IntPtr unit, byte[] symbolName);

      /// <summary>
      /// CodePos is copied back by value. Its layout must therefore match this library's struct as
      /// well.
      /// </summary>
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserFindDeclaration")]
      public static extern CodePos BrowserFindDeclaration(IntPtr symbol, FD_Flags flags);

      [DllImport("dccosxarm64280.dll", EntryPoint = "GetFileName")]
      public static extern IntPtr GetFileName(Int32 index);

      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserFindSymNamespace")]
      public static extern IntPtr BrowserFindSymNamespace(byte[] namespaceName, byte[] symbolName);

      /// <summary>
      /// As in the other class, buffLen is the only bound the native side gets for buff. The int
      /// result is returned unchanged.
      /// </summary>
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetSymbolTextBuff", CharSet = CharSet.Ansi)]
      public static extern int BrowserGetSymbolTextBuff(IntPtr sym, [In, Out]byte[] buff, int buffLen, ST_Flags flags);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetTypeSymbol")]
      public static extern IntPtr BrowserGetTypeSymbol(IntPtr sym);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetClassRef")]
      public static extern IntPtr BrowserGetClassRef(IntPtr sym);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetSymbolValue")]
      public static extern IntPtr BrowserGetSymbolValue(IntPtr sym);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetResultType")]
      public static extern IntPtr BrowserGetResultType(IntPtr sym);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetInheritedScope")]
      public static extern IntPtr BrowserGetInheritedScope(IntPtr sym);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetClassHelpers")]
      public static extern int BrowserGetClassHelpers(IntPtr unit, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] helpers);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetClassTypeParams")]
      public static extern int BrowserGetClassTypeParams(IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] typeParams);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetImplementedInterfaces")]
      public static extern int BrowserGetImplementedInterfaces(IntPtr symbol, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] interfaces);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetHelpedType")]
      public static extern IntPtr BrowserGetHelpedType(IntPtr sym);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetDefaultProperty")]
      public static extern IntPtr BrowserGetDefaultProperty(IntPtr obj);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetObjType")]
      public static extern IntPtr BrowserGetObjType(IntPtr sym, OT_Flags flags);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetArrayIndex")]
      public static extern IntPtr BrowserGetArrayIndex(IntPtr sym);
      /// <summary>
      /// The Int32 argument has the same type as the result of NewCompState in this same class.
      /// </summary>
      [DllImport("dccosxarm64280.dll", EntryPoint = "SetCompState")]
      public static extern void SetCompState(Int32 compState);
      [DllImport("dccosxarm64280.dll", EntryPoint = "SetCompStateFast")]
      public static extern void SetCompStateFast(Int32 compState);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetUnitSymbol")]
      public static extern IntPtr BrowserGetUnitSymbol(IntPtr unit);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetSymbolsFromUnit")]
      public static extern int BrowserGetSymbolsFromUnit(IntPtr unit, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] symbols);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetAssemblyLocation", CharSet = CharSet.Ansi)]
      public static extern int BrowserGetAssemblyLocation(IntPtr unit, [In, Out]byte[] buff, int buffLen);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetPointedType")]
      public static extern IntPtr BrowserGetPointedType(IntPtr symbol);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetContainsList")]
      public static extern int BrowserGetContainsList(byte[] pkgName, [In, Out]byte[] buff, int buffLen);
      /// <summary>
      /// As in the other class, buffLen comes before buff here, the reverse of the order in the
      /// other buffer-filling calls.
      /// </summary>
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetDefaultValue")]
      public static extern int BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym, int buffLen, [In, Out]byte[] buff);
      /// <summary>
      /// The int returned here has no link to the one returned by NewCompState in DccOsx64Externs.
      /// The two libraries are separate and share no state.
      /// </summary>
      [DllImport("dccosxarm64280.dll", EntryPoint = "NewCompState")]
      public static extern int NewCompState();
      [DllImport("dccosxarm64280.dll", EntryPoint = "ClearCompState")]
      public static extern void ClearCompState(int compState);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetResultTypeType")]
      public static extern IntPtr BrowserGetResultTypeType(IntPtr sym);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetGenInstTypeSymbol")]
      public static extern IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetTypeCodeType")]
      public static extern byte BrowserGetTypeCodeType(IntPtr type);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetTypeFromSymbol")]
      public static extern IntPtr BrowserGetTypeFromSymbol(IntPtr sym);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetArrayOfSymFromType")]
      public static extern IntPtr BrowserGetArrayOfSymFromType(IntPtr type);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetArrayOfSym")]
      public static extern IntPtr BrowserGetArrayOfSym(IntPtr sym);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetArrayOfType")]
      public static extern IntPtr BrowserGetArrayOfType(IntPtr sym);
      [DllImport("dccosxarm64280.dll", EntryPoint = "BrowserGetArrayIndexSymFromType")]
      public static extern IntPtr BrowserGetArrayIndexSymFromType(IntPtr type);
      /// <summary>
      /// Like its counterpart in the other class, this call returns nothing the caller can inspect.
      /// </summary>
      [DllImport("dccosxarm64280.dll", EntryPoint = "MakeSureUnitIsLinked")]
      public static extern void MakeSureUnitIsLinked(IntPtr unit);
    }
  }
}
