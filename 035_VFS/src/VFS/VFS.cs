/*
 * Mirrors a host IDE project as an in-memory tree of folders and files and reports changes in it
 * to registered listeners. PlatformProjectImpl wraps the host project object and hooks its closed,
 * modified and renamed events. On each modification it reconciles its case-insensitive files table
 * with the host's module list, adding or removing PlatformFileImpl entries and firing
 * notifications. Each file sits under rootFolder along its backslash-split path relative to the
 * project directory; PlatformFolderImpl nodes are created on demand and pruned when empty.
 * BeginUpdate/EndUpdate defer syncs requested inside a batch until the outermost EndUpdate.
 */
namespace VFS
{
    using Elrevia.Studio.Interop;
    using Elrevia.Studio.Refactoring;
    using Elrevia.Studio.ToolsAPI;
    using System;
    using System.Collections;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Xml;

    /// <summary>
    /// Project-level entity. It holds the file table, folder tree, listener list and cached
    /// references, and routes every host event into the matching Fire method.
    /// </summary>
    public class PlatformProjectImpl : PlatformProject, PlatformEntity
    {
        /// <summary>
        /// Host project handle. Every file name, module list, option value and service lookup in
        /// this class goes through it.
        /// </summary>
        internal readonly IOTAProject quavabexProject;

        /// <summary>
        /// EntityListener instances in registration order. Each Fire method walks this list and
        /// catches each listener's exception, so one failing listener does not stop the others from
        /// being called.
        /// </summary>
        internal readonly ArrayList listeners = new ArrayList();

        /// <summary>
        /// Root of the folder tree. Its fullPath is the lowercased project directory, and
        /// UpdateRootFolder changes it in place when the project is renamed.
        /// </summary>
        internal PlatformFolderImpl rootFolder;

        /// <summary>
        /// Language key passed to Util.isLang when SyncFiles filters module names, and to Util.ext
        /// when a folder creates a file.
        /// </summary>
        internal string language;

        /// <summary>
        /// Name as of the last rename, so OnProjectRenamed can report the previous name to
        /// listeners.
        /// </summary>
        internal string lastName;

        /// <summary>
        /// Stays false until the first SyncFiles has run in the constructor, so files found at
        /// startup are added without EntityAddedExternaly events.
        /// </summary>
        internal bool initialized = false;

        /// <summary>
        /// Set only for the duration of CreateFile. The "Externally" Fire methods skip this file,
        /// so listeners see just the EntityAdded that CreateFile raises itself.
        /// </summary>
        internal PlatformFile fileBeingCreated = null;

        /// <summary>
        /// Cached reference wrappers. Null means References rebuilds the cache on its next read,
        /// and SyncReferences uses the old cache as the baseline for its diff.
        /// </summary>
        internal ArrayList referenceList = null;

        /// <summary>
        /// Records that SyncFiles was requested while updateCount was above zero, so the outermost
        /// EndUpdate runs it once.
        /// </summary>
        private bool syncPending;

        /// <summary>
        /// Maps full file name to PlatformFileImpl with case-insensitive keys, so "C:\P\A.pas" and
        /// "c:\p\a.pas" are one entry.
        /// </summary>
        public Hashtable files = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);

        /// <summary>
        /// Nesting depth of BeginUpdate calls; SyncFiles defers itself while it is above zero.
        /// </summary>
        private int updateCount = 0;

        /// <summary>
        /// Created lazily by ExternalChanges and handed off and reset by ReleaseExternalChanges.
        /// </summary>
        private ArrayList externalChanges = null;

        /// <summary>
        /// Option names that GetIDEOption recognises by literal string comparison.
        /// </summary>
        private class PredefinedOptions
        {
            public const string OPTION_PROJECT_ISDELPHIDOTNET = "IsDelphiDotNet";

            public const string OPTION_ENVIRONMENT_BDSDIR = "BDSDIR";

        }

        /// <summary>
        /// Refactoring object handed to the refactoring engine by NotifyRename. It reports that it
        /// can neither refactor nor undo, and all its actions do nothing.
        /// </summary>
        private class TogetherRename : IRefactoring
        {
            void IRefactoring.DoRefactoring()
            {
            }

            bool IRefactoring.CanRefactor
            {
                get
                {
                    return false;
                }
            }

            void IRefactoring.Undo()
            {
            }

            bool IRefactoring.CanUndo
            {
                get
                {
                    return false;
                }
            }

            void IRefactoring.Closed()
            {
            }
        }

        /// <summary>
        /// UI sink for NotifyRename that accepts and discards every node, update and status call
        /// the engine makes.
        /// </summary>
        private class FakeUserInterface : IRefactoringUserInterface, IBaseRefactoringUserInterface
        {
            void IBaseRefactoringUserInterface.AddChild(IRefactoringNode parent, IRefactoringNode child)
            {
            }

            void IBaseRefactoringUserInterface.InsertChild(IRefactoringNode parent, IRefactoringNode child, NodeInsertType attachMode)
            {
            }

            void IBaseRefactoringUserInterface.RemoveChild(IRefactoringNode child)
            {
            }

            void IBaseRefactoringUserInterface.ClearChildren(IRefactoringNode parent)
            {
            }

            void IBaseRefactoringUserInterface.BeginUpdate()
            {
            }

            void IBaseRefactoringUserInterface.EndUpdate()
            {
            }

            void IBaseRefactoringUserInterface.ExpandNode(IRefactoringNode node)
            {
            }

            void IBaseRefactoringUserInterface.StatusMessage(string message)
            {
            }

            void IRefactoringUserInterface.AddRootRefactoringNode(IRefactoringNode node, IRefactoring refactoring)
            {
            }
        }

        /// <summary>
        /// Order matters. rootFolder must exist before SyncFiles, because AddFile computes relative
        /// paths from rootFolder.fullPath. initialized is set after the first sync so startup files
        /// are not announced as external additions. lastName is captured once Name is readable.
        /// </summary>
        internal PlatformProjectImpl(IOTAProject bdsproj, string language)
        {
            this.quavabexProject = bdsproj;
            this.language = language;
            this.HookProjectEvents();
            this.UpdateRootFolder();
            this.SyncFiles();
            this.initialized = true;
            this.lastName = this.Name;
            // referenceList is still null here, so this call only fills the reference cache and
            // fires no events.
            this.SyncReferences();
         }

        private void UpdateRootFolder()
        {
            string path = new FileInfo(this.quavabexProject.FileName).DirectoryName.ToLower();
            if (this.rootFolder == null)
            {
                this.rootFolder = new PlatformFolderImpl(path, string.Empty, this, null);
                return;
            }
            // Snapshot the values first, because RemoveFile deletes from files while the loop
            // would still be enumerating it.
            ArrayList list = new ArrayList();
            foreach (PlatformFileImpl file in this.files.Values)
            {
                list.Add(file);
            }
            foreach (PlatformFileImpl oldFile in list)
            {
                this.RemoveFile(oldFile);
            }
            // RemoveFile has pruned every emptied subfolder but never the root, so only the root
            // survives to take the new path.
            this.rootFolder.fullPath = path;
            foreach (PlatformFileImpl movedFile in list)
            {
                this.AddFile(movedFile);
            }
        }

        /// <summary>
        /// Subscribes three handlers on the host module; OnProjectClosed removes the same three.
        /// </summary>
        private void HookProjectEvents()
        {
            ((IOTAModule)this.quavabexProject).Closed += new EventHandler(this.OnProjectClosed);
            ((IOTAModule)this.quavabexProject).Modified += new EventHandler(this.OnProjectModified);
            ((IOTAModule)this.quavabexProject).Renamed += new EventHandler(this.OnProjectRenamed);
        }

        /// <summary>
        /// The old name is captured before lastName is overwritten, so listeners receive the name
        /// the project had before this rename.
        /// </summary>
        private void OnProjectRenamed(object sender, EventArgs e)
        {
            string oldName = this.lastName;
            this.lastName = this.Name;
            this.UpdateRootFolder();
            this.FireProjectRenamed(oldName);
        }

        /// <summary>
        /// Only detaches the three event handlers; the file table and folder tree are left as they
        /// are.
        /// </summary>
        private void OnProjectClosed(object sender, EventArgs e)
        {
            ((IOTAModule)this.quavabexProject).Closed -= new EventHandler(this.OnProjectClosed);
            ((IOTAModule)this.quavabexProject).Renamed -= new EventHandler(this.OnProjectRenamed);
            ((IOTAModule)this.quavabexProject).Modified -= new EventHandler(this.OnProjectModified);
        }

        /// <summary>
        /// Runs on each host modification: it resyncs files, diffs references, notifies the static
        /// VFSListener and then raises a project-level EntityChanged with a null name.
        /// </summary>
        private void OnProjectModified(object sender, EventArgs e)
        {
            try
            {
                this.SyncFiles();
                this.SyncReferences();
                VFSListener.FireChanged(sender, e);
                this.FireProjectChanged();
            }
            catch
            {
            }
        }

        private void AddFileToFolder(PlatformFolderImpl f, PlatformFileImpl file, string relativePath)
        {
            string path = relativePath;
            char[] separator = new char[] { '\\' };
            string[] parts = path.Split(separator);
            for (int i = 0; i < (parts.Length - 1); i++)
            {
                PlatformFolderImpl subFolder = null;
                string part = parts[i];
                foreach (PlatformFolderImpl child in f.folderList)
                {
                    if (child.folderName == part)
                    {
                        subFolder = child;
                        break;
                    }
                }
                if (subFolder == null)
                {
                    subFolder = new PlatformFolderImpl(f.fullPath + @"\" + part, part, this, f);
                    f.folderList.Add(subFolder);
                }
                f = subFolder;
            }
            f.fileList.Add(file);
            // Keyed by file.fullname, the same key RemoveFile deletes, so add and remove stay
            // paired.
            this.files[file.fullname] = file;
            file.file = f;
            file.removed = false;
        }

        internal void AddFile(PlatformFileImpl file)
        {
            string relativePath = this.GetRelativePath(file.FullName);
            this.AddFileToFolder(this.rootFolder, file, relativePath);
        }

        internal void RemoveFile(PlatformFileImpl file)
        {
            PlatformFolderImpl folder = file.file;
            folder.fileList.Remove(file);
            while (true)
            {
                if (folder != this.rootFolder)
                {
                    if ((folder.folderList.Count != 0) || (folder.fileList.Count != 0))
                    {
                        break;
                    }
                    folder.parentFolder.folderList.Remove(folder);
                    folder = folder.parentFolder;
                    continue;
                }
                break;
            }
            this.files.Remove(file.fullname);
            // With removed set, the Fire methods that check this flag stop notifying about this
            // file.
            file.removed = true;
        }

        /// <summary>
        /// SyncFiles passes a module only for the project's own file. Other files get a null module
        /// and are never bound to one here.
        /// </summary>
        internal void AddModuleFile(string filename, IOTAModule mod, IOTAEditor ed)
        {
            PlatformFileImpl file = new PlatformFileImpl(filename);
            this.AddFile(file);
            if (this.initialized)
            {
                this.FireFileAddedExternally(file);
            }
            if (mod != null)
            {
                file.setup(mod, ed);
            }
        }

        /// <summary>
        /// Counts the depth of both directories, lifts the deeper one to equal depth, then climbs
        /// both together until their FullName strings match. Example: c:\p\src (depth 3) and c:\p
        /// (depth 2) lift f1 to c:\p, which matches at once. Directories on different drives share
        /// no ancestor, and null is returned.
        /// </summary>
        private DirectoryInfo FindCommonDirectory(DirectoryInfo f1, DirectoryInfo f2)
        {
            int depth1 = 0;
            int depth2 = 0;
            DirectoryInfo parent = f1;
            while (parent != null)
            {
                depth1++;
                parent = parent.Parent;
            }
            for (parent = f2; parent != null; parent = parent.Parent)
            {
                depth2++;
            }
            while (depth1 > depth2)
            {
                depth1--;
                f1 = f1.Parent;
            }
            while (depth2 > depth1)
            {
                depth2--;
                f2 = f2.Parent;
            }
            while (f1 != null)
            {
                // Exact string comparison, which is why GetRelativePath lowercases the file path
                // to match the lowercased root.
                if (f1.FullName.Equals(f2.FullName))
                {
                    return f1;
                }
                f1 = f1.Parent;
                f2 = f2.Parent;
            }
            return null;
        }

        /// <summary>
        /// Builds a path relative to the root: it prefixes each directory below the common
        /// ancestor, then adds one "..\" for each root level above it. Example: root c:\p, file
        /// c:\q\a.pas gives ..\q\a.pas. With no common ancestor it returns the full path, so
        /// AddFileToFolder makes the drive, e.g. "d:", the first folder.
        /// </summary>
        internal string GetRelativePath(string fullName)
        {
            string str;
            FileInfo info = new FileInfo(fullName.ToLower());
            DirectoryInfo directory = info.Directory;
            DirectoryInfo f = new DirectoryInfo(this.rootFolder.fullPath);
            DirectoryInfo common = this.FindCommonDirectory(directory, f);
            if (common == null)
            {
                return info.FullName;
            }
            str = info.Name;
            while ((directory != null) && (directory.FullName != common.FullName))
            {
                str = directory.Name + @"\" + str;
                directory = directory.Parent;
            }
            while ((f != null) && (f.FullName != common.FullName))
            {
                str = @"..\" + str;
                f = f.Parent;
            }
            return str;
        }

        /// <summary>
        /// syncPending is cleared only on the outermost entry, so a sync requested inside nested
        /// batches is not lost.
        /// </summary>
        internal void BeginUpdate()
        {
            lock (this)
            {
                if (this.updateCount == 0)
                {
                    this.syncPending = false;
                }
                this.updateCount++;
            }
        }

        /// <summary>
        /// When the count reaches zero with a sync pending, SyncFiles runs while the lock is still
        /// held.
        /// </summary>
        internal void EndUpdate()
        {
            lock (this)
            {
                this.updateCount--;
                if ((this.updateCount == 0) && this.syncPending)
                {
                    this.SyncFiles();
                }
            }
        }

        /// <summary>
        /// Inside a batch it only flags the request. Otherwise it walks indices -1 to
        /// ModuleCount-1, where -1 stands for the project's own file. Each name that passes
        /// Util.isLang is either struck from the remaining copy or queued as added. Example: table
        /// {a,b}, host lists a and c: c is added and b removed.
        /// </summary>
        private void SyncFiles()
        {
            if (this.updateCount > 0)
            {
                this.syncPending = true;
                return;
            }
            // Matches are removed from this copy, so whatever is left afterwards is exactly the
            // set of files the host no longer lists.
            Hashtable remaining = (Hashtable) this.files.Clone();
            Hashtable added = null;
            for (int i = -1; i < this.quavabexProject.ModuleCount; i++)
            {
                string filename;
                IOTAModule module = null;
                if (i >= 0)
                {
                    filename = this.quavabexProject.GetModuleFileName(i);
                }
                else
                {
                    filename = Util.getOpenFileNameOnIDE((IOTAModule) this.quavabexProject);
                    module = this.quavabexProject;
                }
                if ((filename != null) && Util.isLang(filename, this.Language))
                {
                    if (this.files.ContainsKey(filename))
                    {
                        remaining.Remove(filename);
                    }
                    else
                    {
                        if (added == null)
                        {
                            added = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
                        }
                        // A hashtable, so a name reported twice is added once. The value is the
                        // module for index -1 and null for the rest.
                        added[filename] = module;
                    }
                }
            }
            if (added != null)
            {
                foreach (string addedName in added.Keys)
                {
                    IOTAModule addedModule = (IOTAModule) added[addedName];
                    this.AddModuleFile(addedName, addedModule, null);
                }
            }
            // Enumerates the clone, so RemoveFile can change files safely. The event fires before
            // RemoveFile, because afterwards the removed flag would suppress it.
            foreach (string removedName in remaining.Keys)
            {
                PlatformFileImpl file = (PlatformFileImpl) this.files[removedName];
                if (file != null)
                {
                    string fullName = (file.latest != null) ? file.latest : file.obsolete;
                    this.FireFileRemovedExternally(file, fullName);
                    this.RemoveFile(file);
                    file.open();
                }
            }
        }

        /// <summary>
        /// Delegates to the host project as a service provider; returns null only when there is no
        /// host handle.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (this.quavabexProject == null)
            {
                return null;
            }
            return ((IOTAServiceProvider) this.quavabexProject).GetService(serviceType);
        }

        /// <summary>
        /// Writes the content, creating the directory if needed, and registers the file in the
        /// tree. It then adds the file to the host and raises EntityAdded. All of this runs inside
        /// an update batch with fileBeingCreated set, so host echoes do not fire external events
        /// for this file. If writing throws, the exception propagates after the finally block.
        /// </summary>
        public PlatformFile CreateFile(string fullPath, string content)
        {
            PlatformFile file = null;
            this.BeginUpdate();
            try
            {
                string directoryName = new FileInfo(fullPath).DirectoryName;
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }
                // StreamWriter with only a path overwrites an existing file instead of appending.
                using (StreamWriter writer = new StreamWriter(fullPath))
                {
                    writer.Write(content);
                }
                PlatformFileImpl newFile = new PlatformFileImpl(fullPath);
                this.fileBeingCreated = newFile;
                this.AddFile(newFile);
                this.quavabexProject.AddFile(fullPath);
                this.FireFileAdded(newFile);
                file = newFile;
            }
            finally
            {
                // Cleared before EndUpdate, so a sync requested during creation is dropped instead
                // of run. fileBeingCreated is reset only after EndUpdate returns.
                this.syncPending = false;
                this.EndUpdate();
                this.fileBeingCreated = null;
            }
            return file;
        }

        /// <summary>
        /// Appends a fixed symbol set after the project's own defines. Which set is used is chosen
        /// by isDotNet.
        /// </summary>
        private void AddPredefinedDefines(ArrayList l, bool isDotNet)
        {
            l.Add("VER180");
            l.Add("CONDITIONALEXPRESSIONS");
            if (isDotNet)
            {
                l.Add("CIL");
                l.Add("MANAGEDCODE");
                l.Add("CLR");
            }
            else
            {
                l.Add("WIN32");
                l.Add("CPU386");
                l.Add("NATIVECODE");
                l.Add("ASSEMBLER");
                l.Add("CPU386");
                l.Add("WIN32");
                l.Add("MSWINDOWS");
            }
        }

        /// <summary>
        /// Splits the project's "Defines" option on ';' and space and drops empty pieces, then
        /// appends the predefined set. Example: "DEBUG; TRACE" splits into "DEBUG", "", "TRACE" and
        /// keeps DEBUG and TRACE. With no option value, only the predefined symbols are returned.
        /// </summary>
        public string[] Defines
        {
            get
            {
                string optionValue = ((IOTAOptions)this.quavabexProject.ProjectOptions).GetOptionValue("Defines") as string;
                ArrayList l = new ArrayList();
                if (optionValue != null)
                {
                    string defines = optionValue;
                    char[] separator = new char[] { ';', ' ' };
                    foreach (string define in defines.Split(separator))
                    {
                        if (!define.Equals(string.Empty))
                        {
                            l.Add(define);
                        }
                    }
                }
                this.AddPredefinedDefines(l, this.IsDelphiDotNet);
                return (string[]) l.ToArray(typeof(string));
            }
        }

        /// <summary>
        /// Detaches the old cache so that reading References builds a fresh one. With no old cache,
        /// that read only fills it. Otherwise each fresh reference not found in the old list,
        /// compared through ArrayList.Contains and thus Equals, fires ReferenceAdded. Found ones
        /// are struck off, and whatever remains in the old list fires ReferenceRemoved.
        /// </summary>
        private void SyncReferences()
        {
            ArrayList list = this.referenceList;
            this.referenceList = null;
            if (list == null)
            {
                IEnumerable references = this.References;
            }
            else
            {
                if (!this.initialized)
                {
                    return;
                }
                foreach (PlatformReference reference in this.References)
                {
                    if (!list.Contains(reference))
                    {
                        this.FireReferenceAdded(reference);
                    }
                    else
                    {
                        list.Remove(reference);
                    }
                }
                foreach (PlatformReference oldReference in list)
                {
                    this.FireReferenceRemoved(oldReference);
                }
            }
        }

        /// <summary>
        /// Builds the cache lazily. An mscorlib entry always comes first, followed by one wrapper
        /// per host reference when the project provides IOTADotNetProject. A reference whose
        /// wrapper constructor throws is left out. Each read returns a new list, so callers cannot
        /// alter the cache.
        /// </summary>
        public System.Collections.Generic.ICollection<PlatformReference> References
        {
            get
            {
                if (this.referenceList == null)
                {
                    this.referenceList = new ArrayList();
                    this.referenceList.Add(new PlatformReferenceToMSCoreLibImpl(this, "mscorlib"));
                    IOTADotNetProject project = ((IOTAServiceProvider) this.quavabexProject).GetService(typeof(IOTADotNetProject)) as IOTADotNetProject;
                    if (project != null)
                    {
                        IOTAReferences references = project.References;
                        for (int i = 0; i < references.Count; i++)
                        {
                            try
                            {
                                PlatformReferenceImpl value = new PlatformReferenceImpl(this, references[i]);
                                this.referenceList.Add(value);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                return new System.Collections.Generic.List<PlatformReference>((PlatformReference[])this.referenceList.ToArray(typeof(PlatformReference)));
            }
        }

        public string Folder
        {
            get { return Path.GetDirectoryName(this.FullName); }
        }

        public string[] Includes
        {
            get { return new string[0]; }
        }

        public PlatformFile CreateFile(string fullPathWithoutExtension)
        {
            return this.CreateFile(fullPathWithoutExtension, string.Empty);
        }

        /// <summary>
        /// Returns a snapshot, so the caller's enumeration is unaffected by later adds and removes.
        /// </summary>
        public IEnumerable Files
        {
            get { return new ArrayList(this.files.Values); }
        }

        public IEnumerable AllPlatformFiles
        {
            get { return this.Files; }
        }

        public IEnumerable AllFileNames
        {
            get { return new ArrayList(this.files.Keys); }
        }

        /// <summary>
        /// Case-insensitive lookup by full name; returns null when the path is not in the table.
        /// </summary>
        public PlatformFile GetPlatformFile(string path)
        {
            return (PlatformFile) this.files[path];
        }

        public PlatformFile GetExternalFile(string path)
        {
            return null;
        }

        public PlatformFolder RootFolder
        {
            get
            {
                return this.rootFolder;
            }
        }

        public string DefaultNamespace
        {
            get
            {
                return string.Empty;
            }
        }

        public void RemoveEntityListener(EntityListener listener)
        {
            this.listeners.Remove(listener);
        }

        public void AddEntityListener(EntityListener listener)
        {
            this.listeners.Add(listener);
        }

        public string Language
        {
            get
            {
                return this.language;
            }
        }

        string[] PlatformProject.DefaultImports
        {
            get
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Parses GetIDEOption's text. A null result or any unparsable value leaves the flag false.
        /// </summary>
        internal bool IsDelphiDotNet
        {
            get
            {
                bool flag = false;
                try
                {
                    flag = bool.Parse(this.GetIDEOption("IsDelphiDotNet"));
                }
                catch
                {
                }
                return flag;
            }
        }

        /// <summary>
        /// Four cases: "IsDelphiDotNet" compares the host personality, "BDSDIR" reads the IDE root
        /// directory, a leading '!' reads an environment option with the '!' stripped ("!Foo" reads
        /// "Foo"), and anything else reads a project option. Non-null values go through ToString,
        /// so a bool comes back as "True" or "False", which bool.Parse accepts.
        /// </summary>
        public string GetIDEOption(string name)
        {
            object optionValue;
            if ("IsDelphiDotNet" == name)
            {
                optionValue = this.quavabexProject.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality;
            }
            else if (name.Equals("BDSDIR"))
            {
                optionValue = ElreviaIDE.OTAService.RootDirectory;
            }
            else if (name.StartsWith("!"))
            {
                optionValue = ((IOTAOptions)ElreviaIDE.OTAService.EnvironmentOptions).GetOptionValue(name.Substring(1));
            }
            else
            {
                optionValue = ((IOTAOptions)this.quavabexProject.ProjectOptions).GetOptionValue(name);
            }
            if (optionValue == null)
            {
                return null;
            }
            return optionValue.ToString();
        }

        public Stream GetReadStream()
        {
            return null;
        }

        public Stream GetWriteStream()
        {
            return null;
        }

        public PlatformProject Project
        {
            get
            {
                return this;
            }
        }

        public EntityKind Kind
        {
            get
            {
                return EntityKind.Project;
            }
        }

        public string FullName
        {
            get
            {
                return this.quavabexProject.FileName;
            }
        }

        /// <summary>
        /// Returns the project file name without its last extension, e.g. "app.proj" becomes "app".
        /// A name whose only dot is its first character, such as ".cfg", is returned whole because
        /// LastIndexOf gives 0.
        /// </summary>
        public string Name
        {
            get
            {
                string fileName = this.quavabexProject.FileName;
                if ((fileName == null) || (fileName.Length == 0))
                {
                    return string.Empty;
                }
                fileName = new FileInfo(fileName).Name;
                if (fileName.LastIndexOf('.') <= 0)
                {
                    return fileName;
                }
                return fileName.Substring(0, fileName.LastIndexOf('.'));
            }
            set
            {
                throw new VFSCanNotException("Can't change project name");
            }
        }

        public PlatformEntity Parent
        {
            get
            {
                return null;
            }
        }

        public object NativeProject
        {
            get
            {
                return this.quavabexProject;
            }
        }

        /// <summary>
        /// The plain Fire methods report changes made through this object. The "Externally"
        /// variants report host-side changes and skip fileBeingCreated. File-level variants, except
        /// FireFileAdded, also skip files flagged removed.
        /// </summary>
        internal void FireProjectRenamed(string oldName)
        {
            foreach (EntityListener listener in this.listeners)
            {
                try
                {
                    listener.EntityRenamed(this, oldName);
                }
                catch
                {
                }
            }
        }

        internal void FireFileAdded(PlatformFile file)
        {
            foreach (EntityListener listener in this.listeners)
            {
                try
                {
                    listener.EntityAdded(file);
                }
                catch
                {
                }
            }
        }

        internal void FireFileAddedExternally(PlatformFile file)
        {
            if (this.fileBeingCreated != file)
            {
                foreach (EntityListener listener in this.listeners)
                {
                    try
                    {
                        listener.EntityAddedExternaly(file);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// commit runs before the removed check, so a removed file is still committed even though
        /// no listener is told.
        /// </summary>
        internal void FireFileChanged(PlatformFile file, string name)
        {
            if (name == null)
            {
                name = string.Empty;
            }
            PlatformFileImpl fileImpl = (PlatformFileImpl) file;
            fileImpl.commit();
            if (!fileImpl.removed)
            {
                foreach (EntityListener listener in this.listeners)
                {
                    try
                    {
                        listener.EntityChanged(file, name);
                    }
                    catch
                    {
                    }
                }
            }
        }

        internal void FireProjectChanged()
        {
            foreach (EntityListener listener in this.listeners)
            {
                try
                {
                    listener.EntityChanged(this, null);
                }
                catch
                {
                }
            }
        }

        internal void FireFileChangedExternally(PlatformFile file, string name)
        {
            if (name == null)
            {
                name = string.Empty;
            }
            PlatformFileImpl fileImpl = (PlatformFileImpl) file;
            // Committed even when the file is the one being created; only the listener
            // notification is skipped for it.
            fileImpl.commit();
            if (this.fileBeingCreated != file)
            {
                if (!fileImpl.removed)
                {
                    foreach (EntityListener listener in this.listeners)
                    {
                        try
                        {
                            listener.EntityChangedExternaly(file, name);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        internal void FireFileRemoved(PlatformFile file, string name)
        {
            if (name == null)
            {
                name = string.Empty;
            }
            PlatformFileImpl fileImpl = (PlatformFileImpl) file;
            if (!fileImpl.removed)
            {
                foreach (EntityListener listener in this.listeners)
                {
                    try
                    {
                        listener.EntityRemoved(file, name);
                    }
                    catch
                    {
                    }
                }
            }
        }

        internal void FireFileRemovedExternally(PlatformFile file, string name)
        {
            if (name == null)
            {
                name = string.Empty;
            }
            if (this.fileBeingCreated != file)
            {
                PlatformFileImpl fileImpl = (PlatformFileImpl) file;
                if (!fileImpl.removed)
                {
                    foreach (EntityListener listener in this.listeners)
                    {
                        try
                        {
                            listener.EntityRemovedExternaly(file, name);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        internal void FireFileRenamed(PlatformFile file, string oldName)
        {
            PlatformFileImpl fileImpl = (PlatformFileImpl) file;
            if (!fileImpl.removed)
            {
                foreach (EntityListener listener in this.listeners)
                {
                    try
                    {
                        listener.EntityRenamed(file, oldName);
                    }
                    catch
                    {
                    }
                }
            }
        }

        internal void FireFileRenamedExternally(PlatformFile file, string oldName)
        {
            if (this.fileBeingCreated != file)
            {
                PlatformFileImpl fileImpl = (PlatformFileImpl) file;
                if (!fileImpl.removed)
                {
                    foreach (EntityListener listener in this.listeners)
                    {
                        try
                        {
                            listener.EntityRenamedExternaly(file, oldName);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        internal void FireReferenceAdded(PlatformReference reference)
        {
            foreach (EntityListener listener in this.listeners)
            {
                try
                {
                    listener.ReferenceAdded(reference);
                }
                catch
                {
                }
            }
        }

        internal void FireReferenceRemoved(PlatformReference reference)
        {
            foreach (EntityListener listener in this.listeners)
            {
                try
                {
                    listener.ReferenceRemoved(reference);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Lazily creates the list, so the first read after ReleaseExternalChanges starts an empty
        /// batch.
        /// </summary>
        internal ArrayList ExternalChanges
        {
            get
            {
                if (this.externalChanges == null)
                {
                    this.externalChanges = new ArrayList();
                }
                return this.externalChanges;
            }
        }

        /// <summary>
        /// Returns the collected list and resets it; returns null if nothing has read
        /// ExternalChanges since the last release.
        /// </summary>
        public IEnumerable ReleaseExternalChanges()
        {
            ArrayList changes = this.externalChanges;
            this.externalChanges = null;
            return changes;
        }

        /// <summary>
        /// Switches off VFSListener.HandleExternalChanges for the duration and restores it on every
        /// exit path. It returns true without acting when no refactoring engine exists or the
        /// personality is neither of the two accepted ones. Otherwise it fills the XML template and
        /// sends the rename to the engine as setup and completion calls, using the inert
        /// refactoring and UI. Any exception makes it return false.
        /// </summary>
        public bool NotifyRename(string filename, string namespaceName, string oldName, string newName, string symbolKind, string typeName, string parentClass, string paramSig, string returnSig)
        {
            IRefactoringEngine service;
            try
            {
                VFSListener.HandleExternalChanges = false;
                service = (IRefactoringEngine) ElreviaIDE.GetService(typeof(IRefactoringEngine));
                if (service == null)
                {
                    return true;
                }
                string workspace = string.Empty;
                string fileName = ((IOTAModule) this.quavabexProject).FileName;
                string personality = this.quavabexProject.Personality;
                if (!personality.Equals(OTAIDEPersonalities.sDelphiDotNetPersonality) && !personality.Equals(OTAIDEPersonalities.sDelphiPersonality))
                {
                    return true;
                }
                string xml = "<Refactorings>" +
                             "\t<Refactoring Kind=\"RenameRefactoringKind\">" +
                             "\t\t<Symbol" +
                             "\t\t\tNamespace=\"{0}\"" +
                             "\t\t\tOldName=\"{1}\"" +
                             "\t\t\tNewName=\"{2}\"" +
                             "\t\t\tKind=\"{3}\"" +
                             "\t\t\tType=\"{4}\"           ParentClass=\"{5}\"" +
                             "\t\t\tParamSignature=\"{6}\"" +
                             "\t\t\tReturnSignature=\"{7}\">" +
                             "\t\t</Symbol>" +
                             "\t\t<Project" +
                             "\t\t\tName=\"{8}\"" +
                             "\t\t\tOutputName=\"{9}\"" +
                             "\t\t\tPersonality=\"{10}\"/>" +
                             "\t</Refactoring>" +
                             "</Refactorings>";
                object[] args = new object[11];
                args[0] = XmlConvert.EncodeName(namespaceName);
                args[1] = XmlConvert.EncodeName(oldName);
                args[2] = XmlConvert.EncodeName(newName);
                args[3] = XmlConvert.EncodeName(symbolKind);
                args[4] = XmlConvert.EncodeName(typeName);
                args[5] = XmlConvert.EncodeName(parentClass);
                args[6] = XmlConvert.EncodeName(paramSig);
                args[7] = XmlConvert.EncodeName(returnSig);
                args[8] = XmlConvert.EncodeName(fileName);
                // Always empty here, so OutputName is sent as an empty attribute.
                args[9] = XmlConvert.EncodeName(workspace);
                // EncodeName escapes characters invalid in XML names, e.g. a space becomes
                // _x0020_, so each value fits inside its attribute.
                args[10] = XmlConvert.EncodeName(personality);
                string data = string.Format(xml, args);
                XmlDocument document = new XmlDocument();
                document.LoadXml(data);
                BufferPositions positions = new BufferPositions(filename, "Together rename notification");
                // XmlDocument drops the whitespace-only tab text by default, so child 0 is the
                // Refactoring element itself.
                XmlElement node = (XmlElement) document.DocumentElement.ChildNodes[0];
                IRefactoringUserInterface ui = new FakeUserInterface();
                IRefactoring element = new TogetherRename();
                service.OnAfterRefactoringSetup(element, node, ui, null, new object[] { positions });
                service.OnAfterRefactoring(element, node, ui, null, new object[] { positions });
            }
            catch
            {
                VFSListener.HandleExternalChanges = true;
                return false;
            }
            finally
            {
                VFSListener.HandleExternalChanges = true;
            }
            return true;
        }
    }

    /// <summary>
    /// Node in the project's folder tree. AddFileToFolder, RemoveFile and CreateFolder edit its
    /// child lists directly, and parentFolder is null only for the root.
    /// </summary>
    internal class PlatformFolderImpl : PlatformFolder, PlatformEntity
    {
        internal string fullPath;

        internal string folderName;

        internal PlatformProjectImpl project;

        internal PlatformFolderImpl parentFolder;

        internal ArrayList fileList = new ArrayList();

        internal ArrayList folderList = new ArrayList();

        /// <summary>
        /// A name ending in ":\" or ":" makes fullPath the name itself. A drive folder such as
        /// "d:", created for a file on another drive, therefore gets fullPath "d:" and not root
        /// path + "\d:".
        /// </summary>
        internal PlatformFolderImpl(string path, string name, PlatformProjectImpl proj, PlatformFolderImpl par)
        {
            this.fullPath = path;
            this.folderName = name;
            if (name.EndsWith(@":\") || name.EndsWith(":"))
            {
                this.fullPath = name;
            }
            this.project = proj;
            this.parentFolder = par;
        }

        /// <summary>
        /// Returns the live list, not a copy, so it reflects later adds and removes.
        /// </summary>
        public IEnumerable Files
        {
            get
            {
                return this.fileList;
            }
        }

        public IEnumerable Folders
        {
            get
            {
                return this.folderList;
            }
        }

        /// <summary>
        /// Appends the language's extension from Util.ext and delegates to the project, so the file
        /// is written to disk and registered like any other created file.
        /// </summary>
        public PlatformFile CreateFile(string name)
        {
            return this.project.CreateFile(this.fullPath + @"\" + name + Util.ext(this.project.Language), string.Empty);
        }

        /// <summary>
        /// Like AddFileToFolder, but every part, including the last, becomes a folder; existing
        /// children are matched by exact name. Example: "a\b" on an empty node creates a, then b
        /// inside it, and returns b. Only tree nodes are made; no directory is created on disk
        /// here.
        /// </summary>
        public PlatformFolder CreateFolder(string relativePath)
        {
            PlatformFolderImpl current = this;
            string path = relativePath;
            char[] separator = new char[] { '\\' };
            string[] parts = path.Split(separator);
            for (int i = 0; i < parts.Length; i++)
            {
                PlatformFolderImpl subFolder = null;
                string part = parts[i];
                foreach (PlatformFolderImpl child in current.folderList)
                {
                    if (child.folderName == part)
                    {
                        subFolder = child;
                        break;
                    }
                }
                if (subFolder == null)
                {
                    subFolder = new PlatformFolderImpl(current.fullPath + @"\" + part, part, this.project, current);
                    current.folderList.Add(subFolder);
                }
                current = subFolder;
            }
            return current;
        }

        public PlatformProject Project
        {
            get
            {
                return this.project;
            }
        }

        public EntityKind Kind
        {
            get
            {
                return EntityKind.Folder;
            }
        }

        public string Name
        {
            get
            {
                return this.folderName;
            }
            set
            {
                throw new VFSCanNotException("not implemented: change folder name");
            }
        }

        /// <summary>
        /// The root has no parent folder, so it reports the project as its parent.
        /// </summary>
        public PlatformEntity Parent
        {
            get
            {
                if (this.parentFolder != null)
                {
                    return this.parentFolder;
                }
                return this.project;
            }
        }

        public string FullName
        {
            get
            {
                return this.fullPath;
            }
        }
    }
}
