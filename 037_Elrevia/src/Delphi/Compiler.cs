/*
 * Wraps a native compiler behind an abstract, per-platform object model. Subclasses implement the
 * symbol, unit and browser queries, passing symbols, scopes, units and types as opaque IntPtr
 * handles. The static members forward host-side requests to the single shared
 * CompilerGlobalsInstance, which must be assigned before any of them is called. Lock and UnLock
 * nest per thread, so only the outermost pair reaches the host lock, and the working directory is
 * restored after the host locks. Two byte buffers grow on demand for subclasses, GetUTF8Bytes
 * builds NUL-terminated UTF-8, and the nested enums and structs carry the flags, defines and
 * marshalled records these calls use.
 */
using Elrevia.Studio.ToolsAPI;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Elrevia.Delphi
{
	public abstract class Compiler
	{
		/// <summary>
		/// Static, so one instance is shared by every Compiler object and every thread. Each static
		/// forwarding method below dereferences it, so calling one while it is null throws
		/// NullReferenceException.
		/// </summary>
		public static CompilerGlobals CompilerGlobalsInstance;
		/// <summary>
		/// Scratch byte buffer for subclasses, grown only through ValidateAssemblyLocBuffer. It
		/// belongs to this instance, so every caller using the same instance shares it.
		/// </summary>
		protected byte[] assemblyLocBuffer;
		/// <summary>
		/// Scratch byte buffer for subclasses, grown only through ValidateTextBuffer, with the same
		/// per-instance sharing as assemblyLocBuffer.
		/// </summary>
		protected byte[] textBuffer;
		/// <summary>
		/// Each subclass names its target platform here; nothing in this class reads it.
		/// </summary>
		public abstract string Platform { get; }

		/// <summary>
		/// This method and the forwarders after it pass their arguments unchanged to
		/// CompilerGlobalsInstance and hand back its result, adding no checks of their own.
		/// </summary>
		public static void SetKibitzedSinceCompiled([MarshalAs(UnmanagedType.LPWStr)] string filename)
		{
			CompilerGlobalsInstance.SetKibitzedSinceCompiled(filename);
		}

		/// <summary>
		/// options and compState are passed by ref, so whatever the host writes into them reaches
		/// the caller.
		/// </summary>
		public static void GetCompilerOptions(string filename, ref string options, ref int compState)
		{
			CompilerGlobalsInstance.GetCompilerOptions(filename, ref options, ref compState);
		}

		public static bool IsDebuggerRunning()
		{
			return CompilerGlobalsInstance.IsDebuggerRunning();
		}

		public static bool IsBackgroundCompileActive()
		{
			return CompilerGlobalsInstance.IsBackgroundCompileActive();
		}

		public static bool IsCodeInsightActive()
		{
			return CompilerGlobalsInstance.IsCodeInsightActive();
		}

		/// <summary>
		/// Reentrant per thread: because compilerLockCount is ThreadStatic, only the first Lock on
		/// a thread (count 0) calls the host Lock, and nested calls just increment the count. Every
		/// Lock must be matched by an UnLock on the same thread, or the host lock is never
		/// released.
		/// </summary>
		internal static void Lock()
		{
			if (Compiler.compilerLockCount == 0)
			{
				// The working directory is captured before the host Lock and put back if the host
				// changed it, so the caller's current directory is the same before and after
				// locking.
				string currentDirectory = Directory.GetCurrentDirectory();
				CompilerGlobalsInstance.Lock();
				if (currentDirectory != Directory.GetCurrentDirectory())
				{
					Directory.SetCurrentDirectory(currentDirectory);
				}
			}
			Compiler.compilerLockCount++;
		}

		/// <summary>
		/// The prefix decrement means only the call that brings this thread's count back to zero
		/// releases the host lock. For example, Lock, Lock, UnLock, UnLock releases it on the
		/// second UnLock.
		/// </summary>
		internal static void UnLock()
		{
			if (--Compiler.compilerLockCount == 0)
			{
				CompilerGlobalsInstance.UnLock();
			}
		}

		internal static bool MainThreadRequest()
		{
			return Compiler.CompilerGlobalsInstance.MainThreadRequest();
		}

		internal static void ShowFileInEditor([MarshalAs(UnmanagedType.LPWStr)] string SFileName, int LineNum, bool AddHistory)
		{
			Compiler.CompilerGlobalsInstance.ShowFileInEditor(SFileName, LineNum, AddHistory);
		}

		/// <summary>
		/// The abstract members are implemented per platform. The handles they take and return are
		/// meaningful only to that subclass and its native code.
		/// </summary>
		public abstract void SetCompState(int compState);

		public abstract IntPtr CompilerGetUnit(string options, string fileName, string unitName, bool performCompile, bool debugging);

		public abstract IntPtr FindSymFromScope(string symbolName, IntPtr scope, Compiler.FS_Flags flags);

		public abstract byte GetTypeCodeFromSym(IntPtr sym);

		public abstract Compiler.GSF_Flags GetSymbolFlags(IntPtr sym);

		/// <summary>
		/// Like the other methods that take an IntPtr[] and return an int, the caller supplies the
		/// array, and each subclass decides how it is filled and what the count means.
		/// </summary>
		public abstract int GetSymbolsFromRoot(IntPtr root, Compiler.SQ_Flags flags, IntPtr[] symList);

		public abstract int BrowserGetOverloads(IntPtr scope, IntPtr symbol, IntPtr[] symList);

		public abstract Compiler.CodePos BrowserFindDeclaration(IntPtr symbol, Compiler.FD_Flags flags);

		public abstract string GetFileName(int index);

		public abstract IntPtr BrowserFindSymUnit(IntPtr unit, string symbolName);

		public abstract IntPtr BrowserFindSymNamespace(string namespaceName, string symbolName);

		
		/// <summary>
		/// Reallocates when the buffer is missing or size is not strictly below its length, so a
		/// request equal to the current length also grows it; otherwise the existing buffer and its
		/// contents are kept. Requests under 3072 get 3072 bytes. Larger ones are rounded up to a
		/// multiple of 8 by adding 7 and clearing the low three bits: 5000 stays 5000, 5001 becomes
		/// 5008. A new array starts zeroed and does not keep the old contents.
		/// </summary>
		protected void ValidateTextBuffer(int size)
		{
			if (this.textBuffer == null || size >= this.textBuffer.Length)
			{
				if (size < 3072)
				{
					size = 3072;
				}
				else
				{
					size += 7;
					size &= -8;
				}
				this.textBuffer = new byte[size];
			}
		}

		/// <summary>
		/// Applies the same growth rule as ValidateTextBuffer to assemblyLocBuffer: a minimum of
		/// 3072, otherwise rounded up to a multiple of 8, with the old contents dropped on
		/// reallocation.
		/// </summary>
		protected void ValidateAssemblyLocBuffer(int size)
		{
			if (this.assemblyLocBuffer == null || size >= this.assemblyLocBuffer.Length)
			{
				if (size < 3072)
				{
					size = 3072;
				}
				else
				{
					size += 7;
					size &= -8;
				}
				this.assemblyLocBuffer = new byte[size];
			}
		}

		
		public abstract string BrowserGetSymbolTextBuff(IntPtr sym, Compiler.ST_Flags flags);

		/// <summary>
		/// Null and empty both yield a one-byte array holding only a zero terminator. Any other
		/// string gets '\0' appended and is then encoded as UTF-8, so "ab" gives three bytes, the
		/// last one zero. A '\0' already inside the string is kept as is.
		/// </summary>
		protected static byte[] GetUTF8Bytes(string s)
		{
			if (s == null || s == "")
			{
				return new byte[1];
			}
			
			return Encoding.UTF8.GetBytes((s) + '\0');
		}

		public abstract IntPtr BrowserGetTypeSymbol(IntPtr sym);

		public abstract IntPtr BrowserGetClassRef(IntPtr sym);

		public abstract IntPtr BrowserGetSymbolValue(IntPtr sym);

		public abstract IntPtr BrowserGetResultType(IntPtr sym);

		public abstract IntPtr BrowserGetInheritedScope(IntPtr sym);

		public abstract int BrowserGetClassHelpers(IntPtr unit, IntPtr[] helpers);

		public abstract int BrowserGetClassTypeParams(IntPtr symbol, IntPtr[] typeParams);

		public abstract int BrowserGetImplementedInterfaces(IntPtr symbol, IntPtr[] interfaces);

		public abstract IntPtr GetHelpedTypeFromSym(IntPtr sym);

		public abstract IntPtr BrowserGetDefaultProperty(IntPtr obj);

		public abstract IntPtr BrowserGetObjType(IntPtr sym, Compiler.OT_Flags flags);

		public abstract IntPtr BrowserGetArrayIndex(IntPtr sym);

		public abstract IntPtr BrowserGetPointerTo(IntPtr sym);

		public abstract string BrowserGetContainsList([MarshalAs(UnmanagedType.LPStr)] string pkgName);

		public abstract string BrowserGetDefaultValue(IntPtr procSym, IntPtr parSym);

		public abstract IntPtr BrowserGetUnitSymbol(IntPtr unit);

		public abstract int BrowserGetSymbolsFromUnit(IntPtr unit, IntPtr[] symbols);

		public abstract string BrowserGetAssemblyLocation(IntPtr unit);

		public abstract int NewCompState();

		public abstract void ClearCompState(int compState);

		public abstract UnitFreeHooker UnitFreeHooker { get; }

		public abstract IntPtr BrowserGetResultTypeType(IntPtr sym);

		public abstract IntPtr BrowserGetGenInstTypeSymbol(IntPtr type);

		public abstract byte BrowserGetTypeCodeType(IntPtr type);

		public abstract IntPtr GetTypeFromSymbol(IntPtr sym);

		public abstract IntPtr GetArrayOfSymFromType(IntPtr type);

		public abstract IntPtr GetArrayOfSym(IntPtr sym);

		public abstract IntPtr GetArrayOfType(IntPtr sym);

		public abstract IntPtr GetArrayIndexSymFromType(IntPtr type);

		public abstract void MakeSureUnitIsLinked(IntPtr unit);

		internal const int FILENAME_MAX = 260;

		
		internal const int MAX_EXE_DESCRIPTION = 255;

		
		internal const int MAX_FILE_EXT = 4;

		/// <summary>
		/// Both strings are marshalled as LPStr, a pointer to NUL-terminated ANSI text, so
		/// characters the system ANSI code page cannot represent do not survive conversion.
		/// </summary>
		public struct UnitNameFileNamePair
		{
			
			public UnitNameFileNamePair(string unitName, string unitFileName)
			{
				this.unitName = unitName;
				this.unitFileName = unitFileName;
			}

			
			[MarshalAs(UnmanagedType.LPStr)]
			public string unitName;

			[MarshalAs(UnmanagedType.LPStr)]
			public string unitFileName;
		}

		/// <summary>
		/// The native compiler library names, one per target, and the two IDE package names. Each
		/// embeds the version string above just before its extension, so changing one means
		/// changing them all together.
		/// </summary>
		internal const string version = "280";

		internal const string DCCILDLL = "dccil280.dll";

		internal const string DCC32DLL = "dcc32280.dll";

		internal const string DCCNX32DLL = "dccnx32280.dll";

		internal const string DCCOSXDLL = "dccosx280.dll";

		internal const string DCCOSX64DLL = "dccosx64280.dll";

		internal const string DCCOSXARM64DLL = "dccosxarm64280.dll";

		internal const string DCC64DLL = "dcc64280.dll";

		internal const string DCCLINUX32DLL = "dcclinux280.dll";

		internal const string DCCLINUX64DLL = "dcclinux64280.dll";

		internal const string DCCLINUXARM32DLL = "dcclinuxarm280.dll";

		
		internal const string DCCLINUXARM64DLL = "dcclinuxarm64280.dll";

		internal const string DCCIOSARM32DLL = "dcciosarm280.dll";

		internal const string DCCIOSARM64DLL = "dcciosarm64280.dll";

		internal const string DCCIOSSIMDLL = "dccios32280.dll";

		internal const string DCCIOSSIMARM64DLL = "dcciossimarm64280.dll";

		internal const string DCCAARMDLL = "dccaarm280.dll";

		
		internal const string DCCAARM64DLL = "dccaarm64280.dll";

		internal const string DCCA32DLL = "dcca32280.dll";

		
		internal const string DELPHIBPL = "delphide280.bpl";

		internal const string DELPHICOREBPL = "delphicoreide280.bpl";

		internal const int MAXSCOPES = 20;

		internal const int MAXPARAMS = 32;

		/// <summary>
		/// Conditional symbols predefined for each target. Every array except DelphiDotNetDefines
		/// holds exactly one of CPU32BITS or CPU64BITS. WinIoT32Defines is WinNX32Defines plus
		/// EMBEDDED, OSXArm64Defines is OSX64Defines with CPUARM64 in place of CPUX64, and
		/// iOSSimArm64Defines is iOSArm64Defines plus IOSSIMULATOR.
		/// </summary>
		internal static string[] DelphiDotNetDefines = new string[] { "CIL", "CLR", "MANAGEDCODE" };

		internal static string[] Win32Defines = new string[] { "ASSEMBLER", "CPU32BITS", "CPU386", "CPUX86", "MSWINDOWS", "WIN32", "UNDERSCOREIMPORTNAME" };

		internal static string[] Win64Defines = new string[] { "ASSEMBLER", "CPUX64", "CPU64BITS", "MSWINDOWS", "WIN64" };

		internal static string[] OSX32Defines = new string[] { "ALIGN_STACK", "ASSEMBLER", "CPU32BITS", "CPU386", "CPUX86", "MACOS", "MACOS32", "OSX", "OSX32", "_MACOS", "POSIX", "POSIX32", "PC_MAPPED_EXCEPTIONS", "UNDERSCOREIMPORTNAME", "PIC" };

		internal static string[] OSX64Defines = new string[] { "CPU64BITS", "CPUX64", "MACOS", "MACOS64", "OSX", "OSX64", "_MACOS", "POSIX", "POSIX64", "PIC", "EXTERNALLINKER" };

		internal static string[] OSXArm64Defines = new string[] { "CPU64BITS", "CPUARM64", "MACOS", "MACOS64", "OSX", "OSX64", "_MACOS", "POSIX", "POSIX64", "PIC", "EXTERNALLINKER" };

		internal static string[] iOS32Defines = new string[] { "ALIGN_STACK", "ASSEMBLER", "CPU32BITS", "CPU386", "CPUX86", "MACOS", "MACOS32", "IOS", "IOS32", "POSIX", "POSIX32", "PC_MAPPED_EXCEPTIONS", "UNDERSCOREIMPORTNAME", "PIC" };

		internal static string[] iOSArm32Defines = new string[] { "CPUARM", "CPUARM32", "CPU32BITS", "MACOS", "MACOS32", "IOS", "IOS32", "POSIX", "POSIX32", "EXTERNALLINKER" };

		internal static string[] iOSArm64Defines = new string[] { "CPUARM", "CPUARM64", "CPU64BITS", "MACOS", "MACOS64", "IOS", "IOS64", "POSIX", "POSIX64", "EXTERNALLINKER" };

		internal static string[] iOSSimArm64Defines = new string[] { "CPUARM", "CPUARM64", "CPU64BITS", "MACOS", "MACOS64", "IOS", "IOS64", "IOSSIMULATOR", "POSIX", "POSIX64", "EXTERNALLINKER" };

		internal static string[] AndroidArmDefines = new string[] { "CPUARM", "CPUARM32", "CPU32BITS", "ANDROID", "ANDROID32", "POSIX", "POSIX32", "PIC", "EXTERNALLINKER" };

		internal static string[] AndroidArm64Defines = new string[] { "CPUARM", "CPUARM64", "CPU64BITS", "ANDROID", "ANDROID64", "POSIX", "POSIX64", "PIC", "EXTERNALLINKER" };

		internal static string[] Linux32Defines = new string[] { "ASSEMBLER", "CPU386", "CPUX86", "CPU32BITS", "LINUX", "LINUX32", "POSIX", "POSIX32", "ELF", "PC_MAPPED_EXCEPTIONS", "PIC" };

		internal static string[] Linux64Defines = new string[] { "CPUX64", "CPU64BITS", "LINUX", "LINUX64", "POSIX", "POSIX64", "ELF", "PIC", "EXTERNALLINKER" };

		internal static string[] WinNX32Defines = new string[] { "ASSEMBLER", "CPU32BITS", "CPU386", "CPUX86", "MSWINDOWS", "WIN32", "NEXTGEN", "UNDERSCOREIMPORTNAME", "AUTOREFCOUNT", "WEAKINSTREF" };

		internal static string[] WinIoT32Defines = new string[] { "ASSEMBLER", "CPU32BITS", "CPU386", "CPUX86", "MSWINDOWS", "WIN32", "NEXTGEN", "UNDERSCOREIMPORTNAME", "AUTOREFCOUNT", "WEAKINSTREF", "EMBEDDED" };

		/// <summary>
		/// Members are numbered from 0 in order, so the final member __symKinds equals the count of
		/// kinds before it, 27. Inserting a kind shifts every later value.
		/// </summary>
		internal enum _SymKind
		{
			_SY_VAR,
			_SY_PAR,
			_SY_VARPAR,
			_SY_RESPTR,
			_SY_ABSVAR,
			_SY_THREADVAR,
			_SY_STATICVAR,
			_SY_CONST,
			_SY_VMT,
			_SY_STRUCTCONST,
			_SY_PROC,
			_SY_FORWPROC,
			_SY_EXTPROC,
			_SY_STDPROC,
			_SY_FIELD,
			_SY_STATICFIELD,
			_SY_METHOD,
			_SY_CONSTRUCTOR,
			_SY_DESTRUCTOR,
			_SY_PROPERTY,
			_SY_TYPE,
			_SY_LABEL,
			_SY_UNIT,
			_SY_RESSTRING,
			_SY_OVLPROC,
			_SY_NAMESPACE,
			_SY_RODATA,
			__symKinds
		}

		
		/// <summary>
		/// Bit flags combined with |, like DebugInfo, AdvancedOptions, BasicOptions and
		/// CodegenOptions. None of these has a member with value 1; the first flag in each is 2.
		/// </summary>
		internal enum DiagnosticOptions
		{
			
			DO_NONE,
			
			DO_AST = 2,
			
			DO_SYM = 4,
			
			DO_DEPENDS = 8,
			
			DO_GENERICS = 16,
			
			DO_ANONMETHS = 32,
			
			DO_DISASM = 64,
			
			DO_TYPES = 128
		}

		
		internal enum DebugInfo
		{
			
			DBI_NONE,
			
			DBI_CODE = 2,
			
			DBI_PROFILE = 4,
			
			DBI_NAMESPACE = 8,
			
			DBI_COVERAGE = 16,
			
			DBI_TDSFILE = 32
		}

		
		/// <summary>
		/// Plain ordinals 0 to 2 rather than bit flags, so exactly one value applies at a time.
		/// </summary>
		internal enum _Build
		{
			
			BUILD_NOTHING,
			
			BUILD_MAKE,
			
			BUILD_ALL
		}

		
		/// <summary>
		/// Numbered from 0 in declaration order. WARN_LAST follows the final warning and
		/// WARN_INVALID_WARNING comes after it, so adding a warning anywhere but just before
		/// WARN_LAST renumbers the later ones.
		/// </summary>
		internal enum WarningCode
		{
			
			WARN_SYMBOL_DEPRECATED,
			
			WARN_SYMBOL_LIBRARY,
			
			WARN_SYMBOL_PLATFORM,
			
			WARN_SYMBOL_EXPERIMENTAL,
			
			WARN_UNIT_LIBRARY,
			
			WARN_UNIT_PLATFORM,
			
			WARN_UNIT_DEPRECATED,
			
			WARN_UNIT_EXPERIMENTAL,
			
			WARN_HRESULT_COMPAT,
			
			WARN_HIDING_MEMBER,
			
			WARN_HIDDEN_VIRTUAL,
			
			WARN_GARBAGE,
			
			WARN_BOUNDS_ERROR,
			
			WARN_ZERO_NIL_COMPAT,
			
			WARN_STRING_CONST_TRUNCED,
			
			WARN_FOR_LOOP_VAR_VARPAR,
			
			WARN_TYPED_CONST_VARPAR,
			
			WARN_ASG_TO_TYPED_CONST,
			
			WARN_CASE_LABEL_RANGE,
			
			WARN_FOR_VARIABLE,
			
			WARN_CONSTRUCTING_ABSTRACT,
			
			WARN_COMPARISON_FALSE,
			
			WARN_COMPARISON_TRUE,
			
			WARN_COMPARING_SIGNED_UNSIGNED,
			
			WARN_COMBINING_SIGNED_UNSIGNED,
			
			WARN_UNSUPPORTED_CONSTRUCT,
			
			WARN_FILE_OPEN,
			
			WARN_FILE_OPEN_UNITSRC,
			
			WARN_BAD_GLOBAL_SYMBOL,
			
			WARN_DUPLICATE_CTOR_DTOR,
			
			WARN_INVALID_DIRECTIVE,
			
			WARN_PACKAGE_NO_LINK,
			
			WARN_PACKAGED_THREADVAR,
			
			WARN_IMPLICIT_IMPORT,
			
			WARN_HPPEMIT_IGNORED,
			
			WARN_NO_RETVAL,
			
			WARN_USE_BEFORE_DEF,
			
			WARN_FOR_LOOP_VAR_UNDEF,
			
			WARN_UNIT_NAME_MISMATCH,
			
			WARN_NO_CFG_FILE_FOUND,
			
			WARN_IMPLICIT_VARIANTS,
			
			WARN_UNICODE_TO_LOCALE,
			
			WARN_LOCALE_TO_UNICODE,
			
			WARN_IMAGEBASE_MULTIPLE,
			
			WARN_SUSPICIOUS_TYPECAST,
			
			WARN_PRIVATE_PROPACCESSOR,
			
			WARN_UNSAFE_TYPE,
			
			WARN_UNSAFE_CODE,
			
			WARN_UNSAFE_CAST,
			
			WARN_OPTION_TRUNCATED,
			
			WARN_WIDECHAR_REDUCED,
			
			WARN_DUPLICATES_IGNORED,
			
			WARN_UNIT_INIT_SEQ,
			
			WARN_LOCAL_PINVOKE,
			
			WARN_MESSAGE_DIRECTIVE,
			
			WARN_TYPEINFO_IMPLICITLY_ADDED,
			
			WARN_RLINK_WARNING,
			
			WARN_IMPLICIT_STRING_CAST,
			
			WARN_IMPLICIT_STRING_CAST_LOSS,
			
			WARN_EXPLICIT_STRING_CAST,
			
			WARN_EXPLICIT_STRING_CAST_LOSS,
			
			WARN_CVT_WCHAR_TO_ACHAR,
			
			WARN_CVT_NARROWING_STRING_LOST,
			
			WARN_CVT_ACHAR_TO_WCHAR,
			
			WARN_CVT_WIDENING_STRING_LOST,
			
			WARN_NON_PORTABLE_TYPECAST,
			
			WARN_LOST_EXT80_PRECISION,
			
			WARN_LNKDFM_NOTFOUND,
			
			WARN_IMMUTABLE_STRINGS,
			
			WARN_MOBILE_DELPHI,
			
			WARN_UNSAFE_VOID_POINTER,
			
			WARN_IMPLICIT_INTEGER_CAST_LOSS,
			
			WARN_IMPLICIT_CONVERSION_LOSS,
			
			WARN_COMBINING_SIGNED_UNSIGNED64,
			
			WARN_UNKNOWN_CUSTOM_ATTRIBUTE,
			
			WARN_XML_WHITESPACE_NOT_ALLOWED,
			
			WARN_XML_UNKNOWN_ENTITY,
			
			WARN_XML_INVALID_NAME_START,
			
			WARN_XML_INVALID_NAME,
			
			WARN_XML_EXPECTED_CHARACTER,
			
			WARN_XML_CREF_NO_RESOLVE,
			
			WARN_XML_NO_PARM,
			
			WARN_XML_NO_MATCHING_PARM,
			
			WARN_LAST,
			
			WARN_INVALID_WARNING
		}

		
		/// <summary>
		/// Sequential from 0; the final member KibitzKinds equals the number of kinds before it,
		/// 16.
		/// </summary>
		internal enum KibitzKind
		{
			
			KK_NONE,
			
			KK_ERROR,
			
			KK_FIELD,
			
			KK_ARGUMENT,
			
			KK_STD_ARG,
			
			KK_TYPE,
			
			KK_EXPR,
			
			KK_STMT,
			
			KK_CONST_EXPR,
			
			KK_TOKEN,
			
			KK_TOKEN_CLASS,
			
			KK_PROC_DECL,
			
			KK_QUAL_NAME,
			
			KK_FUNC_NAME,
			
			KK_BREAK,
			
			KK_NAMESPACE,
			
			KibitzKinds
		}

		/// <summary>
		/// Like the other option enums, each non-zero member is a single bit. No member uses 1 or
		/// 128.
		/// </summary>
		internal enum AdvancedOptions
		{
			
			AO_NONE = 0,
			
			AO_OUTPUT_HPP = 2,
			
			AO_REAL_COMPAT = 4,
			
			AO_OUTPUT_RSM = 8,
			
			AO_OUTPUT_DOC = 16,
			
			AO_OUTPUT_DRC = 32,
			
			AO_BCB = 64,
			
			AO_NATIVE_CPP_INTERFACES = 256,
			
			AO_SCOPED_ENUMS = 512,
			
			AO_DELAY_SIGN = 1024,
			
			AO_STRING_UNICODE = 2048,
			
			AO_WARN_AS_ERROR = 4096,
			
			AO_COMPAT_LITERALS = 8192,
			
			AO_POINTER_MATH = 16384,
			
			AO_UNCIODE_HIGHCHAR_LITERALS = 32768,
			
			AO_OLD_TYPE_LAYOUT = 65536,
			
			AO_WEAK_LINK_RTTI = 131072,
			
			AO_STRONG_LINK_TYPES = 262144,
			
			AO_OUTPUT_SYMBOL_REPORT = 524288,
			
			AO_EXTENDED_COMPAT = 1048576,
			
			AO_OUTPUT_LEGACY_HPP = 2097152,
			
			AO_ZERO_BASED_STRINGS = 4194304,
			
			AO_LEGACY_IFEND_SUPPORT = 8388608,
			
			AO_NO_COMPSIG = 16777216,
			
			AO_ALLOW_UNDEFINED = 33554432,
			
			AO_KEEP_TEMPORARY_FILES = 67108864
		}

		
		internal enum BasicOptions
		{
			
			BO_NONE = 0,
			
			BO_UNITS_TO_DISK = 2,
			
			BO_PRGS_TO_DISK = 4,
			
			BO_LINK_DLL = 8,
			
			BO_BUILD = 16,
			
			BO_HINT = 32,
			
			BO_WARN = 64,
			
			BO_8_DOT_3 = 128,
			
			BO_STRING_SOURCE = 256
		}

		
		internal enum CodegenOptions
		{
			
			CO_NONE = 0,
			
			CO_PIC = 2,
			
			CO_NOX86STUB = 4,
			
			CO_UNSAFE = 8,
			
			CO_64BIT = 16,
			
			CO_NO_FINITEFLOAT = 32,
			
			CO_UNMANAGED = 64,
			
			CO_STRING_CHECKS = 128
		}

		
		/// <summary>
		/// OO_C (1) and OO_CPP (2) lie inside the two-bit field OO_OBJMASK (3), so value &amp;
		/// OO_OBJMASK isolates that pair. The other members are single bits outside it.
		/// </summary>
		internal enum ObjOptions
		{
			
			OO_NONE = 0,
			
			OO_C = 1,
			
			OO_CPP = 2,
			
			OO_NAMESPACE = 4,
			
			OO_VIRDEF = 8,
			
			OO_EXPORT_ALL = 16,
			
			OO_OBJMASK = 3,
			
			OO_GEN_PKG_ALL = 32
		}

		
		internal enum MapFile
		{
			
			MAP_NONE,
			
			MAP_SEGMENTS,
			
			MAP_PUBLICS,
			
			MAP_DETAILED
		}

		
		internal enum Target
		{
			
			TARGET_CONSOLE,
			
			TARGET_GUI
		}

		
		internal enum ExtensionInfo
		{
			
			EI_NONE,
			
			EI_CMDLINE,
			
			EI_DIRECTIVE
		}

		
		internal enum PrefixInfo
		{
			
			XI_NONE,
			
			XI_CMDLINE,
			
			XI_DIRECTIVE
		}

		
		/// <summary>
		/// Every non-zero member is a distinct single bit (1, 2, 4, 8, 16), so several can be
		/// combined with |.
		/// </summary>
		internal enum PackageControl
		{
			
			PC_DEFAULT,
			
			PC_NEVERBUILD,
			
			PC_DESIGNONLY,
			
			PC_RUNONLY = 4,
			
			PC_DUPLICATEENABLE = 8,
			
			PC_IMPLICITBUILD = 16
		}

		
		internal enum ScannerOverride
		{
			
			SO_NONE,
			
			SO_SYNTAXCHECK,
			
			SO_FINDERROR,
			
			SO_KIBITZ
		}

		
		internal enum KibitzAction
		{
			
			KA_CHECKVALID,
			
			KA_SHOWBROWSER
		}

		internal enum SymFlags
		{
			
			SF_VALUE = 1,
			
			SF_NOT_DONE_OR_FINISHED_SEE_symtab_dot_h
		}

		
		/// <summary>
		/// Single-bit values, so several can be combined in one lookup.
		/// </summary>
		public enum FS_Flags
		{
			
			FS_STRUCTURE = 1,
			
			FS_SOURCEPOS = 2,
			
			FS_INHERITED = 4,
			
			FS_TYPE_CLASS = 8,
			
			FS_TYPE_ENUM = 16
		}

		
		/// <summary>
		/// The low four bits (SQ_QUERY mask 15) select one query kind: SQ_SCOPE 0, SQ_OBJECTS 1,
		/// SQ_UNITS 2, SQ_ENUM 3. Higher bits add modifiers. Several names share a bit inside
		/// SQ_SPECIFIC_MASK, the top eight bits: SQ_CLIENTS, SQ_SUBRANGE and SQI_INTERFACES are all
		/// 0x80000000, and SQI_OBJECTS equals SQI_PRIVATE, as SQI_NORMAL equals SQI_PROTECTED. A
		/// bit alone cannot tell these apart, and ToString on such a value may print any of the
		/// aliases.
		/// </summary>
		public enum SQ_Flags : uint
		{
			
			SQ_QUERY = 15U,
			
			SQ_SCOPE = 0U,
			
			SQ_OBJECTS,
			
			SQ_UNITS,
			
			SQ_ENUM,
			
			SQ_SORT = 16U,
			
			SQ_COUNT = 32U,
			
			SQ_EXISTS = 64U,
			
			SQ_PROJECT = 128U,
			
			SQ_CONSTANTS = 256U,
			
			SQ_TYPES = 512U,
			
			SQ_VARIABLES = 1024U,
			
			SQ_PROCEDURES = 2048U,
			
			SQ_INHERITED = 4096U,
			
			SQ_LABELS = 8192U,
			
			SQ_PROPERTIES = 16384U,
			
			SQ_PARAMETERS = 32768U,
			
			SQ_NAMESPACE = 65536U,
			
			SQ_PARENT = 131072U,
			
			SQ_DERIVED = 262144U,
			
			SQ_FRIENDS = 524288U,
			
			SQ_MACROS = 1048576U,
			
			/// <summary>A routine's Result variable, with its parameters.</summary>
			SQ_RESULT_VAR = 2097152U,
			
			SQ_SPECIFIC_MASK = 4278190080U,
			
			SQ_CLIENTS = 2147483648U,
			
			SQ_SUBRANGE = 2147483648U,
			
			SQI_OBJECTS = 16777216U,
			
			SQI_NORMAL = 33554432U,
			
			SQI_INTERFACES = 2147483648U,
			
			SQI_PRIVATE = 16777216U,
			
			SQI_PROTECTED = 33554432U,
			
			SQI_PUBLIC = 67108864U,
			
			SQI_PUBLISHED = 134217728U,
			
			SQI_VIRTUALS = 536870912U,
			
			SQI_STATICS = 1073741824U,
			
			SQ_INHERITED_ONLY = 268435456U
		}

		
		public enum FD_Flags
		{
			
			FD_IMPLEMENTATION = 1
		}

		
		public enum ST_Flags
		{
			
			ST_DECLARATION = 1,
			
			ST_PARAMETERS,
			
			ST_QUALIFIED = 4,
			
			ST_TYPETEXT = 8,
			
			ST_NAMEONLY = 16,
			
			ST_NOKINDTEXT = 32,
			
			ST_DECLARATION_PROP = 64,
			
			ST_UNITNAMEONLY = 128,
			
			ST_CLOSURENAMEONLY = 256,
			
			ST_UNMANGLEGENERIC = 512
		}

		
		/// <summary>
		/// The low four bits (GSF_SYMTYPE 15) hold a symbol kind from 0 to 9, so test it as (flags
		/// &amp; GSF_SYMTYPE) == GSF_TYPE, not as a bit. Bits 14 and 15 (49152) form a two-bit
		/// field read as GSF_PARKIND, GSF_PROPKIND or GSF_NSKIND. For example, a masked value of
		/// 32768 is GSF_CONSTPAR for a parameter and GSF_READONLY for a property. GSF_VARARGS
		/// shares 16384 with that field, and GSF_STRICT equals GSF_EXTERN.
		/// </summary>
		public enum GSF_Flags
		{
			
			GSF_SYMTYPE = 15,
			
			GSF_UNKNOWN = 0,
			
			GSF_CONSTANT,
			
			GSF_TYPE,
			
			GSF_VARIABLE,
			
			GSF_PROCEDURE,
			
			GSF_FUNCTION,
			
			GSF_UNIT,
			
			GSF_LABEL,
			
			GSF_PROPERTY,
			
			GSF_PARAMETER,
			
			GSF_MEMBER = 16,
			
			GSF_SCOPE = 32,
			
			GSF_STRUCTURE = 64,
			
			GSF_OBJECT = 128,
			
			GSF_PRIVATE = 256,
			
			GSF_VIRTUAL = 512,
			
			GSF_PROTECTED = 1024,
			
			GSF_PUBLISHED = 2048,
			
			GSF_ABSTRACT = 4096,
			
			GSF_DYNAMIC = 8192,
			
			GSF_VARARGS = 16384,
			
			GSF_PARKIND = 49152,
			
			GSF_VALUEPAR = 0,
			
			GSF_VARPAR = 16384,
			
			GSF_CONSTPAR = 32768,
			
			GSF_OUTPAR = 49152,
			
			GSF_PROC_TYPE = 65536,
			
			GSF_PROC_CTOR = 131072,
			
			GSF_PROC_DTOR = 262144,
			
			GSF_TOKEN = 524288,
			
			GSF_METATOKEN = 1048576,
			
			GSF_PROP_ARRAY = 2097152,
			
			GSF_PROP_INDEX = 4194304,
			
			GSF_STATIC = 8388608,
			
			GSF_EXTERN = 16777216,
			
			GSF_TEMPLATE = 33554432,
			
			GSF_OVERLOAD = 67108864,
			
			GSF_INTERFACE = 134217728,
			
			/// <summary>
			/// Equals GSF_OVERLOAD | GSF_INTERFACE (67108864 + 134217728), so a plain bit test also
			/// matches either flag alone. Compare (flags &amp; GSF_METHREF) == GSF_METHREF instead.
			/// </summary>
			GSF_METHREF = 201326592,
			
			GSF_PROPKIND = 49152,
			
			GSF_READWRITE = 16384,
			
			GSF_READONLY = 32768,
			
			GSF_WRITEONLY = 49152,
			
			GSF_NSKIND = 49152,
			
			GSF_NAMESPACE = 16384,
			
			GSF_STRICT = 16777216,
			
			GSF_DEPRECATED = 268435456,
			
			GSF_MACRO = 536870912,
			
			GSF_CONSTREF = 1073741824
		}

		/// <summary>
		/// Numbered from 0 in declaration order with no gaps, so each member's value is its
		/// position; GetTypeCodeFromSym and BrowserGetTypeCodeType return a byte.
		/// </summary>
		public enum TypeCode
		{
			
			TC_UNKNOWN,
			
			TC_VOID,
			
			TC_BOOL,
			
			TC_CHAR,
			
			TC_WCHAR,
			
			TC_ENUM,
			
			TC_INT_8,
			
			TC_UINT_8,
			
			TC_INT_16,
			
			TC_UINT_16,
			
			TC_INT_32,
			
			TC_UINT_32,
			
			TC_INT_64,
			
			TC_UINT_64,
			
			TC_POINTER,
			
			TC_INSTANCE,
			
			TC_CLASSREF,
			
			TC_PROCEDURE,
			
			TC_SINGLE,
			
			TC_DOUBLE,
			
			TC_EXTENDED,
			
			TC_COMP,
			
			TC_REAL,
			
			TC_CURRENCY,
			
			TC_TDATETIME,
			
			TC_SET,
			
			TC_STRING,
			
			TC_LSTRING,
			
			TC_WSTRING,
			
			TC_USTRING,
			
			TC_INTERFACE,
			
			TC_ARRAY,
			
			TC_RECORD,
			
			TC_OBJECT,
			
			TC_VARIANT,
			
			TC_FILE,
			
			TC_TEXT,
			
			TC_CLOSURE,
			
			TC_DYNARRAY,
			
			TC_MEMPTR,
			
			TC_REFERENCE,
			
			TC_HELPER,
			
			TC_GENPARAM,
			
			TC_GENINST
		}

		
		public enum OT_Flags
		{
			
			OT_PARENT = 1
		}

		internal enum AllowVarSetter
		{
			
			VS_OFF,
			
			VS_ON
		}

		
		public struct CodePos
		{
			public int file_index;

			public int line_no;

			public int symtab_no;
		}

		
		/// <summary>
		/// ushort fields limit line and column to 0 through 65535.
		/// </summary>
		internal struct LineCol
		{
			public ushort lineNo;

			
			public ushort colNo;
		}

		
		/// <summary>
		/// short fields cap each position at 32767; larger values cannot be stored.
		/// </summary>
		public struct KibitzPos
		{
			public short fileIndex;

			public short lineNo;

			public short columnNo;
		}

		
		/// <summary>
		/// Pack = 1 removes all padding, so each field starts right after the previous one; unit,
		/// for example, sits at byte offset 1 after kind. Field order, types and array sizes fix
		/// the marshalled layout, so changing any field moves every later offset.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct KibitzResult
		{
			public byte kind;

			public IntPtr unit;

			public int scopeCnt;

			/// <summary>
			/// Marshalled inline as exactly 20 slots, the same number as MAXSCOPES.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
			public IntPtr[] scopeList;

			public IntPtr proc;

			public IntPtr formalArg;

			public int procCnt;

			public int formalInx;

			public IntPtr argList;

			public IntPtr selfType;

			
			public uint validTypes;

			
			public IntPtr validType;

			
			public byte validToken;

			
			public int validTokens;

			public Compiler.KibitzPos pos;

			/// <summary>
			/// The struct keeps the default ANSI CharSet, so each char is marshalled as one byte
			/// and this array occupies 64 bytes inline.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
			public char[] partialIden;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 66)]
			public ushort[] paramPosLineCol;

			public IntPtr symbol;

			/// <summary>
			/// Marshalled as a pointer to NUL-terminated ANSI text, not inline, so it adds one
			/// pointer to the layout.
			/// </summary>
			[MarshalAs(UnmanagedType.LPStr)]
			public string extraUnits;

			public int flags;
		}

		/// <summary>
		/// Nesting depth of Lock calls on the current thread. A ThreadStatic initializer runs only
		/// once, but zero is also the default on every other thread, so each thread starts
		/// unlocked.
		/// </summary>
		[ThreadStatic]
		private static int compilerLockCount = 0;
	}
}
