using System;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.UnitTest
{
    /// <summary>
    /// What the generator is asked to write: the unit under test, the framework whose code
    /// generation options apply, and the output file.
    /// </summary>
    public class UnitTestProperties : IUnitTestProperties
    {
        public bool GenerateHeaderComment { get; set; } = true;
        public string FileName { get; set; } = string.Empty;
        public string FrameworkName { get; set; } = string.Empty;
        public string OutputPersonality { get; set; } = string.Empty;
        public string TestProject { get; set; } = string.Empty;
        public string UnitUnderTest { get; set; } = string.Empty;

        /// <summary>
        /// The source file extension of the output personality.
        /// </summary>
        public string DefaultExtension
        {
            get
            {
                if (OutputPersonality == OTAIDEPersonalities.sCSharpPersonality)
                    return ".cs";
                if (OutputPersonality == OTAIDEPersonalities.sVBPersonality)
                    return ".vb";
                if (OutputPersonality == OTAIDEPersonalities.sCBuilderPersonality)
                    return ".cpp";
                return ".pas";
            }
        }

        /// <summary>
        /// The options of the framework named by FrameworkName, shared with the loaded list; a
        /// new default set when no framework has that name.
        /// </summary>
        public IUnitTestCodeGenOptions CodeGenOptions
        {
            get
            {
                IUnitTestFramework framework = UnitTestManager.GetUnitTestFramework(FrameworkName);
                return framework != null ? framework.CodeGenOptions : new UnitTestCodeGenOptions();
            }
        }
    }
}
