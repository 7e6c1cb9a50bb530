/*
 * Picks one externs class from a platform id string and binds 44 of its static methods into the
 * CompilerDelegates members, so that later calls through those members reach the chosen platform
 * without naming the class. The constructor stores the id and runs exactly one arm of an
 * if/else-if chain that compares the id against fixed strings. Any id the chain does not list
 * falls back to the Win32 externs. Every arm writes the same 44 members, so each construction
 * replaces the whole previous binding, and a hooker entry is then added for the id if none exists
 * yet.
 */
using System.ComponentModel.Design;
using Elrevia.Studio.ToolsAPI;
using Microsoft.Win32;

namespace Elrevia.Delphi
{
    internal partial class Dcc32Compiler: Compiler
    {
        /// <summary>
        /// Takes the platform id exactly as given, with no trimming, case folding or check for null
        /// or empty. The id decides three things in turn: the stored platform value, which externs
        /// class supplies the 44 delegates, and which key the hooker map receives. Exactly one arm
        /// runs per call, because each test is an else-if and the last arm is a plain else. The
        /// body calls no base constructor with arguments, so the base Compiler is built through its
        /// parameterless constructor before this body starts.
        /// </summary>
        public Dcc32Compiler  (string platformId)
        {
            // The id is stored first because every comparison below, and the hooker step at the
            // end, reads the platform member rather than the parameter. If this assignment moved
            // later, the tests would see whatever value platform held before the assignment. The
            // stored string keeps its exact spelling, so a later reader of platform sees, for
            // example, WinIoT32 even though that id binds the same externs class as WinNX32.
            platform = platformId;

            // String == in C# is ordinal and case-sensitive, so only the exact text Win64 selects
            // this arm. Spellings such as win64 or WIN64 match none of the tests and end in the
            // Win32 fallback. No two compared strings are equal, so the tests are mutually
            // exclusive and the order of the arms changes only how many comparisons run first, not
            // which arm runs. A null id fails every test without throwing, because == accepts null
            // operands.
            if (platform == "Win64")
            {
                // Each line of this form wraps a static method of the selected externs class in a
                // new delegate of the matching del type and stores that delegate. The wrapped
                // method is not invoked here. The method group conversion is checked at compile
                // time, so every externs class named below must expose all 44 names with
                // signatures compatible with the delegate types, or this file does not compile.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DccWin64Externs.KibitzCompilerCmdLine);
                // The 44 assignments in an arm do not depend on one another, so their order has no
                // effect on the result. Every arm keeps the same order, which lets a reader
                // compare arms line by line and spot a member that one arm leaves out.
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DccWin64Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DccWin64Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DccWin64Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DccWin64Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DccWin64Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DccWin64Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DccWin64Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DccWin64Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DccWin64Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DccWin64Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DccWin64Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DccWin64Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DccWin64Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DccWin64Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DccWin64Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DccWin64Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DccWin64Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DccWin64Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DccWin64Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DccWin64Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DccWin64Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DccWin64Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DccWin64Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DccWin64Externs.BrowserGetArrayIndex);
                // SetCompState and SetCompStateFast are separate members bound to separate externs
                // methods. Every arm binds both from the same class, so right after a construction
                // they always target the same platform.
                CompilerDelegates.SetCompState = new delSetCompState(DccWin64Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DccWin64Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DccWin64Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DccWin64Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DccWin64Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DccWin64Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DccWin64Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DccWin64Externs.BrowserGetDefaultValue);
                // NewCompState and ClearCompState come from the same externs class in every arm,
                // so right after construction they target the same platform. Any later
                // construction with a different id rebinds both to that id's class.
                CompilerDelegates.NewCompState = new delNewCompState(DccWin64Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DccWin64Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DccWin64Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DccWin64Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DccWin64Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DccWin64Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DccWin64Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DccWin64Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DccWin64Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DccWin64Externs.BrowserGetArrayIndexSymFromType);
                // MakeSureUnitIsLinked is the last of the 44 members written in each arm.
                // Assigning a member never clears it. A member that some arm did not assign would
                // keep the delegate bound by the previous construction, or its initial value if no
                // construction had run. For that reason, each new member has to be added to all 16
                // arms, including the final else.
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DccWin64Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "WinNX32" || platform == "WinIoT32")
            {
                // Two ids, WinNX32 and WinIoT32, share this arm and both bind the DccNX32Externs
                // methods, so their 44 delegates are the same. The two ids differ afterwards only
                // in the stored platform string and in the hooker key written at the end. Because
                // || short-circuits, WinNX32 is settled by one comparison in this test, and
                // WinIoT32 needs the second.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DccNX32Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DccNX32Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DccNX32Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DccNX32Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DccNX32Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DccNX32Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DccNX32Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DccNX32Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DccNX32Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DccNX32Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DccNX32Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DccNX32Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DccNX32Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DccNX32Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DccNX32Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DccNX32Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DccNX32Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DccNX32Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DccNX32Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DccNX32Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DccNX32Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DccNX32Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DccNX32Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DccNX32Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DccNX32Externs.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DccNX32Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DccNX32Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DccNX32Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DccNX32Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DccNX32Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DccNX32Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DccNX32Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DccNX32Externs.BrowserGetDefaultValue);
                // NewCompState is bound from DccNX32Externs whether the id was WinNX32 or
                // WinIoT32. Code that tells the two ids apart has to read platform, because the
                // delegates themselves are identical for both.
                CompilerDelegates.NewCompState = new delNewCompState(DccNX32Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DccNX32Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DccNX32Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DccNX32Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DccNX32Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DccNX32Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DccNX32Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DccNX32Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DccNX32Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DccNX32Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DccNX32Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "OSX32")
            {
                // OSX32 binds DccOsx32Externs. The three macOS ids, OSX32, OSX64 and OSXARM64, are
                // matched as whole strings, so OSXARM64 is never caught by the OSX64 test even
                // though both end in 64. Each id reaches its own arm and its own externs class.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DccOsx32Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DccOsx32Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DccOsx32Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DccOsx32Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DccOsx32Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DccOsx32Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DccOsx32Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DccOsx32Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DccOsx32Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DccOsx32Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DccOsx32Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DccOsx32Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DccOsx32Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DccOsx32Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DccOsx32Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DccOsx32Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DccOsx32Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DccOsx32Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DccOsx32Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DccOsx32Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DccOsx32Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DccOsx32Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DccOsx32Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DccOsx32Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DccOsx32Externs.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DccOsx32Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DccOsx32Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DccOsx32Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DccOsx32Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DccOsx32Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DccOsx32Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DccOsx32Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DccOsx32Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DccOsx32Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DccOsx32Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DccOsx32Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DccOsx32Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DccOsx32Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DccOsx32Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DccOsx32Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DccOsx32Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DccOsx32Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DccOsx32Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DccOsx32Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "OSX64")
            {
                // OSX64 binds DccOsx64Externs. The class name spells Osx in mixed case while the
                // id uses OSX, so the id and the class name do not follow one spelling rule. The
                // two have to be kept in step by hand when either one changes.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DccOsx64Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DccOsx64Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DccOsx64Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DccOsx64Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DccOsx64Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DccOsx64Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DccOsx64Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DccOsx64Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DccOsx64Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DccOsx64Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DccOsx64Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DccOsx64Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DccOsx64Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DccOsx64Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DccOsx64Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DccOsx64Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DccOsx64Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DccOsx64Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DccOsx64Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DccOsx64Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DccOsx64Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DccOsx64Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DccOsx64Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DccOsx64Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DccOsx64Externs.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DccOsx64Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DccOsx64Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DccOsx64Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DccOsx64Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DccOsx64Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DccOsx64Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DccOsx64Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DccOsx64Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DccOsx64Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DccOsx64Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DccOsx64Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DccOsx64Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DccOsx64Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DccOsx64Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DccOsx64Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DccOsx64Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DccOsx64Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DccOsx64Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DccOsx64Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "OSXARM64")
            {
                // OSXARM64 binds DccOsxARM64Externs. It is the third of the three macOS tests, so
                // it runs only after OSX32 and OSX64 have failed. A new Apple id needs its own
                // else-if placed before the final else; otherwise it would bind the Win32 externs.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DccOsxARM64Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DccOsxARM64Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DccOsxARM64Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DccOsxARM64Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DccOsxARM64Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DccOsxARM64Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DccOsxARM64Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DccOsxARM64Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DccOsxARM64Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DccOsxARM64Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DccOsxARM64Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DccOsxARM64Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DccOsxARM64Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DccOsxARM64Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DccOsxARM64Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DccOsxARM64Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DccOsxARM64Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DccOsxARM64Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DccOsxARM64Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DccOsxARM64Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DccOsxARM64Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DccOsxARM64Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DccOsxARM64Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DccOsxARM64Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DccOsxARM64Externs.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DccOsxARM64Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DccOsxARM64Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DccOsxARM64Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DccOsxARM64Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DccOsxARM64Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DccOsxARM64Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DccOsxARM64Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DccOsxARM64Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DccOsxARM64Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DccOsxARM64Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DccOsxARM64Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DccOsxARM64Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DccOsxARM64Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DccOsxARM64Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DccOsxARM64Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DccOsxARM64Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DccOsxARM64Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DccOsxARM64Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DccOsxARM64Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "Linux32")
            {
                // Linux32 binds DccLinux32Externs. The four Linux ids map one to one onto four
                // classes: Linux32, Linux64, LinuxARM32 and LinuxARM64 go to DccLinux32Externs,
                // DccLinux64Externs, DccLinuxARM32Externs and DccLinuxARM64Externs.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DccLinux32Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DccLinux32Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DccLinux32Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DccLinux32Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DccLinux32Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DccLinux32Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DccLinux32Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DccLinux32Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DccLinux32Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DccLinux32Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DccLinux32Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DccLinux32Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DccLinux32Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DccLinux32Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DccLinux32Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DccLinux32Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DccLinux32Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DccLinux32Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DccLinux32Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DccLinux32Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DccLinux32Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DccLinux32Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DccLinux32Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DccLinux32Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DccLinux32Externs.BrowserGetArrayIndex);
                // SetCompState here comes from DccLinux32Externs. Its Linux64 counterpart in the
                // next arm comes from a different class, so the 32-bit and 64-bit Linux ids never
                // share a delegate.
                CompilerDelegates.SetCompState = new delSetCompState(DccLinux32Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DccLinux32Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DccLinux32Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DccLinux32Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DccLinux32Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DccLinux32Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DccLinux32Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DccLinux32Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DccLinux32Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DccLinux32Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DccLinux32Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DccLinux32Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DccLinux32Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DccLinux32Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DccLinux32Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DccLinux32Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DccLinux32Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DccLinux32Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DccLinux32Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "Linux64")
            {
                // Worked trace for platformId Linux64: the Win64, WinNX32, WinIoT32, OSX32, OSX64,
                // OSXARM64 and Linux32 comparisons fail, and the eighth comparison succeeds. The
                // 44 members below are then bound from DccLinux64Externs, and no later test runs.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DccLinux64Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DccLinux64Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DccLinux64Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DccLinux64Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DccLinux64Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DccLinux64Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DccLinux64Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DccLinux64Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DccLinux64Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DccLinux64Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DccLinux64Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DccLinux64Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DccLinux64Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DccLinux64Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DccLinux64Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DccLinux64Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DccLinux64Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DccLinux64Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DccLinux64Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DccLinux64Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DccLinux64Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DccLinux64Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DccLinux64Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DccLinux64Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DccLinux64Externs.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DccLinux64Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DccLinux64Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DccLinux64Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DccLinux64Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DccLinux64Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DccLinux64Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DccLinux64Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DccLinux64Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DccLinux64Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DccLinux64Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DccLinux64Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DccLinux64Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DccLinux64Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DccLinux64Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DccLinux64Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DccLinux64Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DccLinux64Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DccLinux64Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DccLinux64Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "LinuxARM32")
            {
                // LinuxARM32 binds DccLinuxARM32Externs. This is a separate test from Linux32
                // rather than a suffix check, so an id such as LinuxARM matches nothing here and
                // ends in the Win32 fallback.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DccLinuxARM32Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DccLinuxARM32Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DccLinuxARM32Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DccLinuxARM32Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DccLinuxARM32Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DccLinuxARM32Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DccLinuxARM32Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DccLinuxARM32Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DccLinuxARM32Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DccLinuxARM32Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DccLinuxARM32Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DccLinuxARM32Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DccLinuxARM32Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DccLinuxARM32Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DccLinuxARM32Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DccLinuxARM32Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DccLinuxARM32Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DccLinuxARM32Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DccLinuxARM32Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DccLinuxARM32Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DccLinuxARM32Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DccLinuxARM32Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DccLinuxARM32Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DccLinuxARM32Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DccLinuxARM32Externs.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DccLinuxARM32Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DccLinuxARM32Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DccLinuxARM32Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DccLinuxARM32Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DccLinuxARM32Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DccLinuxARM32Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DccLinuxARM32Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DccLinuxARM32Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DccLinuxARM32Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DccLinuxARM32Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DccLinuxARM32Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DccLinuxARM32Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DccLinuxARM32Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DccLinuxARM32Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DccLinuxARM32Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DccLinuxARM32Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DccLinuxARM32Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DccLinuxARM32Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DccLinuxARM32Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "LinuxARM64")
            {
                // LinuxARM64 binds DccLinuxARM64Externs. It is the last of the Linux tests, and an
                // id reaches it only after ten earlier comparisons have failed.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DccLinuxARM64Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DccLinuxARM64Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DccLinuxARM64Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DccLinuxARM64Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DccLinuxARM64Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DccLinuxARM64Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DccLinuxARM64Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DccLinuxARM64Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DccLinuxARM64Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DccLinuxARM64Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DccLinuxARM64Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DccLinuxARM64Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DccLinuxARM64Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DccLinuxARM64Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DccLinuxARM64Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DccLinuxARM64Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DccLinuxARM64Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DccLinuxARM64Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DccLinuxARM64Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DccLinuxARM64Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DccLinuxARM64Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DccLinuxARM64Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DccLinuxARM64Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DccLinuxARM64Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DccLinuxARM64Externs.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DccLinuxARM64Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DccLinuxARM64Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DccLinuxARM64Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DccLinuxARM64Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DccLinuxARM64Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DccLinuxARM64Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DccLinuxARM64Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DccLinuxARM64Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DccLinuxARM64Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DccLinuxARM64Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DccLinuxARM64Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DccLinuxARM64Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DccLinuxARM64Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DccLinuxARM64Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DccLinuxARM64Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DccLinuxARM64Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DccLinuxARM64Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DccLinuxARM64Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DccLinuxARM64Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "iOSDevice32")
            {
                // iOSDevice32 binds DcciOSARM32Externs. The id names a device kind while the class
                // names an ARM width, so a search by id text alone will not find the class this
                // arm uses.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DcciOSARM32Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DcciOSARM32Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DcciOSARM32Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DcciOSARM32Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DcciOSARM32Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DcciOSARM32Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DcciOSARM32Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DcciOSARM32Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DcciOSARM32Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DcciOSARM32Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DcciOSARM32Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DcciOSARM32Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DcciOSARM32Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DcciOSARM32Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DcciOSARM32Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DcciOSARM32Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DcciOSARM32Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DcciOSARM32Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DcciOSARM32Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DcciOSARM32Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DcciOSARM32Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DcciOSARM32Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DcciOSARM32Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DcciOSARM32Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DcciOSARM32Externs.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DcciOSARM32Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DcciOSARM32Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DcciOSARM32Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DcciOSARM32Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DcciOSARM32Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DcciOSARM32Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DcciOSARM32Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DcciOSARM32Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DcciOSARM32Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DcciOSARM32Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DcciOSARM32Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DcciOSARM32Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DcciOSARM32Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DcciOSARM32Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DcciOSARM32Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DcciOSARM32Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DcciOSARM32Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DcciOSARM32Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DcciOSARM32Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "iOSDevice64")
            {
                // iOSDevice64 binds DcciOSARM64Externs, following the same naming split as the
                // 32-bit device arm: the id says Device and the class says ARM64.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DcciOSARM64Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DcciOSARM64Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DcciOSARM64Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DcciOSARM64Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DcciOSARM64Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DcciOSARM64Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DcciOSARM64Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DcciOSARM64Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DcciOSARM64Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DcciOSARM64Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DcciOSARM64Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DcciOSARM64Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DcciOSARM64Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DcciOSARM64Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DcciOSARM64Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DcciOSARM64Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DcciOSARM64Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DcciOSARM64Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DcciOSARM64Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DcciOSARM64Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DcciOSARM64Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DcciOSARM64Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DcciOSARM64Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DcciOSARM64Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DcciOSARM64Externs.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DcciOSARM64Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DcciOSARM64Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DcciOSARM64Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DcciOSARM64Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DcciOSARM64Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DcciOSARM64Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DcciOSARM64Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DcciOSARM64Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DcciOSARM64Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DcciOSARM64Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DcciOSARM64Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DcciOSARM64Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DcciOSARM64Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DcciOSARM64Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DcciOSARM64Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DcciOSARM64Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DcciOSARM64Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DcciOSARM64Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DcciOSARM64Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "iOSSimulator")
            {
                // iOSSimulator binds DcciOS32Externs. This class name has neither Sim nor
                // Simulator in it, while the other simulator id, iOSSimARM64, binds a class that
                // does. The link between this id and this class exists only in this arm.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DcciOS32Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DcciOS32Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DcciOS32Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DcciOS32Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DcciOS32Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DcciOS32Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DcciOS32Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DcciOS32Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DcciOS32Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DcciOS32Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DcciOS32Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DcciOS32Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DcciOS32Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DcciOS32Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DcciOS32Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DcciOS32Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DcciOS32Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DcciOS32Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DcciOS32Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DcciOS32Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DcciOS32Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DcciOS32Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DcciOS32Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DcciOS32Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DcciOS32Externs.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DcciOS32Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DcciOS32Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DcciOS32Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DcciOS32Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DcciOS32Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DcciOS32Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DcciOS32Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DcciOS32Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DcciOS32Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DcciOS32Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DcciOS32Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DcciOS32Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DcciOS32Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DcciOS32Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DcciOS32Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DcciOS32Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DcciOS32Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DcciOS32Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DcciOS32Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "iOSSimARM64")
            {
                // iOSSimARM64 binds DcciOSSimARM64Externs. It is a separate arm from iOSSimulator,
                // so the two simulator ids get two different sets of 44 delegates.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DcciOSSimARM64Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DcciOSSimARM64Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DcciOSSimARM64Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DcciOSSimARM64Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DcciOSSimARM64Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DcciOSSimARM64Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DcciOSSimARM64Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DcciOSSimARM64Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DcciOSSimARM64Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DcciOSSimARM64Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DcciOSSimARM64Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DcciOSSimARM64Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DcciOSSimARM64Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DcciOSSimARM64Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DcciOSSimARM64Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DcciOSSimARM64Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DcciOSSimARM64Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DcciOSSimARM64Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DcciOSSimARM64Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DcciOSSimARM64Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DcciOSSimARM64Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DcciOSSimARM64Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DcciOSSimARM64Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DcciOSSimARM64Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DcciOSSimARM64Externs.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DcciOSSimARM64Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DcciOSSimARM64Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DcciOSSimARM64Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DcciOSSimARM64Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DcciOSSimARM64Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DcciOSSimARM64Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DcciOSSimARM64Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DcciOSSimARM64Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DcciOSSimARM64Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DcciOSSimARM64Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DcciOSSimARM64Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DcciOSSimARM64Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DcciOSSimARM64Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DcciOSSimARM64Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DcciOSSimARM64Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DcciOSSimARM64Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DcciOSSimARM64Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DcciOSSimARM64Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DcciOSSimARM64Externs.MakeSureUnitIsLinked);
            }
            else if (platform == "Android")
            {
                // Android binds DccAndroidARMExterns. The id carries no width, while the class
                // name carries ARM. The ARM64 variant is reached only through the separate
                // Android64 test that follows.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DccAndroidARMExterns.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DccAndroidARMExterns.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DccAndroidARMExterns.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DccAndroidARMExterns.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DccAndroidARMExterns.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DccAndroidARMExterns.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DccAndroidARMExterns.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DccAndroidARMExterns.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DccAndroidARMExterns.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DccAndroidARMExterns.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DccAndroidARMExterns.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DccAndroidARMExterns.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DccAndroidARMExterns.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DccAndroidARMExterns.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DccAndroidARMExterns.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DccAndroidARMExterns.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DccAndroidARMExterns.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DccAndroidARMExterns.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DccAndroidARMExterns.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DccAndroidARMExterns.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DccAndroidARMExterns.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DccAndroidARMExterns.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DccAndroidARMExterns.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DccAndroidARMExterns.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DccAndroidARMExterns.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DccAndroidARMExterns.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DccAndroidARMExterns.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DccAndroidARMExterns.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DccAndroidARMExterns.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DccAndroidARMExterns.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DccAndroidARMExterns.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DccAndroidARMExterns.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DccAndroidARMExterns.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DccAndroidARMExterns.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DccAndroidARMExterns.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DccAndroidARMExterns.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DccAndroidARMExterns.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DccAndroidARMExterns.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DccAndroidARMExterns.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DccAndroidARMExterns.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DccAndroidARMExterns.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DccAndroidARMExterns.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DccAndroidARMExterns.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DccAndroidARMExterns.MakeSureUnitIsLinked);
            }
            else if (platform == "Android64")
            {
                // Android64 binds DccAndroidARM64Externs. It is the last named test in the chain,
                // the sixteenth comparison for any id that gets this far.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DccAndroidARM64Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DccAndroidARM64Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DccAndroidARM64Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DccAndroidARM64Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DccAndroidARM64Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DccAndroidARM64Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DccAndroidARM64Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DccAndroidARM64Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DccAndroidARM64Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DccAndroidARM64Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DccAndroidARM64Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DccAndroidARM64Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DccAndroidARM64Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DccAndroidARM64Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DccAndroidARM64Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DccAndroidARM64Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DccAndroidARM64Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DccAndroidARM64Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DccAndroidARM64Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DccAndroidARM64Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DccAndroidARM64Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DccAndroidARM64Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DccAndroidARM64Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DccAndroidARM64Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DccAndroidARM64Externs.BrowserGetArrayIndex);
                CompilerDelegates.SetCompState = new delSetCompState(DccAndroidARM64Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DccAndroidARM64Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DccAndroidARM64Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DccAndroidARM64Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DccAndroidARM64Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DccAndroidARM64Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DccAndroidARM64Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DccAndroidARM64Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DccAndroidARM64Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DccAndroidARM64Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DccAndroidARM64Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DccAndroidARM64Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DccAndroidARM64Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DccAndroidARM64Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DccAndroidARM64Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DccAndroidARM64Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DccAndroidARM64Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DccAndroidARM64Externs.BrowserGetArrayIndexSymFromType);
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DccAndroidARM64Externs.MakeSureUnitIsLinked);
            }
            else
            {
                // Reached by every id that matched none of the sixteen compared strings. That
                // includes null, the empty string, wrong case and any unlisted name. The text
                // Win32 is never compared, so an id of Win32 also arrives here, only after all
                // sixteen comparisons have failed. A new platform has to be added as an else-if
                // above this arm, or its id will bind DccWin32Externs.
                CompilerDelegates.KibitzCompilerCmdLine = new delKibitzCompilerCmdLine(DccWin32Externs.KibitzCompilerCmdLine);
                CompilerDelegates.CompilerGetUnitCmdLine = new delCompilerGetUnitCmdLine(DccWin32Externs.CompilerGetUnitCmdLine);
                CompilerDelegates.BrowserFindSymbol = new delBrowserFindSymbol(DccWin32Externs.BrowserFindSymbol);
                CompilerDelegates.BrowserGetTypeCode = new delBrowserGetTypeCode(DccWin32Externs.BrowserGetTypeCode);
                CompilerDelegates.BrowserGetSymbolFlags = new delBrowserGetSymbolFlags(DccWin32Externs.BrowserGetSymbolFlags);
                CompilerDelegates.BrowserGetSymbols = new delBrowserGetSymbols(DccWin32Externs.BrowserGetSymbols);
                CompilerDelegates.BrowserGetOverloads = new delBrowserGetOverloads(DccWin32Externs.BrowserGetOverloads);
                CompilerDelegates.BrowserFindUnit = new delBrowserFindUnit(DccWin32Externs.BrowserFindUnit);
                CompilerDelegates.BrowserFindSymUnit = new delBrowserFindSymUnit(DccWin32Externs.BrowserFindSymUnit);
                CompilerDelegates.BrowserFindDeclaration = new delBrowserFindDeclaration(DccWin32Externs.BrowserFindDeclaration);
                CompilerDelegates.GetFileName = new delGetFileName(DccWin32Externs.GetFileName);
                CompilerDelegates.BrowserFindSymNamespace = new delBrowserFindSymNamespace(DccWin32Externs.BrowserFindSymNamespace);
                CompilerDelegates.BrowserGetSymbolTextBuff = new delBrowserGetSymbolTextBuff(DccWin32Externs.BrowserGetSymbolTextBuff);
                CompilerDelegates.BrowserGetTypeSymbol = new delBrowserGetTypeSymbol(DccWin32Externs.BrowserGetTypeSymbol);
                CompilerDelegates.BrowserGetClassRef = new delBrowserGetClassRef(DccWin32Externs.BrowserGetClassRef);
                CompilerDelegates.BrowserGetSymbolValue = new delBrowserGetSymbolValue(DccWin32Externs.BrowserGetSymbolValue);
                CompilerDelegates.BrowserGetResultType = new delBrowserGetResultType(DccWin32Externs.BrowserGetResultType);
                CompilerDelegates.BrowserGetInheritedScope = new delBrowserGetInheritedScope(DccWin32Externs.BrowserGetInheritedScope);
                CompilerDelegates.BrowserGetClassHelpers = new delBrowserGetClassHelpers(DccWin32Externs.BrowserGetClassHelpers);
                CompilerDelegates.BrowserGetClassTypeParams = new delBrowserGetClassTypeParams(DccWin32Externs.BrowserGetClassTypeParams);
                CompilerDelegates.BrowserGetImplementedInterfaces = new delBrowserGetImplementedInterfaces(DccWin32Externs.BrowserGetImplementedInterfaces);
                CompilerDelegates.BrowserGetHelpedType = new delBrowserGetHelpedType(DccWin32Externs.BrowserGetHelpedType);
                CompilerDelegates.BrowserGetDefaultProperty = new delBrowserGetDefaultProperty(DccWin32Externs.BrowserGetDefaultProperty);
                CompilerDelegates.BrowserGetObjType = new delBrowserGetObjType(DccWin32Externs.BrowserGetObjType);
                CompilerDelegates.BrowserGetArrayIndex = new delBrowserGetArrayIndex(DccWin32Externs.BrowserGetArrayIndex);
                // SetCompState here is the Win32 binding that every unmatched id receives. An
                // unknown id therefore does not leave this member unset; it is always pointed at
                // the Win32 externs.
                CompilerDelegates.SetCompState = new delSetCompState(DccWin32Externs.SetCompState);
                CompilerDelegates.SetCompStateFast = new delSetCompStateFast(DccWin32Externs.SetCompStateFast);
                CompilerDelegates.BrowserGetUnitSymbol = new delBrowserGetUnitSymbol(DccWin32Externs.BrowserGetUnitSymbol);
                CompilerDelegates.BrowserGetSymbolsFromUnit = new delBrowserGetSymbolsFromUnit(DccWin32Externs.BrowserGetSymbolsFromUnit);
                CompilerDelegates.BrowserGetAssemblyLocation = new delBrowserGetAssemblyLocation(DccWin32Externs.BrowserGetAssemblyLocation);
                CompilerDelegates.BrowserGetPointedType = new delBrowserGetPointedType(DccWin32Externs.BrowserGetPointedType);
                CompilerDelegates.BrowserGetContainsList = new delBrowserGetContainsList(DccWin32Externs.BrowserGetContainsList);
                CompilerDelegates.BrowserGetDefaultValue = new delBrowserGetDefaultValue(DccWin32Externs.BrowserGetDefaultValue);
                CompilerDelegates.NewCompState = new delNewCompState(DccWin32Externs.NewCompState);
                CompilerDelegates.ClearCompState = new delClearCompState(DccWin32Externs.ClearCompState);
                CompilerDelegates.BrowserGetResultTypeType = new delBrowserGetResultTypeType(DccWin32Externs.BrowserGetResultTypeType);
                CompilerDelegates.BrowserGetGenInstTypeSymbol = new delBrowserGetGenInstTypeSymbol(DccWin32Externs.BrowserGetGenInstTypeSymbol);
                CompilerDelegates.BrowserGetTypeCodeType = new delBrowserGetTypeCodeType(DccWin32Externs.BrowserGetTypeCodeType);
                CompilerDelegates.BrowserGetTypeFromSymbol = new delBrowserGetTypeFromSymbol(DccWin32Externs.BrowserGetTypeFromSymbol);
                CompilerDelegates.BrowserGetArrayOfSymFromType = new delBrowserGetArrayOfSymFromType(DccWin32Externs.BrowserGetArrayOfSymFromType);
                CompilerDelegates.BrowserGetArrayOfSym = new delBrowserGetArrayOfSym(DccWin32Externs.BrowserGetArrayOfSym);
                CompilerDelegates.BrowserGetArrayOfType = new delBrowserGetArrayOfType(DccWin32Externs.BrowserGetArrayOfType);
                CompilerDelegates.BrowserGetArrayIndexSymFromType = new delBrowserGetArrayIndexSymFromType(DccWin32Externs.BrowserGetArrayIndexSymFromType);
                // Last assignment of the fallback arm. After it, every one of the 44 members holds
                // a delegate from exactly one externs class, whichever arm ran.
                CompilerDelegates.MakeSureUnitIsLinked = new delMakeSureUnitIsLinked(DccWin32Externs.MakeSureUnitIsLinked);
            }

            // Update the unit used hooker by adding a new platform value
            if (!(hooker.ContainsKey(platform)))
            {
              // Runs only when hooker has no entry for this exact id. The first construction for
              // an id creates its ExternUnitFreeHooker, and later constructions with the same id
              // keep that first entry, even though all 44 delegates are rebound each time. The key
              // is the raw platform string, not the class chosen. WinNX32 and WinIoT32 get two
              // entries, and an unlisted id such as Win32 or a misspelling gets its own entry
              // while using the Win32 externs. The same string is passed to the new hooker.
              hooker[platform] = new ExternUnitFreeHooker(false, platform);
            }
        }
    }
}
