namespace Elrevia.CSharp
{
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Studio.Languages;
	using Elrevia.Studio.Refactoring;
	using System;
	using System.Collections;
	using System.Text;
	using System.IO;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Threading;

	using Elrevia.CSharp.SCI;

	internal class CSharpProject : IProject
	{
		//*************************************************************
		// values that stay valid as long as the project is open
		//*************************************************************
		// use by version control
		private bool modified = false;
		private int serialNumber = 0;

		// a set of defines for the C# preprocessor
		private ArrayList defines;
		private string definesList;

		private Thread creationThread;

		// IOTAProject object
		private string name;    // user created project
		private IOTAProject project;

		// sci objects
		private SourceProject sciProject;
		static private CSharpStructureContext structure;
		private SourceLocation insiteLocation;

		// the object hash provides a way to turningarbitrary object
		// into int and back.
		private int objectNumber = 14609902;

		// the reason for lockMapper is to stop an int from being
		// reused causing an invalid value
		private int lockMapperCounter = 0;
		internal static StructureImages structureImages;    // for structure view
		private int ident; // used to determine IProject objects are the same project

		// use to get at assemblies
		private IOTAVirtualFileService host;

		// interface to query service on file and assembly lists
		// using VS project system
		private ITypeResolutionService typeResService;

		//*************************************************************
		// Values related to symbol lookup which can be changed dynamically
		//*************************************************************
		// status:
		bool validSymbols;      // has Insitue been updated since the last import resolution
		bool validImport;       // false if imports must be recalculated

		// symbol table related
		private Hashtable assemblies;           // Imports
		private Hashtable files;                // compilation units
		private Hashtable references;           // AST nodes that have been resolved
		private Hashtable objectHash;
		private Scope @global;                  // scope for global types
		private Scope imports;                  // top level scope for compilation
		private Hashtable importedAssemblies;   // table of assemblies already imported
		private string importsIdent;            // string use to find the imports in CSharpImportManager
		private string[] fileNames;             // array of files
		private Hashtable compilationUnits;
		private Sources.SourceState sourcesState;

		// refactory manager
		private CSharpProjectRefactoringManager refactoringManager = null;

		/// <summary>
		/// This chains to the name constructor with a null name, so an open project takes its name
		/// from project.FileName. It then hooks host events that must be unhooked in OnClosed.
		/// </summary>
		internal CSharpProject(IOTAProject project) : this((string)null)
		{
			this.project = project;
			project.Modified += new EventHandler(OnModified);
			project.Closed += new EventHandler(OnClosed);

			IOTAAssemblyUnloadedService service;
			service = ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService)) as IOTAAssemblyUnloadedService;
			if (service != null)
			{
				service.AssemblyUnloaded += new AssemblyUnloadedEventHandler(OnAssemblyUnloaded);
			}
			// project is dereferenced above before this null check, so the check only decides
			// whether a refactoring manager is created.
			if (project != null)
			{
				refactoringManager = new CSharpProjectRefactoringManager(this);
			}
		}

		// These next two fields are used to track the project that spans across files
		static private int nextIdent = 1;
		static private int currentProject = 0;

		internal CSharpProject(string name)
		{
			this.name = name;
			host = ElreviaIDE.GetService(typeof(IOTAVirtualFileService)) as IOTAVirtualFileService;
			creationThread = Thread.CurrentThread;
			// The ident is unique for this IDE session. It is what currentProject compares against
			// to decide whether the shared statics already belong to this project.
			ident = nextIdent++;
			// File and assembly paths are keyed case-insensitively, so the same path with
			// different casing is one entry.
			files = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
			assemblies = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
			defines = new ArrayList();
			compilationUnits = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
			importedAssemblies = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
			modified = true;
			objectHash = new Hashtable();
			messagesState = new ArrayList();
			// A fileIndex of -1 means no insight point. EnsureValidFile then tokenises with
			// location 0,0.
			insiteLocation.fileIndex = -1;

			this.globals = new Global();
			// This project's Global is registered in GlobalList so that MakeCurrent can switch to
			// it later.
			GlobalList.Add(this.globals);
		}

		// select the Xml file name given the assembly name
		public string XmlFileNameFromAssemblyName(string assemblyUrl)
		{
			string xmlPath;
			// The XML docs are looked up in three places, in order: a subfolder named by the full
			// UI culture (for example "de-DE"), then one named by the two-letter language, then
			// beside the assembly. Null means none exists.
			xmlPath = Path.GetDirectoryName(assemblyUrl) + CSharpProject.longLocaleName + Path.GetFileNameWithoutExtension(assemblyUrl) + ".xml";
			if (!File.Exists(xmlPath))
			{
				xmlPath = Path.GetDirectoryName(assemblyUrl) + CSharpProject.shortLocaleName + Path.GetFileNameWithoutExtension(assemblyUrl) + ".xml";
				if (!File.Exists(xmlPath))
					xmlPath = Path.ChangeExtension(assemblyUrl, ".xml");
			}
			if (File.Exists(xmlPath))
				return xmlPath;
			return null;
		}

		public string GetDocInfoFromId(string idString)
		{
			if (project != null)
			{
				IOTADotNetProject dnProject;
				dnProject = (IOTADotNetProject)project.GetService(typeof(IOTADotNetProject));
				if (dnProject != null)
				{
					DocumentationManager docManager;
					docManager = (DocumentationManager)ElreviaIDE.GetService(typeof(DocumentationManager));
					IOTAReferences references;
					references = dnProject.References;
					for (int i = 0; i < references.Count; i++)
					{
						IOTAReference reference = references[i];
						string xmlPath = this.XmlFileNameFromAssemblyName(reference.Path);
						if (xmlPath != null)
						{
							// References are searched in project order, and the first XML file
							// that documents the id wins.
							string docInfo = docManager.GetDocumentation(xmlPath, idString);
							if (docInfo != null)
							{
								return docManager.TransformXMLToHTML(docInfo);
							}
						}
					}
				}
			}
			return null;
		}

		public string GetDocInfoFromSymbol(Symbol currentSymbol)
		{

			// For a ThisType symbol, the documentation comes from the target type's symbol.
			if (currentSymbol.type is ThisType)
			{
				ThisType thisType = (ThisType)currentSymbol.type;
				currentSymbol = thisType.targetType.symbol;
			}

			string docInfo = null;
			DocumentationManager docManager;
			docManager = (DocumentationManager)ElreviaIDE.GetService(typeof(DocumentationManager));
			string idString = currentSymbol.DocumentationIDString;

			EnsureTypeRes();
			if (currentSymbol.importedFrom != null && currentSymbol.importedFrom.GetName(false) != null && typeResService != null)
			{
				AssemblyName name = currentSymbol.importedFrom.GetName(false);
				string assemblyUrl = typeResService.GetPathOfAssembly(name);
				string xmlPath = this.XmlFileNameFromAssemblyName(assemblyUrl);
				if (xmlPath != null)
				{
					docInfo = docManager.GetDocumentation(xmlPath, idString);
				}
			}

			// When no assembly XML is found, a member element is built from the declaring source
			// location and the symbol's default doc, so the result is never null from here on.
			if (docInfo == null)
			{
				docInfo = "<member name=\"" + idString + "\">" +
					this.GetSourceLineXmlDoc(currentSymbol) +
					currentSymbol.GetDefaultXmlDoc() +
					"</member>";
			}

			if (docInfo != null)
			{
				return docManager.TransformXMLToHTML(docInfo);
			}

			return null;
		}

		private string GetSourceLineXmlDoc(Symbol symbol)
		{
			// Symbols with no source offset (startLoc 0 or less) get no source element. Any
			// failure while mapping the offset also yields null rather than failing the whole
			// lookup.
			if (symbol.startLoc > 0)
			{
				try
				{
					// The project must be current, because offsets are resolved against the shared
					// Sources state.
					this.MakeCurrent();
					Location location = Sources.OffsetToLocation(symbol.startLoc);
					int line = location.line;
					int column = location.column;
					string fullName = location.name;
					return string.Format("<source declaredInShort=\"{0}\" declaredIn=\"{1}\" declaredOn=\"{2},{3}\"/>", Path.GetFileName(fullName), fullName, line, column);
				}
				catch (Exception)
				{
				}
			}
			return null;
		}

		private void OnAssemblyUnloaded(object sender, AssemblyUnloadedEventArgs args)
		{
			lock(CSharpLanguage.barrier)
			{
				// Imports are dropped only when this project had actually imported the unloaded
				// assembly.
				if (importedAssemblies[args.Assembly] != null)
				{
					InvalidateImports();
				}
			}
		}

		private void OnClosed(object sender, EventArgs args)
		{
			IRefactoringUserInterface userInterface = (IRefactoringUserInterface)ElreviaIDE.GetService(typeof(IRefactoringUserInterface));
			if (userInterface != null)
			{
				// The refactoring and find-reference views are cleared before the project
				// detaches, since their results may point into this project.
				userInterface.ClearChildren(null);
			}
			IFindReferenceUserInterface ui2 = (IFindReferenceUserInterface)ElreviaIDE.GetService(typeof(IFindReferenceUserInterface));
			if (ui2 != null)
			{
				ui2.ClearChildren(null);
			}
			lock(CSharpLanguage.barrier)
			{
				// Handlers are removed under the barrier, so no Modified event can interleave with
				// Close.
				project.Modified -= new EventHandler(OnModified);
				project.Closed -= new EventHandler(OnClosed);

				IOTAAssemblyUnloadedService service;
				service = ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService)) as IOTAAssemblyUnloadedService;
				if (service != null)
				{
					service.AssemblyUnloaded -= new AssemblyUnloadedEventHandler(OnAssemblyUnloaded);
				}

				Close();
			}
		}

		internal void SetInsitePoint(SourceLocation location)
		{
			insiteLocation = location;
			// Only the file that holds the insight point is reparsed, so the parser can be given
			// that location. An out-of-range index only records the point.
			if (location.fileIndex >= 0 && location.fileIndex < Files.Length)
			{
				InvalidateFile(Files[location.fileIndex]);
			}
		}

		internal void ClearInsitePoint()
		{
			insiteLocation.fileIndex = -1;
		}

		private void OnModified(object sender, EventArgs args)
		{
			lock(CSharpLanguage.barrier)
			{
				modified = true;
				// Versions are incremented under the barrier so that readers of SerialNumber see a
				// consistent value.
				serialNumber++;
			}
		}

		// this scope is used to just construct and resolve global
		// type expressions
		internal Global GlobalScope
		{
			get { return this.globals; }
		}
		private Global globals;

		// UpdateProject
		//
		// See if any file are newer than the date of the last update.
		// If any are new, close any files that are no longer in the
		// project and add new files to the compilation
		private void UpdateProject()
		{
			MakeCurrent();
			// This runs only after the host reported a change. The flag is cleared first, so
			// changes that arrive during the scan are picked up on the next call.
			if (modified && project != null)
			{
				modified = false;
				bool refreshFiles = false;
				bool refreshImports = false;

				// Mark all files and assemblies as absent
				string[] filenames;
				// The keys are copied to an array first, because assigning into a Hashtable while
				// enumerating its Keys would invalidate the enumerator.
				filenames = new string[files.Count];
				files.Keys.CopyTo(filenames, 0);
				// Every known entry is marked false, then the entries still in the project are
				// marked true. Whatever remains false afterwards was removed from the project.
				foreach (string filename in filenames)
				{
					files[filename] = false;
				}
				filenames = new string[assemblies.Count];
				assemblies.Keys.CopyTo(filenames, 0);
				foreach (string assemblyName in filenames)
				{
					assemblies[assemblyName] = false;
				}

				// Find the files and assemblies
				for (int i = 0; i < project.ModuleCount; i++)
				{
					string filename = (string)project.GetModuleFileName(i);
					string extension = Path.GetExtension(filename);
					// Only .cs modules become compilation units and only .dll modules become
					// imports. Any other extension is ignored.
					if (string.Compare(extension, ".cs", true) == 0)
					{
						bool fileExists = files.Contains(filename);
						if (!fileExists)
						{
							if (refactoringManager != null)
							{
								refactoringManager.FileOpened(filename);
							}
						}
						// Once a new file has been seen, the flag stays set for the rest of the
						// scan.
						if (!refreshFiles)
							refreshFiles = !fileExists;
						files[filename] = true;
					}
					else
						if (string.Compare(extension, ".dll", true) == 0)
					{
						if (!refreshImports)
							refreshImports = !assemblies.Contains(filename);
						assemblies[filename] = true;
					}
				}

				// clean-up all files and assemblies that are 
				// old copies of the list
				filenames = new string[files.Count];
				files.Keys.CopyTo(filenames, 0);
				foreach (string filename in filenames)
				{
					if (!((bool)files[filename]))
					{
						files.Remove(filename);
						if (refactoringManager != null)
						{
							refactoringManager.FileClosed(filename);
						}
						refreshFiles = true;
					}
				}
				filenames = new string[assemblies.Count];
				assemblies.Keys.CopyTo(filenames, 0);
				foreach (string assemblyName in filenames)
				{
					if (!((bool)assemblies[assemblyName]))
					{
						assemblies.Remove(assemblyName);
						refreshImports = true;
					}
				}
				// Each kind of change bumps the serial number, so clients polling SerialNumber see
				// a new version.
				if (refreshFiles)
				{
					serialNumber++;
					InvalidateFiles();
				}
				if (refreshImports)
				{
					serialNumber++;
					InvalidateImports();
				}

				// check defines list
				string defs = project.ProjectOptions.GetOptionValue("Defines") as string;
				// A change in the "Defines" option re-tokenises every file, because the defines
				// affect preprocessing.
				if (defs != definesList)
				{
					definesList = defs;
					defines.Clear();
					if (definesList != null)
					{
						try
						{
							string[] split;
							char[] character = new char[1];
							character[0] = ';';
							// "DEBUG;TRACE" becomes the two defines DEBUG and TRACE. Empty
							// segments such as the one after a trailing ';' are kept as empty
							// entries.
							split = definesList.Split(character);
							defines.AddRange(split);
						}
						catch
						{
						}
					}
					InvalidateFiles();
				}
			}
		}

		// IsCSharpFile
		//
		// Return true if filename has the extension .cs.
		internal static bool IsCSharpFile(string filename)
		{
			string extension = Path.GetExtension(filename);
			return string.Compare(extension, ".cs", true) == 0;
		}

		// Name
		//
		// Return the name of the project (if we have one). 
		internal string Name
		{
			get
			{
				if (project == null) {
					return name; }
				return project.FileName;
			}
		}

		// OTAProject
		//
		// Return the project
		internal IOTAProject OTAProject
		{
			get { return project; }
		}

		// SerialNumber
		//
		// Return the serial number that is used to synchronize the mode.
		internal int SerialNumber
		{
			get { return serialNumber; }
		}

		/// <summary>
		/// Given a IOTAModule return the editor instance that is a C# source file
		/// </summary>
		internal static IOTAEditor GetCSharpEditor(IOTAModule module)
		{
			// Every editor that is not returned is released right away, so its COM reference does
			// not stay outstanding.
			for (int index = 0; index < module.ModuleFileCount; index++)
			{
				IOTAEditor editor;
				editor = module.ModuleFileEditors(index);
				if (editor != null && CSharpProject.IsCSharpFile(editor.FileName))
				{
					return editor;
				}
				else
				{
					if (editor != null)
					{
						Marshal.ReleaseComObject(editor);
						editor = null;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Given a IOTAModule, return the filename of the C# source.
		/// Returns null if the module is not a C# file.
		/// </summary>
		internal static string GetCSharpFileName(IOTAModule module)
		{
			string name = null;
			IOTAEditor editor = GetCSharpEditor(module);
			if (editor != null)
			{
				name = editor.FileName;
			}
			// A module whose own file is .cs takes precedence over the name of its editor.
			if (CSharpProject.IsCSharpFile(module.FileName))
			{
				name = module.FileName;
			}
			if (editor != null)
			{
				Marshal.ReleaseComObject(editor);
				editor = null;
			}
			return name;
		}

		// AddFile
		//
		// Add a file to the project but don't parse it until when we try and parse
		internal void AddFile(string filename)
		{
			// Invalidation happens before the add, so the cached Files array and the parse trees
			// are rebuilt with the new file.
			InvalidateFiles();
			files[filename] = true;
		}

		// ContainsFile
		//
		// Return true if the file in included in the project.
		internal bool ContainsFile(string filename)
		{
			// This compares against null, not the stored bool, so a file marked false but not yet
			// removed still counts as contained.
			return files[filename] != null;
		}

		// AddAssembly
		//
		// Add the assembly to the imports without checking for the file existing at
		// a later date. This should be rarity done.
		internal void AddAssembly(string assembly)
		{
			InvalidateImports();
			assemblies[assembly] = true;
		}

		// CandidateFiles
		//
		// Return an IList of candidate file names that contain the string ident.
		internal IList CandidateFiles(string ident)
		{
			if (refactoringManager != null)
			{
				return refactoringManager.GetCandidateList(ident);
			}
			return null;
		}

		// === IProject ================================================

		object IProject.GetInternalProject()
		{
			return this;
		}

		// Ident
		//
		// Return a ident that is valid for this session of the IDE. It is used to
		// detect if an IProject object represents the same CSharpProject object.
		int IProject.Ident
		{
			get { return ident; }
		}

		// FileChanged
		//
		// Synchronize the symbol table with the changes in a project file.
		void IProject.FileChanged(string fileName)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					serialNumber++;
					InvalidateFile(fileName);
					if (refactoringManager != null)
					{
						// With a refactoring manager, the file list is synchronised before the
						// manager is told, so it sees the current set of files.
						UpdateProject();
						refactoringManager.FileModified(fileName);
					}
				}
			}
			catch (Exception e)
			{
				CSharpLanguage.LogException(e);
			}
		}

		// GetSciProject
		//
		// Return the Sci Project for this project. This is needed by the Sci implementation
		// of the Language model.
		Elrevia.SCI.SciProject IProject.GetSciProject()
		{
			// If we don't have a SciProject object look for the one
			// in the source model but if it isn't there add it.
			if (sciProject == null)
			{
				// The SCI project is looked up in the source model and cached. If it is missing,
				// the model is synchronised once and the lookup repeated; the result may still be
				// null.
				sciProject = SourceModel.model.GetProjectFor(this);
				if (sciProject == null)
				{
					SourceModel.model.Synchronize();
					sciProject = SourceModel.model.GetProjectFor(this);
				}
			}
			return sciProject;
		}

		// SynchronizeModel
		//
		// This is a stopgap and does not appear to be needed.
		void IProject.SynchronizeModel()
		{
			if (sciProject != null)
			{
				sciProject.Synchronize();
			}
		}

		// GetFileComments
		//
		// Support the Language model interface
		IComments IProject.GetFileComments()
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					UpdateProject();
					return new CSharpComments(this);
				}
			}
			catch (Exception e)
			{
				CSharpLanguage.LogException(e);
			}
			return null;
		}

		// === End of IProject =======================================

		// GetInsite, GetRegions, GetErrors, GetModuleInfo
		//
		// Return a language model object of type IInsite, IRegion,
		// IError or IModuleInfo respectively. These functions serve up
		// these objects based on the current editor file (regardless of
		// its current location).
		// Support the Language model interface
		internal IInsite GetInsite(IOTAModule module)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					UpdateProject();
					return new CSharpInsite(this, module);
				}
			}
			catch (Exception e)
			{
				CSharpLanguage.LogException(e);
			}
			return null;
		}

		// EnsureStructureImages
		//
		// Create a set of images that will be used to form the structure graphs on the
		// structure view
		static internal void EnsureStructureImages()
		{
			// The images are registered with the structure view only once per session. ImageOffset
			// records the index of the first bitmap, so the later ones are assumed contiguous.
			if (structureImages == null)
			{
				structureImages = new StructureImages();
				IOTAStructureView service = (IOTAStructureView)ElreviaIDE.GetService(typeof(IOTAStructureView));
				bool first = true;
				for (int i = 0; i < structureImages.Count; i++)
				{
					Bitmap image = structureImages.Images(i);
					int index = service.AddBitmap(image.GetHbitmap(), false);
					if (first)
					{
						first = false;
						structureImages.ImageOffset = index;
					}
				}
			}
		}

		// GetStructureContext
		//
		// Returns the structure context for a specific module.
		// Support the Language model interface
		internal IOTAStructureContext GetStructureContext(IOTAModule module)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					UpdateProject();
					// One structure context is shared by all projects. SetContext points it at
					// this project and file before it is returned.
					if (structure == null)
					{
						EnsureStructureImages();
						structure = new CSharpStructureContext();
					}
					if (module != null)
					{
						IOTAEditor editor = module.CurrentEditor;
						if (editor != null)
						{
							string filename = editor.FileName;
							if (IsCSharpFile(filename))
							{
								CSharpStructureContext.SetContext(this, filename);
								return structure;
							}
						}
					}
					return null;
				}
			}
			catch (Exception e)
			{
				CSharpLanguage.LogException(e);
			}
			return null;
		}

		public Elrevia.Studio.ToolsAPI.IOTACodeDomFile GetDomFile(IOTAModule module)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					UpdateProject();
					return new CodeDom.CSharpCodeDomFile(this, module);
				}
			}
			catch (Exception e)
			{
				CSharpLanguage.LogException(e);
			}
			return null;
		}

		public Elrevia.Studio.ToolsAPI.IOTACodeDomFile GetDomFile(string filename)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					UpdateProject();
					return new CodeDom.CSharpCodeDomFile(this, filename);
				}
			}
			catch (Exception e)
			{
				CSharpLanguage.LogException(e);
			}
			return null;
		}

		// GetRegions
		//
		// Return the IRegions interface for a specific module
		// Support the Language model interface
		internal IRegions GetRegions(IOTAModule module)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					UpdateProject();
					return new CSharpRegions(this, module);
				}
			}
			catch (Exception e)
			{
				CSharpLanguage.LogException(e);
			}
			return null;
		}

		// GetErrors
		//
		// Return an IErrors interface for the given module.
		// Support the Language model interface
		internal IErrors GetErrors(IOTAModule module)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					UpdateProject();
					return new CSharpErrors(this, module);
				}
			}
			catch (Exception e)
			{
				CSharpLanguage.LogException(e);
			}
			return null;
		}

		// GetModuleInfo
		//
		// Bring the project up to date; no IModuleInfo is provided.
		// Support the Language model interface
		internal IModuleInfo GetModuleInfo(IOTAModule module)
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					UpdateProject();
				}
			}
			catch (Exception e)
			{
				CSharpLanguage.LogException(e);
			}
			return null;
		}

		// GetComments
		//
		// Return an IComments interface for the project
		// Support the Language model interface
		internal IComments GetComments()
		{
			try
			{
				lock(CSharpLanguage.barrier)
				{
					UpdateProject();
					return new CSharpComments(this);
				}
			}
			catch (Exception exception)
			{
				CSharpLanguage.LogException(exception);
			}
			return null;
		}

		// Close
		// 
		// Free resources associated with this project
		private void Close()
		{
			// project is cleared first, so UpdateProject no longer queries the host once Close has
			// begun.
			project = null;
			try
			{
				lock(CSharpLanguage.barrier)
				{
					InvalidateImports();
					// The shared statics are released only if they currently belong to this
					// project. RemoveFromCurrent uses -1, a value no project ident takes.
					if (currentProject == ident)
					{
						RemoveFromCurrent();
					}
				}
			}
			catch (Exception e)
			{
				CSharpLanguage.LogException(e);
			}
		}

		// IntToSymbol
		//
		// Convert a Symbol pointer to the symbol object associated with the object
		internal Symbol IntToSymbol(IntPtr sym)
		{
			return (Symbol)IntToObject(sym);
		}


		// IntToScope
		//
		// Convert a Scope pointer to the scope object associated with the object
		internal Scope IntToScope(IntPtr scope)
		{
			return (Scope)IntToObject(scope);
		}


		// SymbolToInt
		//
		// Convert a Symbol to an int (pointer value)
		internal IntPtr SymbolToInt(Symbol symbol)
		{
			return ObjectToInt(symbol);
		}


		// ScopeToInt
		//
		// Convert a Scope to an int (pointer value)
		internal IntPtr ScopeToInt(Scope scope)
		{
			return ObjectToInt(scope);
		}


		// IntToObject
		//
		// Convert an int (pointer value) to the associated object.
		internal object IntToObject(IntPtr obj)
		{
			// A zero handle maps back to null, matching ObjectToInt for a null object.
			if (obj.ToInt32() == 0) return null;
			return objectHash[obj.ToInt32()];
		}

		// ObjectToInt
		//
		// Convert an object to an int (pointer value).
		internal IntPtr ObjectToInt(object obj)
		{

			if (obj == null)
			{
				return IntPtr.Zero;
			}

			// Handles come from a counter that only ever increases, so a number is never reused
			// within a project. Zero is reserved for null, and the first handle issued is
			// 14609903.
			int value = ++objectNumber;
			objectHash[value] = obj;
			return new IntPtr(value);
		}

		// NewImports
		//
		// Create a new scope to hold the global imports for the C# file.
		private void NewImports()
		{
			lock (CSharpLanguage.barrier)
			{
				// The import scope is replaced, so any existing global scope is reparented to it.
				// Otherwise lookups would still reach assemblies from the old imports.
				this.imports = new Scope(null, null);
				this.importedAssemblies.Clear();
				if (this.@global != null)
				{
					this.@global.parent = this.imports;
				}
				// The statics are updated only when this project is current. If not, MakeCurrent
				// installs the new scope later.
				if (currentProject == this.ident)
				{
					this.globals.importScope = this.imports;
					Importer.importedAssemblies = this.importedAssemblies;
				}
			}
		}

		// NewGlobals
		//
		// Create the global scope used to hold the global symbols but set its parent to the
		// current imports scope (or create a new imports scope if one does not exist). Once the
		// global scope is non-null the compiler assumes the types have been resolved.
		private void NewGlobals()
		{
			// A new global scope means that types must be resolved again, since a non-null global
			// scope tells the compiler that resolution has been done.
			this.@global = new Scope(null, null);
			this.@global.parent = this.imports;
			this.globals.scope = this.@global;
		}

		private void RemoveFromCurrent()
		{
			if (currentProject == ident)
				currentProject = -1;
		}

		ArrayList messagesState;

		// MakeCurrent
		//
		// Set the static fields globalScope and global to be valid for
		// the current project. This.@global should always be called before
		// accessing compilationUnits in the pass f changing source files.
		// This function does nothing if C# session is still referencing the
		// same file as the previous call.
		internal void MakeCurrent()
		{
			// Parser, resolver and source state live in statics shared by all projects. This swaps
			// in this project's state only when another project was current, which makes repeated
			// calls cheap.
			if (currentProject != this.ident)
			{
				if (imports == null)
					NewImports();
				GlobalList.MakeCurrent(this.globals);
				this.globals.importScope = this.imports;
				Importer.importedAssemblies = importedAssemblies;
				if (@global == null)
				{
					NewGlobals();
				}
				this.globals.scope = this.@global;
				this.globals.compilationUnits = this.compilationUnits;
				// Type tables are rebuilt only when the imports are valid. Otherwise
				// EnsureValidImports rebuilds them later, after importing.
				if (this.validImport)
				{
					CSharpTypes.ResolveTypes();
					CSharpConversions.BuildStandardTables();
				}
				if (this.sourcesState == null)
					this.sourcesState = new Sources.SourceState();
				Sources.SetSourceState(this.sourcesState);
				Messages.messages = this.messagesState;
				// currentProject is set only after all statics point at this project. If it were
				// set earlier, a failure partway through would leave the next call skipping the
				// swap.
				currentProject = ident;
				// A project whose name is the empty string suppresses undeclared-symbol errors. A
				// null name, or a named project, reports them all.
				if (name != null && name.Length == 0)
				{
					CSharpResolver.supressErrors = CSharpResolver.SupressErrorKind.Undeclared;
				}
				else
				{
					CSharpResolver.supressErrors = CSharpResolver.SupressErrorKind.None;
				}
			}
		}

		// InvalidateSymbols
		//
		// The Insite text for at least on compilation unit has changed leaving
		// the symbol resolution unknown.
		internal void InvalidateSymbols()
		{
			MakeCurrent();
			validSymbols = false;
			// references is dropped, so References must rebuild it through EnsureValidReferences.
			references = null;
			NewGlobals();
			Messages.Clear();
			// While any caller holds the mapper, the int-to-object table is kept, so handles
			// already given out still resolve. It is cleared only when the lock count is zero.
			if (lockMapperCounter == 0)
				objectHash.Clear();
		}

		// InvalidateFiles
		//
		// A file in the project has changed require that the symbols are recalculated
		internal void InvalidateFiles()
		{
			Messages.Clear();
			// The cached Files array is cleared, so file indices are recomputed from the current
			// file set.
			fileNames = null;
			Sources.Reset();
			InvalidateSymbols();
			compilationUnits.Clear();
			this.globals.compilationUnits = this.compilationUnits;
		}

		// Find the index of the file with name filename
		internal int GetIndexOf(string filename)
		{
			for (int i = 0; i < Files.Length; i++)
			{
				if (String.Compare(Files[i], filename, true) == 0)
					return i;
			}

			return -1;
		}

		// InvalidateFile
		//
		// A file in the project has changed broke its parse tree
		internal void InvalidateFile(string filename)
		{
			CSharpStructureContext.ClearCurrentStructure();
			InvalidateSymbols();
			// Only this file's tree is dropped. The other parse trees are kept, and symbols are
			// re-resolved across all of them.
			this.globals.compilationUnits.Remove(filename);
		}

		// InvalidateImports
		//
		// A non-source file in the project has changed. Since assemblies could
		// have changed all we have to do is recalculate the imports.
		internal void InvalidateImports()
		{
			validImport = false;
			NewImports();
			InvalidateSymbols();
		}

		// SetGlobalImportScope
		//
		// Set the globals.importScope field for access from the SCI layer.
		private void SetGlobalImportScope()
		{
			globals.importScope = imports;
			Elrevia.CSharp.Importer.importedAssemblies = importedAssemblies;
			globals.scope.parent = imports;
		}

		private void EnsureTypeRes()
		{
			if (typeResService == null)
			{
				if (project != null)
				{
					typeResService = project.GetService(typeof(ITypeResolutionService)) as ITypeResolutionService;
				}
				else
				{
					typeResService = ElreviaIDE.GetService(typeof(ITypeResolutionService)) as ITypeResolutionService;
				}
			}
		}

		// EnsureValidImports
		//
		// Check to make sure the imports are in sync. This will recalculate the
		// imports if neccessary or set the main import scope to the prebuilt one.
		internal void EnsureValidImports()
		{
			UpdateProject();
			// Imports are rebuilt when flagged invalid or when the import manager no longer holds
			// a scope under importsIdent. Otherwise the shared scope is only reattached to the
			// globals and to the Importer statics.
			if (!validImport || ImportManager.ImportsFor(importsIdent) == null)
			{
				// The ident is derived from the set of assembly keys, so projects that reference
				// the same assemblies can share one imported scope through ImportManager instead
				// of importing again.
				importsIdent = ImportManager.ImportIdentFor(assemblies.Keys);
				imports = ImportManager.ImportsFor(importsIdent);

				if (imports == null)
				{
					NewImports();
					EnsureTypeRes();
					// mscorlib is imported before the project's own references, so the core types
					// are present in the scope before any referenced assembly is imported.
					Importer.ImportAssembly(Assembly.Load("mscorlib"));
					foreach (string name in assemblies.Keys)
					{
						Importer.ImportAssembly(name, this.typeResService);
					}
					// The order matters: resolvers first, then type resolution, then the
					// conversion tables built from the resolved types. Recording happens last, so
					// other projects only ever receive a finished scope.
					Resolvers.Resolve();
					CSharpTypes.ResolveTypes();
					CSharpConversions.BuildStandardTables();
					ImportManager.RecordImports(importsIdent, imports);
					validImport = true;
				}
				else
				{
					// A prebuilt scope from another project is reused here. The globals, the
					// Importer table and the parent of the global scope must all be pointed at it.
					SetGlobalImportScope();
					validImport = true;
				}
			}
			else
			{
				SetGlobalImportScope();
			}
		}

		internal void EnsureValidFile(string filename)
		{
			UpdateProject();
			EnsureValidImports();
			// The file is parsed only when it has no tree yet. An unknown file throws rather than
			// being parsed.
			if (compilationUnits[filename] == null)
			{
				if (files[filename] == null)
				{
					throw new Exception(String.Format(GlobalResources.GetString("strCantFindFile"), filename));
				}
				int index = GetIndexOf(filename);
				Sources.StartSource(filename, index);
				IOTAFileReader reader = ElreviaIDE.VirtualFileService.GetReader(filename, 0);
				if (reader != null)
				{
					ReaderPieces pieces = new ReaderPieces(reader);
					try
					{
						Tokens.Init(pieces);
						// The defines are copied each time a file is parsed, so the tokeniser
						// always sees the list from the last UpdateProject.
						string[] definesArray = new string[defines.Count];
						defines.CopyTo(definesArray);
						Tokens.SetDefines(definesArray);
						if (insiteLocation.fileIndex == index)
						{
							Tokens.SetInsiteLocation(insiteLocation.line, insiteLocation.column);
						}
						else
						{
							Tokens.SetInsiteLocation(0, 0);
						}
						Node cu = Parser.goal();
						// The tree is stored through globals.compilationUnits, which MakeCurrent
						// and InvalidateFiles keep as the same table as compilationUnits.
						this.globals.compilationUnits[filename] = cu;
						Sources.EndSource();
					}
					finally
					{
						// The reader pieces are closed even if tokenising or parsing throws. In
						// that case EndSource is skipped and the file gets no tree.
						pieces.Close();
					}
				}
			}
		}


		// EnsureValidSymbols
		//
		// Ensures that all syntax trees have been resolved. If they have already
		// been resolved this function does nothing.
		internal void EnsureValidSymbols()
		{
			UpdateProject();
			if (!validSymbols)
			{
				EnsureValidImports();
				// Every file is parsed before resolution runs, because resolution works across all
				// compilation units together.
				foreach (string filename in files.Keys)
				{
					EnsureValidFile(filename);
				}
				CSharpResolver.ResolveNodes(compilationUnits.Values, references);
				validSymbols = true;
			}
		}

		internal void EnsureValidReferences()
		{
			UpdateProject();
			// Requesting references forces a full re-resolution with a fresh table, so the table
			// is filled during resolution and not afterwards.
			if (!validSymbols || references == null)
			{
				InvalidateSymbols();
				references = new Hashtable();
				EnsureValidSymbols();
			}
		}

		// Files
		//
		// Array of file.cs full path names of the compilation units in the project.
		internal string[] Files
		{
			get
			{
				if (fileNames == null)
				{
					fileNames = new string[files.Count];
					files.Keys.CopyTo(fileNames, 0);
				}
				return fileNames;
			}
		}

		// FileList
		//
		// Return the list of files as an ICollection
		internal ICollection FileList
		{
			get
			{
				UpdateProject();
				return files.Keys;
			}
		}

		// Return the array of assembly file names.
		internal string[] GetAssemblies()
		{
			string[] result = new string[assemblies.Count];
			assemblies.Keys.CopyTo(result, 0);
			return result;
		}

		// References
		//
		// Return valid table of AST node to associated symbol tree.
		internal Hashtable References
		{
			get
			{
				EnsureValidReferences();
				return references;
			}
		}

		// GetVersion
		//
		// Retrun a version number that changes whenever the project changes.
		internal int GetVersion()
		{
			return serialNumber;
		}

		// GetUnit
		//
		// Retrun the parsed tree for the file called filename
		internal CompilationUnitNode GetUnit(string filename)
		{
			EnsureValidFile(filename);
			return (CompilationUnitNode)compilationUnits[filename];
		}

		// OpenFile
		//
		// Return the virtual file associated with the file filename.
		internal IOTAVirtualFile OpenFile(string filename)
		{
			return host.OpenFile(filename);
		}

		// OpenFile
		//
		// Return the virtual file indexed by i.
		internal IOTAVirtualFile OpenFile(int i)
		{
			return host.OpenFile(Files[i]);
		}

		// InvalidateCurrentproject
		//
		// Reset all references to the current project. We must forget the current imports
		// as well in case all CSharpProject are not correctly setting their import state
		// before calling the refactoring interface.
		internal static void InvalidateCurrentProject()
		{
			// Zero matches no ident, since idents start at 1, so the next MakeCurrent on any
			// project reinstalls its state.
			currentProject = 0;
			GlobalList.Current.scope = null;
			GlobalList.Current.importScope = null;
			Sources.SetSourceState(new Sources.SourceState());
		}

		internal void ReleaseObjectInt(IntPtr value)
		{
			// The slot is set to null rather than removed, so the number stays consumed and
			// IntToObject returns null for it.
			objectHash[value.ToInt32()] = null;
		}

		internal void LockMapper()
		{
			lockMapperCounter++;
		}

		internal void UnlockMapper()
		{
			lockMapperCounter--;
		}

		/// <summary>
		/// These are computed once from the UI culture at type load, so a later change of culture
		/// has no effect.
		/// </summary>
		static string longLocaleName = Path.DirectorySeparatorChar.ToString() + System.Globalization.CultureInfo.CurrentUICulture.Name + Path.DirectorySeparatorChar;
		static string shortLocaleName = Path.DirectorySeparatorChar.ToString() + System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName + Path.DirectorySeparatorChar;
	}
}
