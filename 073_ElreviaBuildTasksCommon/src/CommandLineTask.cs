/*
 * Runs a command-line tool on temporary copies of its inputs and makes the tool's output point
 * back at the real sources. Execute first calls CreateTempFileIfNecessary for every input, and
 * each copy's path is stored on the item as TempFilename metadata. AddParamString then puts those
 * copies on the command line. LogToolCommand and LogEventsFromTextOutput use ReplaceTempFilename
 * to swap the temporary names for the item specs. After the base run, whether it succeeds or
 * throws, every path gathered in tempFilenames is deleted, by the host when there is one and
 * otherwise from disk.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

using Elrevia.Build.Tasks.Common.Metadata;

using System.IO;

namespace Elrevia.Build.Tasks.Common
{
    public abstract class CommandLineTask : BaseTask
    {
        /// <summary>
        /// Metadata key that connects an input item to its temporary copy; the other members here
        /// read it.
        /// </summary>
        protected const string TEMP_FN = "TempFilename";

        protected List<String> tempFilenames = new List<String>();
        protected bool alwaysUseTempFiles = false;

        /// <summary>
        /// Returns true when the item got a temporary copy. The host is asked first. A local copy
        /// is made only when the host gives none and alwaysUseTempFiles is set.
        /// </summary>
        protected virtual bool CreateTempFileIfNecessary(ITaskItem basedOn)
        {
            string tempFile = null;
            IBDSHostObject hostObject = this.HostObject as IBDSHostObject;

            string fullPath = Path.GetFullPath(basedOn.ItemSpec);

            if (hostObject != null)
                hostObject.CreateTemporaryFile(fullPath, out tempFile);


            /* create temp CPP file */
            if (tempFile == null && alwaysUseTempFiles)
            {
                // Path.GetTempFileName creates an empty file in the system temp folder. Its name
                // is reused for the copy, which goes into the source's own folder so relative
                // references from the source still resolve.
                string tempFilename = Path.GetTempFileName();
                try
                {
                    tempFile = Path.Combine(
                        Path.GetDirectoryName(fullPath),
                        Path.GetFileName(tempFilename));
                }
                finally
                {
                    // The system temp file is recorded in the finally block, so it is still
                    // scheduled for deletion if building the copy path throws.
                    this.tempFilenames.Add(tempFilename);
                }

                // copy the actual file to the temporary file
                try
                {
                    File.Copy(fullPath, tempFile, true);                
                }
                catch (System.IO.IOException ex)
                {
                    this.Log.LogWarning(
                        String.Format(GlobalResources.GetString("strFileCopyFailer"), ex.GetType().Name, ex.Message)
                    );

                    // When File.Copy fails with an IOException, a warning is logged and
                    // Utils.StreamFileCopy tries again.
                    Utils.StreamFileCopy(fullPath, tempFile, true);
                }

                // strip read-only flag off for if we're going to compile it
                try
                {
                    // The copy keeps the source's attributes. The read-only flag is cleared so the
                    // tool can work on the copy; a failure here only logs a warning.
                    FileAttributes attributes = File.GetAttributes(tempFile);
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attributes = attributes & ~FileAttributes.ReadOnly;
                        File.SetAttributes(tempFile, attributes);
                    }
                }
                catch (Exception ex)
                {
                    this.Log.LogWarning(ex.Message);
                }

                /* Remember the temporary file's real name, for future reference */
                basedOn.SetMetadata(TEMP_FN, tempFile);
            }

            /* remember the filename for deletion later */
            if (tempFile != null)
            {
                this.tempFilenames.Add(tempFile);
                basedOn.SetMetadata(TEMP_FN, tempFile);
            }

            return tempFile != null;
        }

        public override bool Execute()
        {
            IBDSHostObject hostObject = this.HostObject as IBDSHostObject;
            ITaskItem[] inputs = GetInputs();
            bool success = false;

            /* create temp files */
            if (hostObject != null || alwaysUseTempFiles)
            {
                // GetInputs must not return null in this branch, because the loop iterates its
                // result directly.
                foreach (ITaskItem item in inputs)
                {
                    CreateTempFileIfNecessary(item);
                }
            }

            try
            {
                // The finally block makes sure cleanup runs even if the base Execute throws.
                success = base.Execute();
            }
            finally
            {
                /* delete all temp files */
                foreach (String f in this.tempFilenames)
                {
                    if (f != null && !f.Equals(""))
                    {
                        if (hostObject != null)
                        {
                            hostObject.DeleteTemporaryFile(f);
                        }
                        else
                        {
                            File.Delete(f);
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Base class will be using the HostObject created in our constructor;
        /// use the HostObject interface instead
        /// </summary>
        /// <returns></returns>
        protected override HostObjectInitializationStatus InitializeHostObject()
        {
            // Always runs the external tool process, whether or not a host object is present; this
            // replaces BaseTask's host-based choice.
            return HostObjectInitializationStatus.UseAlternateToolToExecute;
        }

        /// <summary>
        /// Order matters. For tempPath "C:\p\tmpAB.tmp" and item "Unit1.cpp", the line
        /// "C:\p\tmpAB.tmp(5): error" becomes "Unit1.cpp(5): error". If the bare name were replaced
        /// first, the line would read "C:\p\Unit1.cpp(5)" instead.
        /// </summary>
        protected virtual string ReplaceTempFilename(string line, string tempPath, string itemSpec)
        {
            line = line.Replace(tempPath, itemSpec);

            /* generated reference to temp filename relative to project */
            string basedOnReference = Utils.MakeRelativePath(tempPath, ProjectFileName);
            // The project-relative form is replaced only when it differs from the full path; when
            // they are equal, the first Replace has already handled it.
            if (!basedOnReference.Equals(tempPath, StringComparison.OrdinalIgnoreCase))
            {
                line = line.Replace(basedOnReference, itemSpec);
            }

            /* references to temp filename just with extension */
            return line.Replace(Path.GetFileName(tempPath), itemSpec);
        }

        protected override void LogToolCommand(string message)
        {
            ITaskItem[] inputs = null;

            /* change references to temp file to the actual source name */
            if (this.HostObject != null || alwaysUseTempFiles)
            {
                inputs = GetInputs();
                if (inputs != null)
                {
                    foreach (ITaskItem input in inputs)
                    {
                        string tempPath = input.GetMetadata(TEMP_FN);
                        if (tempPath != null && tempPath.Length > 0)
                        {
                            message = ReplaceTempFilename(message, tempPath, input.ItemSpec);
                        }
                    }
                }
            }

            base.LogToolCommand(message);
        }

        protected override void LogEventsFromTextOutput(string singleLine, MessageImportance messageImportance)
        {
            ITaskItem[] inputs = null;

            /* change references to temp file to the actual source name */
            if (this.HostObject != null || alwaysUseTempFiles)
            {
                inputs = GetInputs();
                if (inputs != null)
                {
                    foreach (ITaskItem input in inputs)
                    {
                        string tempPath = input.GetMetadata(TEMP_FN);
                        if (tempPath != null && tempPath.Length > 0)
                        {
                            singleLine = ReplaceTempFilename(singleLine, tempPath, input.ItemSpec);
                        }
                    }
                }
            }

            // Low output is raised to Normal so the tool's lines show up at normal verbosity. The
            // base class then matches each line against the error, warning and hint patterns.
            if (messageImportance == MessageImportance.Low)
            {
                messageImportance = MessageImportance.Normal;
            }

            base.LogEventsFromTextOutput(singleLine, messageImportance);
        }

        /// <summary>
        /// Use temporary filenames instead of actual input filename
        /// </summary>
        /// <param name="b"></param>
        protected override void AddParamString(CommandLineBuilder b)
        {
            // With no host and no forced temp files, all inputs are appended in one call, joined
            // by the metadata's InputSeparator.
            if (this.HostObject == null && !alwaysUseTempFiles)
            {
                // default task behavior uses metadata separator
                /* use default msbuild behaviour - more code, but needed if task doesn't have 1:1 input:metadata */
                b.AppendFileNamesIfNotNull(
                            GetInputs(),
                            Metadata.InputSeparator
                );
            }
            else
            {
                /* replace effected input files with the temporary filename if it has one */
                foreach (ITaskItem input in GetInputs())
                {
                    // An input with a non-empty TempFilename is passed as its copy, and any other
                    // input as its own item spec.
                    string tempFilename = input.GetMetadata(TEMP_FN);
                    if (tempFilename != null && !tempFilename.Equals(string.Empty))
                    {
                        b.AppendFileNameIfNotNull(tempFilename);
                    }
                    else
                    {
                        b.AppendFileNameIfNotNull(input.ItemSpec);
                    }
                }
            }
        }



    }
}
