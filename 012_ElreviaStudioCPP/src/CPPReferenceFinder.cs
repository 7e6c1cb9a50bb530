using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Windows.Forms;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.CPP
{
	// The CBuilder Reference Finder.
	// (see the Reference Extension SDD for detailed requirements and design)
	
	internal class CPPReferenceFinder
	{
		/// <summary>
		/// The numeric values are parsed straight from the compiler's output, so the member order
		/// must stay as it is.
		/// </summary>
		public enum RefType
		{
		   RFT_none,      // unknown reference type
		   RFT_data,      // reference to object or data
		   RFT_func,      // reference to function
		   RFT_templ,     // reference to template or namespace
		   RFT_macro,     // reference to macro
		   RFT_error,     // errored reference
		   RFT_last       = RFT_error   // number of reference types
		};

		/// <summary>
		/// Parsed from the compiler's output by numeric value; do not reorder the members.
		/// </summary>
		public enum RefClass
		{
		   RFC_none,      // no reference class
		   RFC_global,    // global data
		   RFC_file,      // file-scope data
		   RFC_local,     // local static data
		   RFC_templ,     // template
		   RFC_type,      // type definition
		   RFC_const,     // symbolic literal
		   RFC_member,    // member data/function/property
		   RFC_nspace,    // namespace
		   RFC_macro,     // macro
		   RFC_error,     // errored reference
		   RFC_last       = RFC_error   // number of reference class IDs
		};

		/// <summary>
		/// Parsed from the compiler's output by numeric value; do not reorder the members.
		/// </summary>
		public enum RefScope
		{
		   RFS_none,      // no scope
		   RFS_global,    // global scope
		   RFS_file,      // file scope
		   RFS_aggr,      // aggregate scope
		   RFS_nspace,    // namespace scope
		   RFS_templ,     // template scope
		   RFS_local,     // local scope
		   RFS_error,     // errored reference
		   RFS_last       = RFS_error   // number of reference scope IDs
		};

		private CPPFileSymbolManager  Manager;
		private CPPSymbolInfo         SymbolInfo;
		private CPPReferences         References;
		private SourceReferenceFoundEvent ReferenceFound;
		private TempFileCache         TempFiles;
		private bool                  FirstFile;
		private static char[]         space = { ' ' };
		private string				  mangledName = null;
		private RefType               symType = RefType.RFT_none;
		private RefClass              symClass = RefClass.RFC_none;
		private RefScope              symScope = RefScope.RFS_none;
		private string				  symError = null;
		private bool				  setupDone = false;
		private bool				  findAllRefs = false;

		public CPPReferenceFinder (CPPFileSymbolManager manager, SourceReferenceFoundEvent refFound, bool findAllRefs)
		{
			Manager = manager;
			ReferenceFound = refFound;
			this.findAllRefs = findAllRefs;
		}

		/// <summary>
		/// Climbs through the first owner of each module until it reaches a project; returns null
		/// when the chain ends without one.
		/// </summary>
		public static IOTAProject FindProject (IOTAModule module)
		{
			while ((!(module is IOTAProject)) && (module.OwnerModuleCount > 0))
			{
				module = module.GetOwnerModule (0);
			}
			return (module as IOTAProject);
		}

		
		///////////////////////////////////////////////////////////////////////
		// Read and expose the properties set by DoFindReferences() for further processing

		public RefType SymType
		{
			get
			{
				return symType;
			}
		}
		public RefClass SymClass
		{
			get
			{
				return symClass;
			}
		}
		public RefScope SymScope
		{
			get
			{
				return symScope;
			}
		}
		public string SymError
		{
			get
			{
				return symError;
			}
		}
		
		///////////////////////////////////////////////////////////////////////
		// Get the command-line options for the current project.
		private string compilerOptions (IOTAModule module)
		{
			string cmdLine= "";
			IOTAProject currentProject = FindProject (module);
			if (currentProject != null)
			{
				cmdLine = (string)currentProject.ProjectOptions.GetOptionValue ("BCC32_CmdLine");
			}
			return (cmdLine);
		}

		///////////////////////////////////////////////////////////////////////
		// Take an output line out of the compiler and dig out the filename,
		// line number and specific column out of it. Filenames are always
		// fully-specified pathnames, so we can get a real Windows path from
		// them.
		private void GetLineInfo (string Line, out int LineNum, out int Column, out string FileName)
		{
			int from = Line.IndexOf (':') + 1;
			Line = Line.Substring (from);
			FileName = Line.Substring (0, Line.IndexOf ('('));
			Line = Line.Substring (FileName.Length + 1);
			FileName = Path.GetFullPath (FileName.TrimStart (space));
			string lineStr = Line.Substring (0, Line.IndexOf (':'));
			Line = Line.Substring (lineStr.Length + 1);
			LineNum = int.Parse (lineStr.TrimStart (space));
			string colStr = Line.Substring (0, Line.IndexOf (')'));
			Column = int.Parse (colStr.TrimStart (space));
		}
		
		/// <summary>
		/// Errors are suppressed in find-all mode and for type definitions (data reference with
		/// type class), so the search continues past them.
		/// </summary>
		private void ThrowReferenceException (string msg)
		{
			if (!findAllRefs && !(symType == RefType.RFT_data && symClass == RefClass.RFC_type))
				throw new RefactoringException (msg);
		}

		/// <summary>
		/// Compiles one file with -RF and the mangled name, then reports each location the compiler
		/// lists that has not already been reported from an earlier file.
		/// </summary>
		private void FindReferencesInFile (IOTAProject Project, string FileName, string MangledName)
		{
			IOTAModule				modul;
			StreamReader            Results;
			CPPReferences           found  = new CPPReferences ();
			SourceLineGrabber		grabber = new SourceLineGrabber ();
			string Line;
			string refSymbolString = "";
			modul = ElreviaIDE.ModuleServices.OpenModule (FileName);
			if (modul != null)
			{
				RunTool tool = new RunTool();
				string platform = Project.CurrentPlatform;
				tool.Application = ("OSX32" == platform ? "bccosx.exe" : "bcc32.exe");
				// FirstFile is never cleared here, so every file gets -H- while it stays true.
				if (FirstFile)
					refSymbolString = " -H-";
				tool.Arguments = compilerOptions (modul);
				if ("OSX32" == platform)
					tool.Arguments += " --sysinc=/usr/include;/usr/include/os;/usr/include/xpc -F/System/Library/Frameworks";
					
				// The -Za aliases must come before the source file so that unsaved editor text is
				// what gets compiled.
				tool.Arguments += " " + TempFiles.GetCommandLine() + refSymbolString 
					+ " -RF" + MangledName + " \"" + CompilationFileName(FileName) + "\"";
				tool.WorkingDir = Path.GetDirectoryName (FileName);
				tool.Run();

				Results = (StreamReader)tool.StandardOutput;

				Line = Results.ReadLine ();
				while (Line != null)
				{
					// We use these variables to pass out the results of the GetLineInfo()
					// function, but want to ignore some of them, so we set this to nonsense
					// to make sure we don't put bogus values in there.
					int LineNum = -1;
					int Column  = -1;
					string MentionFile = null;
					if (Line.StartsWith ("sym_def") || Line.StartsWith ("sym_ref"))
					{
						 GetLineInfo (Line, out LineNum, out Column, out MentionFile);
						 // AddReference returns false for a new location; only new ones go into
						 // the per-file list, which removes duplicates across files.
						 if (!References.AddReference (MentionFile, LineNum, Column))
							 found.AddReference (MentionFile, LineNum, Column);
					}
					else if (Line.StartsWith ("idn_ref"))
					{
						// For cross-references: in file x, this is where file y included this header
						GetLineInfo (Line, out LineNum, out Column, out MentionFile);
					}
					// The fact that we're in the middle of an error does not necessarily mean
					// that we should stop trying to find references; if there is a ref in 
					// one file but not in another, we still want the existing refs even though
					// the one in this file may cause an error.
					if (Line.IndexOf ("error=") > -1)
					{
						string errNum = Line.Substring (Line.IndexOf ("error="));
						errNum = errNum.Substring (errNum.IndexOf ('=') + 1);
						errNum = errNum.Trim (space);
						// LineNum and Column are still -1 unless this same line was a sym_def,
						// sym_ref or idn_ref line, so the location-bearing messages need those.
						if (errNum == "6" && MentionFile != null && LineNum > -1 && Column > -1)
							ThrowReferenceException (string.Format (GlobalResources.GetString ("strCompError0002Exception"), MentionFile, LineNum, Column));
						else if (errNum == "13")		// RFE_errNoRefsFound
						{
							// Error 13 means no references were found; this leaves the method
							// before any locations collected from this file are reported.
							return;
						}
						else if (MentionFile != null && LineNum > -1 && Column > -1)
						 	ThrowReferenceException (string.Format (GlobalResources.GetString ("strCompErrorGenericException"), MentionFile, LineNum, Column));
						else
							ThrowReferenceException (GlobalResources.GetString ("strCompErrorException"));
					}
					
					Line = Results.ReadLine ();
				}

				string FoundFileName;
				SourceLineRefs linesRefs;
				foreach (string file in found.FileReferences.Keys)
				{
					FoundFileName = file;
					linesRefs = (SourceLineRefs)found.FileReferences [FoundFileName];
					foreach (int packedVal in linesRefs)
					{
						string			 lineText = "<" + GlobalResources.GetString ("strNotFound") + ">";
						int				 line;
						int				 column;
						int				 filePos;
						// Each entry packs the line and column into one int.
						SourceLineRefs.UnpackValue (packedVal, out line, out column);
						lineText = grabber.ReadLine (FoundFileName, line, out filePos);
						lineText = lineText.Trim();
						// The last argument is the character offset in the file: the start offset
						// of the line plus the 1-based column minus one.
						ReferenceFound (lineText, linesRefs.DisplayName, line, column, filePos + column - 1);
					}
					grabber.Close ();
				}
			}
		}
		
		/// <summary>
		/// Headers cannot be compiled alone, so a non-compilable file is replaced by the first .c
		/// or .cpp file of the manager's module; if there is none, the file is used unchanged.
		/// </summary>
		private string CompilationFileName (string FileName)
		{
			IOTAEditor      theEdit= null;

			if (CPPLanguage.IsCPPCompilationUnit (FileName))
				return (FileName);
			try
			{
				for (int Mod = 0; Mod < Manager.module.ModuleFileCount; Mod++)
				{
					if (theEdit != null)
						if (Marshal.IsComObject (theEdit)) Marshal.ReleaseComObject (theEdit);
					theEdit = Manager.module.ModuleFileEditors (Mod);
					if (CPPLanguage.IsCPPCompilationUnit (theEdit.FileName))
					{
						return (theEdit.FileName);
					}
				}
			}
			finally
			{
				if (theEdit != null)
					if (Marshal.IsComObject (theEdit)) Marshal.ReleaseComObject (theEdit);
			}
			return (FileName);
		}

		// This routine will run bcc against the file to get
		// a mangled representation of the symbol that we can use
		// to search for references.
		//
		// The vast majority of cases means that we'll get back 
		// a mangled name for the torgetted symbol which is not
		// NULL;  passing this name on to the bcc command line 
		// allows it to search for references to that mangled name.
		//
		// Reference-finding problems arise when the name as coded
		// is not the globally-unique name, and something allows you
		// to pick the wrong one at the time of searching for references.
		// The classic example of this is overloaded class methods.
		// If one instance defines a certain method but doesn't declare
		// it under the same name as another, then you can declare
		// one of the class methods but have clicking on it reference
		// text not in the class.  This can also arise with something
		// as simple as invoking a method on a class that IS syntactically
		// correct, but is a private method or somesuch.
		//
		private void GetMangledTarget (CPPSymbolInfo SymbolInfo, string FileName)
		{
			StreamReader reader;
			string Line, found = null;
			string SymbolString;
			RunTool tool = new RunTool();
			string platform = Manager.Project.CurrentPlatform;
			tool.Application = ("OSX32" == platform ? "bccosx.exe" : "bcc32.exe");

			// Get the mangled name of the target
			SymbolString = " -RF=\"" + FileName + "\"" + ":" + SymbolInfo.CharPos.Line + ":" + (SymbolInfo.CharPos.CharIndex + 1) + ":" + SymbolInfo.Symbol;
			
			tool.Arguments = compilerOptions (Manager.module);
			if ("OSX32" == platform)
				tool.Arguments += " --sysinc=/usr/include;/usr/include/os;/usr/include/xpc -F/System/Library/Frameworks";

			// The aliases have to be in place before this run, so setup builds the temp cache
			// before it calls this method.
			tool.Arguments += " " + TempFiles.GetCommandLine() + " -H-" + SymbolString + " \"" + CompilationFileName(FileName) + "\"";
			tool.WorkingDir = Path.GetDirectoryName (FileName);
			tool.Run();

			reader = (StreamReader)tool.StandardOutput;
			string linefile = Path.GetFileName (FileName);
			
			//--- Process the symbol definitions found
			try
			{
				// The whole output is read even after a match so the compiler's stream is drained;
				// only the first match is used.
				do
				{
					Line = reader.ReadLine ();
					if (Line != null  &&  found == null)
					{
						if (Line.StartsWith ("sym_def") || Line.StartsWith ("sym_ref"))
						{
							Line = Line.Substring (Line.IndexOf(':') + 1);
							string fileName = Line.Substring (0, Line.IndexOf ('('));
							Line = Line.Substring (fileName.Length+1);
							fileName = fileName.TrimStart (space);
							string theLine = Line.Substring (0, Line.IndexOf(':'));
							Line = Line.Substring (theLine.Length + 1);
							int lineNumber = int.Parse (theLine.TrimStart (space));
							string theCol = Line.Substring (0, Line.IndexOf(')'));
							
							// Make sure this symbol is the one we're interested in, and not
							// another symbol that coincidentally has the same name.
							if (lineNumber == SymbolInfo.CharPos.Line && linefile.ToLower() == Path.GetFileName (fileName).ToLower())
							{
								Line = Line.Substring (Line.IndexOf('\'') + 1);
								// Brace tokens are accepted as well as the symbol text itself.
								if (Line.StartsWith (SymbolInfo.Symbol) || Line.StartsWith("{") || Line.StartsWith("}"))
								{
									Line = Line.Substring (Line.IndexOf('\'') + 1);
									Line = Line.Substring (Line.IndexOf('\'') + 1);
									// The third quoted field on the line holds the mangled name.
									found = Line.Substring (0, Line.IndexOf ('\''));
									Line = Line.Substring (Line.IndexOf (')'));
									
									// Isolate the reference type 
									string segment = "";
									Line = Line.Substring (Line.IndexOf('=') + 1);
									
									if (Line.IndexOf('(') > -1)
										segment = Line.Substring (0, Line.IndexOf('('));
									else
										segment = Line.Substring (0, Line.IndexOf("class"));
									segment = segment.Trim (space);
									// The value runs up to "(" or, when there is none, up to the
									// "class" keyword. A value that is not a number throws and
									// leaves found as it is.
									symType = (RefType)Convert.ToInt32 (segment);

									// Now extract the reference class
									Line = Line.Substring (Line.IndexOf("=")+1);
									
									if (Line.IndexOf('(') > -1)
										segment = Line.Substring (0, Line.IndexOf('('));
									else
										segment = Line.Substring (0, Line.IndexOf ("scope"));
									segment = segment.Trim (space);
									symClass = (RefClass) Convert.ToInt32 (segment);
									
									Line = Line.Substring (Line.IndexOf ("=")+1);
									symError = "";
									if (Line.IndexOf ("error") >= 0)
									{
										if (Line.IndexOf('(') > -1)
											segment = Line.Substring (0, Line.IndexOf('('));
										else
											segment = Line.Substring (0, Line.IndexOf ("error"));

										segment = segment.Trim (space);
										symScope = (RefScope) Convert.ToInt32 (segment);
										Line = Line.Substring (Line.IndexOf("="));
										symError = Line.Trim (space);
									}
									else
									{
										if (Line.IndexOf('(') > -1)
											segment = Line.Substring (0, Line.IndexOf ('('));
										else
											segment = Line;
										segment = segment.Trim (space);
										symScope = (RefScope) Convert.ToInt32 (segment);
									}
								}
							}
						}
						else if (Line.Trim (space).StartsWith ("error"))
						{
							symError = "";
							if (Line.IndexOf ('=') > -1)
							{
								string err = Line.Substring (Line.IndexOf ('=') + 1);
								symError = err.Trim (space);
							}
						}
					}
				}
				while (Line != null);
			}
			catch (Exception) {
			}
			mangledName = found;
		}
		///////////////////////////////////////////////////////////////////////
		
		public void DoSetup (CPPSymbolInfo SymbolInfo)
		{
			this.SymbolInfo = SymbolInfo;
			InternalDoSetup();
		}
		
		/// <summary>
		/// Snapshots every modified C/C++ editor in the project group and resolves the mangled
		/// name; it must run before any search so that both are ready.
		/// </summary>
		private void InternalDoSetup ()
		{
			References = new CPPReferences ();
			TempFiles = new TempFileCache ();
			FirstFile = true;
			IOTAProjectGroup ProjectGroup = ElreviaIDE.ModuleServices.MainProjectGroup;
			for (int Project= 0; Project < ProjectGroup.ProjectCount; Project++)
			{
				IOTAProject Current = ProjectGroup [Project];
				for (int Module = 0; Module < Current.ModuleCount; Module++)
				{
					string ModuleFileName = Current.GetModuleFileName (Module);
					if (CPPLanguage.IsCPPFile (ModuleFileName))
						TempFiles.AddModuleFiles (ModuleFileName);
				}
			}
			//--- Get the mangled name of the 'thing' being found
			// GetMangledTarget() will set symbol information as a side effect.
			GetMangledTarget (SymbolInfo, Manager.FileName);
			setupDone = true;
		}
		
		/// <summary>
		/// Searches and then always resets state in the finally block, so every call after this one
		/// repeats the setup.
		/// </summary>
		public void DoFindReferences (CPPSymbolInfo SymbolInfo)
		{
			// If we're not set up already, then go ahead and run the initial setup.
			// This is where we get the line/char information.
			this.SymbolInfo = SymbolInfo;
			if (!setupDone)
				InternalDoSetup ();
			
			GlobalResources.GetString ("strSearching");
			
			try
			{
				//--- then iterate over all modules in the project group returning all references
				IOTAProjectGroup ProjectGroup = ElreviaIDE.ModuleServices.MainProjectGroup;
				if (mangledName != null   &&  !mangledName.Equals (""))
				{
					// Is this file mangled, that is, does it have a % sign in it?
					// If so, then it's not necessary to search all the project files because
					// it's only valid in the compilation unit in which it was declared.
					if (mangledName.StartsWith ("%"))
					{
						for (int Project= 0; Project < ProjectGroup.ProjectCount; Project++)
						{
							IOTAProject CurrentProject = ProjectGroup [Project];
							IOTAModule CurrentModule = ElreviaIDE.ModuleServices.CurrentModule;
							if (CurrentModule != null)
							{
								string ModuleFileName = CurrentModule.FileName;
								if (!CPPLanguage.IsCPPFile (ModuleFileName))
								{
									// The current module is not a CPP file, but there's got
									// to be one that encloses it.
									for (int ModFile = 0; ModFile < CurrentModule.ModuleFileCount; ModFile++)
									{
										ModuleFileName = CurrentModule.ModuleFileEditors (ModFile).FileName;
										if (ModuleFileName != null && CPPLanguage.IsCPPFile (ModuleFileName))
											break;
									}
								}
								if (CurrentProject.FileInProject (ModuleFileName))
								{
									FindReferencesInFile (CurrentProject, ModuleFileName, mangledName);
									break;
								}
							}
						}
					}
					else if (mangledName.StartsWith ("e"))  // post-error
					{
						throw new RefactoringException (GlobalResources.GetString ("strCompErrorException"));
					}
					else
					{
						for (int Project= 0; Project < ProjectGroup.ProjectCount; Project++)
						{
							IOTAProject Current = ProjectGroup [Project];
							for (int Module = 0; Module < Current.ModuleCount; Module++)
							{
								string ModuleFileName = Current.GetModuleFileName (Module);
								if (CPPLanguage.IsCPPFile (ModuleFileName))
									FindReferencesInFile (Current, ModuleFileName, mangledName);
							}
						}
					}
				}
				else
				{
					// Without a mangled name, the error code saved during setup decides which
					// message is shown; an error that is empty or not a number gives the generic
					// message.
					int err = 0;
					try {
						err = Convert.ToInt32 (symError);
					}
					catch {
						throw new RefactoringException (GlobalResources.GetString ("strCompErrorException"));
					}
					switch (err)
					{
						case 1:
							throw new RefactoringException (GlobalResources.GetString ("strRFE_wrnRefMissed"));
						case 2:
							throw new RefactoringException (GlobalResources.GetString ("strRFE_wrnRefApproxSrc"));
						case 13:
							throw new RefactoringException (GlobalResources.GetString ("strRFE_errNoRefsFound"));
						case 14:
							throw new RefactoringException (GlobalResources.GetString ("strRFE_errRefNoDef"));
						case 15:
							throw new RefactoringException (GlobalResources.GetString ("strRFE_errRefNoSrc"));
						case 16:
							throw new RefactoringException (GlobalResources.GetString ("strRFE_errRefInMacro"));
						case 17:
							throw new RefactoringException (GlobalResources.GetString ("strRFE_errRefKeyword"));
						case 18:
							throw new RefactoringException (GlobalResources.GetString ("strRFE_errBadRefName"));
						case 19:
							throw new RefactoringException (GlobalResources.GetString ("strRFE_errRefCompGen"));
						case 20:
							throw new RefactoringException (GlobalResources.GetString ("strRFE_errRefSystem"));
						case 29:
							throw new RefactoringException (GlobalResources.GetString ("strRFE_errBadCompile"));
						case 30:
							throw new RefactoringException (GlobalResources.GetString ("strRFE_errFatal"));
						default:
							throw new RefactoringException (GlobalResources.GetString ("strCompErrorException"));
					}
				}	// found = null
			}
			finally
			{
				// Note: these pointers can be null if this is a find-references-in-all-projects operation
				// and there were no messages found in the first project
				References = null;
				TempFiles = null;
				mangledName = null;
				setupDone = false;
			}
		}
	}
}
