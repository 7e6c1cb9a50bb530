/*
 * Acts as the MSBuild engine for a single task. Run hands the task this engine, points a ToolTask
 * that has no tool path at the StandIns folder, and calls Execute. The errors, warnings and
 * message texts the task logs are kept in three lists that the tests read afterwards. Custom
 * events are dropped, and every project-building call reports failure. TempDir gives each test a
 * fresh folder under the system temp path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Tests.P073
{
    // Runs a build task as MSBuild does (BuildEngine set, Execute) and keeps what it logs; the tool
    // tasks run the stand-ins in stubs/QUAVABEX/bin.
    public class TaskRunner : IBuildEngine3
    {
        /// <summary>
        /// The lists fill in logging order, so index 0 holds the first event of its kind.
        /// </summary>
        public readonly List<BuildErrorEventArgs> Errors = new List<BuildErrorEventArgs>();
        public readonly List<BuildWarningEventArgs> Warnings = new List<BuildWarningEventArgs>();
        public readonly List<string> Messages = new List<string>();

        public static string StandIns
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test output folder until it finds one that holds stubs. With
                // no such folder the walk reaches the root, GetDirectoryName returns null and
                // Path.Combine throws ArgumentNullException.
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                    dir = Path.GetDirectoryName(dir);
                return Path.Combine(dir, "stubs", "QUAVABEX", "bin");
            }
        }

        public static string TempDir()
        {
            // A new GUID per call keeps the folders of different tests apart; nothing here deletes
            // them.
            string dir = Path.Combine(Path.GetTempPath(), "elrevia-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public bool Run(ITask task)
        {
            // The engine must be set before Execute, because the task logs through it.
            task.BuildEngine = this;
            ToolTask tool = task as ToolTask;
            // A tool path set by the caller is kept; only a null one is replaced.
            if (tool != null && tool.ToolPath == null)
                tool.ToolPath = StandIns;
            return task.Execute();
        }

        /// <summary>
        /// Messages are joined with newlines so that tests can search all of them with one
        /// Contains.
        /// </summary>
        public string Log { get { return string.Join("\n", Messages); } }

        public void LogErrorEvent(BuildErrorEventArgs e) { Errors.Add(e); }
        public void LogWarningEvent(BuildWarningEventArgs e) { Warnings.Add(e); }
        public void LogMessageEvent(BuildMessageEventArgs e) { Messages.Add(e.Message); }
        public void LogCustomEvent(CustomBuildEventArgs e) { }
        /// <summary>
        /// Nested project builds are not carried out: each of these returns false or a failed
        /// result.
        /// </summary>
        public bool BuildProjectFile(string projectFileName, string[] targetNames, IDictionary globalProperties, IDictionary targetOutputs) { return false; }
        public bool BuildProjectFile(string projectFileName, string[] targetNames, IDictionary globalProperties, IDictionary targetOutputs, string toolsVersion) { return false; }
        public bool BuildProjectFilesInParallel(string[] projectFileNames, string[] targetNames, IDictionary[] globalProperties, IDictionary[] targetOutputsPerProject, string[] toolsVersion, bool useResultsCache, bool unloadProjectsOnCompletion) { return false; }
        public BuildEngineResult BuildProjectFilesInParallel(string[] projectFileNames, string[] targetNames, IDictionary[] globalProperties, IList<string>[] removeGlobalProperties, string[] toolsVersion, bool returnTargetOutputs) { return new BuildEngineResult(false, null); }
        public void Yield() { }
        public void Reacquire() { }
        public bool IsRunningMultipleNodes { get { return false; } }
        public bool ContinueOnError { get { return false; } }
        public int LineNumberOfTaskNode { get { return 0; } }
        public int ColumnNumberOfTaskNode { get { return 0; } }
        public string ProjectFileOfTaskNode { get { return "test.proj"; } }
    }
}
