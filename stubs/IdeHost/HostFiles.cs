// Stands in for the native IDE core: its projects, file buffers, file history and refactoring
// view, as far as the refactorings use them. Every buffer is the file on disk.
using System;
using System.Collections;
using System.IO;
using System.Text;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    /// <summary>
    /// The core's virtual file service: readers and writers of the files on disk. It takes the
    /// place of the host application's own, which calls the core's exported functions.
    /// </summary>
    public class VirtualFiles : IOTAVirtualFileService
    {
        public IOTAVirtualFile OpenFile(string filename) { return File.Exists(filename) ? new VirtualFile(this, filename) : null; }

        /// <summary>A file on disk opened through the service: read and written as the service does.</summary>
        class VirtualFile : IOTAVirtualFile
        {
            private VirtualFiles files;
            private string filename;

            public VirtualFile(VirtualFiles files, string filename)
            {
                this.files = files;
                this.filename = filename;
            }

            public IOTAFileReader GetReader(int offset) { return files.GetReader(filename, offset); }
            public IOTAFileWriter GetWriter() { return files.GetWriter(filename); }
            public void Close() { }
        }

        public IOTAFileReader GetReader(string filename, int offset)
        {
            return File.Exists(filename) ? new FileReader(File.ReadAllBytes(filename), offset) : null;
        }

        /// <summary>
        /// The core writes a file through its buffer: the file is opened as a module, whose
        /// handlers (a language's) hear when the writer has changed it.
        /// </summary>
        public IOTAFileWriter GetWriter(string filename)
        {
            if (!File.Exists(filename))
                return null;
            FileModule module = ElreviaIDE.ModuleServices.OpenModule(filename) as FileModule;
            return module != null ? module.CreateWriter() : new EditWriter(filename);
        }
    }

    /// <summary>
    /// Reads a buffer in blocks; the block that reaches the end has the padding's zero bytes
    /// after it.
    /// </summary>
    public class FileReader : IOTAFileReader
    {
        private byte[] bytes;
        private int position;

        public FileReader(byte[] bytes, int offset)
        {
            this.bytes = bytes;
            position = offset;
        }

        public byte[] Read(int length, int padding)
        {
            int count = Math.Min(length, bytes.Length - position);
            byte[] block = new byte[count < length ? count + padding : count];
            Array.Copy(bytes, position, block, 0, count);
            position += count;
            return block;
        }

        public void Close() { }
    }

    /// <summary>
    /// The core's project and its options: a project file and the source files beside it. The
    /// host application wraps it in its own IOTAProject.
    /// </summary>
    public class HostProject : IInteropProject, IOTAProjectOptions, IOTAProjectOptionsConfigurations
    {
        /// <summary>A project entry: its file.</summary>
        class ModuleInfo : IOTAModuleInfo
        {
            public ModuleInfo(string fileName) { FileName = fileName; }
            public string FileName { get; private set; }
            public string Name { get { return Path.GetFileNameWithoutExtension(FileName); } }
            public string ModuleType { get { return ""; } }
            public IOTAModule OpenModule() { throw new NotSupportedException(); }
            public string ClassName { get { return ""; } }
            public string DesignClassName { get { return ""; } }
            public int AdditionalFilesCount { get { return 0; } }
            public string AdditionalFiles(int index) { throw new ArgumentOutOfRangeException("index"); }
        }

        private string fileName;
        private ArrayList files = new ArrayList();
        private ArrayList notifiers = new ArrayList();

        /// <summary>
        /// The project of a folder: its files, in name order, under a project file named after
        /// the folder; a form file belongs to its unit's module, not to the project.
        /// </summary>
        public HostProject(string folder, string personality)
        {
            folder = Path.GetFullPath(folder);
            fileName = Path.Combine(folder, Path.GetFileName(folder) + ".dproj");
            Personality = personality;
            foreach (string file in Directory.GetFiles(folder))
                if (file != fileName && Path.GetExtension(file) != ".identcache" && Path.GetExtension(file) != ".dfm")
                    files.Add(file);
            files.Sort();
        }

        public string FileName { get { return fileName; } set { fileName = value; } }
        public string Personality { get; private set; }
        public int ModuleCount { get { return files.Count; } }
        public string GetModuleFileName(int index) { return (string)files[index]; }
        public bool FileInProject(string fileName) { return files.Contains(fileName); }
        // The module service keys its wrappers by HashCode, which the core keeps unique while a module
        // lives; Mono's object hash can repeat once the nursery reuses an address, so each takes a number.
        internal static int lastHashCode;
        private readonly int hashCode = System.Threading.Interlocked.Increment(ref lastHashCode);
        public int HashCode { get { return hashCode; } }
        public int AddNotifier(IInteropModuleNotifier notifier) { return notifiers.Add(notifier); }
        public void RemoveNotifier(int index) { notifiers[index] = null; }
        public void AddService(object serviceHandler) { }
        public void RemoveService(object serviceHandler) { }
        public object GetService(Type serviceType) { return null; }

        public bool Close(bool forceClosed) { throw new NotSupportedException(); }
        /// <summary>Saved as it is: its files are the folder's, on disk.</summary>
        public bool Save(bool changeName, bool forceSave) { return true; }
        public string FileSystem { get { return ""; } set { } }
        public int ModuleFileCount { get { return 0; } }
        public IOTAEditor ModuleFileEditor(int index) { throw new NotSupportedException(); }
        public IOTAEditor CurrentEditor { get { return null; } }
        /// <summary>Marks the project changed: its notifiers are told.</summary>
        public void MarkModified() { foreach (IInteropModuleNotifier notifier in notifiers) if (notifier != null) notifier.Modified(); }
        public int OwnerModuleCount { get { return 0; } }
        public IInteropModule GetOwnerModule(int index) { throw new NotSupportedException(); }
        public void Show() { throw new NotSupportedException(); }
        public void ShowFileName(string fileName) { throw new NotSupportedException(); }
        public IOTAModuleInfo GetModuleInfo(int index) { return new ModuleInfo((string)files[index]); }
        /// <summary>A file added to the project: its notifiers hear the module added, then the project changed.</summary>
        public void AddFile(string fileName)
        {
            if (files.Contains(fileName))
                return;
            files.Add(fileName);
            files.Sort();
            foreach (IInteropModuleNotifier notifier in notifiers)
                if (notifier is IInteropProjectNotifier)
                    ((IInteropProjectNotifier)notifier).ModuleAdded(fileName);
            MarkModified();
        }
        public void AddFile(string fileName, string parentFile) { throw new NotSupportedException(); }
        public void AddFile(string fileName, bool isUnit) { throw new NotSupportedException(); }
        public void RemoveFile(string fileName) { files.Remove(fileName); }
        public void Activate() { throw new NotSupportedException(); }
        public IOTAProjectOptions ProjectOptions { get { return this; } }
        public string TargetName { get { return Path.ChangeExtension(fileName, ".exe"); } }
        public bool ModifiedState { get { return false; } set { } }
        /// <summary>The project's build configurations: one, active, with no properties set.</summary>
        private BuildConfigurations configurations = new BuildConfigurations();
        public IOTAProjectOptionsConfigurations Configurations { get { return configurations; } }
        public int ConfigurationCount { get { return configurations.ConfigurationCount; } }
        public IOTABuildConfiguration GetConfiguration(int Index) { return configurations.GetConfiguration(Index); }
        public IOTABuildConfiguration ActiveConfiguration { get { return configurations.ActiveConfiguration; } set { configurations.ActiveConfiguration = value; } }
        public IOTABuildConfiguration BaseConfiguration { get { return configurations.BaseConfiguration; } }
        public IOTABuildConfiguration AddConfiguration(string Name, IOTABuildConfiguration Parent) { return configurations.AddConfiguration(Name, Parent); }
        public void RemoveConfiguration(string Name) { configurations.RemoveConfiguration(Name); }
        public void EditOptions() { throw new NotSupportedException(); }
        /// <summary>The project's options (e.g. C#'s "Defines"), none set until a caller sets one.</summary>
        private Hashtable options = new Hashtable();
        public object GetOptionValue(string ValueName) { return options[ValueName]; }
        public void SetOptionValue(string ValueName, object Value) { options[ValueName] = Value; }
        public IOTAOptionNames OptionNames { get { throw new NotSupportedException(); } }
        public IOTAProjectBuilder ProjectBuilder { get { throw new NotSupportedException(); } }
        public Guid ProjectGUID { get { throw new NotSupportedException(); } }
        public void Rename(string OldFileName, string NewFileName) { throw new NotSupportedException(); }
        public void SilentRemoveFile(string fileName) { throw new NotSupportedException(); }
        public int GetModuleFileNames(int count, ref string[] FileNames) { throw new NotSupportedException(); }
        public string CurrentConfiguration { get { return "Debug"; } }
        public string CurrentPlatform { get { return "Win32"; } }
    }

    /// <summary>
    /// The core's file history: a temporary label keeps the files' contents, and reverting it
    /// writes them back.
    /// </summary>
    public class FileHistory : IOTAFileHistoryManager
    {
        private Hashtable labels = new Hashtable();

        public event EventHandler ProvidersUpdated;

        public void AddTemporaryLabel(string ALabelName, string[] AFiles)
        {
            Hashtable contents = new Hashtable();
            foreach (string file in AFiles)
                contents[file] = File.ReadAllBytes(file);
            labels[ALabelName] = contents;
        }

        public void RevertTemporaryLabel(string ALabelName)
        {
            foreach (DictionaryEntry file in (Hashtable)labels[ALabelName])
                File.WriteAllBytes((string)file.Key, (byte[])file.Value);
            labels.Remove(ALabelName);
        }

        public int Count { get { return 0; } }
        public IOTAFileHistoryProvider GetFileHistoryProvider(int index) { throw new NotSupportedException(); }
        public int RegisterHistoryProvider(IOTAFileHistoryProvider historyProvider) { throw new NotSupportedException(); }
        public void UnregisterHistoryProvider(int index) { throw new NotSupportedException(); }
        public void UpdateProviders() { }
    }

    /// <summary>
    /// The core's project file storage: the notifiers that keep a section of each project file.
    /// Projects here are folders with no project file, so no section is loaded or saved.
    /// </summary>
    public class ProjectFileStorage : IOTAProjectFileStorage
    {
        private ArrayList notifiers = new ArrayList();

        public int AddNotifier(IOTAProjectFileStorageNotifier Notifier) { return notifiers.Add(Notifier); }
        public int GetNotifierCount() { return notifiers.Count; }
        public IOTAProjectFileStorageNotifier GetNotifier(int Index) { return (IOTAProjectFileStorageNotifier)notifiers[Index]; }
        public void RemoveNotifier(int Index) { notifiers.RemoveAt(Index); }
        public string AddNewSection(IOTAModule ProjectOrGroup, string SectionName, bool LocalProjectFile) { throw new NotSupportedException(); }
        public string GetProjectStorageData(IOTAModule ProjectOrGroup, string SectionName, bool LocalProjectFile) { throw new NotSupportedException(); }
        public string LoadNodeFromFile(string FileName, string NodeName, bool LocalProjectFile) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The core's refactoring view: a tree of result nodes, written out as text.
    /// </summary>
    public class RefactoringView : IRefactoringUserInterface
    {
        private Hashtable children = new Hashtable();
        private ArrayList roots = new ArrayList();
        public string Status = "";
        public int Errors;

        /// <summary>The refactoring of each root, which the view's Refactor runs (DoRefactoring).</summary>
        public ArrayList Refactorings = new ArrayList();

        public void AddRootRefactoringNode(IRefactoringNode node, IRefactoring refactoring) { roots.Add(node); Refactorings.Add(refactoring); }
        public void AddChild(IRefactoringNode parent, IRefactoringNode child)
        {
            if (child.Icon == RefactoringIcon.ErrorMsg)
                Errors++;
            Children(parent).Add(child);
        }

        public void ClearChildren(IRefactoringNode parent) { Children(parent).Clear(); }
        public void RemoveChild(IRefactoringNode child) { foreach (ArrayList list in children.Values) list.Remove(child); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void ExpandNode(IRefactoringNode node) { }
        public void StatusMessage(string message) { Status = message; }

        public void InsertChild(IRefactoringNode parent, IRefactoringNode child, NodeInsertType attachMode)
        {
            if (attachMode == NodeInsertType.nitFirst)
                Children(parent).Insert(0, child);
            else if (attachMode == NodeInsertType.nitAfter)
                foreach (ArrayList list in children.Values)
                    if (list.Contains(parent))
                    {
                        list.Insert(list.IndexOf(parent) + 1, child);
                        break;
                    }
        }

        private ArrayList Children(IRefactoringNode parent)
        {
            ArrayList list = (ArrayList)children[parent];
            if (list == null)
                children[parent] = list = new ArrayList();
            return list;
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            foreach (IRefactoringNode root in roots)
                Write(text, root, "");
            return text.ToString();
        }

        private void Write(StringBuilder text, IRefactoringNode node, string indent)
        {
            text.Append(indent).Append(node.Text).AppendLine();
            foreach (IRefactoringNode child in Children(node))
                Write(text, child, indent + "  ");
        }
    }
}
