/*
 * Describes a build tool category, with get and set pairs for key, display name and description,
 * and lists twelve built-in categories. Each TOOL_TYPE_ key has a TOOL_DISP_ field and a
 * TOOL_DESC_ field with the same suffix. For example, TOOL_TYPE_COMPILER goes with
 * TOOL_DISP_COMPILER and TOOL_DESC_COMPILER.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface BuildToolCategory {
        /// <summary>
        /// The TOOL_TYPE_ values are lowercase strings with words joined by underscores, such as
        /// "pre_processor". As const values they are compiled into callers, so changing one
        /// requires recompiling every assembly that uses it.
        /// </summary>
        public const string TOOL_TYPE_UNKNOWN = "unknown";
        public const string TOOL_TYPE_COMPILER = "compiler";
        public const string TOOL_TYPE_LINKER = "linker";
        public const string TOOL_TYPE_PRE_PROCESSOR = "pre_processor";
        public const string TOOL_TYPE_LIBRARIAN = "librarian";
        public const string TOOL_TYPE_RESOURCE_COMPILER = "resource_compiler";
        public const string TOOL_TYPE_INTERFACE_COMPILER = "interface_compiler";
        public const string TOOL_TYPE_DOC = "doc";
        public const string TOOL_TYPE_ASSEMBLER = "assembler";
        public const string TOOL_TYPE_POST_PROCESSOR = "post_processor";
        public const string TOOL_TYPE_DEPLOYMENT = "deployment";
        public const string TOOL_TYPE_TRANSFORM = "transform";
        
        /// <summary>
        /// These are static readonly rather than const, so callers read them at run time. They can
        /// be assigned only by a static initializer of this interface.
        /// </summary>
        public static readonly string TOOL_DISP_UNKNOWN;
        public static readonly string TOOL_DISP_COMPILER;
        public static readonly string TOOL_DISP_LINKER;
        public static readonly string TOOL_DISP_PRE_PROCESSOR;
        public static readonly string TOOL_DISP_LIBRARIAN;
        public static readonly string TOOL_DISP_RESOURCE_COMPILER;
        public static readonly string TOOL_DISP_INTERFACE_COMPILER;
        public static readonly string TOOL_DISP_DOC;
        public static readonly string TOOL_DISP_ASSEMBLER;
        public static readonly string TOOL_DISP_POST_PROCESSOR;
        public static readonly string TOOL_DISP_DEPLOYMENT;
        public static readonly string TOOL_DISP_TRANSFORM;

        /// <summary>
        /// Uses the same twelve suffixes, in the same order as the TOOL_TYPE_ and TOOL_DISP_ lists.
        /// </summary>
        public static readonly string TOOL_DESC_UNKNOWN;
        public static readonly string TOOL_DESC_COMPILER;
        public static readonly string TOOL_DESC_LINKER;
        public static readonly string TOOL_DESC_PRE_PROCESSOR;
        public static readonly string TOOL_DESC_LIBRARIAN;
        public static readonly string TOOL_DESC_RESOURCE_COMPILER;
        public static readonly string TOOL_DESC_INTERFACE_COMPILER;
        public static readonly string TOOL_DESC_DOC;
        public static readonly string TOOL_DESC_ASSEMBLER;
        public static readonly string TOOL_DESC_POST_PROCESSOR;
        public static readonly string TOOL_DESC_DEPLOYMENT;
        public static readonly string TOOL_DESC_TRANSFORM;

        
        /// <summary>
        /// Unlike the constants, an instance's key, display name and description can be changed
        /// through the setters.
        /// </summary>
        string getKey();
        void setKey(string key);
        string getDisplayName();
        void setDisplayName(string displayname);
        string getDescription();
        void setDescription(string description);
    }
}
