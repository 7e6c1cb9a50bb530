/*
 * Runs a nested build of another project inside a private build engine and reports whether it
 * succeeded. Execute loads the project either from the host's in-memory project object or from
 * disk. It then applies the Properties, passes its own host object to nested tasks that have none,
 * and builds the Targets. Afterwards it unloads the project and unregisters the loggers.
 */
using System;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;
using Microsoft.Build.BuildEngine;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Cpp
{
    public class InvokeMSBuild : Microsoft.Build.Utilities.Task
    {

        /// <summary>
        /// Starts as an empty string rather than null; [Required] makes the build engine demand a
        /// value for it.
        /// </summary>
        private string projectFileName = "";
        [Required]
        public string Project
        {
            get { return projectFileName; }
            set { projectFileName = value; }
        }
        private string targets;
        [Required]
        public string Targets
        {
            get { return targets; }
            set { targets = value; }
        }

        private string properties;
        public string Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public override bool Execute()
        {
            bool success = false;

            IBDSHostObject quavabexHostObject = HostObject as IBDSHostObject;

            Engine localEngine = new Engine();
            localEngine.BinPath = ToolLocationHelper.GetPathToDotNetFramework(TargetDotNetFrameworkVersion.Version20);
            // Output goes to the host's logger when a host object is present, and to the console
            // otherwise.
            if (quavabexHostObject != null)
                localEngine.RegisterLogger(quavabexHostObject.GetLogger());
            else
                localEngine.RegisterLogger(new ConsoleLogger());
            Microsoft.Build.BuildEngine.Project project = localEngine.CreateNewProject();
            try
            {
                IBCBuildHostObject quavabexDocumentHO = quavabexHostObject as IBCBuildHostObject;
                // When the host can supply project objects, the build copies the host's project
                // XML and file name instead of reading the file from disk. A null project object
                // becomes an exception, which the outer catch logs.
                if (quavabexDocumentHO != null)
                {
                    Microsoft.Build.BuildEngine.Project proj = quavabexDocumentHO.GetProjectObject(projectFileName);
                    if (proj == null)
                        throw new Exception(String.Format("HostObject: Project object for \"{0}\" returned null.", projectFileName));
                    project.LoadXml(proj.Xml);
                    project.FullFileName = proj.FullFileName;
                }
                else
                {
                    project.Load(projectFileName);
                }
                try
                {
                    // For example, "Config=Debug;Platform=Win32" sets two properties. Entries that
                    // do not split into exactly one name and one value, such as "Debug", "" or
                    // "A=b=c", are skipped, and a null Properties sets nothing.
                    string[] propertyArray = (properties ?? "").Split(new Char[] { ';' });
                    foreach (string propertyString in propertyArray)
                    {
                        string[] property = propertyString.Split(new Char[] { '=' });
                        if (property.Length == 2)
                        {
                            project.SetProperty(property[0], property[1]);
                        }
                    }

                    // make sure to propagate our HostObject to the submsbuild tasks, if they don't already have one.
                    if (HostObject != null)
                    {
                        foreach (Target t in project.Targets)
                        {
                            foreach(BuildTask task in t)
                            {
                                if (task.HostObject == null)
                                    task.HostObject = HostObject;
                            }
                        }
                    }

                    // Targets are split on semicolons the same way, so "Clean;Build" requests two
                    // targets.
                    success = project.Build(targets.Split(new Char[] { ';' }));
                }
                finally
                {
                    // Runs even when the build throws, so the engine does not keep this project or
                    // the loggers registered.
                    localEngine.UnloadProject(project);
                    localEngine.UnregisterAllLoggers();
                }

            }
            catch (System.Exception e)
            {
                // Failures are logged as errors instead of propagating, and Execute then returns
                // false.
                Log.LogErrorFromException(e);
            }
            return success;
        }
    }
}
