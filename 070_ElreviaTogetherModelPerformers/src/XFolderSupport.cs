/*
 * Creates and deletes folders on disk and keeps the IDE project in step by including or excluding
 * them. It remembers which model node each created folder belongs to and notifies subscribers
 * through OnFolderChanged. The public methods take the project name from the namespace, and
 * failures are logged rather than thrown. DeleteFolder(string) removes the model node cached when
 * the folder was created.
 */
using System;
using System.IO;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using System.Collections;

namespace Elrevia.Together.ModelPerformers {
    internal class XFolderSupport  {
        /// <summary>
        /// Holds the handlers added through OnFolderChanged; it stays null while there are none,
        /// which is why each raise checks it first.
        /// </summary>
        private FolderChangeEventHandler fireChanges = null;
        private static XFolderSupport instance = null;
        /// <summary>
        /// Maps a folder path to the model node of the namespace it was created for.
        /// </summary>
        private Hashtable mapping = new Hashtable();
	
        private XFolderSupport() {
        }
		
        /// <summary>
        /// The single instance is created on first access.
        /// </summary>
        public static XFolderSupport Instance {
            get {
                if (instance == null) {
                    instance = new XFolderSupport();
                }
                return instance;
            }
        }
		
        /// <summary>
        /// Creates the folder.
        /// </summary>
        public void CreateFolder(string folder, SciNamespace ns) {
            // ns must not be null here, because its project name is read before the private
            // overload runs.
            CreateFolder(folder, ns, ns.Project.Name);
        }

        /// <summary>
        /// Deletes the folder.
        /// </summary>
        public void DeleteFolder(string folder, SciNamespace ns) {
            DeleteFolder(folder, ns, ns.Project.Name);
        }
		
        private void CreateFolder(string folder, SciNamespace ns, string project) {
            if (folder != null) {
                try {
                    // Directory.CreateDirectory also creates any missing parent directories.
                    if (!Directory.Exists(folder)) {
                        Directory.CreateDirectory(folder);
                    }
                    IIdeProject targetProject = ProjectManagerAccess.Instance.IdeGroup.GetProject(project);
                    if (targetProject != null) {
                        targetProject.IncludeFolder(folder);
                    }
                    // Caching the folder and raising FOLDER_ADDED happen only when a namespace is
                    // given and no earlier step threw.
                    if (ns != null) {
                        CacheFolder(folder, ns);
                        if (fireChanges != null) {
                            fireChanges(folder, FolderChangeKind.FOLDER_ADDED);
                        }
                    }
                }
                catch (Exception ex) {
                    GlobalLog.Instance.TraceException(
                        "ModelPerformers",
                        this,
                        ex
                        );
                }

            }
        }

        /// <summary>
        /// Exclusion from the IDE project and deletion from disk each have their own try, so a
        /// failure in one does not stop the other. The disk deletion is recursive.
        /// </summary>
        private void DeleteFolder(string folder, SciNamespace ns, string project) {
            if (folder != null) {
                try {
                    try {
                        IIdeProject targetProject = ProjectManagerAccess.Instance.IdeGroup.GetProject(project);
                        if (targetProject != null) {
                            targetProject.ExcludeFolder(folder);
                        }
                    } catch(Exception ex) {
                        GlobalLog.Instance.TraceException(
                            "ModelPerformers",
                            this,
                            ex
                        );
                    }
                    try {
                        if (Directory.Exists(folder)) {
                            Directory.Delete(folder, true);
                        }
                    }catch(IOException ex) {
                        GlobalLog.Instance.TraceException(
                            "ModelPerformers",
                            this,
                            ex
                        );
                    }
                    // The event still fires after a logged IOException, even if the folder remains
                    // on disk.
                    if (ns != null && fireChanges != null) {
                        fireChanges(folder, FolderChangeKind.FOLDER_REMOVED);
                    }
                }
                catch (Exception ex) {
                    GlobalLog.Instance.TraceException(
                        "ModelPerformers",
                        this,
                        ex
                        );
                }
            }
        }
        
        private void CacheFolder(string folder, SciNamespace ns) {
            Entity node = SciHelperAccess.SciHelper.FindModelNode(ns) as Entity;
            mapping[folder] = node;
        }
        
        /// <summary>
        /// Does nothing for a folder that was never cached. The entry stays in the mapping after
        /// the node is deleted.
        /// </summary>
        internal void DeleteFolder(string folder) {
            Entity node = mapping[folder] as Entity;
            if (node != null) {
                node.delete();
            }
        }
        
        /// <summary>
        /// Both accessors are Synchronized, so adding and removing handlers lock on this instance.
        /// </summary>
        public event FolderChangeEventHandler OnFolderChanged {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
                )]
            add {
                fireChanges += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
                )]
            remove {
                fireChanges -= value;
            }
        }
    }
}
