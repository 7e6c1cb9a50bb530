using System;
using System.Security;
using System.Security.Permissions;
using Elrevia.Build.Tasks.Common;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared
{
    /// @brief Task to execute lipo - Combine two or more architecture specific files into one
    public class LIPO : CommandLineTask
    {
        /// @brief Names of task
        public static string MetadataLocation = "lipotask.xml";
        public static string TaskName = "lipo";

        private ITaskItem[] inputFiles;

        private ITaskItem outputFile;

        private string projectDir;

        /// @brief Project Directory
        public string ProjectDir
        {
            set { projectDir = value; }
            get { return projectDir; }
        }

        /// @brief Different architecture specific files that are to be combined
        [Required] public ITaskItem[] InputFiles
        {
            set { inputFiles = value; }
            get { return inputFiles; }
        }

        /// @brief Output combined fat binary file
        public ITaskItem OutputFile
        {
            set { outputFile = value; }
            get { return outputFile; }
        }

        protected override void BeforeGetCommandLine(CommandLineBuilder b)
        {
            // Relative item specs resolve against ProjectDir, or the process working directory
            // when ProjectDir is null or empty.
            string absoluteProjectDir = String.IsNullOrEmpty(projectDir) ? System.IO.Directory.GetCurrentDirectory() : projectDir;
            string createCmd = "-create";
            // Each input becomes a quoted absolute path, so paths with spaces survive; an empty
            // InputFiles yields "-create" with no inputs.
            foreach (ITaskItem item in inputFiles)
            {
                string absFilePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(absoluteProjectDir, item.ItemSpec));
                createCmd = createCmd + " \"" + absFilePath + "\"";
            }
            // OutputFile has no [Required], so a null OutputFile throws here before any command
            // line is built.
            createCmd = createCmd + " " + "-output" + " " + "\"" + System.IO.Path.GetFullPath(System.IO.Path.Combine(absoluteProjectDir, outputFile.ItemSpec)) + "\"";
            // Appended unquoted because the string already carries its own quotes; quoting it
            // again would turn the whole argument list into one token.
            b.AppendSwitchUnquotedIfNotNull("", createCmd);
        }

        /// <summary>
        /// Tool output is decoded as UTF-8 so non-ASCII paths in messages are not garbled.
        /// </summary>
        protected override System.Text.Encoding StandardErrorEncoding
        {
            get { return System.Text.Encoding.UTF8; }
        }

        protected override System.Text.Encoding StandardOutputEncoding
        {
            get { return System.Text.Encoding.UTF8; }
        }

        protected override string ToolName
        {
            get { return LIPO.TaskName; }
        }

        protected override string DisplayName
        {
            get
            {
                // Falls back to the plain tool name when the platform has no display entry.
                if (platformDisplayMap.ContainsKey(platformEnum))
                {
                    return platformDisplayMap[platformEnum];
                }
                else
                {
                    return LIPO.TaskName;
                }
            }
        }
        /// @brief Full path to lipo command/tool
        protected override string GenerateFullPathToTool()
        {
            // The tool path depends on the QUAVABEX environment variable; if it is unset, the literal
            // "%QUAVABEX%" stays in the path.
            return Environment.ExpandEnvironmentVariables("%QUAVABEX%\\bin\\lipo.exe");
        }

        protected override ITaskItem[] GetInputs()
        {
            return inputProperties;
        }
    }
}
