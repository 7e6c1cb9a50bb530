/*
 * Holds classification strings for options: exclusive, select and non-exclusive variants for
 * warning and optimization options, plus three adjunct kinds. CLASSIFICATIONS is static readonly,
 * so the array reference cannot be reassigned after static initialization, but its elements can
 * still be written.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.toolset {
    using System.Windows.Forms;
    
    
    public interface BuildToolClassifications {
        public const string EXCLUSIVE_WARNING_OPTION = "exclusive_warning_option";
        public const string SELECT_WARNING_OPTION = "select_warning_option";
        public const string NON_EXCLUSIVE_WARNING_OPTION = "non_exclusive_warning_option";
        public const string EXCLUSIVE_OPTIMIZATION_OPTION = "exclusive_optimization_option";
        public const string SELECT_OPTIMIZATION_OPTION = "select_optimization_option";
        /// <summary>
        /// The name ends in OPTIONS, but the string value ends in "option" without an s.
        /// </summary>
        public const string NON_EXCLUSIVE_OPTIMIZATION_OPTIONS = "non_exclusive_optimization_option";
        /// <summary>
        /// The adjunct values have no underscores and no "option" suffix, for example
        /// "adjunctpath".
        /// </summary>
        public const string ADJUNCT_OUTPUT_OPTION = "adjunctoutput";
        public const string ADJUNCT_CONDEF_OPTION = "adjunctcondef";
        public const string ADJUNCT_PATH_OPTION = "adjunctpath";
        
        public static readonly string[] CLASSIFICATIONS;
    }
}
