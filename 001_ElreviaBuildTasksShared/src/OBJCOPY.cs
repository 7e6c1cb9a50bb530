/*
 * Runs objcopy to split debug data out of each .o object into a separate file in the output
 * directory, named after the object with the DwoExt extension. BeforeGetCommandLine first creates
 * the output directory. When DwoLnk is set, the arguments go into a response file that is passed
 * with -batch; otherwise they go straight onto the command line. SkipTaskExecution skips the run
 * when no .o item is present.
 */
using System;
using System.IO;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;

namespace Elrevia.Build.Tasks.Shared
{
    public class OBJCOPY : Elrevia.Build.Tasks.Common.CommandLineTask
    {
        // Holds the properties
        private Microsoft.Build.Framework.ITaskItem[] objFiles;
        private string outputDir;
        private string projectDir;
        private string dwoExt;
        private string dwoLnk;

        public string OutputDir
        {
            get
            {
                return outputDir;
            }
            set
            {
                outputDir = value;
            }
        }

        public string ProjectDir
        {
            get
            {
                return projectDir;
            }
            set
            {
                projectDir = value;
            }
        }

        public string DwoExt
        {
            get
            {
                return dwoExt;
            }
            set
            {
                dwoExt = value;
            }
        }

        public string DwoLnk
        {
            get
            {
                return dwoLnk;
            }
            set
            {
                dwoLnk = value;
            }
        }

        [Microsoft.Build.Framework.Required]
        public Microsoft.Build.Framework.ITaskItem[] ObjFiles
        {
            get
            {
                return objFiles;
            }
            set
            {
                objFiles = value;
            }
        }

        #region Command-Line Tool Overrides.
        protected override void BeforeGetCommandLine(Microsoft.Build.Utilities.CommandLineBuilder pCommandLineBuilder)
        {
			// Relative paths (object items, OutputDir and DwoLnk) are resolved against ProjectDir,
			// or against the current directory when ProjectDir is unset.
			string directory = string.IsNullOrEmpty(projectDir) ? Directory.GetCurrentDirectory() : projectDir;
            // An empty OutputDir sends output to the current directory, even when ProjectDir is
            // set.
            string destDir = string.IsNullOrEmpty(outputDir) ? Directory.GetCurrentDirectory() : Path.GetFullPath(Path.Combine(directory, outputDir));
			
			if (!Directory.Exists(destDir))
			{
				try
				{
					Directory.CreateDirectory(destDir);
				}
				catch(Exception)
				{
					// just eat the exception, it will get logged in the command line.
				}
			}

            string dwoCmdFile = null;
            StreamWriter dwoCmdWriter = null;
            // A non-empty DwoLnk switches to a response file. It is opened with append set to
            // false, so each run replaces the earlier contents, and lines end with a bare "\n".
            if (!string.IsNullOrEmpty(dwoLnk))
            {
                dwoCmdFile = Path.GetFullPath(Path.Combine(directory, dwoLnk));
                dwoCmdWriter = new StreamWriter(dwoCmdFile, false);
                dwoCmdWriter.NewLine = "\n";
            }

            foreach (Microsoft.Build.Framework.ITaskItem objFile in objFiles)
            {
                // convert each .o to .dwo
                if (Path.GetExtension(objFile.ItemSpec) == ".o")
                {
                    string objPath = Path.GetFullPath(Path.Combine(directory, objFile.ItemSpec));
                    // Only the file name of the object is kept; for example, "obj\a.o" with DwoExt
                    // "dwo" becomes "a.dwo" inside destDir, so objects with the same name in
                    // different folders get the same output path.
                    string dwoFile = Path.GetFileNameWithoutExtension(objFile.ItemSpec) + '.' + dwoExt;
                    string dwoPath = Path.GetFullPath(Path.Combine(destDir, dwoFile));

                    // Each object adds two arguments: --split-dwo with the quoted output path,
                    // then the quoted object path.
                    string splitDwo = "--split-dwo=\"" + dwoPath + "\"";
                    string objSwitch = "\"" + objPath + "\"";

                    if (dwoCmdWriter != null)
                    {
                        dwoCmdWriter.WriteLine(splitDwo);
                        dwoCmdWriter.WriteLine(objSwitch);
                    }
                    else
                    {
                        pCommandLineBuilder.AppendSwitchUnquotedIfNotNull(
                            "",
                            splitDwo + ' ' + objSwitch);
                    }
                }
            }

            if (dwoCmdWriter != null)
            {
                // The response file is referenced once, after all objects are written, so the
                // command line holds this single argument. The writer is closed afterwards, which
                // flushes the lines to disk.
                pCommandLineBuilder.AppendSwitchUnquotedIfNotNull(
                    "",
                    "-batch @\"" + dwoCmdFile + "\"");
                dwoCmdWriter.Close(); dwoCmdWriter = null;
            }
        }

        /// <summary>
        /// Returns false at the first .o item, so one match is enough to run the tool; items with
        /// other extensions are ignored here just as they are when the arguments are built.
        /// </summary>
        protected override bool SkipTaskExecution()
        {
            // skip task if there are no .o files to convert
            foreach (Microsoft.Build.Framework.ITaskItem objFile in objFiles)
                if (Path.GetExtension(objFile.ItemSpec) == ".o")
                    return false; // not skipping
            return true;
        }

        /// <summary>
        /// Both output streams of the tool are decoded as UTF-8.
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
            get
            {
                return TaskName;
            }
        }

        protected override string DisplayName
        {
            get
            {
                // platformDisplayMap and platformEnum are inherited; a platform with no entry
                // shows the task name "objcopy".
                if (platformDisplayMap.ContainsKey(platformEnum))
                    return platformDisplayMap[platformEnum];

                return TaskName;
            }
        }

        protected override string GenerateFullPathToTool()
        {
            // The tool is found in the bin folder under the directory that the QUAVABEX
            // environment variable names.
            return System.Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\objcopy.exe");
        }
        #endregion

        /// <summary>
        /// Returns the inherited inputProperties as it is, without filling it from ObjFiles the way
        /// TDUMP.GetInputs fills it from its items.
        /// </summary>
        protected override Microsoft.Build.Framework.ITaskItem[] GetInputs()
        {
            return inputProperties;
        }

        #region Task Metadata
        /// <summary>
        /// Serves as both ToolName and the DisplayName fallback.
        /// </summary>
        public static string TaskName = "objcopy";

        public static string MetadataLocation = "objcopytask.xml";
        #endregion
    }
}
