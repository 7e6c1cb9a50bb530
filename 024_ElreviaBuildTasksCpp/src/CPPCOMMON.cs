/*
 * Configures a command-line build task. The tool name comes from a static string. The display name
 * comes from a platform lookup that falls back to that string. The executable path is ExePath with
 * its environment variables expanded.
 */
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using System;
using Elrevia.Build.Tasks.Common;
using Elrevia.Build.Tasks.Shared;

namespace Elrevia.Build.Tasks.Cpp
{
    public class CPPCOMMON : CommandLineTask
    {
        /// <summary>
        /// ToolName reads this static field on every call, so assigning it changes the tool name
        /// for all instances.
        /// </summary>
        public static string TaskName = "cppcommon";
        public static string MetadataLocation = "cppcommon.xml";
        
        protected override string ToolName
        {
            get
            {
                return TaskName;
            }
        }

        protected override string DisplayName
        {
            get
            {
                // When platformEnum has no entry in platformDisplayMap, the display name falls
                // back to TaskName.
                if (platformDisplayMap.ContainsKey(platformEnum))
                {
                    return platformDisplayMap[platformEnum];
                }
                return TaskName;
            }
        }

        protected override string GenerateFullPathToTool()
        {
            // References such as %ProgramFiles% are replaced from the current process environment,
            // and unknown variables are left as written.
            return System.Environment.ExpandEnvironmentVariables(ExePath);
        }
        
        protected override ITaskItem[] GetInputs()
        {
            return inputProperties;
        }

        private string BPILibOutputDir_Field;
        
        public string BPILibOutputDir
        {
            get { return BPILibOutputDir_Field; }
            set { BPILibOutputDir_Field = value; }
        }

        public string _TCHARMapping
        {
            get { return _TCHARMapping_Field; }
            set { _TCHARMapping_Field = value; }
        }
        /// <summary>
        /// Defaults to an empty string, whereas BPILibOutputDir starts as null.
        /// </summary>
        private string _TCHARMapping_Field = "";
    }
}
