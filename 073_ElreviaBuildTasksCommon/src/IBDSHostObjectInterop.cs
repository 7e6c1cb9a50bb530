namespace Elrevia.Build.Tasks.Common {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Values for the kind argument of UpdateProgressDialog.
    /// </summary>
    public class ProgressKind {
        public const int progLoading = 0;
        public const int progCompiling = 1;
        public const int progLinking = 2;
        public const int progDone = 3;
        public const int progNone = 4;
        public const int progChecking = 5;
    }

    /// <summary>
    /// Interface the host exposes to tasks over COM. Method order and signatures form the COM
    /// contract, so they must stay as they are.
    /// </summary>
    [ComVisible(true)]
    public interface IBDSHostObject {

        /// <summary>
        /// Get the contents of the project file based on the filename. Each time a project is loaded
        /// the contents are stored in a collection. Thus this method avoids loading the project
        /// more than once.
        /// </summary>
        /// <param name="projectFileName">Filename of the project to load</param>
        /// <returns>String containing the contents of the project file</returns>
        string GetProjectContent(string projectFileName);
        string GetProjectFullPath();
        void SetProjectFullPath(string value);
        ICallBackObject CallbackObject { get; set; }

        long GetFileTime(string filename);
        void ClearFileAgeCache();
        void ShowCommandLine(string toolDesc, string commandLine, string filename);
        void KibitzResult(string kibitzTarget, string result);
        void KibitzAllResult(string result);

        /// <summary>
        /// lineCount and totalLines are unsigned, so callers must not pass negative counts.
        /// </summary>
        bool UpdateProgressDialog(int kind, string filename, ulong lineCount, ulong totalLines);

        bool IncErrorCount();
        bool IncWarningCount();
        bool IncHintCount();
        void SetLogger(Microsoft.Build.Framework.ILogger logger);
        Microsoft.Build.Framework.ILogger GetLogger();
        /// <summary>
        /// Called to check if a file should be compiled or not.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="outputFilename"></param>
        /// <returns>Shall the file be build y/n</returns>
        void ShouldBuild(string filename, string outputFilename, ref bool shouldBuild);


        /// <summary>
        /// Called after list of files has been compiled.
        /// </summary>
        /// <param name="inputFilenames">Source files that was compiled</param>
        /// <param name="outputFilenames">The destination file that was the target of the compilation</param>
        void PostCompile(string inputFilenames, string outputFilenames, bool success);

        /// <summary>
        /// Create a temporary file in the project temporary directory. This directory is removed by the
        /// MakeManager after the project has been compiled.
        /// </summary>
        /// <returns>The full path to the temporary file</returns>
        bool CreateTemporaryFile(string filename, out string tempFilename);

        /// <summary>
        /// Delete the temporary file.
        /// </summary>
        /// <param name="tempFilename">The full path of the temporary file</param>
        void DeleteTemporaryFile(string tempFilename);

        /// <summary>
        /// This method _may_ be called by the task if it makes in-memory changes to the content
        /// of a source file. This will trigger a message box inquiring if the file should
        /// be saved. If it returns true then the original file is stored in tempfile ( returned ) and the
        /// file is save. If false then the input file remains unchanged and the new temp file
        /// is the output parameter. In either case the caller should not write changes to the original
        /// input filename. 
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="savedFilename"></param>
        /// <returns>bool with value of true if the file was changed and the host wrote the changes</returns>
        bool ForceSaveFile(string filename, out string savedFilename);

        void IncBuildNumber(string projectFileName, string platformName, string Configuration);

        /// <summary>
        /// Execute the tool
        /// </summary>
        /// <param name="pathToTool"></param>
        /// <param name="responseFileCommands"></param>
        /// <param name="commandLineCommands"></param>
        /// <returns>The exit code associated with ending the execution of the tool</returns>
        int ExecTool(String pathToTool, String responseFileCommands, String commandLineCommands);
    }
}
