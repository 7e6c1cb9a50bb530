using System;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;

using Elrevia.CSharp;
using Elrevia.CSharp.CodeDom;

using Elrevia.SCI;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Languages;
using Elrevia.Studio.Refactoring;

namespace Elrevia.CSharp 
{
	/// <summary>
	/// Initilization class that gets loaded by the package manager (specified in the .ini file).
	/// </summary>
	public class Intialize
	{
		/// <summary>
		/// This method will be called after the package has been loaded by the IDE.
		/// </summary>	
		static public void IDERegister()
		{
			// The cast assumes the IDE always provides this service; a missing service would fail
			// here with a null reference.
			IOTAModuleHandlerGauntletService moduleServices
				= (IOTAModuleHandlerGauntletService)ElreviaIDE.GetService(typeof(IOTAModuleHandlerGauntletService));

			// This is the member that filters the invocation of services.  C# uses a value
			// of 500, but this can be reset and other filters can be inserted to trigger
			// different sets of services on a module-by-module basis.
			moduleServices.AddMember(new CSharpLanguage(), 500);

			// This call registers our editor SCI plugin
			ElreviaSciModel.RegisterLanguageModel
				("csharp", new Elrevia.CSharp.SCI.SourceModel());			

		}
	}

	/// <summary>
	/// Used to call into the installed services for services relevent to .net or native c#.
	/// </summary>
	public class CSharpLanguage : IOTAModuleHandlerGauntletMember
	{
		/// <summary>
		/// Add all the CSharp services.
		/// </summary>
		void AddServices(IOTAModule module)
		{
			// One manager object serves all three interfaces, so symbol lookup, refactoring and
			// help insight share the same project and editor state for the module.
			CSFileSymbolManager fileServices = new CSFileSymbolManager(module);
			
			module.AddService(typeof(IFileSymbols), 
				fileServices);

			module.AddService(typeof(IRefactorable),
				fileServices);

			// register the IHelpInsight interface so that tooltip-like 
			// help can be invoked via the editor
			module.AddService(typeof(IOTAHelpInsight),
				fileServices);
		}

		/// <summary>
		/// Lazy attachment of handlers.
		/// </summary>
		void IOTAModuleHandlerGauntletMember.AttachHandler(IOTAModule module)
		{
			// if there is no IOTADotNetProject, just worry about individual files
			object dotNetProject = 
				module.GetService(typeof(IOTADotNetProject));

			// Project modules get project-wide services; any other module is treated as a single
			// file or a container of files.
			if (dotNetProject != null)
			{
				IOTAProject project = (IOTAProject) module;

				// The personality comparison ignores case; projects of other personalities get no
				// services from this member.
				if (string.Compare(project.Personality, OTAIDEPersonalities.sCSharpPersonality, true) == 0)
				{
					// is a csharp.net project
					project.AddService(typeof(Elrevia.Studio.Languages.IProject), 
						new CSharpProject(project));

					module.AddService(typeof(System.CodeDom.Compiler.CodeDomProvider),
						new Elrevia.CSharp.CodeDom.Provider());
				}
			}
			else
			{
				// The extension check ignores case, so ".CS" also counts.
				if (IsCSharpFile(module.FileName))
				{
					AddServices(module);
				}
				else
				{
					// this might be an embedded module...
					for (int inx = 0; inx < module.ModuleFileCount; inx++)
					{
						IOTAEditor editor = module.ModuleFileEditors(inx);
						if (editor != null)
						{
							if (IsCSharpFile(editor.FileName))
							{
								// Services attach to the whole module as soon as one of its files
								// is C#; the break leaves that editor without a release because
								// the manager looks the editor up again.
								AddServices(module);
								break;
							}
							else
							{
								// Editors that are not C# are released at once so the COM
								// reference is not held for the module's lifetime (a managed
								// editor has none).
								if (Marshal.IsComObject(editor)) Marshal.ReleaseComObject(editor);
							}
						}
					}
				}
			}
		}

		private bool IsCSharpFile(string filename)
		{
			string extension = Path.GetExtension(filename);

			return
				(string.Compare(extension, ".cs", true) == 0);
		}

		// The barrier object; to be used to synchronize sections of this object.
		internal static Object barrier = new Object();

		internal static void LogException(Exception e)
		{
		}
	}

	/// <summary>
	/// Decorates the symbol interface that gets called by the studio for intellisense and such.
	/// </summary>
	internal class CSFileSymbolManager : 
		IFileSymbols, 
		IRefactorable,  
		IOffsetRetriever,
		IFileParse,
		IOTAHelpInsight
	{
		bool IOTAHelpInsight.IsEnabled()
		{
			if (ValidCurrentEditor()
				&& CursorPosIsOverSymbol())
			{
				Symbol currentSymbol;
				Scope currentScope;
			
				OTAEditPos edPos = GetCurrentEditPos();
				
				// The view offset is relative to this file, so the file's start offset within the
				// combined sources is added to get a global offset.
				int offset = OffsetFromEditPos(edPos) + GetFileOffset();

				GetSymbolAtOffset(offset, out currentSymbol, out currentScope);

				return (currentSymbol != null);
			}

			return false;
		}

		private OTAEditPos GetCurrentEditPos()
		{
			IOTASourceEditor srcEditor = editor as IOTASourceEditor;
			IOTAEditView editView = srcEditor.GetEditView(0);
			try 
			{
				return editView.CursorPos;
			}
			finally									
			{
				Marshal.ReleaseComObject(editView);
                editView = null;
			}
		}

		string IOTAHelpInsight.GetEditorDocInfo(ref Int32 line, ref Int32 col, ref Int32 width)
		{
			if (ValidCurrentEditor())
			{
				Symbol currentSymbol;
				Scope currentScope;
				
				OTAEditPos edPos;
				// A position of 0,0 means "use the cursor"; any other values are narrowed to
				// short, so lines past 32767 wrap around.
				if (0 == line && 0 == col)
				{
					edPos = GetCurrentEditPos();
				}
				else
				{
					edPos = new OTAEditPos((short)col, (int)(short)line);
				}

				if (EditPosIsOverSymbol(edPos))
				{
					int offset = 
						OffsetFromEditPos(edPos) + GetFileOffset();
				
					GetSymbolAtOffset(offset, out currentSymbol, out currentScope);
							
					if (currentSymbol != null)
					{
						Node node = GetNodeAtOffset(offset);

						if (node != null)
						{
							// Sources resolves offsets against the current project, so the project
							// must be made current before converting.
							Project.MakeCurrent();
							Location loc = Sources.OffsetToLocation(node.startLoc);

							line = loc.line;
							col = loc.column;
						}
					
						// The reported width is the symbol name length, which can differ from the
						// source text when the node covers more than the name.
						width = currentSymbol.name.Length;
						return GetDocInfoFromSymbol(currentSymbol);
					}
				}
			}

			return null;
		}

		public string GetDocInfoFromSymbol(Symbol currentSymbol)
		{
			return this.Project.GetDocInfoFromSymbol(currentSymbol);
		}

		string IOTAHelpInsight.GetSymbolDocInfo(string symbolName)
		{
			return Project.GetDocInfoFromId(symbolName);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public CSFileSymbolManager(IOTAModule module)
		{
			this.module = module;

			// Handlers are removed in OnClosed; the editor, when present, supplies Modified,
			// otherwise the module does, and OnClosed unhooks the same source.
			this.module.Closed +=new EventHandler(OnClosed);
			this.module.Renamed +=new EventHandler(OnModuleRenamed);

			editor = CSharpProject.GetCSharpEditor(module);

			if (editor != null)
			{
				editor.Closed +=new EventHandler(OnClosed);
				editor.Modified +=new EventHandler(OnModified);
			}
			else
			{
				this.module.Modified +=new EventHandler(OnModified);
			}

			// Hashtable.Add throws if a manager was already registered for this module.
			mappings.Add(module, this);
		}

		bool ValidCurrentEditor()
		{
			return module.CurrentEditor == editor;
		}

		/// <summary>
		/// Stop tracking the events.
		/// </summary>
		void OnClosed(object sender, EventArgs args)
		{
			// A final invalidation runs before unhooking so owners drop the parse for this file.
			if (module != null || editor != null)
			{
				OnModified(sender, args);
			}

			if (module != null)
			{
				module.Closed-=new EventHandler(OnClosed);
				module.Renamed-=new EventHandler(OnModuleRenamed);

				if (null == editor)
				{
					module.Modified-=new EventHandler(OnModified);
				}

				// Removal from the static table lets the manager be collected once the module
				// closes.
				mappings.Remove(module);

				module = null;
			}

			if (editor != null)
			{
				editor.Closed-=new EventHandler(OnClosed);
				editor.Modified-=new EventHandler(OnModified);

				editor = null;
			}
		}

		/// <summary>
		/// Renamed notification.
		/// </summary>
		void OnModuleRenamed(object sender, EventArgs args)
		{	
			lock(CSharpLanguage.barrier)
			{
				// remove the old renamed project
				if (tempProject != null)
				{
					tempProject = null;
				}
			}
		}

		/// <summary>
		/// Notified that there was a file change.
		/// </summary>
		void OnModified(object sender, EventArgs args)
		{
			lock(CSharpLanguage.barrier)
			{
				string fileName;
				if (editor == null)
				{
					fileName = module.FileName;
				}
				else
				{
					fileName = editor.FileName;
				}

				// A projectless parse is discarded; clearing lastProject makes the next
				// EnsureProject search the owners again.
				if (tempProject != null)
				{
					tempProject.InvalidateFile(fileName);
					lastProject = null;
				}

				// for all the owners of the file, invalidate
				for (int inx = 0; inx < module.OwnerModuleCount; inx ++)
				{
					IOTAModule moduleOwner = module.GetOwnerModule(inx);
					try
					{
						IProject ourProject = (IProject)moduleOwner.GetService(typeof(IProject));
                        if (ourProject != null)
					    {
						    // The first owner whose internal project is a C# project becomes the
						    // project; every owner still gets FileChanged.
						    if (lastProject == null)
						    {
							    CSharpProject csProject = ourProject.GetInternalProject() as CSharpProject;
							    if (csProject != null)
							    {
								    lastProject = csProject;
								    tempProject = null;
							    }
						    }

						    ourProject.FileChanged(fileName);
						}
					}
					finally
					{
						// Only interop owners hold COM references that need an explicit release.
						if (moduleOwner is IInteropModule)
						{
							Marshal.ReleaseComObject(moduleOwner);
						}
					}
				}
			}//end of lock
		}

		/// <summary>
		/// Find or create the project corresponding to a given symbol manager.
		/// </summary>
		private void EnsureProject()
		{
			if (lastProject == null)
			{
				if (module != null)
				{
					for (int inx = 0; inx < module.OwnerModuleCount; inx ++)
					{
						IProject ourProject = (IProject)module.GetOwnerModule(inx).GetService(typeof(IProject));
						if (ourProject != null)
						{
							// check to see if it is one of our projects... c# could be off by itself
							if (!(ourProject.GetInternalProject() is CSharpProject))
							{
								// get out now.
								break;
							}
							else
							{
								this.lastProject = (CSharpProject)ourProject.GetInternalProject();
								break;
							}
						}
					}
				}
			}

			if (lastProject == null)
			{
				// Try projectless...
				string fileName = 
					module.FileName;

				if (tempProject == null)
				{
					// The standalone project is created with an empty name and holds just this
					// file.
					tempProject = new CSharpProject("");
				}

				tempProject.MakeCurrent();
				tempProject.AddFile(fileName);

				lastProject = tempProject;
			}

			lastProject.MakeCurrent();
		}

		/// <summary>
		/// The Project for this file(s).
		/// </summary>
		public CSharpProject Project
		{
			get
			{
				EnsureProject();

				return this.lastProject;
			}
		}

		#region IOffsetRetriever Members
		OffsetInfo IOffsetRetriever.LineOffsetInfo(int fileIndex, int offset, out int lineStart, out int lineEnd)
		{
			int fileStart = Sources.FileOffset(fileIndex);

			// get the sources
			Sources.Source src = Sources.SourceFromOffset(offset);

			// The location is computed before the line search so it supplies the file name; its
			// line and column are overwritten below.
			Location start = Sources.OffsetToLocation(offset, src, fileIndex);

			// find out where our line starts and ends
			int inx = 0;
			int lineCount = src.count;
			int[] lines = src.offsets;

			// Finds the last line start not past offset. For offsets 0,10,20 and offset 15 the
			// loop stops at 20 and steps back, giving line 2, column 6.
			for(; inx < lineCount; inx ++)
				if (lines[inx] > offset)
				{
					inx--;
					break;
				}

			// on the line
			if (inx == lineCount)
				inx--;

			// get the line
			start.line = inx + 1;

			// is there actually a place to jump
			if (lines != null)
			{
				// get the column
				start.column = offset - lines[inx] + 1;

				// set the line start and end
				lineStart = lines[inx] - fileStart;

				inx++;

				if (inx < lineCount)
				{
					lineEnd = lines[inx] - fileStart;
				}
				else
				{
					// Zero means the last line, which has no following line start.
					lineEnd = 0;
				}
			}
			else
			{
				start.column = 1;
				lineStart = 0;
				lineEnd = 0;
			}

			OffsetInfo info = new OffsetInfo();

			// set the start location
			info.line = start.line;
			info.col = start.column;
			info.fileName = start.name;
                
			return info;
		}
		#endregion

		/// <summary>
		/// Returns the DOM file for the language.
		/// </summary>
		IOTACodeDomFile IFileSymbols.GetCodeDomFile()
		{
			lock (CSharpLanguage.barrier)
			{
				EnsureProject();

				return lastProject.GetDomFile(module);
			}
		}
		
		/// <summary>
		/// Returns the object for Intellisense queries.
		/// </summary>
		IInsite IFileSymbols.GetInsite()
		{
			lock (CSharpLanguage.barrier)
			{
				EnsureProject();

				return lastProject.GetInsite(module);
			}
		}

		/// <summary>
		/// Returns the regions interface.
		/// </summary>
		IRegions IFileSymbols.GetRegions()
		{
			lock (CSharpLanguage.barrier)
			{
				EnsureProject();
				
				return lastProject.GetRegions(module);
			}
		}

		/// <summary>
		/// Returns the errors interface.
		/// </summary>
		IErrors IFileSymbols.GetErrors()
		{
			lock (CSharpLanguage.barrier)
			{
				EnsureProject();
				// Errors depend on resolved symbols, so they are brought up to date first.
				Project.EnsureValidSymbols();

				return lastProject.GetErrors(module);
			}
		}


		/// <summary>
		/// Returns the module info interface.
		/// </summary>
		IModuleInfo IFileSymbols.GetModuleInfo()
		{
			lock (CSharpLanguage.barrier)
			{
				EnsureProject();

				return lastProject.GetModuleInfo(module);
			}
		}

		/// <summary>
		/// Returns the comments interface
		/// </summary>
		IComments IFileSymbols.GetComments()
		{
			lock (CSharpLanguage.barrier)
			{
				EnsureProject();

				return lastProject.GetComments();
			}
		}

		/// <summary>
		/// Returns the structure context
		/// </summary>
		IOTAStructureContext IFileSymbols.GetStructureContext()
		{
			lock (CSharpLanguage.barrier)
			{
				EnsureProject();

				return lastProject.GetStructureContext(module);
			}
		}
		

		void IFileParse.Modified()
		{
			OnModified(null, null);
		}

		void IFileParse.Parse()
		{
			// Force a parse of the file
			Project.EnsureValidFile(GetFileName());
		}
		
		/// <summary>
		/// Create the refactorings if necessary.
		/// </summary>
		void EnsureRefactorings()
		{
			if (refactorings == null)
			{
				refactorings = new ArrayList();

				refactorings.Add(new FindLocalReferencesRefactoringItem(this));
				refactorings.Add(new FindReferencesRefactoringItem(this));
				refactorings.Add(new RenameRefactoringItem(this));

				// register refactoring 
				refactorings.Add(new CSharpImportRefactoringItem(this));
			}
		}

		#region IRefactorable Members

		/// <summary>
		/// Find the symbol and scope at the cursor.
		/// </summary>
		public void GetCurrentSymbolAndScope(out Symbol currentSymbol, out Scope currentScope)
		{
			// visual studio grabs a lock on the document, so for the evaluation of symbols, a global
			// object lock is placed for the evaluation of CompileUnits outside of the unit itself.
			lock (CSharpLanguage.barrier)
			{
				Project.EnsureValidSymbols();
				GetSymbolAtCursor(out currentSymbol, out currentScope);
			}
		}

		IRefactoringItem IRefactorable.GetRefactoringByIndex(int index)
		{
			EnsureRefactorings();
			return (IRefactoringItem)refactorings[index];
		}

		int IRefactorable.GetRefactoringCount()
		{
			EnsureRefactorings();
			return refactorings.Count;
		}

		IRefactoringItem IRefactorable.GetRefactoring(string refactoringKind)
		{
			// create lazily since it is optional
			EnsureRefactorings();

			// iterate through each of the refactorings and find out the kind
			// of id the underlying item is...
			foreach(IRefactoringItem item in refactorings)
			{
				// Kinds are compared case-sensitively; an unknown kind gives null.
				if (item.Kind == refactoringKind)
				{
					return item;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the file offset for the cursor... notice that we can have multiple
		/// files per module.
		/// </summary>
		public int GetCurrentFileOffset()
		{
			IOTASourceEditor srcEditor = editor as IOTASourceEditor;
			
			if (srcEditor != null)
			{
				IOTAEditView editView = srcEditor.GetEditView(0);
				try 
				{
					return this.OffsetFromEditPos(editView.CursorPos) + GetFileOffset();
				}
				finally									
				{
					if (Marshal.IsComObject(editView)) Marshal.ReleaseComObject(editView);
                    editView = null;
				}
			}
			else
			{
				// no edit view
				return -1;
			}
		}

		/// <summary>
		/// Returns true if the cursor pos is over a symbol (in this case, c#
		/// symbol character types.  We have to build this differently since
		/// intellisense is valid over numbers as soon as a '.' is typed).
		/// </summary>
		bool CursorPosIsOverSymbol()
		{
			IOTASourceEditor srcEditor = editor as IOTASourceEditor;
			
			if (srcEditor != null)
			{
				IOTAEditView editView = srcEditor.GetEditView(0);
				try
				{
					return EditPosIsOverSymbol(editView.CursorPos);
				}
				finally									
				{
					Marshal.ReleaseComObject(editView);
                    editView = null;
				}
			}
			else
			{
				// no edit view
				return false;
			}
		}

		/// <summary>
		/// Returns true if the edit position is over the symbol... 
		/// codecompat uses the edit block to determine if we are in
		/// an intellisense mode.
		/// </summary>
		bool EditPosIsOverSymbol(OTAEditPos edPos)
		{
			IOTASourceEditor srcEditor = editor as IOTASourceEditor;
			if (srcEditor != null
				&& srcEditor.EditViewCount > 0)
			{
				IOTAEditView editView = srcEditor.GetEditView(0);
				try 
				{
					IOTAEditBlock block = editView.Block;
					try
					{
						// A valid edit block means a selection is active, and that always counts
						// as over a symbol; otherwise the highlight attribute at the position
						// decides.
						if (!block.IsValid)
						{
							int attrIndex;
							int attribute;

							editView.GetAttributeAtPos(edPos, false, out attribute, out attrIndex);

							bool validAttr = 
								attribute == 2
								|| attribute == 3;

							return validAttr;
						}
						else
						{
							return true;
						}
					}
					finally									
					{
						Marshal.ReleaseComObject(block);
                        block = null;
					}
				}
				finally									
				{
					Marshal.ReleaseComObject(editView);
                    editView = null;
				}
			}

			return false;
		}


		/// <summary>
		/// Returns the character index from a given an edit position.
		/// </summary>
		int OffsetFromEditPos(OTAEditPos edPos)
		{
			IOTASourceEditor srcEditor = editor as IOTASourceEditor;
			if (srcEditor != null
				&& srcEditor.EditViewCount > 0)
			{
				IOTAEditView editView = srcEditor.GetEditView(0);
				try 
				{
					OTACharPos charPos = new OTACharPos();
					// The edit position is converted to a character position first because
					// CharPosToPos accepts only that form.
					editView.ConvertPos(true, ref edPos, ref charPos);

					return editView.CharPosToPos(charPos);
				}
				finally									
				{
					if (Marshal.IsComObject(editView)) Marshal.ReleaseComObject(editView);
                    editView = null;
				}
			}

			return -1;
		}

		/// <summary>
		/// Returns the file name (of the editor, or of the module if the editor is gone).
		/// </summary>
		string GetFileName()
		{
			if (editor != null)
			{
				return editor.FileName;
			}
			else if (module != null)
			{
				return module.FileName;
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Get the current file name...
		/// </summary>
		public String GetCurrentFileName()
		{
			return GetFileName();
		}

		/// <summary>
		/// Returns the file offset for the given source.
		/// </summary>
		int GetFileOffset()
		{
			string filename = GetCurrentFileName();

			Project.MakeCurrent();
			// Getting the unit forces a parse, which registers the file so FileOffset can find it.
			Project.GetUnit(filename);//force parse

			return Sources.FileOffset(GetCurrentFileName());
		}

		/// <summary>
		/// Retrieve the symbol and scope at an offset.
		/// </summary>
		void GetSymbolAtOffset(int offset, out Symbol sym, out Scope scope)
		{
			sym = null;
			scope = null;

			// Offset zero is also rejected, so a symbol starting at the very first character is
			// never found.
			if (offset > 0)
			{
				// get the unit (don't care about locking.
				CompilationUnitNode unit = Project.GetUnit(GetCurrentFileName());

				// visual studio grabs a lock on the document, so for the evaluation of symbols, a global
				// object lock is placed for the evaluation of CompileUnits outside of the unit itself.
				Project.EnsureValidSymbols();

				if (unit != null && unit.ContainsOffset(offset))
				{
					QueryFlags qreason;
					CSharpInsite.NodeAndScopeFor(offset, unit, GlobalList.Current.scope, 0, out sym, out scope, out qreason);
				}
			}
		}

		/// <summary>
		/// Get the symbol and scope at cursor position.
		/// </summary>
		void GetSymbolAtCursor(out Symbol sym, out Scope scope)
		{
			// initialize defaults
			sym = null;
			scope = null;

			if (ValidCurrentEditor())
			{
				GetSymbolAtOffset(GetCurrentFileOffset(), out sym, out scope);
			}
		}

		Node GetNodeAtOffset(int offset)
		{
			if (offset > 0)
			{
				// get the unit (don't care about locking.
				CompilationUnitNode unit = Project.GetUnit(GetCurrentFileName());

				if (unit != null && unit.ContainsOffset(offset))
				{
					return FindNodeFromOffset(unit, offset);
				}
			}

			return null;
		}

		/// <summary>
		/// Descends into the first child containing the offset, so the deepest enclosing node is
		/// returned; with no matching child the node itself is returned.
		/// </summary>
		Node FindNodeFromOffset(Node node, int offset)
		{
			foreach(Node n in node)
			{
				if (n.ContainsOffset(offset))
				{
					return FindNodeFromOffset(n, offset);
				}
			}

			return node;
		}


		// assumes the same lifespan of module
		private IOTAModule module;
		private IOTAEditor editor;
		
		private CSharpProject lastProject;
		private CSharpProject tempProject;

		internal static Hashtable mappings = new Hashtable();
		ArrayList fileNameList = new ArrayList();

		ArrayList refactorings;
		#endregion
	}
}
