/*
 * Supplies the task named "cppide" in two parts: a factory that reads the task's metadata from an
 * embedded XML resource and creates CppIDE objects, and the CppIDE task itself. The task holds
 * package, output-directory, include, define and runtime settings as settable properties. In this
 * code those settings are only stored and read back. The task reports "cppide" as its tool name
 * and returns null inputs.
 */
using System;
using System.IO;

namespace Elrevia.Build.Tasks.Cpp
{
    public class CppIDEFactory : Elrevia.Build.Tasks.Common.Metadata.TaskFactory
    {
        public override String Name
        {
            get { return "cppide"; }
        }

        protected override System.IO.Stream MetadataStream()
        {
            // Get the Stream object for this task's resource stream
            System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Returns null if no embedded resource has exactly this manifest name, so this string
            // must follow any rename of the XML resource.
            return thisAssembly.GetManifestResourceStream("Elrevia.Build.Tasks.Cpp.cppidetask.xml");
        }

        public override Elrevia.Build.Tasks.Common.BaseTask CreateTask()
        {
            return new CppIDE();
        }
    }

    public class CppIDE : Elrevia.Build.Tasks.Common.BaseTask
    {
        private String PackageImports_Field;
        private String AllPackageLibs_Field;
        private String PackageLibs_Field;
        private String FinalOutputDir_Field;
        private String IntermediateOutputDir_Field;
        private String IncludePath_Field;
        private String OutputExt_Field;
        private String Defines_Field;
        private String BPILibOutputDir_Field;
        /// <summary>
        /// The other settings start as null or false until they are set. This one starts as
        /// "Unspecified", so reading it before it is set still gives a non-null value.
        /// </summary>
        private String WindowsVersionDefines_Field = "Unspecified";
        private bool UsePackages_Field;
        private bool Multithreaded_Field;
        private bool DynamicRTL_Field;
        private bool NoVCL_Field;

        /// <summary>
        /// DisplayName returns this value too, so changing it renames the task in both places.
        /// </summary>
        protected override string ToolName
        {
            get { return "cppide"; }
        }

        protected override string DisplayName
        {
            get { return ToolName; }
        }

        /// <summary>
        /// Reports no input items by returning null rather than an empty array.
        /// </summary>
        protected override Microsoft.Build.Framework.ITaskItem[] GetInputs()
        {
            return null;
        }

        protected override string GenerateFullPathToTool()
        {
            // Expanding an empty string yields an empty string, so this returns no tool path.
            return System.Environment.ExpandEnvironmentVariables("");
        }

        /// <summary>
        /// Each public property below passes straight through to its backing field with no checks,
        /// so null or empty strings are stored exactly as given.
        /// </summary>
        public String PackageImports
        {
            set { PackageImports_Field = value; }
            get { return PackageImports_Field; }
        }

        public String AllPackageLibs
        {
            set { AllPackageLibs_Field = value; }
            get { return AllPackageLibs_Field; }
        }

        public String PackageLibs
        {
            set { PackageLibs_Field = value; }
            get { return PackageLibs_Field; }
        }

        public String FinalOutputDir
        {
            set { FinalOutputDir_Field = value; }
            get { return FinalOutputDir_Field; }
        }

        public String IntermediateOutputDir
        {
            set { IntermediateOutputDir_Field = value; }
            get { return IntermediateOutputDir_Field; }
        }

        public String IncludePath
        {
            set { IncludePath_Field = value; }
            get { return IncludePath_Field; }
        }

        public String OutputExt
        {
            set { OutputExt_Field = value; }
            get { return OutputExt_Field; }
        }

        public String Defines
        {
            set { Defines_Field = value; }
            get { return Defines_Field; }
        }

        public String BPILibOutputDir
        {
            set { BPILibOutputDir_Field = value; }
            get { return BPILibOutputDir_Field; }
        }

        public bool UsePackages
        {
            set { UsePackages_Field = value; }
            get { return UsePackages_Field; }
        }

        public bool Multithreaded
        {
            set { Multithreaded_Field = value; }
            get { return Multithreaded_Field; }
        }

        public bool DynamicRTL
        {
            set { DynamicRTL_Field = value; }
            get { return DynamicRTL_Field; }
        }

        public bool NoVCL
        {
            set { NoVCL_Field = value; }
            get { return NoVCL_Field; }
        }

        public String WindowsVersionDefines
        {
            set { WindowsVersionDefines_Field = value; }
            get { return WindowsVersionDefines_Field; }
        }
    }
}
