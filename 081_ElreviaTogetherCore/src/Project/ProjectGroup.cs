using System.Collections;

using Elrevia.Together.OpenAPI3.IDECore.Project;
using VFS;

namespace Elrevia.Together.Core.Project {
    /// <summary>
    /// ProjectGroup
    /// </summary>
    public class ProjectGroup : IIdeProjectGroup {
        ///<summary>
        /// returns the project count
        ///</summary>
        /// <value></value>
        public int ProjectCount {
            get { return projects.Count; }
        }

        ///<summary>
        /// Get the project with the given name
        ///</summary>
        ///<param name="name">The project filename without extension</param>
        public IIdeProject GetProject(string name) {
            return projects[name] as IIdeProject;
        }

        ///<summary>
        /// Checks if the current solution contains the given project
        ///</summary>
        ///<param name="name">The project filename without extension</param>
        public bool ContainsProject(string name) {
            return projects.Contains(name);
        }

        /// <summary>
        /// Gets a project enumerator
        /// </summary>
        /// <value></value>
        public IIdeProjectEnumerator ProjectEnumerator {
            // Snapshot of the values, so the enumerator is unaffected by later adds and removes.
            get { return new IdeProjectEnumerator(new ArrayList(projects.Values)); }
        }

        /// <summary>
        /// Gets all the projects
        /// </summary>
        /// <value></value>
        public ICollection Projects {
            // Live view of the table; changing the group while iterating it throws.
            get { return projects.Values; }
        }


        /// <summary>
        ///<para>adds a project to the group</para>
        /// </summary>
        /// <param name="ideProject">An instance implementing IIdeProject interface</param>
        internal void AddProject(IIdeProject ideProject) {
            // Keyed by project name; a second project with the same name is silently ignored.
            if (!ContainsProject(((PlatformEntity)ideProject).Name)) {
                projects.Add(((PlatformEntity)ideProject).Name, ideProject);
            }
        }

        /// <summary>
        ///<para>removes a project from the group</para>
        /// </summary>
        /// <param name="ideProject">An instance implementing IIdeProject interface</param>
        internal void RemoveProject(IIdeProject ideProject) {
            RemoveProject(((PlatformEntity)ideProject).Name);
        }

        /// <summary>
        ///<para>Removes a project from the group</para>
        /// </summary>
        /// <param name="projectName"> the project's name</param>
        internal void RemoveProject(string projectName) {
            if (ContainsProject(projectName)) {
                projects.Remove(projectName);
            }
        }


        /// <summary>
        ///<para>renames a project in the group</para>
        /// </summary>
        /// <param name="oldName"> the old project's name</param>
        /// <param name="project">A project instance implementing the IIdeProject interface</param>
        internal void RenameProject(string oldName, IIdeProject project) {
            // Does nothing when oldName is absent. The new name overwrites any project already
            // stored under it.
            if (ContainsProject(oldName)) {
                projects.Remove(oldName);
                projects[((PlatformEntity)project).Name] = project;
            }
        }

        ///<summary>
        /// Clears the group from projects
        ///</summary>
        internal void Clear() {
            projects.Clear();
        }
        private Hashtable projects = new Hashtable();

    }
}
