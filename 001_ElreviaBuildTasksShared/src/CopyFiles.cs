using System.IO;
using System.Collections.Generic;

using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared
{
    /// <summary>
    /// Copy files from one directory to another
    /// </summary>
    public class CopyFiles : Microsoft.Build.Utilities.Task
    {
        #region Properties
        /// <summary>
        /// List of files to copy
        /// </summary>
        public ITaskItem[] SourceFiles { get; set; }

        /// <summary>
        /// List of destinated files
        /// </summary>
        [Output]
        public ITaskItem[] DestinationFiles { get; set; }

        #endregion

        /// <summary>
        /// Execute the specified task
        /// </summary>
        public override bool Execute()
        {
            // Nothing to do
            if ((SourceFiles == null) || (SourceFiles.Length == 0))                
                return true;

            for (int lFileIndex = 0; lFileIndex < SourceFiles.Length; lFileIndex++)
            {
                string lSrcFile = Path.GetFullPath(SourceFiles[lFileIndex].ItemSpec);
                // DestinationFiles is indexed in parallel with SourceFiles, so it needs at least
                // as many items, or a null or short array throws.
                string lDestFile = Path.GetFullPath(DestinationFiles[lFileIndex].ItemSpec);

                // If source file or destination files are empty there is nothing to do  
                if (string.IsNullOrEmpty(lSrcFile) || string.IsNullOrEmpty(lDestFile)) 
                    continue;

                // A destination at a drive root has no parent directory and is skipped without a
                // copy.
                string lDestDir = Path.GetDirectoryName(lDestFile);

                // Destination directory is empty there is nothing to do
                if (string.IsNullOrEmpty(lDestDir))
                    continue;

                if (!Directory.Exists(lDestDir))                
                    Directory.CreateDirectory(lDestDir);

                try
                {
                    // Copy source file to destination overriding it if necessary
                    File.Copy(lSrcFile, lDestFile, true);
                }
                catch (IOException lEx)
                {
                    string lMsg = string.Format(Elrevia.Build.Tasks.Common.Metadata.GlobalResources.GetString("strFileCopyFailer"),
                        lEx.GetType().Name, lEx.Message);
                    // Failed copies are logged as warnings rather than errors, and the task still
                    // returns true.
                    Log.LogWarning(lMsg);

                    // In case of IOException, try to copy file using filestream
                    Utils.StreamFileCopy(lSrcFile, lDestFile, false);
                }
            }

            return true;
        }
    }
}
