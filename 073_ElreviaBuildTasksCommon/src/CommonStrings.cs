/*
 * Holds the build tasks' shared string constants (file extensions, item and property names,
 * build-event values, tool names and personality strings) and four static dictionaries that map a
 * platform name to that platform's extension for object files, libraries, BPI files and dynamic
 * libraries. The static constructor fills the dictionaries once.
 */
namespace Elrevia.Build.Tasks.Common
{
	using System.Collections.Generic;
	
    public class CommonStrings
    {
	    
        /// <summary>
        /// Each extension keeps its leading dot, so it can be appended to a base file name as is or
        /// compared with the result of Path.GetExtension.
        /// </summary>
        public const string EXT_DCU = ".dcu";
        public const string EXT_DCP = ".dcp";
        public const string EXT_RES = ".res";
        public const string EXT_DFM = ".dfm";
        public const string EXT_PAS = ".pas";
        public const string EXT_CPP = ".cpp";
        public const string EXT_C   = ".c";
        public const string EXT_CC  = ".cc";
        public const string EXT_ASM = ".asm";
        public const string EXT_RC = ".rc";
        public const string EXT_DPR = ".dpr";
        public const string EXT_DPK = ".dpk";
        public const string EXT_HPP = ".hpp";
        public const string EXT_XREF = ".xrf";
        public const string EXT_LST = ".lst";

        public const string OBJFILES = "ObjFiles";
        public const string COMPILE = "Compile";
        public const string RESFILES = "ResFiles";
        public const string PREBUILD = "PreBuildEvent";
        public const string POSTBUILD = "PostBuildEvent";
        public const string PRELINK = "PreLinkEvent";
        /// <summary>
        /// This is a composite format string, so it must pass through string.Format before use;
        /// string.Format(DEPENDENT, 2) gives "Dependent2".
        /// </summary>
        public const string DEPENDENT = "Dependent{0}";
        public const string FORM = "Form";		

        public const string BE_OUTOFDATE = "OutOfDate";
        public const string BE_ALWAYS = "Always";

        /// <summary>
        /// These tool names have no ".exe" suffix.
        /// </summary>
        public const string ILINK = "ilink32";
        public const string TLIB = "tlib";

        // $[begin product personality strings]
        public const string PT_NONE = "None";
        public const string PT_CPP_CONSOLE = "CppConsoleApplication";
        public const string PT_CPP_GUI = "CppGuiApplication";
        public const string PT_CPP_VCL = "CppVCLApplication";
        public const string PT_CPP_DLL = "CppDynamicLibrary";
        public const string PT_CPP_PKG = "CppPackage";
        public const string PT_CPP_VCDLL = "VCppStyleDll";
        public const string PT_CPP_LIB = "CppStaticLibrary";
        public const string PT_CPP_AXDLL = "CppActiveLibrary";
        // $[end product personality strings]

        // $[begin personality element strings]
        public const string PE_PERSONALITY = "Elrevia.Personality";
        public const string PE_PROJECTTYPE = "Elrevia.ProjectType";
        // $[end personality element strings]

       public static Dictionary<string,string> EXT_OBJs = new Dictionary<string, string>();
       /// <summary>
       /// The keys are platform names such as "Win32", compared with the default case-sensitive
       /// comparer, so "win32" finds nothing. The indexer throws KeyNotFoundException for a
       /// platform that was never added; TryGetValue avoids that. The dictionaries are public and
       /// mutable, and adding a key that already exists throws ArgumentException.
       /// </summary>
       public static Dictionary<string,string> EXT_LIBs = new Dictionary<string, string>();
       public static Dictionary<string,string> EXT_BPIs = new Dictionary<string, string>();
       public static Dictionary<string,string> EXT_DLLs = new Dictionary<string, string>();

        /// <summary>
        /// The constructor runs once, before the first use of a static field; reading a const does
        /// not trigger it. Each dictionary gets the same twelve platform keys, so a new platform
        /// must be added to all four. A duplicate key here would make the type initializer fail.
        /// </summary>
        static CommonStrings()
        {
            // Object file extensions
            EXT_OBJs.Add("Win32",".obj");
            // Only Win32 maps to ".obj"; the other eleven platforms, Win64 included, map to ".o".
            EXT_OBJs.Add("Win64",".o");
            EXT_OBJs.Add("OSX32",".o");
            EXT_OBJs.Add("OSX64",".o");
            EXT_OBJs.Add("OSXARM64",".o");
            EXT_OBJs.Add("Linux32",".o");
            EXT_OBJs.Add("Linux64",".o");
            EXT_OBJs.Add("Android",".o");
            EXT_OBJs.Add("Android64",".o");
            EXT_OBJs.Add("iOSSimARM64",".o");
            EXT_OBJs.Add("iOSDevice32",".o");
            EXT_OBJs.Add("iOSDevice64",".o");

            // Library file extensions
            EXT_LIBs.Add("Win32",".lib");
            // The same split as object files: ".lib" for Win32 and ".a" for every other platform.
            EXT_LIBs.Add("Win64",".a");
            EXT_LIBs.Add("OSX32",".a");
            EXT_LIBs.Add("OSX64",".a");
            EXT_LIBs.Add("OSXARM64",".a");
            EXT_LIBs.Add("Linux32",".a");
            EXT_LIBs.Add("Linux64",".a");
            EXT_LIBs.Add("Android",".a");
            EXT_LIBs.Add("Android64",".a");
            EXT_LIBs.Add("iOSSimARM64",".a");
            EXT_LIBs.Add("iOSDevice32",".a");
            EXT_LIBs.Add("iOSDevice64",".a");

            // BPI file extension types
            EXT_BPIs.Add("Win32",".bpi");
            // Both Windows platforms use ".bpi". The macOS and iOS keys use ".dylib", and the
            // Linux and Android keys use ".so".
            EXT_BPIs.Add("Win64",".bpi");
            EXT_BPIs.Add("OSX32",".dylib");
            EXT_BPIs.Add("OSX64",".dylib");
            EXT_BPIs.Add("OSXARM64",".dylib");
            EXT_BPIs.Add("Linux32",".so");
            EXT_BPIs.Add("Linux64",".so");
            EXT_BPIs.Add("Android",".so");
            EXT_BPIs.Add("Android64",".so");
            EXT_BPIs.Add("iOSSimARM64",".dylib");
            EXT_BPIs.Add("iOSDevice32",".dylib");
            EXT_BPIs.Add("iOSDevice64",".dylib");

            // DLL file extension types
            EXT_DLLs.Add("Win32",".dll");
            // This matches EXT_BPIs except on the two Windows platforms, which use ".dll".
            EXT_DLLs.Add("Win64",".dll");
            EXT_DLLs.Add("OSX32",".dylib");
            EXT_DLLs.Add("OSX64",".dylib");
            EXT_DLLs.Add("OSXARM64",".dylib");
            EXT_DLLs.Add("Linux32",".so");
            EXT_DLLs.Add("Linux64",".so");
            EXT_DLLs.Add("Android",".so");
            EXT_DLLs.Add("Android64",".so");
            EXT_DLLs.Add("iOSSimARM64",".dylib");
            EXT_DLLs.Add("iOSDevice32",".dylib");
            EXT_DLLs.Add("iOSDevice64",".dylib");

        }
    } // End Class
}
