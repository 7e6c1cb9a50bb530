// A web project's files and folders as the web designer sees them, and the project file helpers
// that read and write them through the IDE's buffers (missing from the part; written from its
// callers, WebApplication and WebConfigHost).
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Web.UI.Design;
using Elrevia.Studio.AspDesigner;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.AspInterop
{
    /// <summary>
    /// A web project's files by their application-relative paths ("~/Folder/Page.aspx", the
    /// project's folder being "~/"), read and written through the IDE's buffers.
    /// </summary>
    internal static class ProjectFileUtils
    {
        private static IOTAVirtualFileService Files
        {
            get { return (IOTAVirtualFileService)ElreviaIDE.Services.GetService(typeof(IOTAVirtualFileService)); }
        }

        public static string ProjectDirectory(IOTAProject project)
        {
            return Path.GetDirectoryName(project.FileName);
        }

        public static string AppRelativeUrlToFileName(IOTAProject project, string appRelativeUrl)
        {
            string path = appRelativeUrl.TrimStart('~').TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
            return Path.Combine(ProjectDirectory(project), path).TrimEnd(Path.DirectorySeparatorChar);
        }

        public static string FileNameToAppRelativePath(IOTAProject project, string fileName)
        {
            string directory = ProjectDirectory(project);
            string path = Path.GetFullPath(fileName).TrimEnd(Path.DirectorySeparatorChar);
            if (path.Length <= directory.Length)
                return string.Empty;
            return path.Substring(directory.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
        }

        /// <summary>A file's text from its buffer; false, with no text, when there is no such file.</summary>
        public static bool GetFileContents(string fileName, out string contents)
        {
            contents = null;
            IOTAFileReader reader = Files.GetReader(fileName, 0);
            if (reader == null)
                return false;
            contents = ReadAll(reader);
            return true;
        }

        /// <summary>A buffer's whole text, read and closed; a UTF-8 buffer's preamble is not part of it.</summary>
        public static string ReadAll(IOTAFileReader reader)
        {
            MemoryStream stream = new MemoryStream();
            try
            {
                byte[] block;
                do
                {
                    block = reader.Read(0x10000, 0);
                    stream.Write(block, 0, block.Length);
                } while (block.Length == 0x10000);
            }
            finally
            {
                reader.Close();
            }
            return new StreamReader(new MemoryStream(stream.ToArray()), Encoding.UTF8, true).ReadToEnd();
        }

        /// <summary>Replaces a file's text through its buffer; a new file is written to disk.</summary>
        public static void SetFileContents(string fileName, string contents)
        {
            IOTAFileWriter writer = Files.GetWriter(fileName);
            if (writer == null)
            {
                File.WriteAllText(fileName, contents);
                return;
            }
            try
            {
                writer.DeleteTo(Int32.MaxValue);
                writer.Insert(contents);
            }
            finally
            {
                writer.Close();
            }
        }
    }

    /// <summary>A folder of a web project: the files and folders in it.</summary>
    internal class InternalFolderProjectItem : IProjectItem, IFolderProjectItem
    {
        private IOTAProject project;
        private string appRelativePath;

        public InternalFolderProjectItem(IOTAProject project, string appRelativePath)
        {
            this.project = project;
            this.appRelativePath = appRelativePath;
        }

        public string AppRelativeUrl { get { return "~/" + appRelativePath + (appRelativePath.Length > 0 ? "/" : ""); } }
        public string Name { get { return Path.GetFileName(PhysicalPath); } }
        public string PhysicalPath { get { return ProjectFileUtils.AppRelativeUrlToFileName(project, appRelativePath); } }

        public IProjectItem Parent
        {
            get
            {
                if (appRelativePath.Length == 0)
                    return null;
                int slash = appRelativePath.LastIndexOf('/');
                return new DelegateFolderProjectItem(new InternalFolderProjectItem(project, slash < 0 ? string.Empty : appRelativePath.Substring(0, slash)));
            }
        }

        /// <summary>The folders in it, then its files, each in name order.</summary>
        public ICollection Children
        {
            get
            {
                ArrayList children = new ArrayList();
                string[] folders = Directory.GetDirectories(PhysicalPath);
                string[] files = Directory.GetFiles(PhysicalPath);
                Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
                Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                foreach (string folder in folders)
                    children.Add(new DelegateFolderProjectItem(new InternalFolderProjectItem(project, ProjectFileUtils.FileNameToAppRelativePath(project, folder))));
                foreach (string file in files)
                    children.Add(new DelegateDocumentProjectItem(new InternalDocumentProjectItem(project, ProjectFileUtils.FileNameToAppRelativePath(project, file))));
                return children;
            }
        }

        public IDocumentProjectItem AddDocument(string name, byte[] content)
        {
            File.WriteAllBytes(Path.Combine(PhysicalPath, name), content);
            return new DelegateDocumentProjectItem(new InternalDocumentProjectItem(project, ProjectFileUtils.FileNameToAppRelativePath(project, Path.Combine(PhysicalPath, name))));
        }

        public IFolderProjectItem AddFolder(string name)
        {
            Directory.CreateDirectory(Path.Combine(PhysicalPath, name));
            return new DelegateFolderProjectItem(new InternalFolderProjectItem(project, ProjectFileUtils.FileNameToAppRelativePath(project, Path.Combine(PhysicalPath, name))));
        }
    }

    /// <summary>A file of a web project: its contents come from its buffer.</summary>
    internal class InternalDocumentProjectItem : IProjectItem, IDocumentProjectItem
    {
        private IOTAProject project;
        private string appRelativePath;

        public InternalDocumentProjectItem(IOTAProject project, string appRelativePath)
        {
            this.project = project;
            this.appRelativePath = appRelativePath;
        }

        public string AppRelativeUrl { get { return "~/" + appRelativePath; } }
        public string Name { get { return Path.GetFileName(appRelativePath); } }
        public string PhysicalPath { get { return ProjectFileUtils.AppRelativeUrlToFileName(project, appRelativePath); } }

        public IProjectItem Parent
        {
            get
            {
                int slash = appRelativePath.LastIndexOf('/');
                return new DelegateFolderProjectItem(new InternalFolderProjectItem(project, slash < 0 ? string.Empty : appRelativePath.Substring(0, slash)));
            }
        }

        public Stream GetContents()
        {
            string contents;
            ProjectFileUtils.GetFileContents(PhysicalPath, out contents);
            return contents == null ? null : new MemoryStream(Encoding.UTF8.GetBytes(contents));
        }

        /// <summary>Opens the file in the IDE.</summary>
        public void Open()
        {
            ElreviaIDE.ModuleServices.OpenModule(PhysicalPath);
        }
    }
}
