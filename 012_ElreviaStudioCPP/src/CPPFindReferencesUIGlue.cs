/*
 * Connects the C++ symbol under the editor cursor to the IDE's find-references results.
 * FindReferencesRefactoringItem is the refactoring entry: Caption and Enabled each query the
 * manager for the symbol at the cursor. Invoke builds a CPPFindReferencesUIGlue titled with that
 * symbol and starts the search through the base class. The glue creates a CPPReferenceFinder whose
 * callback, AddReference, forwards each hit to the base result list. DoFindReferences runs the
 * finder on the symbol captured at construction while a status message is shown.
 */
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Text;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.CPP
{
	// This is basically a replacement for the FindReferencesUIGlue class that takes
	// the Cpp Symbol Info instead of an IXXXXXElement.
	
	internal class CPPFindReferencesUIGlue : BaseReferencesFinder
	{
		private CPPReferenceFinder	  RefFinder;
		private CPPSymbolInfo		  SymbolInfo;
		
		// I don't particularly like the idea of grabbing the symbol until the user selects
		// the option, but I will do that this way for now.
		public CPPFindReferencesUIGlue (CPPFileSymbolManager manager, string caption) : base(caption)
		{
			// The symbol is taken now, so moving the cursor after construction does not change
			// what is searched.
			SymbolInfo = manager.SymbolNameAtCursor ();
			// Passing true makes the finder's ThrowReferenceException a no-op, so a compiler error
			// in one file does not abort results already found elsewhere.
			RefFinder = new CPPReferenceFinder (manager, new SourceReferenceFoundEvent (AddReference), true);
		}
		protected override void DoFindReferences()
		{
			// Show status
			string message = GlobalResources.GetString ("strFindingReferences");
			StatusMessage (message);
			// The finally block clears the status line even when the finder throws a
			// RefactoringException.
			try
			{
				RefFinder.DoFindReferences (SymbolInfo);
			}
			finally
			{
				// Clear status
				StatusMessage ("");
			}
		}

		public void FindReferencedItem ()
		{
			base.FindReferences ();
		}
		
		private void AddReference (string lineText, string filename, int line, int col, int filePos)
		{
			// The file position from the finder is dropped and both trailing arguments are passed
			// as 0.
			base.AddReferenceFound (lineText, filename, line, col, 0, 0);
		}
	}
	
	internal class FindReferencesRefactoringItem : IRefactoringItem
	{
		CPPFileSymbolManager  manager;
	
		public FindReferencesRefactoringItem (CPPFileSymbolManager manager)
		{
			this.manager = manager;
		}
	
		string IRefactoringItem.Caption 
		{ 
			get 
			{ 
				string symbol = GlobalResources.GetString ("strFindReferencesSymbol");
				string name = "";
				CPPSymbolInfo info = manager.SymbolNameAtCursor ();
				// With no symbol at the cursor, the caption is formatted with an empty name.
				if (info != null)
					name = info.Symbol;
				else
					name = "";
				return string.Format(symbol, name);
			}
		}

		string IRefactoringItem.Shortcut 
		{ 
			get 
			{ 
				return null;
			}
		}

		void IRefactoringItem.Invoke ()
		{
			string symbol = manager.SymbolNameAtCursor ().Symbol;
			CPPFindReferencesUIGlue FindReference = new CPPFindReferencesUIGlue (manager, symbol);
			FindReference.FindReferencedItem ();
		}

		bool IRefactoringItem.Enabled
		{	
			get 
			{
				// The item is disabled for a module that has no owning project.
				if (CPPReferenceFinder.FindProject (manager.module) == null)
					return false;
				// Only these two platforms are enabled; the finder runs bccosx.exe for OSX32 and
				// bcc32.exe otherwise.
				switch (manager.Project.CurrentPlatform)
				{
					case "OSX32":
					case "Win32":
						break;
					default:
						return false;
				}

				CPPSymbolInfo CurrentSymbol;
				if ( manager.CanRefactorCurrentBuffer())
				{
					CurrentSymbol = manager.SymbolNameAtCursor ();
					if (CurrentSymbol != null && CurrentSymbol.Symbol != null && CurrentSymbol.Symbol.Length > 0)
					{
						return true;
					}
				}
				return false;
			}
		}

		void IRefactoringItem.Update ()
		{
		}

		string IRefactoringItem.Kind
		{
			get
			{
				return RefactoringKinds.FindReferencesKind;
			}
		}

		int IRefactoringItem.HelpContextId
		{
			get
			{
				return RefactoringHelpContextIds.FindReferencesHelpContextId;
			}
		}
	}
}
