using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Elrevia.Studio.ToolsAPI;
using System.Runtime.InteropServices;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.InternalAPI.Diagram;
using Elrevia.Together.OpenAPI3.IDECore;

namespace Elrevia.Studio.Together.Impl.Project
{
    public class Util
    {
        /// <summary>
        /// Convert line endings in line with Windows OS
        /// </summary>
        public static string ConvertText(string text) {
            // Trailing line breaks are removed first. Each bare LF is then turned into CRLF, and
            // existing CRLF pairs are left as they are. For example, "a\nb\r\nc\n" becomes
            // "a\r\nb\r\nc".
            text = text.TrimEnd('\n', '\r');
            Regex regex = new Regex(@"(?<!\r)\n");
            text = regex.Replace(text, "\r\n");
            return text;
        }

        /// <summary>
        /// Compute the project language.
        /// </summary>
        public static string GetLanguage(IOTAProject p) {
            // Matches on the start of the personality string. Unknown personalities give null,
            // which GetFileExtension also maps to null.
            String l = p.Personality;
            if (l.StartsWith("CSharp")) {
                return "csharp";
            } else if (l.StartsWith("Delphi")) {
                return "delphi";
            } else if (l.StartsWith("CPlusPlus")) {
                return "cpp";
            } else if (l.StartsWith("Design")) {
                return "design";
            }
            return null;
        }

        /// <summary>
        /// Seek for the project with a given file name.
        /// </summary>
        internal static IOTAProject FindProject(string project) {
            IOTAProject p = null;            
            p = ElreviaIDE.ModuleServices.FindProjectFromFileNameEntry(project);
            return p;
        }

        /// <summary>
        /// Gets the collection of modules in the project that are not used as PlatformFile in the PlatformProject
        /// </summary>
        internal static ICollection<IOTAModuleInfo> GetUnusedModules(PlatformProjectImpl platformProject) {
            List<IOTAModuleInfo> list = new List<IOTAModuleInfo>();
            IOTAProject project = platformProject.IProject;
            // Module indexes run from ModuleCount-1 down to 0, so the list comes out in reverse
            // order. Modules with a null file name are skipped.
            int i = project.ModuleCount;
            while (--i >= 0) {
                IOTAModuleInfo mi = project.GetModuleInfo(i);
                String name = mi.FileName;
                if (name != null && !platformProject.Contains(name)) {
                    list.Add(mi);
                }
            }
            return list;
        }

        internal static IOTAModule FindModule(string name) {
            return ElreviaIDE.ModuleServices.FindModule(name);
        }

        internal static IOTAProject GetOwnerProject(IOTAModule m) {

            IOTAProject p = null;
                     
            // The first owner that is a project wins. If no owner is a project, the lookup falls
            // back to the module services by file name.
            for (int count = 0; p == null && count < m.OwnerModuleCount; count++) {
                p = m.GetOwnerModule(count) as IOTAProject;
            }

            // Try to find the project in which this module can participate
            if (p == null) {
                IOTAModuleServices moduleServices = ElreviaIDE.ModuleServices;
                if (moduleServices != null) {
                    p = moduleServices.FindProjectFromFileNameEntry(m.FileName);
                }
            }
            return p;
        }
        /// <summary>
        /// The project of a file the IDE has open, else the project whose entries name it.
        /// </summary>
        internal static IOTAProject GetOwnerProject(string fileName) {
            IOTAModule m = FindModule(fileName);
            return m != null ? GetOwnerProject(m) : ElreviaIDE.ModuleServices.FindProjectFromFileNameEntry(fileName);
        }

        /// <summary>
        /// Seek for an IOTAModuleInfo instance with respect to the <code>mName</code>. 
        /// </summary>
        /// <returns>IOTAModuleInfo if it was already in the project, null otherwise.</returns>
        internal static IOTAModuleInfo FindModuleInfo(IOTAProject p, string mName)
        {
            IOTAModuleInfo mi = null;
            int i = p.ModuleCount;
            while (--i >= 0) {
                IOTAModuleInfo mInfo = p.GetModuleInfo(i);
                // File names are compared without regard to case. The search runs backwards and
                // stops at the first match.
                if (string.Compare(mName, mInfo.FileName, true) == 0) {
                    mi = mInfo;
                    break;
                }
            }
            return mi;
        }

        /// <summary>
        /// Get the current source file in the IOTAModule.
        /// </summary> 
        internal static String GetSourceFileName(IOTAModule m){            
            for (int i = 0; i < m.ModuleFileCount; i++) {
                // Each editor COM object is released as soon as its file name has been read,
                // including the ones that are not source files, to avoid leaking references.
                IOTAEditor editor = m.ModuleFileEditors(i);                
                if (editor != null) {
                    String fName = editor.FileName;
                    Marshal.ReleaseComObject(editor);
                    editor = null;
                    if (IsSourceFile(fName)) {
                        return fName;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Associate a file extension to a project language.
        /// </summary>
        internal static string GetFileExtension(string pLanguage) {
            switch (pLanguage) {
                case "csharp":
                    return ".cs";
                case "delphi":
                    return ".pas";
                case "cpp":
                    return ".cpp";
            }    
            return null;
        }

        internal static bool IsSourceFile(string fileName) {
            // The extension check ignores case. A null file name throws here.
            fileName = fileName.ToLower();
            if (fileName.EndsWith(".cs") || fileName.EndsWith(".cpp") || fileName.EndsWith(".h")
                || fileName.EndsWith(".pas") || fileName.EndsWith(".dpr")) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Verify if a file corresponds to a project.
        /// </summary>
        internal static bool IsProjectFile(string fName, string pLanguage) {
            fName = fName.ToLower();
            // Headers count as C++ project files, and .dpr as Delphi. Any other language,
            // including "design", gives false.
            if (pLanguage.Equals("csharp")) {
                if (fName.EndsWith(".cs")) { return true; }
            } else if (pLanguage.Equals("delphi")) {
                if (fName.EndsWith(".pas") || fName.EndsWith(".dpr")) { return true; }
            } else if (pLanguage.Equals("cpp")) {
                if (fName.EndsWith(".cpp") || fName.EndsWith(".h")) { return true; }
            }
            return false;
        }


        /// <summary>
        /// Verify is the file is only included in one project.
        /// </summary>
        internal static bool IsInSingleProject(string fileName) {
            int count = 0;
            foreach (PlatformProjectImpl p in Cashe.Projects) {
                count += p.Contains(fileName) ? 1 : 0;
            }
            // A file found in no project also counts as being in a single project.
            return count <= 1;
        }

        /// <summary>
        /// True when the file lies in the folder or below it.
        /// </summary>
        internal static bool isChild(string folder, string fileName) {
            string dir = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            return System.IO.Path.GetFullPath(fileName).StartsWith(dir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A reference left the project: the model's XML files kept for the library go.
        /// </summary>
        internal static void RemoveRepositryXmlForReference(string name) {
            string folder = ProjectManagerAccess.Instance.GetLibrarySupportFolderPath(name);
            if (folder != null && System.IO.Directory.Exists(folder)) {
                foreach (string file in System.IO.Directory.GetFiles(folder, "*.xml")) {
                    System.IO.File.Delete(file);
                }
            }
        }

        internal static void CloseDiagramDocuments(string name) {
            // Diagrams are closed only when no other open project still includes the file.
            if (Util.IsInSingleProject(name)) {
                IDiagramDocumentManager manager = ServiceProvider.Instance.GetService(typeof(IDiagramDocumentManager)) as IDiagramDocumentManager;
                string supportLibraryPath = ProjectManagerAccess.Instance.GetLibrarySupportFolderPath(name);
                manager.closeDocuments(supportLibraryPath);
            }
        }

        /// <summary>
        /// Verify if project folder is prefix of the directory.
        /// </summary>
        internal static bool IsInProjectFolder(string project, string directory) {
            char slash = System.IO.Path.DirectorySeparatorChar;
            // Adding the separator before GetDirectoryName keeps the whole project path as the
            // folder. For example, "C:\p" becomes "C:\p\". The trailing slash stops "C:\p2\x" from
            // matching.
            string projectFolder = System.IO.Path.GetDirectoryName(project + slash) + slash;
            // The last segment of directory is treated as a file name and dropped, so "C:\p\src"
            // checks "C:\p\".
            string dir = System.IO.Path.GetDirectoryName(directory)+ slash;
            return dir.StartsWith(projectFolder);
        }

       
    }
}
