/*
 * Keeps three static lookup tables shared across the add-in: platform projects keyed by IDE
 * project file name, MSIL projects keyed by path, and platform files keyed by file name. Each Get
 * method is seek-or-create. It returns the stored entry or builds one and stores it, so repeated
 * calls with the same key yield the same object. Rename moves an entry to a new key, the Remove
 * methods drop one, and Clear empties all three tables. The singleton instance holds no state of
 * its own, and every other member works on the static tables.
 */
using System;
using System.Collections;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Together.Impl.Project
{
    /// <summary>
    /// Keeps the platform projects and platform files created for the IDE.
    /// </summary>
    internal class Cashe : IDisposable
    {
        private static Cashe instance;

        private Cashe() {
        }

        internal static Cashe Instance
        {
            get {
                if (instance == null) {
                    instance = new Cashe();
                }
                return instance;
            }
        }

        /// <summary>
        /// Seek or create the MSIL project with the given path.
        /// </summary>
        internal static PlatformProjectMSILImpl GetMSILProject(string name, string path) {
            // A missing key gives null from the Hashtable indexer, so a miss falls through to
            // creation; the name is used only when the project is built, so a later call with the
            // same path but another name returns the first project.
            PlatformProjectMSILImpl project = msilProjects[path] as PlatformProjectMSILImpl;
            if (project == null) {
                project = new PlatformProjectMSILImpl(name, path);
                msilProjects[path] = project;
            }
            return project;
        }

        internal static bool Contains(IOTAProject project) {
            // Membership is by file name, not by object, so a different IOTAProject instance with
            // the same FileName counts as contained.
            return projects.Contains(project.FileName);
        }

        internal static int Count
        {
            get { return projects.Count; }
        }

        /// <summary>
        /// Seek or create the PlatformProject of the given IDE project.
        /// </summary>
        internal static PlatformProjectImpl GetPlatformProject(IOTAProject project) {
            if (project == null) {
                return null;
            }
            string fileName = project.FileName;
            PlatformProjectImpl platformProject = null;
            if (projects.Contains(fileName)) {
                platformProject = projects[fileName] as PlatformProjectImpl;
            } else {
                platformProject = new PlatformProjectImpl(project);
                projects[fileName] = platformProject;
            }
            return platformProject;
        }

        /// <summary>
        /// The new key is read from project.FullName, so that must already give the new name; the
        /// old entry is removed first, so if oldName equals FullName the entry is simply put back.
        /// </summary>
        internal static void Rename(PlatformProjectImpl project, string oldName) {
            projects.Remove(oldName);
            projects[project.FullName] = project;
        }

        internal static void Remove(IOTAProject project) {
            projects.Remove(project.FileName);
        }

        /// <summary>
        /// The entry is dropped by the given fileName rather than by project.FileName, so this can
        /// remove an entry stored under a name the project no longer reports.
        /// </summary>
        internal static void Remove(IOTAProject project, string fileName) {
            projects.Remove(fileName);
        }

        /// <summary>
        /// The solution closed: every project and file is dropped.
        /// </summary>
        internal static void Clear() {
            projects.Clear();
            msilProjects.Clear();
            files.Clear();
        }

        /// <summary>
        /// Only the MSIL table is emptied; IDE projects and platform files stay cached.
        /// </summary>
        internal static void ClearMSILProjects() {
            msilProjects.Clear();
        }

        /// <summary>
        /// Values is a view over the table, so adding or removing a project while enumerating it
        /// makes the enumerator throw.
        /// </summary>
        internal static ICollection Projects
        {
            get { return projects.Values; }
        }

        /// <summary>
        /// Seek or create the PlatformFile with the given name.
        /// </summary>
        internal static PlatformFileImpl GetPlatformFile(string fileName) {
            PlatformFileImpl file = FindPlatformFile(fileName);
            if (file == null) {
                file = new PlatformFileImpl(fileName);
                files[fileName] = file;
            }
            return file;
        }

        /// <summary>
        /// Returns null when no file is stored under the name; nothing is created here.
        /// </summary>
        internal static PlatformFileImpl FindPlatformFile(string fileName) {
            PlatformFileImpl file = files[fileName] as PlatformFileImpl;
            return file;
        }

        internal static void RemovePlatformFile(string fileName) {
            files.Remove(fileName);
        }

        public void Dispose() {
        }

        /// <summary>
        /// All three tables are static, so their contents outlive any use of Instance and are
        /// shared by every caller.
        /// </summary>
        private static Hashtable projects = new Hashtable();
        private static Hashtable msilProjects = new Hashtable();
        private static Hashtable files = new Hashtable();
    }
}
