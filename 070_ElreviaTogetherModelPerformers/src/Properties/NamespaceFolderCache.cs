/*
 * Keeps, per project, a map from qualified namespace names to folder paths, backed by the
 * project's designer configuration. Each entry is stored there as an item named "namespaceFolder."
 * plus the qualified name. The first request for a project loads all such items into an in-memory
 * Hashtable, and later reads come from memory. setFolder and renameNamespace update the memory map
 * and then write to the configuration, saving it on each write. reset drops every cached map, so
 * the next call reloads from configuration.
 */
using System;
using System.Collections;

using Elrevia.Together.InternalAPI;
using Elrevia.Together.InternalAPI.Diagnostics;

using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelPerformers.Properties
{
    /// <summary>Manage the folders for namespaces.</summary>
    internal class NamespaceFolderCache
    {
        /// <summary>
        /// Lazily created by GetInstance without locking, so the single instance assumes calls come
        /// from one thread.
        /// </summary>
        private static NamespaceFolderCache _instance = null;
        
        /// <summary>
        /// Outer map keyed by project name. Each value is an inner Hashtable from qualified
        /// namespace name to folder path, filled by createPathsForProject. The inner map's
        /// String.Empty key holds the project root folder.
        /// </summary>
        private Hashtable _ProjectsToNamespaces = new Hashtable();

        //singleton - no public constructor
        private NamespaceFolderCache()
        {
        }

        internal static NamespaceFolderCache GetInstance()
        {
            if (_instance == null)
            {
                _instance = new NamespaceFolderCache();
            }

            return _instance;
        }

        public void reset()
        {
            _ProjectsToNamespaces.Clear();
        }

        /// <summary>
        /// Splits the namespace unique name into project and qualified name, then looks the folder
        /// up in that project's cached map. Returns null when either part is null or no folder is
        /// recorded.
        /// </summary>
        public string getFolder(string namespacePuin)
        {
            string projectName;
            string namespaceQualifiedName = InternalAPI.Util.Persistence.UniqueNameUtil.convertUin2Qualified(namespacePuin, out projectName);

            if (projectName == null || namespaceQualifiedName == null)
            {
                return null;
            }

            Hashtable namespacesToFolders = getNamespacesToFoldersMap(projectName);
            string folder = (string)namespacesToFolders[namespaceQualifiedName];
            return folder;
        }

        /// <summary>
        /// The root is fetched from NamespaceFolderThrall on the first request and cached under
        /// String.Empty. A null root is stored as null, so the next call asks again.
        /// </summary>
        public string getProjectRoot(string projectName)
        {
            Hashtable namespacesToFolders = getNamespacesToFoldersMap(projectName);
            string projectRoot = (string)namespacesToFolders[String.Empty];
            if (projectRoot == null)
            {
                projectRoot = NamespaceFolderThrall.getProjectRootFolder(projectName);
                namespacesToFolders[String.Empty] = projectRoot;
            }
            return projectRoot;
        }

        /// <summary>
        /// Memory is updated first, then the configuration. A unique name that does not split into
        /// both parts leaves both untouched.
        /// </summary>
        public void setFolder(string namespacePuin, string path)
        {
            string projectName;
            string namespaceQualifiedName = InternalAPI.Util.Persistence.UniqueNameUtil.convertUin2Qualified(namespacePuin, out projectName);

            if (projectName == null || namespaceQualifiedName == null)
            {
                return;
            }

            Hashtable namespacesToFolders = getNamespacesToFoldersMap(projectName);
            namespacesToFolders[namespaceQualifiedName] = path;

            setPersistentProperty(projectName, namespaceQualifiedName, path);
        }

        /// <summary>Persist the folder associated with a namespace.</summary>
        /// <param name="project">Name of the project to which this namespace belongs.</param>
        /// <param name="namespaceQualifiedName">Fully qualified name of the namespace.</param>
        /// <param name="path">Name of the folder. </param>
        private void setPersistentProperty(string project, string namespaceQualifiedName, string path)
        {
            // Any failure in config access or saving is logged and swallowed, so callers never see
            // it, and the memory map may already hold the new value. With a null path no item is
            // created or changed, but the configuration is still saved.
            try
            {
                string propertyName = "namespaceFolder." + namespaceQualifiedName;
                IDesignerConfig config = TogetherConfigManagerAccess.Instance.GetConfigForProject(project);
                IDesignerConfigItem item = config.Items[propertyName];

                if (item == null)
                {
                    if (path != null)
                    {
                        item = config.CreateItem(propertyName, typeof(string), path);
                    }
                }
                else if (path != null)
                {
                    item.Value = path;
                }
                config.Save();
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("ModelPerformers", this, e);
            }
        }

        /// <summary>
        /// Does nothing when oldQn has no cached path. Otherwise, with keepOldName true the path is
        /// copied to newQn in memory, and in either case oldQn is removed from memory. In the
        /// configuration newQn is written with the old path, while the null write for oldQn leaves
        /// any existing item as it is.
        /// </summary>
        public void renameNamespace(string project, string oldQn, string newQn, bool keepOldName)
        {
            Hashtable namespacesToFolders = getNamespacesToFoldersMap(project);
            string oldPath = (string)namespacesToFolders[oldQn];
            if (oldPath != null)
            {
                if (keepOldName)
                {
                    namespacesToFolders[newQn] = oldPath;
                }
                namespacesToFolders.Remove(oldQn);
                setPersistentProperty(project, oldQn, null);
                setPersistentProperty(project, newQn, oldPath);
            }
        }

        /// <summary>
        /// Reads every config item whose name starts with "namespaceFolder." and keys it by the
        /// rest of the name. For example, "namespaceFolder.A.B" becomes key "A.B". A value that is
        /// not a string is stored as null.
        /// </summary>
        private Hashtable createPathsForProject(string project)
        {
            Hashtable paths = new Hashtable();
            IDesignerConfig config = TogetherConfigManagerAccess.Instance.GetConfigForProject(project);
            foreach (IDesignerConfigItem item in config)
            {
                if (item.Name.StartsWith("namespaceFolder."))
                {
                    string m = item.Name.Substring("namespaceFolder.".Length);
                    paths[m] = item.Value as string;
                }
            }
            return paths;
        }

        /// <summary>
        /// Loads a project's map on first use and reuses it until reset. Configuration changes made
        /// without going through this class are therefore not seen until then.
        /// </summary>
        private Hashtable getNamespacesToFoldersMap(string project)
        {
            Hashtable namespacesToFolders = (Hashtable)_ProjectsToNamespaces[project];
            if (namespacesToFolders == null)
            {
                namespacesToFolders = createPathsForProject(project);
                _ProjectsToNamespaces[project] = namespacesToFolders;
            }
            return namespacesToFolders;
        }
    }
}
