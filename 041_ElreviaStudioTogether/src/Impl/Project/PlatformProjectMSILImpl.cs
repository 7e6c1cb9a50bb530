using System;
using System.Collections.Generic;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using System.IO;
using VFS;

namespace Elrevia.Studio.Together.Impl.Project
{
    /// <summary>
    /// Implementation of a PlatformProject for MSIL projects.
    /// </summary>
    class PlatformProjectMSILImpl : PlatformProject
    {
        /// <summary>
        /// Every instance owns exactly one file entry, created in the constructor; that entry
        /// reports the project path as its name.
        /// </summary>
        private readonly PlatformProjectMSILImpl.PlatformFileMSILImpl fileMSIL;
        private readonly string name;
        private readonly string path;

        internal PlatformProjectMSILImpl(string n, string p) {
            name = n;
            path = p;
            fileMSIL = new PlatformFileMSILImpl(this);
        }

        /// <summary>
        /// A compiled library has no folder, so this is always null; callers must allow for a null
        /// folder.
        /// </summary>
        public string Folder
        {
            get { return null; }
        }

        public System.Collections.IEnumerable Files
        {
            // A new one-element array is returned on each call, so changes made by a caller never
            // reach the project.
            get { return new PlatformFile[]{fileMSIL}; }
        }

        /// <summary>
        /// Seek for a PlatformFile with respect to the given path.
        /// </summary>
        /// <param name="path">String representation of path that should be considered.</param>
        /// <returns>PlatformFile instance when the file exists, null otherwise.</returns>
        public PlatformFile GetPlatformFile(string path) {
            // Lookups by path always fail here; the single file entry is reachable only through
            // Files.
            return null;
        }

        /// <summary>
        /// Retrieves a object that implements a service.
        /// </summary>
        /// <param name="serviceType">Type of the service that implementation is sought.</param>
        /// <returns>The implementation of the desired service.</returns>
        public object GetService(Type serviceType) {
            return null;
        }

        /// <summary>
        /// Gets the native IDE object that represents the project .
        /// </summary>
        public object NativeProject
        {
            get { return null; }
        }

        /// <summary>
        /// Creates a new file that is not associated with any content.
        /// </summary>
        /// <param name="fullPath">String that expresses the absolute  path to the newly created file.</param>
        /// <returns>An instance that represents the new file.</returns>
        public PlatformFile CreateFile(string fullPath) {
            // Libraries are read-only, so both CreateFile overloads throw rather than return null.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Creates a new file with content.
        /// </summary>
        /// <param name="fullPath">String that expresses the absolute  path to the newly created file.</param>
        /// <param name="content">Content that will be associated with the newly
        /// created file on the file system. May be null if the file is not intended to be
        /// associated with any content on the file system (such as project or preferences files).</param>
        /// <returns>An instance that represents the new file.</returns>
        public PlatformFile CreateFile(string fullPath, string content) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets a file outside the project.
        /// </summary>
        public PlatformFile GetExternalFile(string path) {
            return null;
        }

        public string[] Defines
        {
            get { return null; }
        }

        public string[] Includes
        {
            get { return null; }
        }

        public string DefaultNamespace
        {
            get { return null; }
        }

        /// <summary>
        /// Listeners are neither stored nor notified, because a library never raises entity events.
        /// </summary>
        public void RemoveEntityListener(EntityListener listener) {
        }

        /// <summary>
        /// This empty list is static and shared by every MSIL project. Anything added through
        /// References shows up in all of them.
        /// </summary>
        private static ICollection<PlatformReference> references = new List<PlatformReference>(0);

        public ICollection<PlatformReference> References
        {
            get { 
                return references; 
            }
        }

        public void AddEntityListener(EntityListener listener) {
        }

        public string Language
        {
            // This language tag does not match any value that Util.GetLanguage or
            // Util.GetFileExtension handle.
            get { return "msil"; }
        }

        string[] PlatformProject.DefaultImports
        {
            get { return new string[0]; }
        }

        public string GetIDEOption(string name) {
            return null;
        }

        /// <summary>
        /// Open a read only stream associated with the sciCache file.
        /// </summary>
        public Stream GetReadStream()
        {
            // The support folder is keyed by the project name, not its path, so two libraries with
            // the same name share one cache file.
            string path = IdeCoreAccess.ProjectManager.GetLibrarySupportFolderPath(name);
            string sciPath = System.IO.Path.Combine(path, "sciCache");
            // Returns null instead of throwing when no cache has been written yet, so callers must
            // check for null.
            if (System.IO.File.Exists(sciPath)) {
                return File.OpenRead(sciPath); 
            }
            return null;
        }        

        /// <summary>
        /// Open a write stream associated with the sciCache file.
        /// </summary>
        public System.IO.Stream GetWriteStream()
        {
            string path = IdeCoreAccess.ProjectManager.GetLibrarySupportFolderPath(name);
            // The folder may not exist before the first write, and File.Create does not create
            // missing directories.
            if (!Directory.Exists(path)) {
                Directory.CreateDirectory(path);               
            }
            string sciPath = System.IO.Path.Combine(path, "sciCache");
            // File.Create truncates any existing cache file, so no old bytes remain.
            // The caller must close the stream.
            return System.IO.File.Create(sciPath);
        }

        public PlatformProject Project
        {
            get { return null; }
        }

        public EntityKind Kind
        {
            get { return EntityKind.Project; }
        }

        public string FullName
        {
            get { return this.name; }
        }

        public string Name
        {
            get { return this.name; }
            // The name is fixed at construction and assignments are ignored.
            set { ; }
        }

        public PlatformEntity Parent
        {
            get { return null; }
        }

        System.Collections.IEnumerable PlatformProject.AllFileNames
        {
            get { return null; }
        }

        System.Collections.IEnumerable PlatformProject.AllPlatformFiles
        {
            get { return null; }
        }
       
        /// <summary>
        /// Implementation of a PlatformFile for this kind of PlatformProject
        /// </summary>
        private class PlatformFileMSILImpl : PlatformFile{

            /// <summary>
            /// This is a back reference to the owning project. Parent and Project both return it,
            /// and FullName reads the project's path from it.
            /// </summary>
            private readonly PlatformProjectMSILImpl project;
            
            internal PlatformFileMSILImpl(PlatformProjectMSILImpl f){
                this.project = f;
            }

            public void Remove() { }

            public bool Move(string newPath) {
                return false;
            }

            public string Text{
                get { return null; }
                set { ;}
            }

            long PlatformFile.TimeStamp
            {
                // -1 marks the timestamp as unknown, because the library is not tracked like an
                // editable source file.
                get { return -1; }
            }


            public PlatformProject Project{
                get { return project; }
            }

            public EntityKind Kind {
                get { return EntityKind.File;}
            }

            public string FullName {
                get { return this.project.path;}
            }
            
            public string Name{
                get { return this.project.path; }
                set {;}
            }

            public PlatformEntity Parent{
                get { return this.project; }
            }

            bool PlatformFile.IsSource {
                // This reports true even though the entry stands for a compiled library and its
                // Text is always null.
                get { return true; }
            }
        }
    }
}
