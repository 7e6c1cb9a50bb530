// Stands in for the development environment's automation object model (EnvDTE, VSLangProj) that
// hosts the automation-model variant of the code model (077's ClsModel): one C# project made of a
// folder's .cs files, whose code model gives the files' namespace, class, struct, interface, enum
// and field declarations and (SourceMembers.cs) the classes' methods and properties as the served
// C# parser (Roslyn) reads them. Interfaces from the served packages envdte and
// VSLangProj; a file's document gives its text, the project's configuration defines no
// symbols; the members the model does not call throw.
using System;
using System.Linq;

namespace Elrevia.Automation
{
public class FolderDte : global::EnvDTE.DTE
{
	// The model keeps the DTE and reaches the project through its own calls; no member of the
	// environment is asked for on the listing path.

	global::System.String global::EnvDTE.DTE.Name { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.DTE.FileName { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.DTE.Version { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.DTE.CommandBars { get { throw new NotImplementedException(); } }
	global::EnvDTE.Windows global::EnvDTE.DTE.Windows { get { throw new NotImplementedException(); } }
	global::EnvDTE.Events global::EnvDTE.DTE.Events { get { throw new NotImplementedException(); } }
	global::EnvDTE.AddIns global::EnvDTE.DTE.AddIns { get { throw new NotImplementedException(); } }
	global::EnvDTE.Window global::EnvDTE.DTE.MainWindow { get { throw new NotImplementedException(); } }
	global::EnvDTE.Window global::EnvDTE.DTE.ActiveWindow { get { throw new NotImplementedException(); } }
	global::EnvDTE.vsDisplay global::EnvDTE.DTE.DisplayMode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.Solution global::EnvDTE.DTE.Solution { get { throw new NotImplementedException(); } }
	global::EnvDTE.Commands global::EnvDTE.DTE.Commands { get { throw new NotImplementedException(); } }
	global::EnvDTE.Properties global::EnvDTE.DTE.get_Properties(global::System.String @Category, global::System.String @Page) { throw new NotImplementedException(); }
	global::EnvDTE.SelectedItems global::EnvDTE.DTE.SelectedItems { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.DTE.CommandLineArguments { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.DTE.get_IsOpenFile(global::System.String @ViewKind, global::System.String @FileName) { throw new NotImplementedException(); }
	global::EnvDTE.DTE global::EnvDTE.DTE.DTE { get { throw new NotImplementedException(); } }
	global::System.Int32 global::EnvDTE.DTE.LocaleID { get { throw new NotImplementedException(); } }
	global::EnvDTE.WindowConfigurations global::EnvDTE.DTE.WindowConfigurations { get { throw new NotImplementedException(); } }
	global::EnvDTE.Documents global::EnvDTE.DTE.Documents { get { throw new NotImplementedException(); } }
	global::EnvDTE.Document global::EnvDTE.DTE.ActiveDocument { get { throw new NotImplementedException(); } }
	global::EnvDTE.Globals global::EnvDTE.DTE.Globals { get { throw new NotImplementedException(); } }
	global::EnvDTE.StatusBar global::EnvDTE.DTE.StatusBar { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.DTE.FullName { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.DTE.UserControl { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.ObjectExtenders global::EnvDTE.DTE.ObjectExtenders { get { throw new NotImplementedException(); } }
	global::EnvDTE.Find global::EnvDTE.DTE.Find { get { throw new NotImplementedException(); } }
	global::EnvDTE.vsIDEMode global::EnvDTE.DTE.Mode { get { throw new NotImplementedException(); } }
	global::EnvDTE.ItemOperations global::EnvDTE.DTE.ItemOperations { get { throw new NotImplementedException(); } }
	global::EnvDTE.UndoContext global::EnvDTE.DTE.UndoContext { get { throw new NotImplementedException(); } }
	global::EnvDTE.Macros global::EnvDTE.DTE.Macros { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.DTE.ActiveSolutionProjects { get { throw new NotImplementedException(); } }
	global::EnvDTE.DTE global::EnvDTE.DTE.MacrosIDE { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.DTE.RegistryRoot { get { throw new NotImplementedException(); } }
	global::EnvDTE.DTE global::EnvDTE.DTE.Application { get { throw new NotImplementedException(); } }
	global::EnvDTE.ContextAttributes global::EnvDTE.DTE.ContextAttributes { get { throw new NotImplementedException(); } }
	global::EnvDTE.SourceControl global::EnvDTE.DTE.SourceControl { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.DTE.SuppressUI { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.Debugger global::EnvDTE.DTE.Debugger { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.DTE.Edition { get { throw new NotImplementedException(); } }
	void global::EnvDTE.DTE.Quit() { throw new NotImplementedException(); }
	global::System.Object global::EnvDTE.DTE.GetObject(global::System.String @Name) { throw new NotImplementedException(); }
	global::EnvDTE.Window global::EnvDTE.DTE.OpenFile(global::System.String @ViewKind, global::System.String @FileName) { throw new NotImplementedException(); }
	void global::EnvDTE.DTE.ExecuteCommand(global::System.String @CommandName, global::System.String @CommandArgs) { throw new NotImplementedException(); }
	global::EnvDTE.wizardResult global::EnvDTE.DTE.LaunchWizard(global::System.String @VSZFile, ref global::System.Object[] @ContextParams) { throw new NotImplementedException(); }
	global::System.String global::EnvDTE.DTE.SatelliteDllPath(global::System.String @Path, global::System.String @Name) { throw new NotImplementedException(); }
}

public class FolderProject : global::EnvDTE.Project
{
	private readonly string folder;
	private readonly string name;
	internal readonly FolderItems Items;
	private readonly global::EnvDTE.ProjectItems items;
	private readonly FolderCodeModel codeModel;
	private readonly FolderVsProject vsProject;

	/// <summary>A C# project of the .cs files under folder (subfolders included).</summary>
	public FolderProject(string folder)
	{
		this.folder = global::System.IO.Path.GetFullPath(folder);
		name = global::System.IO.Path.GetFileName(this.folder.TrimEnd('/', '\\'));
		Items = new FolderItems(this);
		// Files in subfolders are listed flat in this one collection; in the real environment they
		// sit under their folder's item, whose own ProjectItems hold them.
		foreach (string f in global::System.IO.Directory.GetFiles(this.folder, "*.cs", global::System.IO.SearchOption.AllDirectories))
			Items.Add(new FolderItem(this, f));
		items = Items;
		codeModel = new FolderCodeModel(this);
		vsProject = new FolderVsProject(this);
	}

	// the namespaces of all files as the project's code model lists them: one namespace of a
	// name, holding what every file declares in it
	internal global::EnvDTE.CodeElements AllNamespaces()
	{
		SourceElements all = new SourceElements(codeModel);
		foreach (global::EnvDTE.ProjectItem item in Items.List)
			foreach (object e in item.FileCodeModel.CodeElements)
				if (e is SourceNamespace) SourceNamespace.Merge(all, (SourceNamespace)e);
				else all.List.Add(e);
		return all;
	}

	global::System.String global::EnvDTE.Project.Name { get { return name; } set { throw new NotImplementedException(); } }
	/// <summary>
	/// The folder path stands where the real project gives the path of its project file.
	/// </summary>
	global::System.String global::EnvDTE.Project.FileName { get { return folder; } }
	global::System.Boolean global::EnvDTE.Project.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.Projects global::EnvDTE.Project.Collection { get { throw new NotImplementedException(); } }
	global::EnvDTE.DTE global::EnvDTE.Project.DTE { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Project.Kind { get { return "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}"; } }
	global::EnvDTE.ProjectItems global::EnvDTE.Project.ProjectItems { get { return items; } }
	global::EnvDTE.Properties global::EnvDTE.Project.Properties { get { throw new NotImplementedException(); } }
	/// <summary>
	/// The folder's name stands where the real project gives the project file's path relative to
	/// the solution.
	/// </summary>
	global::System.String global::EnvDTE.Project.UniqueName { get { return name; } }
	global::System.Object global::EnvDTE.Project.Object { get { return vsProject; } }
	global::System.Object global::EnvDTE.Project.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::System.Object global::EnvDTE.Project.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Project.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Project.FullName { get { return folder; } }
	global::System.Boolean global::EnvDTE.Project.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.ConfigurationManager global::EnvDTE.Project.ConfigurationManager { get { return new FolderConfiguration(); } }
	global::EnvDTE.Globals global::EnvDTE.Project.Globals { get { throw new NotImplementedException(); } }
	global::EnvDTE.ProjectItem global::EnvDTE.Project.ParentProjectItem { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeModel global::EnvDTE.Project.CodeModel { get { return codeModel; } }
	void global::EnvDTE.Project.SaveAs(global::System.String @NewFileName) { throw new NotImplementedException(); }
	void global::EnvDTE.Project.Save(global::System.String @FileName) { throw new NotImplementedException(); }
	void global::EnvDTE.Project.Delete() { throw new NotImplementedException(); }
}

public class FolderVsProject : global::VSLangProj.VSProject
{
	private readonly FolderProject project;
	private readonly FolderReferences references;
	internal FolderVsProject(FolderProject project) { this.project = project; references = new FolderReferences(project); }

	global::VSLangProj.References global::VSLangProj.VSProject.References { get { return references; } }
	global::VSLangProj.BuildManager global::VSLangProj.VSProject.BuildManager { get { throw new NotImplementedException(); } }
	global::EnvDTE.DTE global::VSLangProj.VSProject.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.Project global::VSLangProj.VSProject.Project { get { return project; } }
	global::EnvDTE.ProjectItem global::VSLangProj.VSProject.WebReferencesFolder { get { throw new NotImplementedException(); } }
	global::System.String global::VSLangProj.VSProject.TemplatePath { get { throw new NotImplementedException(); } }
	global::System.Boolean global::VSLangProj.VSProject.WorkOffline { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::VSLangProj.Imports global::VSLangProj.VSProject.Imports { get { throw new NotImplementedException(); } }
	global::VSLangProj.VSProjectEvents global::VSLangProj.VSProject.Events { get { throw new NotImplementedException(); } }
	global::EnvDTE.ProjectItem global::VSLangProj.VSProject.CreateWebReferencesFolder() { throw new NotImplementedException(); }
	global::EnvDTE.ProjectItem global::VSLangProj.VSProject.AddWebReference(global::System.String @bstrUrl) { throw new NotImplementedException(); }
	void global::VSLangProj.VSProject.Refresh() { throw new NotImplementedException(); }
	void global::VSLangProj.VSProject.CopyProject(global::System.String @bstrDestFolder, global::System.String @bstrDestUNCPath, global::VSLangProj.prjCopyProjectOption @copyProjectOption, global::System.String @bstrUsername, global::System.String @bstrPassword) { throw new NotImplementedException(); }
	void global::VSLangProj.VSProject.Exec(global::VSLangProj.prjExecCommand @command, global::System.Int32 @bSuppressUI, global::System.Object @varIn, out global::System.Object @pVarOut) { throw new NotImplementedException(); }
	void global::VSLangProj.VSProject.GenerateKeyPairFiles(global::System.String @strPublicPrivateFile, global::System.String @strPublicOnlyFile) { throw new NotImplementedException(); }
	global::System.String global::VSLangProj.VSProject.GetUniqueFilename(global::System.Object @pDispatch, global::System.String @bstrRoot, global::System.String @bstrDesiredExt) { throw new NotImplementedException(); }
}

public class FolderReferences : global::VSLangProj.References
{
	// a folder names no assembly references: the model adds the core library itself
	private readonly FolderProject project;
	internal FolderReferences(FolderProject project) { this.project = project; }

	global::EnvDTE.DTE global::VSLangProj.References.DTE { get { throw new NotImplementedException(); } }
	global::System.Object global::VSLangProj.References.Parent { get { throw new NotImplementedException(); } }
	global::EnvDTE.Project global::VSLangProj.References.ContainingProject { get { return project; } }
	global::System.Int32 global::VSLangProj.References.Count { get { return 0; } }
	global::VSLangProj.Reference global::VSLangProj.References.Item(global::System.Object @index) { throw new NotImplementedException(); }
	global::System.Collections.IEnumerator global::VSLangProj.References.GetEnumerator() { return new global::System.Collections.ArrayList().GetEnumerator(); }
	global::VSLangProj.Reference global::VSLangProj.References.Find(global::System.String @bstrIdentity) { throw new NotImplementedException(); }
	global::VSLangProj.Reference global::VSLangProj.References.Add(global::System.String @bstrPath) { throw new NotImplementedException(); }
	global::VSLangProj.Reference global::VSLangProj.References.AddActiveX(global::System.String @bstrTypeLibGuid, global::System.Int32 @lMajorVer, global::System.Int32 @lMinorVer, global::System.Int32 @lLocaleId, global::System.String @bstrWrapperTool) { throw new NotImplementedException(); }
	global::VSLangProj.Reference global::VSLangProj.References.AddProject(global::EnvDTE.Project @pProject) { throw new NotImplementedException(); }
	global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { return new global::System.Collections.ArrayList().GetEnumerator(); }
}

public class FolderItems : global::EnvDTE.ProjectItems
{
	private readonly FolderProject project;
	private readonly global::System.Collections.ArrayList list = new global::System.Collections.ArrayList();
	internal FolderItems(FolderProject project) { this.project = project; }
	internal global::System.Collections.ArrayList List { get { return list; } }
	internal void Add(FolderItem item) { list.Add(item); }
	private global::EnvDTE.ProjectItem Find(string name)
	{
		foreach (global::EnvDTE.ProjectItem i in list)
			if (i.Name == name) return i;
		throw new global::System.ArgumentException(name);
	}

	global::System.Object global::EnvDTE.ProjectItems.Parent { get { return project; } }
	global::System.Int32 global::EnvDTE.ProjectItems.Count { get { return list.Count; } }
	global::EnvDTE.DTE global::EnvDTE.ProjectItems.DTE { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.ProjectItems.Kind { get { return "{6BB5F8EF-4483-11D3-8BCF-00C04F8EC28C}"; } }
	global::EnvDTE.Project global::EnvDTE.ProjectItems.ContainingProject { get { return project; } }
	global::EnvDTE.ProjectItem global::EnvDTE.ProjectItems.Item(global::System.Object @index) { return index is string ? Find((string)index) : (global::EnvDTE.ProjectItem)list[global::System.Convert.ToInt32(index) - 1]; }
	global::System.Collections.IEnumerator global::EnvDTE.ProjectItems.GetEnumerator() { return list.GetEnumerator(); }
	global::EnvDTE.ProjectItem global::EnvDTE.ProjectItems.AddFromFile(global::System.String @FileName) { throw new NotImplementedException(); }
	global::EnvDTE.ProjectItem global::EnvDTE.ProjectItems.AddFromTemplate(global::System.String @FileName, global::System.String @Name) { throw new NotImplementedException(); }
	global::EnvDTE.ProjectItem global::EnvDTE.ProjectItems.AddFromDirectory(global::System.String @Directory) { throw new NotImplementedException(); }
	global::EnvDTE.ProjectItem global::EnvDTE.ProjectItems.AddFolder(global::System.String @Name, global::System.String @Kind) { throw new NotImplementedException(); }
	global::EnvDTE.ProjectItem global::EnvDTE.ProjectItems.AddFromFileCopy(global::System.String @FilePath) { throw new NotImplementedException(); }
	global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
}

public class FolderItem : global::EnvDTE.ProjectItem
{
	private readonly FolderProject project;
	private readonly string path;
	private SourceFileModel fileModel;
	private FolderDocument document;
	internal FolderItem(FolderProject project, string path) { this.project = project; this.path = path; }
	internal string Path { get { return path; } }

	/// <summary>
	/// Fixed at false, where the real item reports unsaved edits in an open editor.
	/// </summary>
	global::System.Boolean global::EnvDTE.ProjectItem.IsDirty { get { return false; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.ProjectItem.get_FileNames(global::System.Int16 @index) { return path; }
	global::System.Int16 global::EnvDTE.ProjectItem.FileCount { get { return 1; } }
	global::System.String global::EnvDTE.ProjectItem.Name { get { return global::System.IO.Path.GetFileName(path); } set { throw new NotImplementedException(); } }
	global::EnvDTE.ProjectItems global::EnvDTE.ProjectItem.Collection { get { return project.Items; } }
	global::EnvDTE.Properties global::EnvDTE.ProjectItem.Properties { get { throw new NotImplementedException(); } }
	global::EnvDTE.DTE global::EnvDTE.ProjectItem.DTE { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.ProjectItem.Kind { get { return "{6BB5F8EE-4483-11D3-8BCF-00C04F8EC28C}"; } }
	global::EnvDTE.ProjectItems global::EnvDTE.ProjectItem.ProjectItems { get { return new FolderItems(project); } }
	/// <summary>
	/// Always false here; the real item tells whether the file is open in the given view.
	/// </summary>
	global::System.Boolean global::EnvDTE.ProjectItem.get_IsOpen(global::System.String @ViewKind) { return false; }
	global::System.Object global::EnvDTE.ProjectItem.Object { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.ProjectItem.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::System.Object global::EnvDTE.ProjectItem.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.ProjectItem.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.ProjectItem.Saved { get { return true; } set { throw new NotImplementedException(); } }
	global::EnvDTE.ConfigurationManager global::EnvDTE.ProjectItem.ConfigurationManager { get { throw new NotImplementedException(); } }
	global::EnvDTE.FileCodeModel global::EnvDTE.ProjectItem.FileCodeModel { get { return fileModel ?? (fileModel = new SourceFileModel(this)); } }
	global::EnvDTE.Document global::EnvDTE.ProjectItem.Document { get { return document ?? (document = new FolderDocument(path)); } }
	global::EnvDTE.Project global::EnvDTE.ProjectItem.SubProject { get { return null; } }
	global::EnvDTE.Project global::EnvDTE.ProjectItem.ContainingProject { get { return project; } }
	global::System.Boolean global::EnvDTE.ProjectItem.SaveAs(global::System.String @NewFileName) { throw new NotImplementedException(); }
	// opening the file in a view: no window here, its document is at hand
	global::EnvDTE.Window global::EnvDTE.ProjectItem.Open(global::System.String @ViewKind) { return null; }
	void global::EnvDTE.ProjectItem.Remove() { throw new NotImplementedException(); }
	void global::EnvDTE.ProjectItem.ExpandView() { throw new NotImplementedException(); }
	void global::EnvDTE.ProjectItem.Save(global::System.String @FileName) { throw new NotImplementedException(); }
	void global::EnvDTE.ProjectItem.Delete() { throw new NotImplementedException(); }
}

public class FolderCodeModel : global::EnvDTE.CodeModel
{
	private readonly FolderProject project;
	internal FolderCodeModel(FolderProject project) { this.project = project; }

	global::EnvDTE.DTE global::EnvDTE.CodeModel.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.Project global::EnvDTE.CodeModel.Parent { get { return project; } }
	global::System.String global::EnvDTE.CodeModel.Language { get { return SourceNamespace.CSharp; } }
	/// <summary>
	/// Only the folder's own sources appear here, built afresh on each call; the real project code
	/// model also lists the namespaces and types of referenced assemblies.
	/// </summary>
	global::EnvDTE.CodeElements global::EnvDTE.CodeModel.CodeElements { get { return project.AllNamespaces(); } }
	global::System.Boolean global::EnvDTE.CodeModel.IsCaseSensitive { get { return true; } }
	global::EnvDTE.CodeType global::EnvDTE.CodeModel.CodeTypeFromFullName(global::System.String @Name) { throw new NotImplementedException(); }
	global::EnvDTE.CodeNamespace global::EnvDTE.CodeModel.AddNamespace(global::System.String @Name, global::System.Object @Location, global::System.Object @Position) { throw new NotImplementedException(); }
	global::EnvDTE.CodeClass global::EnvDTE.CodeModel.AddClass(global::System.String @Name, global::System.Object @Location, global::System.Object @Position, global::System.Object @Bases, global::System.Object @ImplementedInterfaces, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeInterface global::EnvDTE.CodeModel.AddInterface(global::System.String @Name, global::System.Object @Location, global::System.Object @Position, global::System.Object @Bases, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeFunction global::EnvDTE.CodeModel.AddFunction(global::System.String @Name, global::System.Object @Location, global::EnvDTE.vsCMFunction @Kind, global::System.Object @Type, global::System.Object @Position, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeVariable global::EnvDTE.CodeModel.AddVariable(global::System.String @Name, global::System.Object @Location, global::System.Object @Type, global::System.Object @Position, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeStruct global::EnvDTE.CodeModel.AddStruct(global::System.String @Name, global::System.Object @Location, global::System.Object @Position, global::System.Object @Bases, global::System.Object @ImplementedInterfaces, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeEnum global::EnvDTE.CodeModel.AddEnum(global::System.String @Name, global::System.Object @Location, global::System.Object @Position, global::System.Object @Bases, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeDelegate global::EnvDTE.CodeModel.AddDelegate(global::System.String @Name, global::System.Object @Location, global::System.Object @Type, global::System.Object @Position, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeAttribute global::EnvDTE.CodeModel.AddAttribute(global::System.String @Name, global::System.Object @Location, global::System.String @Value, global::System.Object @Position) { throw new NotImplementedException(); }
	void global::EnvDTE.CodeModel.Remove(global::System.Object @Element) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.CodeModel.IsValidID(global::System.String @Name) { throw new NotImplementedException(); }
	global::EnvDTE.CodeTypeRef global::EnvDTE.CodeModel.CreateCodeTypeRef(global::System.Object @Type) { throw new NotImplementedException(); }
}

public class SourceFileModel : global::EnvDTE.FileCodeModel
{
	private readonly FolderItem item;
	private global::EnvDTE.CodeElements elements;
	internal SourceFileModel(FolderItem item) { this.item = item; }

	global::EnvDTE.DTE global::EnvDTE.FileCodeModel.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.ProjectItem global::EnvDTE.FileCodeModel.Parent { get { return item; } }
	global::System.String global::EnvDTE.FileCodeModel.Language { get { return SourceNamespace.CSharp; } }
	/// <summary>
	/// Parsed from disk on first access and then kept, so later changes to the file aren't seen;
	/// the real model follows the file's current text.
	/// </summary>
	global::EnvDTE.CodeElements global::EnvDTE.FileCodeModel.CodeElements { get { return elements ?? (elements = SourceNamespace.Scan(item)); } }
	global::EnvDTE.CodeElement global::EnvDTE.FileCodeModel.CodeElementFromPoint(global::EnvDTE.TextPoint @Point, global::EnvDTE.vsCMElement @Scope) { throw new NotImplementedException(); }
	global::EnvDTE.CodeNamespace global::EnvDTE.FileCodeModel.AddNamespace(global::System.String @Name, global::System.Object @Position) { throw new NotImplementedException(); }
	global::EnvDTE.CodeClass global::EnvDTE.FileCodeModel.AddClass(global::System.String @Name, global::System.Object @Position, global::System.Object @Bases, global::System.Object @ImplementedInterfaces, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeInterface global::EnvDTE.FileCodeModel.AddInterface(global::System.String @Name, global::System.Object @Position, global::System.Object @Bases, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeFunction global::EnvDTE.FileCodeModel.AddFunction(global::System.String @Name, global::EnvDTE.vsCMFunction @Kind, global::System.Object @Type, global::System.Object @Position, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeVariable global::EnvDTE.FileCodeModel.AddVariable(global::System.String @Name, global::System.Object @Type, global::System.Object @Position, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeAttribute global::EnvDTE.FileCodeModel.AddAttribute(global::System.String @Name, global::System.String @Value, global::System.Object @Position) { throw new NotImplementedException(); }
	global::EnvDTE.CodeStruct global::EnvDTE.FileCodeModel.AddStruct(global::System.String @Name, global::System.Object @Position, global::System.Object @Bases, global::System.Object @ImplementedInterfaces, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeEnum global::EnvDTE.FileCodeModel.AddEnum(global::System.String @Name, global::System.Object @Position, global::System.Object @Bases, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeDelegate global::EnvDTE.FileCodeModel.AddDelegate(global::System.String @Name, global::System.Object @Type, global::System.Object @Position, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	void global::EnvDTE.FileCodeModel.Remove(global::System.Object @Element) { throw new NotImplementedException(); }
}

public class SourceElements : global::EnvDTE.CodeElements
{
	private readonly object parent;
	private readonly global::System.Collections.ArrayList list = new global::System.Collections.ArrayList();
	internal SourceElements(object parent) { this.parent = parent; }
	internal global::System.Collections.ArrayList List { get { return list; } }

	global::EnvDTE.DTE global::EnvDTE.CodeElements.DTE { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeElements.Parent { get { return parent; } }
	global::System.Int32 global::EnvDTE.CodeElements.Count { get { return list.Count; } }
	global::System.Collections.IEnumerator global::EnvDTE.CodeElements.GetEnumerator() { return list.GetEnumerator(); }
	/// <summary>
	/// A name that matches nothing gives null here; the real collection throws an
	/// ArgumentException.
	/// </summary>
	global::EnvDTE.CodeElement global::EnvDTE.CodeElements.Item(global::System.Object @index) { if (index is string) { foreach (global::EnvDTE.CodeElement e in list) if (e.Name == (string)index) return e; return null; } return (global::EnvDTE.CodeElement)list[global::System.Convert.ToInt32(index) - 1]; }
	void global::EnvDTE.CodeElements.Reserved1(global::System.Object @Element) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.CodeElements.CreateUniqueID(global::System.String @Prefix, ref global::System.String @NewName) { throw new NotImplementedException(); }
	global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
}

public class SourceNamespace : global::EnvDTE.CodeElement, global::EnvDTE.CodeNamespace
{
	internal const string CSharp = "{B5E9BD34-6D3E-4B5D-925E-8A43B79820B4}";
	private readonly string name, fullName;
	private readonly FolderItem item;
	private readonly SourceElements collection;
	private readonly SourceElements members;
	private readonly SourcePoint start;
	private SourcePoint end;

	private SourceNamespace(string fullName, FolderItem item, SourceElements collection, SourcePoint start, SourcePoint end)
	{
		this.fullName = fullName; name = fullName.Substring(fullName.LastIndexOf('.') + 1); this.item = item; this.collection = collection; this.start = start; this.end = end;
		members = new SourceElements(this);
	}

	/// <summary>
	/// The namespace, type and member declarations of a C# file, nested as the file nests them, as the
	/// served C# parser (Roslyn) reads them. A dotted name (`namespace A.B`) is a namespace A holding
	/// B, and a nested declaration's name is qualified by its outer one's.
	/// </summary>
	internal static global::EnvDTE.CodeElements Scan(FolderItem item)
	{
		string text = global::System.IO.File.ReadAllText(item.Path);
		SourceElements top = new SourceElements(item);
		// ParseText's default options define no preprocessor symbols, so declarations inside #if
		// blocks for any symbol are inactive and not listed; the real model reads the file with
		// the project's own symbols.
		Add(item, text, global::Microsoft.CodeAnalysis.CSharp.CSharpSyntaxTree.ParseText(text).GetRoot(), top, "");
		return top;
	}

	private static void Add(FolderItem item, string text, global::Microsoft.CodeAnalysis.SyntaxNode node, SourceElements current, string outer)
	{
		foreach (global::Microsoft.CodeAnalysis.SyntaxNode child in node.ChildNodes())
		{
			global::Microsoft.CodeAnalysis.CSharp.Syntax.BaseNamespaceDeclarationSyntax n = child as global::Microsoft.CodeAnalysis.CSharp.Syntax.BaseNamespaceDeclarationSyntax;
			global::Microsoft.CodeAnalysis.CSharp.Syntax.BaseTypeDeclarationSyntax c = child as global::Microsoft.CodeAnalysis.CSharp.Syntax.BaseTypeDeclarationSyntax;
			if (n != null)
			{
				SourceElements inner = current;
				string qn = outer;
				foreach (string part in n.Name.ToString().Replace(" ", "").Split('.'))
				{
					qn += part;
					SourceNamespace ns = new SourceNamespace(qn, item, inner, Point(text, n.SpanStart), Point(text, n.Span.End));
					inner.List.Add(ns);
					inner = ns.members;
					qn += ".";
				}
				Add(item, text, n, inner, qn);
			}
			else if (c != null)
			{
				global::System.Collections.ArrayList usings = new global::System.Collections.ArrayList();
				foreach (global::Microsoft.CodeAnalysis.CSharp.Syntax.UsingDirectiveSyntax u in c.SyntaxTree.GetRoot().DescendantNodes().OfType<global::Microsoft.CodeAnalysis.CSharp.Syntax.UsingDirectiveSyntax>())
					if (u.Alias == null) usings.Add(u.Name.ToString() + ".");
				SourceClass cls = new SourceClass(outer + c.Identifier.Text, TypeKind(c), item, current, Point(text, c.SpanStart), Point(text, c.Span.End),
					c.BaseList == null ? null : c.BaseList.Types[0].Type.ToString(), (string[])usings.ToArray(typeof(string)));
				current.List.Add(cls);
				Add(item, text, c, cls.Members, outer + c.Identifier.Text + ".");
			}
			else if (child is global::Microsoft.CodeAnalysis.CSharp.Syntax.FieldDeclarationSyntax)
				foreach (global::Microsoft.CodeAnalysis.CSharp.Syntax.VariableDeclaratorSyntax v in ((global::Microsoft.CodeAnalysis.CSharp.Syntax.FieldDeclarationSyntax)child).Declaration.Variables)
					current.List.Add(new SourceVariable(outer + v.Identifier.Text, item, current, Point(text, child.SpanStart), Point(text, child.Span.End)));
			else if (child is global::Microsoft.CodeAnalysis.CSharp.Syntax.EnumMemberDeclarationSyntax)
				current.List.Add(new SourceVariable(outer + ((global::Microsoft.CodeAnalysis.CSharp.Syntax.EnumMemberDeclarationSyntax)child).Identifier.Text, item, current, Point(text, child.SpanStart), Point(text, child.Span.End)));
			else if (child is global::Microsoft.CodeAnalysis.CSharp.Syntax.BaseMethodDeclarationSyntax)
			{
				SourceFunction f = SourceFunction.Of((global::Microsoft.CodeAnalysis.CSharp.Syntax.BaseMethodDeclarationSyntax)child, outer, item, current, text);
				if (f != null) current.List.Add(f);
			}
			else if (child is global::Microsoft.CodeAnalysis.CSharp.Syntax.DelegateDeclarationSyntax)
				current.List.Add(new SourceDelegate((global::Microsoft.CodeAnalysis.CSharp.Syntax.DelegateDeclarationSyntax)child, outer, item, current, text));
			else if (child is global::Microsoft.CodeAnalysis.CSharp.Syntax.PropertyDeclarationSyntax)
				current.List.Add(new SourceProperty((global::Microsoft.CodeAnalysis.CSharp.Syntax.PropertyDeclarationSyntax)child, outer, item, current, text));
		}
	}

	private static global::EnvDTE.vsCMElement TypeKind(global::Microsoft.CodeAnalysis.CSharp.Syntax.BaseTypeDeclarationSyntax c)
	{
		if (c is global::Microsoft.CodeAnalysis.CSharp.Syntax.StructDeclarationSyntax) return global::EnvDTE.vsCMElement.vsCMElementStruct;
		if (c is global::Microsoft.CodeAnalysis.CSharp.Syntax.InterfaceDeclarationSyntax) return global::EnvDTE.vsCMElement.vsCMElementInterface;
		if (c is global::Microsoft.CodeAnalysis.CSharp.Syntax.EnumDeclarationSyntax) return global::EnvDTE.vsCMElement.vsCMElementEnum;
		return global::EnvDTE.vsCMElement.vsCMElementClass;
	}

	private void SetEnd(SourcePoint p) { end = p; }

	internal static void Merge(SourceElements into, SourceNamespace ns)
	{
		SourceNamespace merged = null;
		foreach (object m in into.List)
			if (m is SourceNamespace && ((SourceNamespace)m).fullName == ns.fullName) merged = (SourceNamespace)m;
		if (merged == null)
		{
			merged = new SourceNamespace(ns.fullName, ns.item, into, ns.start, ns.end);
			into.List.Add(merged);
		}
		foreach (object child in ns.members.List)
			if (child is SourceNamespace) Merge(merged.members, (SourceNamespace)child);
			else merged.members.List.Add(child);
	}

	private static SourceNamespace FindOpen(global::System.Collections.Stack open)
	{
		foreach (object[] o in open)
			if (o[0] != null)
			{
				global::System.Collections.ArrayList declared = (global::System.Collections.ArrayList)o[0];
				return (SourceNamespace)declared[declared.Count - 1];
			}
		return null;
	}

	internal static SourcePoint Point(string text, int offset)
	{
		int line = 1, column = 1;
		for (int i = 0; i < offset; i++)
			if (text[i] == '\n') { line++; column = 1; } else column++;
		return new SourcePoint(line, column, offset, text);
	}

	global::EnvDTE.DTE global::EnvDTE.CodeElement.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeElement.Collection { get { return collection; } }
	global::System.String global::EnvDTE.CodeElement.Name { get { return name; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeElement.FullName { get { return fullName; } }
	global::EnvDTE.ProjectItem global::EnvDTE.CodeElement.ProjectItem { get { return item; } }
	global::EnvDTE.vsCMElement global::EnvDTE.CodeElement.Kind { get { return global::EnvDTE.vsCMElement.vsCMElementNamespace; } }
	global::System.Boolean global::EnvDTE.CodeElement.IsCodeType { get { return false; } }
	global::EnvDTE.vsCMInfoLocation global::EnvDTE.CodeElement.InfoLocation { get { return global::EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeElement.Children { get { return members; } }
	global::System.String global::EnvDTE.CodeElement.Language { get { return CSharp; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.StartPoint { get { return start; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.EndPoint { get { return end; } }
	global::System.Object global::EnvDTE.CodeElement.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeElement.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::System.String global::EnvDTE.CodeElement.ExtenderCATID { get { throw new NotImplementedException(); } }
	/// <summary>
	/// The part asked for is ignored and the whole declaration's start is given; the real element
	/// gives the start of the part asked for, such as the body or the name.
	/// </summary>
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.GetStartPoint(global::EnvDTE.vsCMPart @Part) { return start; }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.GetEndPoint(global::EnvDTE.vsCMPart @Part) { return end; }
	global::EnvDTE.DTE global::EnvDTE.CodeNamespace.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeNamespace.Collection { get { return collection; } }
	global::System.String global::EnvDTE.CodeNamespace.Name { get { return name; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeNamespace.FullName { get { return fullName; } }
	global::EnvDTE.ProjectItem global::EnvDTE.CodeNamespace.ProjectItem { get { return item; } }
	global::EnvDTE.vsCMElement global::EnvDTE.CodeNamespace.Kind { get { return global::EnvDTE.vsCMElement.vsCMElementNamespace; } }
	global::System.Boolean global::EnvDTE.CodeNamespace.IsCodeType { get { return false; } }
	global::EnvDTE.vsCMInfoLocation global::EnvDTE.CodeNamespace.InfoLocation { get { return global::EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeNamespace.Children { get { return members; } }
	global::System.String global::EnvDTE.CodeNamespace.Language { get { return CSharp; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeNamespace.StartPoint { get { return start; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeNamespace.EndPoint { get { return end; } }
	global::System.Object global::EnvDTE.CodeNamespace.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeNamespace.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::System.String global::EnvDTE.CodeNamespace.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeNamespace.Parent { get { return ((global::EnvDTE.CodeElements)collection).Parent; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeNamespace.Members { get { return members; } }
	global::System.String global::EnvDTE.CodeNamespace.DocComment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeNamespace.Comment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeNamespace.GetStartPoint(global::EnvDTE.vsCMPart @Part) { return start; }
	global::EnvDTE.TextPoint global::EnvDTE.CodeNamespace.GetEndPoint(global::EnvDTE.vsCMPart @Part) { return end; }
	global::EnvDTE.CodeNamespace global::EnvDTE.CodeNamespace.AddNamespace(global::System.String @Name, global::System.Object @Position) { throw new NotImplementedException(); }
	global::EnvDTE.CodeClass global::EnvDTE.CodeNamespace.AddClass(global::System.String @Name, global::System.Object @Position, global::System.Object @Bases, global::System.Object @ImplementedInterfaces, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeInterface global::EnvDTE.CodeNamespace.AddInterface(global::System.String @Name, global::System.Object @Position, global::System.Object @Bases, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeStruct global::EnvDTE.CodeNamespace.AddStruct(global::System.String @Name, global::System.Object @Position, global::System.Object @Bases, global::System.Object @ImplementedInterfaces, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeEnum global::EnvDTE.CodeNamespace.AddEnum(global::System.String @Name, global::System.Object @Position, global::System.Object @Bases, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeDelegate global::EnvDTE.CodeNamespace.AddDelegate(global::System.String @Name, global::System.Object @Type, global::System.Object @Position, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	void global::EnvDTE.CodeNamespace.Remove(global::System.Object @Element) { throw new NotImplementedException(); }
}

/// <summary>
/// Structs, interfaces and enums are built as this class too, with only Kind telling them apart, so
/// they don't implement CodeStruct, CodeInterface or CodeEnum as the real model's elements do.
/// </summary>
public class SourceClass : global::EnvDTE.CodeElement, global::EnvDTE.CodeClass, global::EnvDTE.CodeType
{
	private readonly string name, fullName;
	private readonly FolderItem item;
	private readonly SourceElements collection;
	internal readonly SourceElements Members;
	private readonly SourcePoint start, end;

	private readonly global::EnvDTE.vsCMElement kind; // class, struct, interface or enum
	private readonly string baseName; // the first name of the base list, if any
	private readonly string[] usings; // the file's namespaces in use, each with its dot

	internal SourceClass(string fullName, global::EnvDTE.vsCMElement kind, FolderItem item, SourceElements collection, SourcePoint start, SourcePoint end, string baseName, string[] usings)
	{
		this.kind = kind;
		this.fullName = fullName; name = fullName.Substring(fullName.LastIndexOf('.') + 1); this.item = item; this.collection = collection; this.start = start; this.end = end;
		this.baseName = baseName; this.usings = usings;
		Members = new SourceElements(this);
	}

	// The base class: the class of the project that the base list's first name names, looked up
	// in the enclosing scopes and then in the namespaces in use; none if it names an interface or
	// a library class (the project holds no library classes).
	private global::EnvDTE.CodeElements Bases()
	{
		SourceElements bases = new SourceElements(this);
		// With no base list, or a base not found in the folder, the list is empty; for a class
		// with no base written, the real model gives System.Object.
		if (baseName == null) return bases;
		global::System.Collections.ArrayList scopes = new global::System.Collections.ArrayList();
		for (int dot = fullName.LastIndexOf('.'); dot > 0; dot = fullName.LastIndexOf('.', dot - 1))
			scopes.Add(fullName.Substring(0, dot + 1));
		scopes.Add("");
		scopes.AddRange(usings);
		foreach (string scope in scopes)
			foreach (FolderItem file in ((FolderProject)((global::EnvDTE.ProjectItem)item).ContainingProject).Items.List)
			{
				SourceClass found = Find(((global::EnvDTE.ProjectItem)file).FileCodeModel.CodeElements, scope + baseName);
				if (found != null) { bases.List.Add(found); return bases; }
			}
		return bases;
	}

	private static SourceClass Find(global::EnvDTE.CodeElements elements, string qualifiedName)
	{
		foreach (global::EnvDTE.CodeElement e in elements)
		{
			if (e is SourceClass && e.FullName == qualifiedName) return (SourceClass)e;
			SourceClass found = Find(e.Children, qualifiedName);
			if (found != null) return found;
		}
		return null;
	}

	global::EnvDTE.DTE global::EnvDTE.CodeElement.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeElement.Collection { get { return collection; } }
	global::System.String global::EnvDTE.CodeElement.Name { get { return name; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeElement.FullName { get { return fullName; } }
	global::EnvDTE.ProjectItem global::EnvDTE.CodeElement.ProjectItem { get { return item; } }
	global::EnvDTE.vsCMElement global::EnvDTE.CodeElement.Kind { get { return kind; } }
	global::System.Boolean global::EnvDTE.CodeElement.IsCodeType { get { return true; } }
	global::EnvDTE.vsCMInfoLocation global::EnvDTE.CodeElement.InfoLocation { get { return global::EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeElement.Children { get { return Members; } }
	global::System.String global::EnvDTE.CodeElement.Language { get { return SourceNamespace.CSharp; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.StartPoint { get { return start; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.EndPoint { get { return end; } }
	global::System.Object global::EnvDTE.CodeElement.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeElement.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeElement.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	/// <summary>
	/// As for namespaces, every part gives the span of the whole declaration.
	/// </summary>
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.GetStartPoint(global::EnvDTE.vsCMPart @Part) { return start; }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.GetEndPoint(global::EnvDTE.vsCMPart @Part) { return end; }

	global::EnvDTE.DTE global::EnvDTE.CodeClass.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeClass.Collection { get { return collection; } }
	global::System.String global::EnvDTE.CodeClass.Name { get { return name; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeClass.FullName { get { return fullName; } }
	global::EnvDTE.ProjectItem global::EnvDTE.CodeClass.ProjectItem { get { return item; } }
	global::EnvDTE.vsCMElement global::EnvDTE.CodeClass.Kind { get { return kind; } }
	global::System.Boolean global::EnvDTE.CodeClass.IsCodeType { get { return true; } }
	global::EnvDTE.vsCMInfoLocation global::EnvDTE.CodeClass.InfoLocation { get { return global::EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeClass.Children { get { return Members; } }
	global::System.String global::EnvDTE.CodeClass.Language { get { return SourceNamespace.CSharp; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeClass.StartPoint { get { return start; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeClass.EndPoint { get { return end; } }
	global::System.Object global::EnvDTE.CodeClass.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeClass.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeClass.Parent { get { return ((global::EnvDTE.CodeElements)collection).Parent; } }
	global::EnvDTE.CodeNamespace global::EnvDTE.CodeClass.Namespace { get { return ((global::EnvDTE.CodeElements)collection).Parent as global::EnvDTE.CodeNamespace; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeClass.Bases { get { return Bases(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeClass.Members { get { return Members; } }
	global::EnvDTE.vsCMAccess global::EnvDTE.CodeClass.Access { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeClass.Attributes { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeClass.DocComment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeClass.Comment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeClass.DerivedTypes { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeClass.ImplementedInterfaces { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.CodeClass.IsAbstract { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeClass.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::EnvDTE.TextPoint global::EnvDTE.CodeClass.GetStartPoint(global::EnvDTE.vsCMPart @Part) { return start; }
	global::EnvDTE.TextPoint global::EnvDTE.CodeClass.GetEndPoint(global::EnvDTE.vsCMPart @Part) { return end; }
	global::EnvDTE.CodeElement global::EnvDTE.CodeClass.AddBase(global::System.Object @Base, global::System.Object @Position) { throw new NotImplementedException(); }
	global::EnvDTE.CodeAttribute global::EnvDTE.CodeClass.AddAttribute(global::System.String @Name, global::System.String @Value, global::System.Object @Position) { throw new NotImplementedException(); }
	void global::EnvDTE.CodeClass.RemoveBase(global::System.Object @Element) { throw new NotImplementedException(); }
	void global::EnvDTE.CodeClass.RemoveMember(global::System.Object @Element) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.CodeClass.get_IsDerivedFrom(global::System.String @FullName) { throw new NotImplementedException(); }
	global::EnvDTE.CodeInterface global::EnvDTE.CodeClass.AddImplementedInterface(global::System.Object @Base, global::System.Object @Position) { throw new NotImplementedException(); }
	global::EnvDTE.CodeFunction global::EnvDTE.CodeClass.AddFunction(global::System.String @Name, global::EnvDTE.vsCMFunction @Kind, global::System.Object @Type, global::System.Object @Position, global::EnvDTE.vsCMAccess @Access, global::System.Object @Location) { throw new NotImplementedException(); }
	global::EnvDTE.CodeVariable global::EnvDTE.CodeClass.AddVariable(global::System.String @Name, global::System.Object @Type, global::System.Object @Position, global::EnvDTE.vsCMAccess @Access, global::System.Object @Location) { throw new NotImplementedException(); }
	global::EnvDTE.CodeProperty global::EnvDTE.CodeClass.AddProperty(global::System.String @GetterName, global::System.String @PutterName, global::System.Object @Type, global::System.Object @Position, global::EnvDTE.vsCMAccess @Access, global::System.Object @Location) { throw new NotImplementedException(); }
	global::EnvDTE.CodeClass global::EnvDTE.CodeClass.AddClass(global::System.String @Name, global::System.Object @Position, global::System.Object @Bases, global::System.Object @ImplementedInterfaces, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeStruct global::EnvDTE.CodeClass.AddStruct(global::System.String @Name, global::System.Object @Position, global::System.Object @Bases, global::System.Object @ImplementedInterfaces, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeEnum global::EnvDTE.CodeClass.AddEnum(global::System.String @Name, global::System.Object @Position, global::System.Object @Bases, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	global::EnvDTE.CodeDelegate global::EnvDTE.CodeClass.AddDelegate(global::System.String @Name, global::System.Object @Type, global::System.Object @Position, global::EnvDTE.vsCMAccess @Access) { throw new NotImplementedException(); }
	void global::EnvDTE.CodeClass.RemoveInterface(global::System.Object @Element) { throw new NotImplementedException(); }
	global::EnvDTE.DTE global::EnvDTE.CodeType.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeType.Collection { get { return collection; } }
	global::System.String global::EnvDTE.CodeType.Name { get { return name; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeType.FullName { get { return fullName; } }
	global::EnvDTE.ProjectItem global::EnvDTE.CodeType.ProjectItem { get { return item; } }
	global::EnvDTE.vsCMElement global::EnvDTE.CodeType.Kind { get { return kind; } }
	global::System.Boolean global::EnvDTE.CodeType.IsCodeType { get { return true; } }
	global::EnvDTE.vsCMInfoLocation global::EnvDTE.CodeType.InfoLocation { get { return global::EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeType.Children { get { return Members; } }
	global::System.String global::EnvDTE.CodeType.Language { get { return SourceNamespace.CSharp; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeType.StartPoint { get { return start; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeType.EndPoint { get { return end; } }
	global::System.Object global::EnvDTE.CodeType.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeType.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeType.Parent { get { return ((global::EnvDTE.CodeElements)collection).Parent; } }
	global::EnvDTE.CodeNamespace global::EnvDTE.CodeType.Namespace { get { return ((global::EnvDTE.CodeElements)collection).Parent as global::EnvDTE.CodeNamespace; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeType.Bases { get { return Bases(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeType.Members { get { return Members; } }
	global::EnvDTE.vsCMAccess global::EnvDTE.CodeType.Access { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeType.Attributes { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeType.DocComment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeType.Comment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeType.DerivedTypes { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeType.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::EnvDTE.TextPoint global::EnvDTE.CodeType.GetStartPoint(global::EnvDTE.vsCMPart @Part) { return start; }
	global::EnvDTE.TextPoint global::EnvDTE.CodeType.GetEndPoint(global::EnvDTE.vsCMPart @Part) { return end; }
	global::EnvDTE.CodeElement global::EnvDTE.CodeType.AddBase(global::System.Object @Base, global::System.Object @Position) { throw new NotImplementedException(); }
	global::EnvDTE.CodeAttribute global::EnvDTE.CodeType.AddAttribute(global::System.String @Name, global::System.String @Value, global::System.Object @Position) { throw new NotImplementedException(); }
	void global::EnvDTE.CodeType.RemoveBase(global::System.Object @Element) { throw new NotImplementedException(); }
	void global::EnvDTE.CodeType.RemoveMember(global::System.Object @Element) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.CodeType.get_IsDerivedFrom(global::System.String @FullName) { throw new NotImplementedException(); }
}

public class SourceVariable : global::EnvDTE.CodeElement, global::EnvDTE.CodeVariable
{
	private readonly string name, fullName;
	private readonly FolderItem item;
	private readonly SourceElements collection;
	private readonly SourcePoint start, end;

	internal SourceVariable(string fullName, FolderItem item, SourceElements collection, SourcePoint start, SourcePoint end)
	{
		this.fullName = fullName; name = fullName.Substring(fullName.LastIndexOf('.') + 1); this.item = item; this.collection = collection; this.start = start; this.end = end;
	}

	global::EnvDTE.DTE global::EnvDTE.CodeElement.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeElement.Collection { get { return collection; } }
	global::System.String global::EnvDTE.CodeElement.Name { get { return name; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeElement.FullName { get { return fullName; } }
	global::EnvDTE.ProjectItem global::EnvDTE.CodeElement.ProjectItem { get { return item; } }
	global::EnvDTE.vsCMElement global::EnvDTE.CodeElement.Kind { get { return global::EnvDTE.vsCMElement.vsCMElementVariable; } }
	global::System.Boolean global::EnvDTE.CodeElement.IsCodeType { get { return false; } }
	global::EnvDTE.vsCMInfoLocation global::EnvDTE.CodeElement.InfoLocation { get { return global::EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeElement.Children { get { return new SourceElements(this); } }
	global::System.String global::EnvDTE.CodeElement.Language { get { return SourceNamespace.CSharp; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.StartPoint { get { return start; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.EndPoint { get { return end; } }
	global::System.Object global::EnvDTE.CodeElement.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeElement.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeElement.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.GetStartPoint(global::EnvDTE.vsCMPart @Part) { return start; }
	global::EnvDTE.TextPoint global::EnvDTE.CodeElement.GetEndPoint(global::EnvDTE.vsCMPart @Part) { return end; }

	global::EnvDTE.DTE global::EnvDTE.CodeVariable.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeVariable.Collection { get { return collection; } }
	global::System.String global::EnvDTE.CodeVariable.Name { get { return name; } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeVariable.FullName { get { return fullName; } }
	global::EnvDTE.ProjectItem global::EnvDTE.CodeVariable.ProjectItem { get { return item; } }
	global::EnvDTE.vsCMElement global::EnvDTE.CodeVariable.Kind { get { return global::EnvDTE.vsCMElement.vsCMElementVariable; } }
	global::System.Boolean global::EnvDTE.CodeVariable.IsCodeType { get { return false; } }
	global::EnvDTE.vsCMInfoLocation global::EnvDTE.CodeVariable.InfoLocation { get { return global::EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject; } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeVariable.Children { get { return new SourceElements(this); } }
	global::System.String global::EnvDTE.CodeVariable.Language { get { return SourceNamespace.CSharp; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeVariable.StartPoint { get { return start; } }
	global::EnvDTE.TextPoint global::EnvDTE.CodeVariable.EndPoint { get { return end; } }
	global::System.Object global::EnvDTE.CodeVariable.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeVariable.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeVariable.Parent { get { return ((global::EnvDTE.CodeElements)collection).Parent; } }
	global::System.Object global::EnvDTE.CodeVariable.InitExpression { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeTypeRef global::EnvDTE.CodeVariable.Type { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.vsCMAccess global::EnvDTE.CodeVariable.Access { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.CodeVariable.IsConstant { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElements global::EnvDTE.CodeVariable.Attributes { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeVariable.DocComment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.CodeVariable.Comment { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.CodeVariable.IsShared { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.CodeVariable.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::EnvDTE.TextPoint global::EnvDTE.CodeVariable.GetStartPoint(global::EnvDTE.vsCMPart @Part) { return start; }
	global::EnvDTE.TextPoint global::EnvDTE.CodeVariable.GetEndPoint(global::EnvDTE.vsCMPart @Part) { return end; }
	global::System.String global::EnvDTE.CodeVariable.get_Prototype(global::System.Int32 @Flags) { throw new NotImplementedException(); }
	global::EnvDTE.CodeAttribute global::EnvDTE.CodeVariable.AddAttribute(global::System.String @Name, global::System.String @Value, global::System.Object @Position) { throw new NotImplementedException(); }
}

// An opened source file's document, as the automation model's file (ClsFile) reads its text: the
// file's text between its start and end points.
public class FolderDocument : global::EnvDTE.Document, global::EnvDTE.TextDocument
{
	private readonly string path;
	private readonly string text;
	/// <summary>
	/// The text is read once here and kept, so later changes on disk don't show; the real document
	/// holds the editor's current text.
	/// </summary>
	internal FolderDocument(string path) { this.path = path; this.text = global::System.IO.File.ReadAllText(path); }

	global::EnvDTE.DTE global::EnvDTE.Document.DTE { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Document.Kind { get { throw new NotImplementedException(); } }
	global::EnvDTE.Documents global::EnvDTE.Document.Collection { get { throw new NotImplementedException(); } }
	global::EnvDTE.Window global::EnvDTE.Document.ActiveWindow { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Document.FullName { get { return path; } }
	global::System.String global::EnvDTE.Document.Name { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Document.Path { get { return path; } }
	global::System.Boolean global::EnvDTE.Document.ReadOnly { get { return false; } set { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.Document.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.Windows global::EnvDTE.Document.Windows { get { throw new NotImplementedException(); } }
	global::EnvDTE.ProjectItem global::EnvDTE.Document.ProjectItem { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.Document.Selection { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.Document.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Document.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::System.Int32 global::EnvDTE.Document.IndentSize { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Document.Language { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.Int32 global::EnvDTE.Document.TabSize { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Document.Type { get { throw new NotImplementedException(); } }
	void global::EnvDTE.Document.Activate() { throw new NotImplementedException(); }
	void global::EnvDTE.Document.Close(global::EnvDTE.vsSaveChanges @Save) { throw new NotImplementedException(); }
	global::EnvDTE.Window global::EnvDTE.Document.NewWindow() { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.Document.Redo() { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.Document.Undo() { throw new NotImplementedException(); }
	global::EnvDTE.vsSaveStatus global::EnvDTE.Document.Save(global::System.String @FileName) { throw new NotImplementedException(); }
	/// <summary>
	/// Any model kind gives this document; the real Document.Object gives the object of the kind
	/// asked for, such as the text document for "TextDocument".
	/// </summary>
	global::System.Object global::EnvDTE.Document.Object(global::System.String @ModelKind) { return this; }
	void global::EnvDTE.Document.PrintOut() { throw new NotImplementedException(); }
	void global::EnvDTE.Document.ClearBookmarks() { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.Document.MarkText(global::System.String @Pattern, global::System.Int32 @Flags) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.Document.ReplaceText(global::System.String @FindText, global::System.String @ReplaceText, global::System.Int32 @Flags) { throw new NotImplementedException(); }
	global::System.Object global::EnvDTE.Document.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::EnvDTE.DTE global::EnvDTE.TextDocument.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.Document global::EnvDTE.TextDocument.Parent { get { return this; } }
	global::EnvDTE.TextSelection global::EnvDTE.TextDocument.Selection { get { throw new NotImplementedException(); } }
	global::EnvDTE.TextPoint global::EnvDTE.TextDocument.StartPoint { get { return new SourcePoint(1, 1, 0, text); } }
	global::EnvDTE.TextPoint global::EnvDTE.TextDocument.EndPoint { get { int lastLine = text.LastIndexOf('\n') + 1; return new SourcePoint(text.Split('\n').Length, text.Length - lastLine + 1, text.Length, text); } }
	global::System.String global::EnvDTE.TextDocument.Language { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.TextDocument.Type { get { throw new NotImplementedException(); } }
	global::System.Int32 global::EnvDTE.TextDocument.IndentSize { get { throw new NotImplementedException(); } }
	global::System.Int32 global::EnvDTE.TextDocument.TabSize { get { throw new NotImplementedException(); } }
	void global::EnvDTE.TextDocument.ClearBookmarks() { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.TextDocument.MarkText(global::System.String @Pattern, global::System.Int32 @vsFindOptionsValue) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.TextDocument.ReplacePattern(global::System.String @Pattern, global::System.String @Replace, global::System.Int32 @vsFindOptionsValue, ref global::EnvDTE.TextRanges @Tags) { throw new NotImplementedException(); }
	global::EnvDTE.EditPoint global::EnvDTE.TextDocument.CreateEditPoint(global::EnvDTE.TextPoint @TextPoint) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.TextDocument.ReplaceText(global::System.String @FindText, global::System.String @ReplaceText, global::System.Int32 @vsFindOptionsValue) { throw new NotImplementedException(); }
	void global::EnvDTE.TextDocument.PrintOut() { throw new NotImplementedException(); }
}

// The project's active configuration and its properties, as the automation model's project
// (ClsProject) reads its defined symbols: a folder's project has one configuration that defines
// none.
public class FolderConfiguration : global::EnvDTE.ConfigurationManager, global::EnvDTE.Configuration, global::EnvDTE.Properties
{
	global::EnvDTE.DTE global::EnvDTE.ConfigurationManager.DTE { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.ConfigurationManager.Parent { get { throw new NotImplementedException(); } }
	global::System.Int32 global::EnvDTE.ConfigurationManager.Count { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.ConfigurationManager.ConfigurationRowNames { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.ConfigurationManager.PlatformNames { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.ConfigurationManager.SupportedPlatforms { get { throw new NotImplementedException(); } }
	global::EnvDTE.Configuration global::EnvDTE.ConfigurationManager.ActiveConfiguration { get { return this; } }
	global::System.Collections.IEnumerator global::EnvDTE.ConfigurationManager.GetEnumerator() { throw new NotImplementedException(); }
	global::EnvDTE.Configuration global::EnvDTE.ConfigurationManager.Item(global::System.Object @index, global::System.String @Platform) { throw new NotImplementedException(); }
	global::EnvDTE.Configurations global::EnvDTE.ConfigurationManager.ConfigurationRow(global::System.String @Name) { throw new NotImplementedException(); }
	global::EnvDTE.Configurations global::EnvDTE.ConfigurationManager.AddConfigurationRow(global::System.String @NewName, global::System.String @ExistingName, global::System.Boolean @Propagate) { throw new NotImplementedException(); }
	void global::EnvDTE.ConfigurationManager.DeleteConfigurationRow(global::System.String @Name) { throw new NotImplementedException(); }
	global::EnvDTE.Configurations global::EnvDTE.ConfigurationManager.Platform(global::System.String @Name) { throw new NotImplementedException(); }
	global::EnvDTE.Configurations global::EnvDTE.ConfigurationManager.AddPlatform(global::System.String @NewName, global::System.String @ExistingName, global::System.Boolean @Propagate) { throw new NotImplementedException(); }
	void global::EnvDTE.ConfigurationManager.DeletePlatform(global::System.String @Name) { throw new NotImplementedException(); }
	global::EnvDTE.DTE global::EnvDTE.Configuration.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.ConfigurationManager global::EnvDTE.Configuration.Collection { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Configuration.ConfigurationName { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Configuration.PlatformName { get { throw new NotImplementedException(); } }
	global::EnvDTE.vsConfigurationType global::EnvDTE.Configuration.Type { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.Configuration.Owner { get { throw new NotImplementedException(); } }
	global::EnvDTE.Properties global::EnvDTE.Configuration.Properties { get { return this; } }
	global::System.Boolean global::EnvDTE.Configuration.IsBuildable { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.Configuration.IsRunable { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.Configuration.IsDeployable { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.Configuration.Object { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.Configuration.ExtenderNames { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Configuration.ExtenderCATID { get { throw new NotImplementedException(); } }
	global::EnvDTE.OutputGroups global::EnvDTE.Configuration.OutputGroups { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.Configuration.get_Extender(global::System.String @ExtenderName) { throw new NotImplementedException(); }
	global::System.Object global::EnvDTE.Properties.Application { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.Properties.Parent { get { throw new NotImplementedException(); } }
	global::System.Int32 global::EnvDTE.Properties.Count { get { throw new NotImplementedException(); } }
	global::EnvDTE.DTE global::EnvDTE.Properties.DTE { get { throw new NotImplementedException(); } }
	/// <summary>
	/// Any name, known or not, yields a property whose Value is ""; the real collection throws
	/// ArgumentException for a name it lacks and gives each property its own value.
	/// </summary>
	global::EnvDTE.Property global::EnvDTE.Properties.Item(global::System.Object @index) { return new FolderProperty(index == null ? null : index.ToString(), this); }
	global::System.Collections.IEnumerator global::EnvDTE.Properties.GetEnumerator() { throw new NotImplementedException(); }
	global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { throw new NotImplementedException(); }
}

public class FolderProperty : global::EnvDTE.Property
{
	private readonly string name;
	private readonly global::EnvDTE.Properties parent;
	private readonly object value = "";
	internal FolderProperty(string name, global::EnvDTE.Properties parent) { this.name = name; this.parent = parent; }
	void global::EnvDTE.Property.let_Value(global::System.Object @lppvReturn) { throw new NotImplementedException(); }

	global::System.Object global::EnvDTE.Property.Value { get { return value; } set { throw new NotImplementedException(); } }
	global::System.Int16 global::EnvDTE.Property.NumIndices { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.Property.Application { get { throw new NotImplementedException(); } }
	global::EnvDTE.Properties global::EnvDTE.Property.Parent { get { throw new NotImplementedException(); } }
	global::System.String global::EnvDTE.Property.Name { get { return name; } }
	global::EnvDTE.Properties global::EnvDTE.Property.Collection { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.Property.Object { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
	global::EnvDTE.DTE global::EnvDTE.Property.DTE { get { throw new NotImplementedException(); } }
	global::System.Object global::EnvDTE.Property.get_IndexedValue(global::System.Object @Index1, global::System.Object @Index2, global::System.Object @Index3, global::System.Object @Index4) { throw new NotImplementedException(); }
	void global::EnvDTE.Property.set_IndexedValue(global::System.Object @Index1, global::System.Object @Index2, global::System.Object @Index3, global::System.Object @Index4, global::System.Object @Val) { throw new NotImplementedException(); }
}

public class SourcePoint : global::EnvDTE.EditPoint
{
	private readonly int line, column, offset;
	private readonly string text; // the file's text
	internal SourcePoint(int line, int column, int offset, string text) { this.line = line; this.column = column; this.offset = offset; this.text = text; }

	// the text from here to a point, or of a count of characters
	private string Text(object pointOrCount)
	{
		int to = pointOrCount is SourcePoint ? ((SourcePoint)pointOrCount).offset : offset + global::System.Convert.ToInt32(pointOrCount);
		return to < offset ? text.Substring(to, offset - to) : text.Substring(offset, to - offset);
	}

	global::EnvDTE.DTE global::EnvDTE.TextPoint.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.TextDocument global::EnvDTE.TextPoint.Parent { get { throw new NotImplementedException(); } }
	global::System.Int32 global::EnvDTE.TextPoint.Line { get { return line; } }
	global::System.Int32 global::EnvDTE.TextPoint.LineCharOffset { get { return column; } }
	global::System.Int32 global::EnvDTE.TextPoint.AbsoluteCharOffset { get { return offset + 1; } }
	global::System.Int32 global::EnvDTE.TextPoint.DisplayColumn { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.TextPoint.AtEndOfDocument { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.TextPoint.AtStartOfDocument { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.TextPoint.AtEndOfLine { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.TextPoint.AtStartOfLine { get { throw new NotImplementedException(); } }
	global::System.Int32 global::EnvDTE.TextPoint.LineLength { get { throw new NotImplementedException(); } }
	global::EnvDTE.CodeElement global::EnvDTE.TextPoint.get_CodeElement(global::EnvDTE.vsCMElement @Scope) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.TextPoint.EqualTo(global::EnvDTE.TextPoint @Point) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.TextPoint.LessThan(global::EnvDTE.TextPoint @Point) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.TextPoint.GreaterThan(global::EnvDTE.TextPoint @Point) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.TextPoint.TryToShow(global::EnvDTE.vsPaneShowHow @How, global::System.Object @PointOrCount) { throw new NotImplementedException(); }
	global::EnvDTE.EditPoint global::EnvDTE.TextPoint.CreateEditPoint() { return new SourcePoint(line, column, offset, text); }

	global::EnvDTE.DTE global::EnvDTE.EditPoint.DTE { get { throw new NotImplementedException(); } }
	global::EnvDTE.TextDocument global::EnvDTE.EditPoint.Parent { get { throw new NotImplementedException(); } }
	global::System.Int32 global::EnvDTE.EditPoint.Line { get { return line; } }
	global::System.Int32 global::EnvDTE.EditPoint.LineCharOffset { get { return column; } }
	global::System.Int32 global::EnvDTE.EditPoint.AbsoluteCharOffset { get { return offset + 1; } }
	global::System.Int32 global::EnvDTE.EditPoint.DisplayColumn { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.EditPoint.AtEndOfDocument { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.EditPoint.AtStartOfDocument { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.EditPoint.AtEndOfLine { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.EditPoint.AtStartOfLine { get { throw new NotImplementedException(); } }
	global::System.Int32 global::EnvDTE.EditPoint.LineLength { get { throw new NotImplementedException(); } }
	global::System.Boolean global::EnvDTE.EditPoint.EqualTo(global::EnvDTE.TextPoint @Point) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.EditPoint.LessThan(global::EnvDTE.TextPoint @Point) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.EditPoint.GreaterThan(global::EnvDTE.TextPoint @Point) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.EditPoint.TryToShow(global::EnvDTE.vsPaneShowHow @How, global::System.Object @PointOrCount) { throw new NotImplementedException(); }
	global::EnvDTE.CodeElement global::EnvDTE.EditPoint.get_CodeElement(global::EnvDTE.vsCMElement @Scope) { throw new NotImplementedException(); }
	global::EnvDTE.EditPoint global::EnvDTE.EditPoint.CreateEditPoint() { return new SourcePoint(line, column, offset, text); }
	void global::EnvDTE.EditPoint.CharLeft(global::System.Int32 @Count) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.CharRight(global::System.Int32 @Count) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.EndOfLine() { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.StartOfLine() { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.EndOfDocument() { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.StartOfDocument() { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.WordLeft(global::System.Int32 @Count) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.WordRight(global::System.Int32 @Count) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.LineUp(global::System.Int32 @Count) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.LineDown(global::System.Int32 @Count) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.MoveToPoint(global::EnvDTE.TextPoint @Point) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.MoveToLineAndOffset(global::System.Int32 @Line, global::System.Int32 @Offset) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.MoveToAbsoluteOffset(global::System.Int32 @Offset) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.SetBookmark() { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.ClearBookmark() { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.EditPoint.NextBookmark() { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.EditPoint.PreviousBookmark() { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.PadToColumn(global::System.Int32 @Column) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.Insert(global::System.String @Text) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.InsertFromFile(global::System.String @File) { throw new NotImplementedException(); }
	global::System.String global::EnvDTE.EditPoint.GetText(global::System.Object @PointOrCount) { return Text(@PointOrCount); }
	global::System.String global::EnvDTE.EditPoint.GetLines(global::System.Int32 @Start, global::System.Int32 @ExclusiveEnd) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.Copy(global::System.Object @PointOrCount, global::System.Boolean @Append) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.Cut(global::System.Object @PointOrCount, global::System.Boolean @Append) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.Delete(global::System.Object @PointOrCount) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.Paste() { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.EditPoint.ReadOnly(global::System.Object @PointOrCount) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.EditPoint.FindPattern(global::System.String @Pattern, global::System.Int32 @vsFindOptionsValue, ref global::EnvDTE.EditPoint @EndPoint, ref global::EnvDTE.TextRanges @Tags) { throw new NotImplementedException(); }
	global::System.Boolean global::EnvDTE.EditPoint.ReplacePattern(global::EnvDTE.TextPoint @Point, global::System.String @Pattern, global::System.String @Replace, global::System.Int32 @vsFindOptionsValue, ref global::EnvDTE.TextRanges @Tags) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.Indent(global::EnvDTE.TextPoint @Point, global::System.Int32 @Count) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.Unindent(global::EnvDTE.TextPoint @Point, global::System.Int32 @Count) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.SmartFormat(global::EnvDTE.TextPoint @Point) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.OutlineSection(global::System.Object @PointOrCount) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.ReplaceText(global::System.Object @PointOrCount, global::System.String @Text, global::System.Int32 @Flags) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.ChangeCase(global::System.Object @PointOrCount, global::EnvDTE.vsCaseOptions @How) { throw new NotImplementedException(); }
	void global::EnvDTE.EditPoint.DeleteWhitespace(global::EnvDTE.vsWhitespaceOptions @Direction) { throw new NotImplementedException(); }
}

}
