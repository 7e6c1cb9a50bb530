/*
 * Exposes an MSBuild project to COM clients. A COM-creatable factory builds an MSBuildInterop
 * around project XML and reports construction failures as a message string instead of an
 * exception. Each interop object owns one Engine and one Project, lets callers set or evaluate
 * properties, and builds semicolon-separated targets. Task host objects registered by task name
 * are attached to matching tasks just before a build, then detached and released afterwards. A
 * MessageFilterNew logger is registered only for non-silent builds, and loggers are unregistered
 * when the build ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Build.BuildEngine;
using Microsoft.Build.Framework;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Studio.Interop
{
    // this is the class that can get created through COM interop
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("EAA4C66F-5A59-485B-BEA9-AAFAD42A13D1")]
    [ComVisible(true)]
    public class MSBuildProjectInteropCreator : IMSBuildProjectInteropCreator
    {
        /// <summary>
        /// Returns null when construction throws, with errMsg holding the exception message plus,
        /// after a CRLF, the inner exception's message; on success errMsg is an empty string.
        /// </summary>
        public IMSBuildInterop CreateInterop(string projectXml, string fileName, out string errMsg)
        {
            errMsg = "";
            IMSBuildInterop interop = null;
            try
            {
                interop = new MSBuildInterop(projectXml, fileName);
            }
            catch (Exception Ex)
            {
                errMsg = Ex.Message;
                if (Ex.InnerException != null)
                {
                    errMsg += "\r\n" + Ex.InnerException.Message;
                }
            }

            return interop;
        }
    }

    public class MSBuildInterop : IMSBuildInterop
    {

        Engine engine;
        Project project;
        MessageFilterNew messageFilter;
        IMessageTabCallback messageTabCallback;
        /// <summary>
        /// Keyed by task name ignoring case, so "Csc" and "csc" share one entry; a null value may
        /// be stored and is skipped when hosts are attached.
        /// </summary>
        Dictionary<string, ITaskHost> hostObjects = new Dictionary<string, ITaskHost>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Exceptions from loading the XML are not caught here; CreateInterop turns them into its
        /// error message. BinPath points the engine at the .NET Framework 4.5 directory.
        /// </summary>
        public MSBuildInterop(string projectXml, string filename)
        {
            // Create the Engine
            engine = new Engine();

            // Get the .NET framework path
            engine.BinPath = Microsoft.Build.Utilities.ToolLocationHelper.GetPathToDotNetFramework(Microsoft.Build.Utilities.TargetDotNetFrameworkVersion.Version45);

            // Create the Project and init it from the xml file
            project = new Project(engine);
            project.FullFileName = filename;
            project.LoadXml(projectXml);
        }


        /// <summary>
        /// The project becomes null after a failed SetProjectContent, so every method that calls
        /// this throws until content loads again.
        /// </summary>
        void CheckProject()
        {
            if (project == null)
            {
                throw new Exception("Project is null");
            }
        }

        Project IMSBuildInterop.GetProjectObject()
        {
            CheckProject();
            return project;
        }

        IMessageTabCallback IMSBuildInterop.MessageCallback
        {
            set
            {
                // Clearing the callback releases the held COM reference before the field is set to
                // null.
                if (value == null && messageTabCallback != null)
                {
                    Marshal.ReleaseComObject(messageTabCallback);
                }

                messageTabCallback = value;
            }
            get
            {
                return messageTabCallback;
            }
        }

        /// <summary>
        /// A null file name is treated as empty. On failure the project is left null and errMsg
        /// carries only the outer exception message, unlike CreateInterop.
        /// </summary>
        bool IMSBuildInterop.SetProjectContent(string projectXml, string filename, out string errMsg)
        {
            errMsg = "";
            if (filename == null)
            {
                filename = "";
            }
            try
            {
                if (project != null)
                {
                    engine.UnloadProject(project);
                    project = null;
                }

                // Unregister the message view
                engine.UnregisterAllLoggers();

                // Create a new project
                project = new Project(engine);
                project.FullFileName = filename;
                project.LoadXml(projectXml);
                return true;
            }
            catch (Exception Ex)
            {
                errMsg = Ex.Message;
                project = null;
                return false;
            }
        }

        /// <summary>
        /// Override properties are applied before targets are resolved. A null Targets falls back
        /// to the project's DefaultTargets, but an empty string does not fall back and throws. For
        /// example, with DefaultTargets "Build;Test", Targs becomes ["Build", "Test"].
        /// </summary>
        bool IMSBuildInterop.Build(string Targets, string PropertyOverride, int Verbosity)
        {
            bool res = false;

            CheckProject();

            // Add overriden properties
            ((IMSBuildInterop)this).DefineProperties(PropertyOverride);

            // if we didnt specify any targets, maybe we pick the default
            if (Targets == null)
            {
                Targets = project.DefaultTargets;
            }
            if (Targets == null || Targets.Equals(""))
            {
                throw new Exception("No targets specified and project has no default target(s)");
            }

            string[] Targs = Targets.Split(new char[] { ';' });

            // A silent build creates no logger, so host objects are not given one.
            if (Verbosity != (int)BuildVerbosity.bvSilent)
            {
                messageFilter = new MessageFilterNew(this);
                engine.RegisterLogger(messageFilter);
            }
            if (messageFilter != null)
            {
                messageFilter.InitMessageView(false);
                // bvTerse maps to Minimal, and any unrecognised value falls back to Normal.
                switch (Verbosity)
                {
                    case (int)BuildVerbosity.bvQuiet:
                        messageFilter.Verbosity = LoggerVerbosity.Quiet;
                        break;
                    case (int)BuildVerbosity.bvTerse:
                        messageFilter.Verbosity = LoggerVerbosity.Minimal;
                        break;
                    case (int)BuildVerbosity.bvNormal:
                        messageFilter.Verbosity = LoggerVerbosity.Normal;
                        break;
                    case (int)BuildVerbosity.bvDetailed:
                        messageFilter.Verbosity = LoggerVerbosity.Detailed;
                        break;
                    case (int)BuildVerbosity.bvDiagnostic:
                        messageFilter.Verbosity = LoggerVerbosity.Diagnostic;
                        break;
                    default:
                        messageFilter.Verbosity = LoggerVerbosity.Normal;
                        break;
                }
            }

            // This must run after the logger is created so host objects can receive it through
            // SetLogger.
            PrepareToBuild(Targets);

            try
            {
                res = project.Build(Targs);
            }
            finally
            {
                // Runs even when the build throws, so host objects are detached and released and
                // loggers are unregistered in every case.
                PostBuild(Targets);
            }
            messageFilter = null;
            return res;
        }

        /// <summary>
        /// Splits on ';' and then on '='. Entries without '=' are ignored, and only the text
        /// between the first and second '=' is used as the value. For example, "A=1;B;C=x=y" sets A
        /// to "1" and C to "x", and skips B.
        /// </summary>
        void IMSBuildInterop.DefineProperties(string properties)
        {
            CheckProject();
            if (properties == null)
            {
                return;
            }
            string[] props = properties.Split(new char[] { ';' });
            foreach (string prop in props)
            {
                string[] namevalue = prop.Split(new char[] { '=' });
                if (namevalue.Length > 1)
                {
                    project.SetProperty(namevalue[0], namevalue[1]);
                }
            }
        }

        string IMSBuildInterop.EvaluateProperty(string propertyName)
        {
            CheckProject();
            string res = "";
            if (project != null)
            {
                res = project.GetEvaluatedProperty(propertyName);
            }
            return res;
        }

        /// <summary>
        /// Results keep the order of the names and are joined with ';', so "A;B" gives something
        /// like "1;2". A null argument fails at Split.
        /// </summary>
        string IMSBuildInterop.EvaluateProperties(string propertyNames)
        {
            string[] propnames = propertyNames.Split(new char[] { ';' });
            string[] res = new string[propnames.Length];
            for (int i = 0; i < propnames.Length; i++)
            {
                res[i] = ((IMSBuildInterop)this).EvaluateProperty(propnames[i]);
            }
            return string.Join(";", res);
        }

        /// <summary>
        /// Walks every task of every target. Only a task with no host yet and a registered name
        /// gets one, so a host set elsewhere is left alone.
        /// </summary>
        private void PrepareToBuild(string Targets)
        {
            BuildPropertyGroup properties = project.EvaluatedProperties;

            // Provides a host object to some defined targets
            foreach (Target target in project.Targets)
            {
                foreach (BuildTask task in target)
                {
                    if (task.HostObject == null && hostObjects.ContainsKey(task.Name))
                    {
                        ITaskHost taskHost = hostObjects[task.Name];
                        if (taskHost != null)
                        {
                            IBDSHostObject hostObject = taskHost as IBDSHostObject;
                            // make sure project path is set
                            if (hostObject != null)
                            {
                                string projectPath = hostObject.GetProjectFullPath();
                                // The path is filled only when empty, so a path the host already
                                // carries takes precedence over the project file name.
                                if (projectPath == null || projectPath.Equals(""))
                                {
                                    hostObject.SetProjectFullPath(project.FullFileName);
                                }
                                if (messageFilter != null)
                                {
                                    hostObject.SetLogger(messageFilter);
                                }
                            }
                            task.HostObject = taskHost;
                        }
                    }
                }
            }
        }

        private void PostBuild(string Targets)
        {
            // Detaches the host objects from the targets
            foreach (Target target in project.Targets)
            {
                foreach (BuildTask task in target)
                {
                    if (task.HostObject != null)
                    {
                        IBDSHostObject hostObject = task.HostObject as IBDSHostObject;
                        if (hostObject != null)
                        {
                            // The path is reset to empty so that the next PrepareToBuild fills in
                            // the project file current at that time.
                            hostObject.SetProjectFullPath("");
                            // Hosts of type IBDSHostObject are always detached here; any other host
                            // object is detached only when it was registered here.
                            task.HostObject = null;
                        }
                        else if (hostObjects.ContainsValue(task.HostObject))
                        {
                            task.HostObject = null;
                        }
                    }
                }
            }

            // Every registered host is released and the map is cleared, so a host added with
            // AddHostObject serves one build only and must be added again before the next.
            foreach (ITaskHost hostObject in hostObjects.Values)
            {
                Marshal.ReleaseComObject(hostObject);

            }
            hostObjects.Clear();

            // Unregister the message view
            engine.UnregisterAllLoggers();
        }


        /// <summary>
        /// Replacing an entry releases the previous COM reference first, and the name match ignores
        /// case.
        /// </summary>
        void IMSBuildInterop.AddHostObject(string taskName, ITaskHost hostObject)
        {
            if (hostObjects.ContainsKey(taskName))
            {
                ITaskHost prevHost = hostObjects[taskName];
                if (prevHost != null)
                {
                    Marshal.ReleaseComObject(prevHost);
                }
                hostObjects.Remove(taskName);

            }
            hostObjects.Add(taskName, hostObject);
        }

        ITaskHost IMSBuildInterop.GetHostObject(string taskName)
        {
            // Returns null for an unknown name, and for every name once a build has cleared the
            // map.
            return hostObjects.ContainsKey(taskName) ? hostObjects[taskName] : null;
        }


    }
    /// <summary>
    /// A MemoryStream whose Close does nothing. Because Stream.Dispose calls Close, disposing the
    /// stream also leaves its buffer intact and readable after a writer has closed it.
    /// </summary>
    class ProjectStream : MemoryStream
    {
        public override void Close()
        {
            // This is somewhat of a hack: Close destroys the stream, and forgets the 
            // buffer. We don't want that. Just don't call it....
        }
    }


}
