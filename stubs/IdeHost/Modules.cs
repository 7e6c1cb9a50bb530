// Stands in for the native IDE core: its module services. A module is a source file opened from
// disk; its editor reads and writes the file itself, and its code DOM is what the C# compiler
// finds in it (namespaces, imports, types and their methods), standing in for the personality's
// own code DOM.
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel.Design;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Elrevia.Studio.ToolsAPI;
using Microsoft.CSharp;

namespace IdeHost
{
    public class FileModuleServices : IOTAModuleServices, IOTAModuleHandlerGauntletService
    {
        private ArrayList modules = new ArrayList();
        private ArrayList handlers = new ArrayList();
        private IOTAModule current;

        /// <summary>The open project group; none until a job opens one.</summary>
        public FileProjectGroup ProjectGroup;

        public IOTAModule FindModule(string fileName)
        {
            foreach (IOTAModule module in modules)
                if (module.FileName == Path.GetFullPath(fileName))
                    return module;
            for (int i = 0; ProjectGroup != null && i < ProjectGroup.ProjectCount; i++)
                if (ProjectGroup[i].FileName == Path.GetFullPath(fileName))
                    return ProjectGroup[i];
            return null;
        }

        /// <summary>
        /// Opens the file as a module, owned by the group's project that holds it, and hands it to
        /// the registered module handlers; it becomes the current module.
        /// </summary>
        public IOTAModule OpenModule(string fileName)
        {
            current = FindModule(fileName);
            if (current == null)
            {
                FileModule module = new FileModule(Path.GetFullPath(fileName));
                for (int i = 0; ProjectGroup != null && i < ProjectGroup.ProjectCount; i++)
                    if (ProjectGroup[i].FileInProject(module.FileName))
                        module.Owner = ProjectGroup[i];
                modules.Add(current = module);
                foreach (IOTAModuleHandlerGauntletMember handler in handlers)
                    handler.AttachHandler(module);
            }
            return current;
        }

        /// <summary>Hands a project the host opened to the registered module handlers, as the core did.</summary>
        public void Announce(IOTAProject project)
        {
            foreach (IOTAModuleHandlerGauntletMember handler in handlers)
                handler.AttachHandler(project);
        }

        public int AddMember(IOTAModuleHandlerGauntletMember handler, int priority) { return handlers.Add(handler); }
        public void RemoveMember(int index) { handlers[index] = null; }

        public IOTAModule CurrentModule { get { return current; } }
        public int ModuleCount { get { return modules.Count; } }
        public IOTAModule GetModule(int index) { return (IOTAModule)modules[index]; }
        public bool CloseAll() { modules.Clear(); current = null; return true; }
        public bool SaveAll() { return true; }
        public IOTAModule CreateModule(IOTACreator Creator) { throw new NotSupportedException(); }
        public bool NewModule() { throw new NotSupportedException(); }
        public IOTAProjectGroup MainProjectGroup { get { return ProjectGroup; } }
        public IOTAProject ActiveProject { get { return ProjectGroup == null ? null : ProjectGroup.ActiveProject; } }
        public IOTAProject FindProjectFromFileNameEntry(string filename) { return null; }
        /// <summary>The file systems the packages added, by the index AddFileSystem gave (null once removed).</summary>
        public readonly ArrayList FileSystems = new ArrayList();
        public int AddFileSystem(IOTAFileSystem fileSystem) { return FileSystems.Add(fileSystem); }
        public void RemoveFileSystem(int index) { FileSystems[index] = null; }
        public void GetNewModuleAndClassName(string Prefix, ref string unitIdent, ref string className, ref string fileName) { throw new NotSupportedException(); }
    }

    public class FileModule : IOTAModule, IOTAEditor, IOTASourceEditor, IOTACodeDomProvider, IOTACodeDomFile, IOTAFileReader
    {
        private string fileName;
        private MemoryStream reader;
        private Hashtable services = new Hashtable();
        private EditView view;
        public IOTAModule Owner;

        public FileModule(string fileName)
        {
            this.fileName = fileName;
            view = new EditView(this);
        }

        public event EventHandler BeforeSave, AfterSave, Closed, Modified, Renamed;
        public event RenameNotificationEventHandler BeforeRename, AfterRename;
        public event ViewNotificationEventHandler ViewNotification;
        public event ViewActivatedEventHandler ViewActivated;

        public string FileName { get { return fileName; } set { fileName = value; } }
        public string FileSystem { get { return ""; } set { } }
        /// <summary>Closing the module tells its followers (Closed).</summary>
        public bool Close(bool forceClosed) { if (Closed != null) Closed(this, EventArgs.Empty); return true; }
        public bool Save(bool changeName, bool forceSave) { return true; }
        // A unit with a form file beside it has the form's editor as its second file.
        private FormEditor form;
        public int ModuleFileCount { get { return File.Exists(Path.ChangeExtension(fileName, ".dfm")) ? 2 : 1; } }

        public IOTAEditor ModuleFileEditors(int index)
        {
            if (index == 0)
                return this;
            return form ?? (form = new FormEditor(Path.ChangeExtension(fileName, ".dfm"), this));
        }

        public IOTAEditor CurrentEditor { get { return this; } }
        public void MarkModified() { }
        public int OwnerModuleCount { get { return Owner == null ? 0 : 1; } }
        public IOTAModule GetOwnerModule(int index) { return Owner; }
        public void Show() { }
        public void ShowFileName(string fileName) { }
        public void AddService(Type serviceType, object serviceHandler) { services[serviceType] = serviceHandler; }
        public object GetService(Type serviceType) { return services[serviceType] ?? (serviceType.IsInstanceOfType(this) ? this : null); }
        public void RemoveService(Type serviceType) { services.Remove(serviceType); }
        public IServiceContainer ServiceContainer { get { return null; } }

        // The editor: the file's text.
        public bool IsModified { get { return false; } }
        public IOTAModule Module { get { return this; } }
        public IOTAFileReader CreateReader() { reader = new MemoryStream(File.ReadAllBytes(fileName)); return this; }
        public IOTAFileWriter CreateWriter() { return new EditWriter(fileName, this); }
        /// <summary>Tells the module's followers that its text changed, as a buffer's edit does.</summary>
        public void OnModified() { if (Modified != null) Modified(this, EventArgs.Empty); }
        public int EditViewCount { get { return 1; } }
        public IOTAEditView GetEditView(int index) { return view; }
        public int LinesInBuffer { get { return File.ReadAllLines(fileName).Length; } }
        public OTACharPos BlockAfter { get; set; }
        public OTACharPos BlockStart { get; set; }
        public OTABlockType BlockType { get; set; }
        public bool BlockVisible { get; set; }
        public int SubViewCount { get { return 0; } }
        public string GetSubViewIdentifier(int index) { return null; }
        public int SubViewIndex { get { return 0; } }
        public void SwitchToView(int index) { }
        public void SwitchToView(string viewIdentifier) { }

        public byte[] Read(int length, int padding)
        {
            byte[] bytes = new byte[length];
            Array.Resize(ref bytes, reader.Read(bytes, 0, length));
            return bytes;
        }

        void IOTAFileReader.Close() { reader = null; }

        // The code DOM.
        public IOTACodeDomFile CodeDomFile { get { return this; } }
        public void WriteDom(CodeCompileUnit codeDom, IOTACodeDomGeneratorOptions generatorOptions) { throw new NotSupportedException(); }

        /// <summary>
        /// Compiles the file and describes what it declares: its namespaces with the file's using
        /// directives, their public classes and interfaces with their base class, and their
        /// methods (public ones and the designer's InitializeComponent).
        /// </summary>
        public CodeObject GetDom()
        {
            CompilerParameters parameters = new CompilerParameters(new string[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Web.dll" });
            parameters.GenerateInMemory = true;
            // The file is compiled with the rest of its project, the C# files of its folder (the
            // test cases written beside them, *Tests.cs, belong to the test project), and only
            // the types it declares are described.
            ArrayList files = new ArrayList();
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(fileName), "*.cs"))
                if (file == fileName || !file.EndsWith("Tests.cs"))
                    files.Add(file);
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromFile(parameters, (string[])files.ToArray(typeof(string)));
            if (results.Errors.HasErrors)
                throw new InvalidOperationException(results.Errors[0].ToString());
            string text = File.ReadAllText(fileName);
            CodeCompileUnit unit = new CodeCompileUnit();
            Hashtable namespaces = new Hashtable();
            foreach (Type type in results.CompiledAssembly.GetExportedTypes())
            {
                string name = Regex.Escape(type.Name.Split('`')[0]);
                if (!Regex.IsMatch(text, @"\b(class|interface|struct|enum)\s+" + name + @"\b|\bdelegate\b[^;(]*\b" + name + @"\s*[<(]"))
                    continue;
                CodeNamespace ns = (CodeNamespace)namespaces[type.Namespace ?? ""];
                if (ns == null)
                {
                    namespaces[type.Namespace ?? ""] = ns = new CodeNamespace(type.Namespace);
                    foreach (Match match in Regex.Matches(File.ReadAllText(fileName), @"^\s*using\s+([\w.]+)\s*;", RegexOptions.Multiline))
                        ns.Imports.Add(new CodeNamespaceImport(match.Groups[1].Value));
                    unit.Namespaces.Add(ns);
                }
                CodeTypeDeclaration typeDecl = new CodeTypeDeclaration(type.Name);
                typeDecl.IsClass = type.IsClass;
                typeDecl.IsInterface = type.IsInterface;
                if (type.BaseType != null && type.BaseType != typeof(object))
                    typeDecl.BaseTypes.Add(new CodeTypeReference(type.BaseType));
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                {
                    if (method.IsSpecialName || !method.IsPublic && method.Name != "InitializeComponent")
                        continue;
                    CodeMemberMethod member = new CodeMemberMethod();
                    member.Name = method.Name;
                    member.Attributes = method.IsPublic ? MemberAttributes.Public : MemberAttributes.Private;
                    member.ReturnType = new CodeTypeReference(method.ReturnType);
                    foreach (ParameterInfo parameter in method.GetParameters())
                        member.Parameters.Add(new CodeParameterDeclarationExpression(parameter.ParameterType, parameter.Name));
                    typeDecl.Members.Add(member);
                }
                ns.Types.Add(typeDecl);
            }
            return unit;
        }
    }

    /// <summary>
    /// A project group: the projects a job opened.
    /// </summary>
    public class FileProjectGroup : FileModule, IOTAProjectGroup, IOTAProjectGroupProjectDependencies
    {
        private ArrayList projects = new ArrayList();

        public FileProjectGroup(string fileName) : base(fileName)
        {
        }

        public void Add(IOTAProject project)
        {
            projects.Add(project);
            ActiveProject = project;
        }

        public void AddNewProject() { throw new NotSupportedException(); }
        public void AddExistingProject() { throw new NotSupportedException(); }
        public void RemoveProject(IOTAProject project) { projects.Remove(project); }
        public IOTAProject ActiveProject { get; set; }
        public int ProjectCount { get { return projects.Count; } }
        public IOTAProject this[int index] { get { return (IOTAProject)projects[index]; } }

        /// <summary>The projects each project depends on (none until set), as the group keeps them.</summary>
        private Hashtable dependencies = new Hashtable();
        public IOTAProjectDependenciesList GetEmptyProjectDependenciesList() { return new ProjectDependencies(); }
        public IOTAProjectDependenciesList GetProjectDependencies(IOTAProject AProject) { return (IOTAProjectDependenciesList)dependencies[AProject] ?? new ProjectDependencies(); }
        public IOTAProjectDependenciesList GetValidProjectDependencies(IOTAProject AProject) { return GetProjectDependencies(AProject); }
        public void SetProjectDependencies(IOTAProject AProject, IOTAProjectDependenciesList ADependencies) { dependencies[AProject] = ADependencies; }
    }

    /// <summary>A list of the projects one depends on.</summary>
    public class ProjectDependencies : IOTAProjectDependenciesList
    {
        private ArrayList projects = new ArrayList();
        public void AddProject(IOTAProject AProject) { if (!projects.Contains(AProject)) projects.Add(AProject); }
        public int ProjectCount { get { return projects.Count; } }
        public IOTAProject this[int index] { get { return (IOTAProject)projects[index]; } }
        public void RemoveProject(IOTAProject AProject) { projects.Remove(AProject); }
    }

    /// <summary>
    /// An edit view: there is no screen, so it shows and moves nothing. Its positions are in its
    /// module's file, a column one character (tabs are not expanded).
    /// </summary>
    public class EditView : IOTAEditView
    {
        private IOTAModule module;

        public EditView(IOTAModule module)
        {
            this.module = module;
        }

        public void Paint() { }
        public OTAEditPos CursorPos { get; set; }
        public OTAEditPos TopPos { get; set; }
        public OTASize ViewSize { get { throw new NotSupportedException(); } }
        public OTACharPos PosToCharPos(int pos) { throw new NotSupportedException(); }

        /// <summary>The character's position from the start of the file.</summary>
        public int CharPosToPos(OTACharPos charPos)
        {
            string text = File.ReadAllText(module.FileName);
            int pos = 0;
            for (int line = 1; line < charPos.Line && pos >= 0; line++)
                pos = text.IndexOf('\n', pos) + 1;
            return pos + charPos.CharIndex;
        }

        public void ConvertPos(bool EdPosToCharPos, ref OTAEditPos editPos, ref OTACharPos charPos)
        {
            if (EdPosToCharPos)
                charPos = new OTACharPos((short)(editPos.Col - 1), editPos.Line);
            else
                editPos = new OTAEditPos((short)(charPos.CharIndex + 1), charPos.Line);
        }
        /// <summary>The syntax colour at a position: an identifier's where a name's character stands.</summary>
        public void GetAttributeAtPos(OTAEditPos edPos, bool includeMargin, out int element, out int lineFlag)
        {
            OTACharPos charPos = new OTACharPos();
            ConvertPos(true, ref edPos, ref charPos);
            string text = File.ReadAllText(module.FileName);
            int pos = CharPosToPos(charPos);
            lineFlag = 0;
            element = (int)(pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_') ? OTASyntaxAttributes.atIdentifier : OTASyntaxAttributes.atWhiteSpace);
        }
        public bool SameView(IOTAEditView editView) { return editView == this; }
        public bool BookmarkGoto(int bookmarkID) { return false; }
        public bool BookmarkRecord(int bookmarkID) { return false; }
        public bool BookmarkToggle(int bookmarkID) { return false; }
        public void ClearAllBookmarks() { }
        public void Center(int row, int col) { }
        public IOTAEditBlock Block { get { return null; } }
        public OTACharPos GetBookmarkPos(int bookmarkID) { throw new NotSupportedException(); }
        public int BottomRow { get { return 0; } }
        public IOTAEditBuffer Buffer { get { return null; } }
        public int LastEditColumn { get { return 0; } }
        public int LastEditRow { get { return 0; } }
        public int LeftColumn { get { return 0; } }
        public IOTAEditPosition Position { get { return null; } }
        public int RightColumn { get { return 0; } }
        public int TopRow { get { return 0; } }
        public void MoveCursorToView() { }
        public void MoveViewToCursor() { }
        public void PageDown() { }
        public void PageUp() { }
        public int Scroll(int deltaRow, int deltaCol) { return 0; }
        public void SetTopLeft(int topRow, int leftCol) { }
        public void SetTempMsg(string msg) { }
    }
}
