/*
 * Runs a reference search on a worker thread and shows the results as a tree in the
 * find-references user interface. The constructor grabs the UI service, makes a hidden control on
 * the constructing thread and adds the root node. FindReferences then starts a thread that runs
 * the overridable DoFindReferences. A derived search reports through AddReferenceFound,
 * StatusMessage and ErrorMessage. Each of these hands its node or text to the UI thread through a
 * blocking Invoke on that control, and references are grouped under one node per file.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using Elrevia.Studio;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>A reference a finder found: its line's text, file, line and column, and the part to show bold.</summary>
	public delegate void ReferenceFoundEvent(string lineText, string filename, int line, int col, int boldStart, int boldEnd);

	/// <summary>
	/// Base class for reference searches: derived classes override DoFindReferences and report what
	/// they find through the protected helpers.
	/// </summary>
	public class BaseReferencesFinder
	{
		private string referenceSearchName;
		private IFindReferenceUserInterface ui;
		private IRefactoringNode rootNode;
		private Control invoker;
		private Thread setupThread;
		protected bool localReferences;
		/// <summary>
		/// Maps each file name to its file node, so every reference in one file lands under one
		/// node; created on the first reference.
		/// </summary>
		private System.Collections.Hashtable searchResults = null;

        #region constructors

		protected BaseReferencesFinder( string referenceSearchName)
		{
			this.referenceSearchName = referenceSearchName;

			ui = (IFindReferenceUserInterface)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(
				typeof(IFindReferenceUserInterface));

			// The control's handle is created here, on the constructing thread, so Invoke later
			// runs callbacks on this thread, not on the search thread.
			invoker = new Control();
			invoker.CreateControl();

			CreateRootNode();
		}

        #endregion constructors

        #region main work of finding references

		protected void FindReferences()
		{
			// The search runs off the UI thread; this method returns at once, and progress arrives
			// through the UI callbacks.
			setupThread = new Thread(new ThreadStart(DoFindReferencesStart));
			setupThread.Start();
		}

		protected void DoFindReferencesStart()
		{
			try
			{
				DoFindReferences();
			}
			catch (RefactoringException ex)
			{
				ErrorMessage(ex.Message);
			}
			finally
			{
				// Whatever the outcome, both the thread reference and the UI service are dropped
				// when the search ends.
				setupThread = null;
				ui = null;
			}
		}

		/// <summary>
		/// Runs on the worker thread; overrides do the actual search.
		/// </summary>
		protected virtual void DoFindReferences()
		{
		}
		
		#endregion main work of finding references

		#region callback methods to display references

		// these methods are used by UI related methods so they are
		// executed in the main UI thread

		private void UIAddChildCallback(IRefactoringNode parent,
			IRefactoringNode child)
		{
			ui.AddChild(parent, child);
		}
		
		private void UIAddChild(IRefactoringNode parent, IRefactoringNode child)
		{
			// Invoke is synchronous, so the worker thread waits until the UI thread has added the
			// node.
			invoker.Invoke(new AddChildEvent(UIAddChildCallback), new Object[] 
				{ parent, child});
		}
		
		private void UIInsertChildCallback(IRefactoringNode parent,
			IRefactoringNode child, NodeInsertType type)
		{
			ui.InsertChild(parent, child, type);
		}
		
		private void UIInsertChild(IRefactoringNode parent,
			IRefactoringNode child, NodeInsertType type)
		{
			invoker.Invoke(new InsertChildEvent(UIInsertChildCallback), new Object[] 
				{ parent, child, type});
		}
		
		private void UIStatusCallback(string message)
		{
			ui.StatusMessage(message);
		}

		private void CreateRootNode()
		{
			string rootName;

			// Picks the root caption from one of two resource formats, each filled with the
			// searched name.
			if (localReferences)
				rootName = String.Format(GlobalResources.GetString("strLocalReferencesFoundTo"), 
					referenceSearchName);
			else
				rootName = String.Format(GlobalResources.GetString("strReferencesFoundTo"), 
				referenceSearchName);
			
			rootNode = new RefactoringNode(RefactoringIcon.RefactoringRoot, rootName, null);

			ui.AddRootReferenceNode(rootNode);
		}

		private void UIStatusMessage(string message)
		{
			invoker.Invoke(new StatusEvent(UIStatusCallback), new Object[] { message });
		}

		protected void StatusMessage(string message)
		{
			UIStatusMessage(message);
		}

		protected void ErrorMessage(string message)
		{
			IRefactoringNode node = new RefactoringNode( 
				RefactoringIcon.RefactoringEventLogError, 
				message, message);
			UIAddChild(rootNode, node);
		}
		
		protected void AddReferenceFound(string lineText, string filename, int line, 
			int col, int boldStart, int boldEnd)
		{
			if (searchResults == null)
				searchResults = new System.Collections.Hashtable();

			// Keys are the file names exactly as passed, so two spellings of one path get two file
			// nodes.
			IRefactoringNode fileNode = (IRefactoringNode)searchResults[filename];
			
			if (fileNode == null)
			{
				// we haven't seen this file before
				fileNode = new FileRefactoringNode(RefactoringIcon.RefactoringFile,
					System.IO.Path.GetFileName(filename), filename, filename, 1, 1);
				searchResults[filename] = fileNode;
				UIAddChild(rootNode, fileNode);
			}

			IRefactoringNode node = new FileRefactoringNode( 
				RefactoringIcon.RefactoringStart, 
				lineText, lineText, filename, line, col, boldStart, boldEnd);

			// Example: two hits in a.cs and one in b.cs give two file nodes under the root,
			// holding two and one line nodes.
			UIAddChild(fileNode, node);
		}
				
		#endregion callback methods to display references
	}
}
