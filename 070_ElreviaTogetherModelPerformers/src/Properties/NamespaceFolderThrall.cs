using System;
using System.Collections;
using System.IO;
using System.Text;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelPerformers.Properties
{
    /// <summary>
    /// Provides namespace-to-folder thralling functionality.
    /// </summary>
    class NamespaceFolderThrall
    {
        /// <summary>
        /// if the folder for a given namespace is not recorded in the cache,
        /// we try to estimate it by means of the code-structure represented by the packages.
        /// </summary>
        /// <param name="ns"></param>
        /// <returns>the estimated logical folder for the namespace</returns>
        public static String estimateFolderForNamespace(Entity ns)
        {
            // The result is relative to the project root, with separators trimmed at both ends.
            String folder = null;

            SciNamespace sci = (SciNamespace)SciHelperAccess.SciHelper.FindSciElement(ns);
            
            // to retrieve or calculate the path we use the 'contained' SciFiles 
            // (they are shared on ns-level). 
            if (sci != null)
            {
                String projectRoot = getProjectRootFolder(sci.Project.Name);

                // Each class with a file under the root overwrites folder, so the last such class
                // decides the result.
                foreach (SciClass sciClass in sci.Classes)
                {
                    SciFile sciFile = null;
                    
                    // try to retrieve the containing file (which will fail for libraries etc.)
                    try
                    {
                        sciFile = sciClass.ContainingFile;
                    }
                    catch{}
                    // missing file name (=>referenceClass?).
                    String containingFile = null;
                    if (sciFile != null)
                        containingFile = sciFile.QualifiedName;
                    if (containingFile != null && containingFile.StartsWith(projectRoot))
                    {
                        // For example, root "C:\p\" and file "C:\p\src\A.cs" give "src". A file
                        // directly in the root gives "".
                        String potentialPath = containingFile.Substring(projectRoot.Length);
                        // get rid of the file name.
                        potentialPath = Path.GetDirectoryName(potentialPath);

                        folder = potentialPath;
                    }
                }
            }
            // find namespace by going up and creating estimated path to existing parents.
            if (folder == null) {
                ArrayList path = new ArrayList();
                Entity model = ns.getModel();
                String parentFolder = null;
                // If ns is itself a direct child of the model, the loop adds nothing, so the
                // result is "" unless a cached parent was found.
                for(Entity theNs = ns; theNs.getParent() != model; theNs = theNs.getParent()){
                    // retrieving existing property and remembering it
                    // otherwise, adding the namespace to the path.
                    String folderOfParent = NamespaceFolderCache.GetInstance().getFolder(theNs.getUniqueName().getUin());
                    if (folderOfParent != null) {
                        // found parent folder - stopping
                        parentFolder = folderOfParent;
                        break;
                    }
                    path.Add(theNs);
                }
                path.Reverse();
                StringBuilder folderPath = new StringBuilder();
                if (parentFolder != null)
                {
                    folderPath.Append(parentFolder);
                    // attaching a trailing slash, unless there is one already.
                    if(!parentFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        folderPath.Append(Path.DirectorySeparatorChar);
                }
                foreach (Entity elem in path)
                {
                    String nsName = elem.getPropertyValue("$name");
                    folderPath.Append(nsName);
                    folderPath.Append(Path.DirectorySeparatorChar);
                }
                folder = folderPath.ToString();                
            }
            // Trimming removes the trailing separator that the loop added, and any leading one
            // left by the substring.
            return folder.Trim(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// determines the project's root directory in the filesystem.
        /// </summary>
        /// <param name="projectName"></param>
        /// <returns></returns>
        public static String getProjectRootFolder(String projectName)
        {
            IIdeProject project = ProjectManagerAccess.Instance.SupportedGroup.GetProject(projectName);
            // This throws if the project is not in the supported group, since the result is used
            // without a null check.
            return project.Folder;
        }
    }
}
