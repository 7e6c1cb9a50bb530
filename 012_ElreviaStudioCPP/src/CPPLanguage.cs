using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;

namespace Elrevia.Studio.CPP
{
	public class Intialize
	{
		// A little hack to make sure we initialize and launch the plugin...
		public static void IDERegister ()
		{
			IOTAModuleHandlerGauntletService moduleServices
				= (IOTAModuleHandlerGauntletService)ElreviaIDE.GetService (typeof (IOTAModuleHandlerGauntletService));
			moduleServices.AddMember (new CPPLanguage (), 500);
		}
	}

	// This class registers the C++ language services with the modules.
	
	public class CPPLanguage : IOTAModuleHandlerGauntletMember
	{
		internal static object barrier = new object ();
		
		internal static void LogException (Exception e)
		{
		}
		
		///////////////////////////////////////////////////////////////////////
		// Determine if a file is part of the C++ language, that is, recognize
		// the .H and .C family of files.

		public static bool IsCPPFile (string filename)
		{
			string ext = Path.GetExtension (filename);
			return String.Compare (ext, ".cpp", true) == 0
				|| String.Compare (ext, ".c", true) == 0
				|| String.Compare (ext, ".h", true) == 0
				|| String.Compare (ext, ".hpp", true) == 0;
				
		}
		
		public static bool IsCPPCompilationUnit (string filename)
		{
			string ext = Path.GetExtension (filename);
			return String.Compare (ext, ".cpp", true) == 0
				|| String.Compare (ext, ".c", true) == 0;
		}
		
		private void AddServices (IOTAModule module)
		{
			CPPFileSymbolManager manager = new CPPFileSymbolManager (module);
			module.AddService (typeof(IRefactorable), manager);
		}
		
		// This is the guts of the plugin, where we register the main module handler.
		// We know we're going to get a project module for each project, and we can
		// attach the Refactorable interface to that just by itself.  The Project-Group
		// level does not break the language settings, so we ignore that one.

		void IOTAModuleHandlerGauntletMember.AttachHandler (IOTAModule module)
		{
			if (module is IOTAProject)
			{
				IOTAProject project = (IOTAProject)module;
				if (project.Personality == OTAIDEPersonalities.sCBuilderPersonality)
				{
					new CPPProjectSymbolManager (project);
					AddServices (module);
				}
			}	
			// If this is a C++ file and the personality is not C++, then
			// we must have it in a Delphi project; therefore, we tag the
			// current module with the CPP language reference services, 
			// mainly so the SymbolManager works...
			// Appears to be a correct assertion; had to single-step a lot
			// but finally managed to find out that this is the case.
			else if (IsCPPFile (module.FileName))
			{
				AddServices (module);
			}
			else
			{
				// A module qualifies when any of its editor files is C/C++. The matching editor is
				// kept and not released, while non-matching ones are released.
				for (int Mod = 0; Mod < module.ModuleFileCount; Mod++)
				{
					IOTAEditor theEdit = module.ModuleFileEditors (Mod);
					if (theEdit != null)
					{
						if (IsCPPFile (theEdit.FileName))
						{
							AddServices (module);
							break;
						}
						else
						{
							if (Marshal.IsComObject (theEdit)) Marshal.ReleaseComObject (theEdit);
						}
					}
				}
			}
		}
	}
	
	///////////////////////////////////////////////////////////////////////
	// Here we process shutdown of the project/module and clear out any
	// remaining refactoring and find-references results.

	class CPPProjectSymbolManager
	{
		private IOTAProject	project;
		
		public CPPProjectSymbolManager (IOTAProject project)
		{
			this.project = project;
			AddProjectEvents ();
		}

		private void AddProjectEvents()
		{
			if (project != null)
			{
				project.Closed += new EventHandler (OnProjectClosed);
			}
		}

		private void OnProjectClosed (object s, EventArgs a)
		{
			//--- Clean up any refactoring and find references entries.
			IRefactoringUserInterface UserInterface =
				(IRefactoringUserInterface)ElreviaIDE.GetService (typeof (IRefactoringUserInterface));
			if (UserInterface != null)
			{
				UserInterface.ClearChildren (null);
			}
			IFindReferenceUserInterface FindUI =
				(IFindReferenceUserInterface)ElreviaIDE.GetService (typeof (IFindReferenceUserInterface));
			if (FindUI != null)
			{
				FindUI.ClearChildren (null);
			}
			Dispose ();
		}

		public void Dispose ()
		{
			if (project != null)
			{
				// A new delegate over the same target and method removes the handler that was
				// added earlier.
				project.Closed -= new EventHandler (OnProjectClosed);
			}
			project = null;
		}
	}
}
