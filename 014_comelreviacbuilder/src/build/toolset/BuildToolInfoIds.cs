/*
 * Names, as string constants, the info ids a build tool can report, and collects them in INFOIDS.
 * BuildTool and BuildToolInput inherit this interface, so the constants can be reached through
 * those types too.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface BuildToolInfoIds {
        
        public const string INFOID_OUTPUT = "output";
        
        public const string INFOID_INPUT = "input";
        
        /// <summary>
        /// Some constant names and values differ. INFOID_INCLUDEDIR is "includepath",
        /// INFOID_LIBPATH is "librarypath", INFOID_DEPENDENCYFILE is "d_generation" and
        /// INFOID_OMFSUPPORT is "hasomfsupport". Match stored data by value, not by name.
        /// </summary>
        public const string INFOID_INCLUDEDIR = "includepath";
        
        public const string INFOID_LIBPATH = "librarypath";
        
        public const string INFOID_CONDEFINES = "conditionaldefine";
        
        public const string INFOID_BATCHCOMPILE = "batchcompile";
        
        public const string INFOID_OUTPUT_DIR = "outputdirectory";
        
        public const string INFOID_RESPONSEFILE = "responsefile";
        
        public const string INFOID_OUTPUTEXT = "outputext";
        
        public const string INFOID_MULTITHREADED = "multithreaded";
        
        public const string INFOID_DEPENDENCYFILE = "d_generation";
        
        public const string INFOID_OMFSUPPORT = "hasomfsupport";
        
        public const string INFOID_OBJINPUT = "objinput";
        
        public const string INFOID_LIBINPUT = "libinput";
        
        public const string INFOID_LIBNAMES = "libnames";
        
        public const string INFOID_RESINPUT = "resinput";
        
        public const string INFOID_DEFINPUT = "definput";

        /// <summary>
        /// The reference is fixed after static initialization, but the elements stay writable.
        /// </summary>
        public static readonly string[] INFOIDS;
    }
}
