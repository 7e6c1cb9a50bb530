/*
 * Keeps IDE project folders, directories on disk and a path-to-model-element cache in step, and
 * reports each folder addition or removal through the OnFolderChanged event. Creating and deleting
 * run through the private Do methods, which take the project name from the namespace and swallow
 * failures. MoveFolder hands the move itself to FilesAndDiagrams. The cache filled by create and
 * move is read back by RemoveFolderUmlPackage when an undo proxy drops a folder.
 */
using Elrevia.SCI;
using Elrevia.Together;
using Elrevia.Together.DesignModel;
using static Elrevia.Together.DesignModel.DSModel.DSUtils;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using System;
using System.Collections;
using System.IO;

namespace Elrevia.Together.ModelPerformers
{
    internal class FolderSupport
    {
        private FolderSupport()
        {
        }

        public static FolderSupport Instance
        {
            // Created on first access; later calls return the same object, so the cache and event
            // subscribers are shared by all callers.
            get 
            {
                if (s_instance == null) 
                {
                    s_instance = new FolderSupport();
                }
                return s_instance; 
            }
        }
        public void CreateFolder(string folder, SciNamespace ns)
        {
            DoCreate(folder, ns, ns.Project.Name);
        }

        public void DeleteFolder(string folder, SciNamespace ns)
        {
            DoDelete(folder, ns, ns.Project.Name);
        }

        /// <summary>
        /// The steps run in order inside one catch-all, so a failure part way, such as in
        /// CreateDirectory, silently skips the project include, the cache entry and the event. A
        /// null folder does nothing.
        /// </summary>
        private void DoCreate(string folder, SciNamespace ns, string projectName)
        {
            if (folder != null)
            {
                try
                {
                    if (!Directory.Exists(folder)) 
                    {
                        //we should create a folder
                        Directory.CreateDirectory(folder);				
                    } 

                    IIdeProject project = ProjectManagerAccess.Instance.IdeGroup.GetProject(projectName);
                    if (project != null) 
                    { 
                        project.IncludeFolder(folder);
                    }
                    if (ns != null) 
                    {
                        AddFolderUmlPackage(folder, ns);

                        // notify about package changes
                        if (OnFolderChanged != null)
                            OnFolderChanged(folder,FolderChangeKind.FOLDER_ADDED);
                    }
                }
                catch (Exception)
                {
                }
            }

        }
        /// <summary>
        /// Returns false when oldPath is not an existing directory or an IOException occurs; other
        /// exceptions propagate. The move on disk and in the project happens only when the project
        /// is found, yet the cache and events are updated either way.
        /// </summary>
        public bool MoveFolder(string newPath, string oldPath, SciNamespace ns)
        {
            bool success = false;

            try
            {
                if (!Directory.Exists(oldPath))
                {
                    return false;
                }

                IIdeProject project = ProjectManagerAccess.Instance.IdeGroup.GetProject(ns.Project.Name);
                if (project != null)
                {
                    FilesAndDiagrams.MoveFolder(newPath,oldPath,project,ns);
                }

                AddFolderUmlPackage(newPath,ns);

                // notify about package changes
                if (OnFolderChanged != null)
                {
                    // Removal is reported before addition, so an undo recorder that already holds
                    // oldPath as new cancels it first and then records newPath.
                    OnFolderChanged(oldPath,FolderChangeKind.FOLDER_REMOVED);
                    OnFolderChanged(newPath,FolderChangeKind.FOLDER_ADDED);
                }
                success = true;
            }
            catch(IOException)
            {
            }

            return success;
        }

        private void DoDelete(string folder, SciNamespace ns, string projectName)
        {
            if (folder != null)
            {
                try
                {
                    // The project step has its own catch, so a failed exclude still lets the
                    // directory be deleted. After an IOException while deleting, the event is
                    // still raised.
                    try
                    {
                        IIdeProject project = ProjectManagerAccess.Instance.IdeGroup.GetProject(projectName);
                        if (project != null) 
                        { 
                            project.ExcludeFolder(folder);
                        }
                    }
                    catch (Exception)
                    {
                    }

                    try 
                    {
                        if (Directory.Exists(folder)) 
                        {
                            //we should delete a folder
                            Directory.Delete(folder, true);				
                        }
                    } 
                    catch (IOException) 
                    {
                    }

                    if (ns != null && OnFolderChanged != null)
                    {
                        OnFolderChanged(folder,FolderChangeKind.FOLDER_REMOVED);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Maps the path to the namespace's model node, or to null when that node is not an Entity.
        /// A later call for the same path replaces the entry.
        /// </summary>
        private void AddFolderUmlPackage(string path, SciNamespace ns)
        {
            Entity element = SciHelperAccess.SciHelper.FindModelNode(ns) as Entity;
            m_nsCache[path] = element;
        }

        /// <summary>
        /// A path never cached yields null from the Hashtable, so nothing happens. The entry stays
        /// in the cache after its element is deleted.
        /// </summary>
        internal void RemoveFolderUmlPackage(string path)
        {
            Entity uml = m_nsCache[path] as Entity;
            if(uml != null)
            {
                uml.delete();
            }
        }

        public event FolderChangeEventHandler OnFolderChanged;

        // private
        private static FolderSupport s_instance = null;
        private Hashtable m_nsCache= new Hashtable();
    }
}
