namespace com.elrevia.cbuilder {
    public class HelpContexts {
        public const string HC_InheritedListEditor = "HC_cpp_InheritedListEditor"; // Editors / ListEditor.htm
        public const string HC_FindOption = "HC_cpp_FindOption"; // Editors / FileFind.htm
        public const string HC_EditBuildConfig = "HC_cpp_EditBuildConfiguration"; // Projects / Projects / ProjectEditBuildConfig.htm
        public const string HC_BuildConfig = "HC_cpp_BuildConfiguration"; // Projects / Projects / ProjectBuildConfiguration.htm
        /// <summary>
        /// Takes three arguments in order to fill the placeholders, e.g. ("cpp", "Linker",
        /// "Output") gives "HC_cpp_Linker_Output".
        /// </summary>
        public const string PageInfoFormat = "HC_{0}_{1}_{2}";

        /// <summary>
        /// Private constructor keeps the class from being created; use only its constants.
        /// </summary>
        private HelpContexts() {}
    } // End of class HelpContexts

} // End of package com.elrevia.cbuilder
