/*
 * Builds and drives a refactoring's result tree in the IDE: a root node, error and warning groups,
 * and per-file nodes holding line entries, all sent to the UI through RefactoringEngine.Invoke
 * callbacks. BaseRefactoring runs two phases with engine hooks around each. SetupRefactoring runs
 * DoSetupRefactoring, on a background thread when a progress dialog is wanted. DoRefactoring then
 * runs DoRefactoringWork, after which SaveChangedFiles is called. Undo either undoes the watched
 * editor's buffer or reverts a temporary file-history label built from the recorded files.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// A plain display node; BoldStart and BoldEnd of -1 are what the shorter constructor passes
	/// when no bold range is given.
	/// </summary>
	public class RefactoringNode : IRefactoringNode, IBoldNode
	{
		private string text;
		private string hint;
		private RefactoringIcon icon;
		/// <summary>
		/// Opaque pointer the tree UI can attach to the node; this class only stores it.
		/// </summary>
		private IntPtr data;
		private int boldStart;
		private int boldEnd;

		public RefactoringNode(RefactoringIcon icon, string text, string hint) : this(icon, text, hint, -1, -1)
		{
		}

		public RefactoringNode(RefactoringIcon icon, string text, string hint, int boldStart, int boldEnd)
		{
			this.icon = icon;
			this.text = text;
			this.hint = hint;
			this.boldStart = boldStart;
			this.boldEnd = boldEnd;
		}

		RefactoringIcon IRefactoringNode.Icon
		{
			get
			{
				return icon;
			}
		}

		string IRefactoringNode.Text
		{
			get
			{
				return text;
			}
		}

		string IRefactoringNode.Hint
		{
			get
			{
				return hint;
			}
		}

		IntPtr IRefactoringNode.Data
		{
			get
			{
				return data;
			}
			set
			{
				data = value;
			}
		}

		int IBoldNode.BoldStart
		{
			get
			{
				return boldStart;
			}
		}

		int IBoldNode.BoldEnd
		{
			get
			{
				return boldEnd;
			}
		}
	}

	/// <summary>
	/// A node that also carries a file location, so the UI can take the user to that file, line and
	/// column.
	/// </summary>
	public class FileRefactoringNode : RefactoringNode, IRefactoringFileNode
	{
		private string filename;
		private int line;
		private int col;

		public FileRefactoringNode(RefactoringIcon icon, string text, string hint, string filename,
			int line, int col) : this(icon, text, hint, filename, line, col, -1, -1)
		{
		}

		public FileRefactoringNode(RefactoringIcon icon, string text, string hint, string filename,
			int line, int col, int boldStart, int boldEnd) : base(icon, text, hint, boldStart, boldEnd)
		{
			this.filename = filename;
			this.line = line;
			this.col = col;
		}

		string IRefactoringFileNode.Filename
		{
			get
			{
				return filename;
			}
		}

		int IRefactoringFileNode.LineNumber
		{
			get
			{
				return line;
			}
		}

		int IRefactoringFileNode.ColumnNumber
		{
			get
			{
				return col;
			}
		}
	}

	/// <summary>
	/// Subclasses supply DoSetupRefactoring and DoRefactoringWork, and may override
	/// GetRefactoringNode, GetBufferPositions, SaveChangedFiles and Closed. The ui field is set in
	/// the constructor and cleared when setup finishes, which is why several helpers fetch it
	/// temporarily.
	/// </summary>
	public abstract class BaseRefactoring : IRefactoring, IUndoableRefactoring
	{
		private IRefactoringEngine engine;
		private IRefactoringUserInterface ui;
		private IRefactoringNode rootNode;
		private IRefactoringNode errorNode;
		private IRefactoringNode warningNode;
		private bool enabled;
		private Hashtable fileNodes;
		private Hashtable warningNodes;
		private bool showProgressDialog;
		private System.Threading.Thread setupThread;
		/// <summary>
		/// Static, so the counter is shared by every refactoring instance and type and keeps undo
		/// labels distinct across them.
		/// </summary>
		private static int undoMarker;
		private string undoLabel;
		private ArrayList undoFiles;
		private IOTAEditor watchedEditor;
		/// <summary>
		/// Together with enabled, this gates CanRefactor and CanUndo; it becomes true only through
		/// the protected RefactoringApplied setter.
		/// </summary>
		private bool refactoringApplied;
		
		protected BaseRefactoring() : this(true)
		{
		}

		protected BaseRefactoring(bool showProgressDialog)
		{
			this.showProgressDialog = showProgressDialog;
			this.engine = (IRefactoringEngine)ElreviaIDE.GetService(typeof(IRefactoringEngine));
			GetUI();
		}

		private void GetUI()
		{
			if(ui == null)
			{
				ui = (IRefactoringUserInterface)ElreviaIDE.GetService(typeof(IRefactoringUserInterface));
			}
		}

		protected IRefactoringEngine Engine
		{
			get
			{
				return engine;
			}
		}

		protected void CreateRootNode(string description)
		{
			rootNode = new RefactoringNode(RefactoringIcon.OpenNode, description, null);
			// With no setup thread running, the UI is called directly; during threaded setup the
			// call goes through RefactoringEngine.Invoke instead.
			if(setupThread == null)
			{
				ui.AddRootRefactoringNode(rootNode, (IRefactoring)this);
			}
			else
			{
				RefactoringEngine.Invoke(new MethodInvoker(UIAddRootNodeCallback), null);
			}
		}

		protected void EnsureRootNode(string description)
		{
			if(rootNode == null)
			{
				CreateRootNode(description);
			}
		}

		private void UIClearChildren()
		{
			ui.ClearChildren(rootNode);
		}

		private void UIAddChildCallback(IRefactoringNode parent, IRefactoringNode child)
		{
			ui.AddChild(parent, child);
		}

		private void UIAddChild(IRefactoringNode parent, IRefactoringNode child)
		{
			RefactoringEngine.Invoke(new AddChildEvent(UIAddChildCallback), parent, child);
		}

		private void UIExpandNodeCallback(IRefactoringNode node)
		{
			ui.ExpandNode(node);
		}

		private void UIAddRootNodeCallback()
		{
			ui.AddRootRefactoringNode(rootNode, (IRefactoring)this);
		}

		private void UIExpandNode(IRefactoringNode node)
		{
			RefactoringEngine.Invoke(new ExpandNodeEvent(UIExpandNodeCallback), node);
		}

		private void UIInsertChildCallback(IRefactoringNode parent, IRefactoringNode child,
			NodeInsertType type)
		{
			ui.InsertChild(parent, child, type);
		}

		private void UIInsertChild(IRefactoringNode parent, IRefactoringNode child, NodeInsertType type)
		{
			RefactoringEngine.Invoke(new InsertChildEvent(UIInsertChildCallback),
				parent, child, type);
		}

		private void UIStatusCallback(string message)
		{
			ui.StatusMessage(message);
		}

		private void UIStatusMessage(string message)
		{
			RefactoringEngine.Invoke(new StatusEvent(UIStatusCallback), message);
		}

		protected void StatusMessage(string message)
		{
			// When ui was already cleared after setup, it is fetched just for this call and
			// cleared again, so the field keeps its state.
			bool noUI = ui == null;

			if(noUI)
			{
				GetUI();
			}
			UIStatusMessage(message);
			if(noUI)
			{
				ui = null;
			}
		}

		protected void ClearNodeData()
		{
			bool noUI = ui == null;

			if(noUI)
			{
				GetUI();
			}
			// Clearing the dictionaries and nulling the group nodes makes the next AddFileLine,
			// AddError or AddWarning create fresh group nodes under the emptied root.
			RefactoringEngine.Invoke(new MethodInvoker(UIClearChildren), null);
			if(fileNodes != null)
			{
				fileNodes.Clear();
			}
			if(warningNodes != null)
			{
				warningNodes.Clear();
			}
			errorNode = null;
			warningNode = null;
			if(noUI)
			{
				ui = null;
			}
		}

		protected void AddFileLine(string filename, int line, int col, string lineText)
		{
			AddFileLine(filename, line, col, -1, -1, lineText);
		}

		protected void AddFileLine(string filename, int line, int col, int boldStart, int boldEnd,
			string lineText)
		{
			if(fileNodes == null)
			{
				fileNodes = new Hashtable();
			}

			// Lines are grouped under one node per filename: two calls for "src/a.cs" give a
			// single "a.cs" node, whose hint is the full path and location 1,1, holding two bullet
			// children.
			IRefactoringNode parentNode = (IRefactoringNode)fileNodes[filename];

			if(parentNode == null)
			{
				parentNode = new FileRefactoringNode(RefactoringIcon.OpenFile,
					Path.GetFileName(filename), filename, filename, 1, 1);
				fileNodes[filename] = parentNode;
				UIAddChild(rootNode, parentNode);
			}

			IRefactoringNode lineNode = new FileRefactoringNode(RefactoringIcon.Bullet, lineText,
				lineText, filename, line, col, boldStart, boldEnd);
			UIAddChild(parentNode, lineNode);
		}

		protected void AddError(string message)
		{
			AddError(message, null, 0, 0);
		}

		protected void AddError(string message, string filename, int line, int col)
		{
			bool noUI = ui == null;

			if(noUI)
			{
				GetUI();
			}
			// The errors group is created lazily and inserted first under the root, so it stays
			// above warnings and file nodes.
			if(errorNode == null)
			{
				errorNode = new RefactoringNode(RefactoringIcon.OpenErrorNode,
					GlobalResources.GetString("strErrors"), null);
				UIInsertChild(rootNode, errorNode, NodeInsertType.nitFirst);
			}

			if(message != null)
			{
				//get rid of any non-printing chars
				message = message.Replace("\t", " ");
				// Tabs and line breaks become spaces so each message shows as one line of node
				// text; a null message is passed through unchanged.
				message = message.Replace("\r", " ");
				message = message.Replace("\n", " ");
			}
			IRefactoringNode newNode;
			// With a filename the node carries a location the UI can jump to; without one it is
			// plain text.
			if(filename != null)
			{
				newNode = new FileRefactoringNode(RefactoringIcon.ErrorMsg,
					message, message, filename, line, col);
			}
			else
			{
				newNode = new RefactoringNode(RefactoringIcon.ErrorMsg,
					message, message);
			}
			UIAddChild(errorNode, newNode);
			// The errors group is expanded after each addition so new errors are visible at once.
			UIExpandNode(errorNode);
			if(noUI)
			{
				ui = null;
			}
		}

		protected void AddWarning(string filename, string message)
		{
			AddWarning(filename, message, 1, 1);
		}

		protected void AddWarning(string filename, string message, int line, int col)
		{
			bool noUI = ui == null;

			if(noUI)
			{
				GetUI();
			}
			EnsureWarningNode();
			if(warningNodes == null)
			{
				warningNodes = new Hashtable();
			}

			// Warnings have their own per-file grouping under the warnings group, kept apart from
			// the result file nodes.
			IRefactoringNode parentNode = (IRefactoringNode)warningNodes[filename];

			if(parentNode == null)
			{
				parentNode = new FileRefactoringNode(RefactoringIcon.WarningFile,
					Path.GetFileName(filename), filename, filename, 1, 1);
				warningNodes[filename] = parentNode;
				UIAddChild(warningNode, parentNode);
			}

			IRefactoringNode newNode = new FileRefactoringNode(RefactoringIcon.WarningMsg,
				message, message, filename, line, col);
			UIAddChild(parentNode, newNode);
			if(noUI)
			{
				ui = null;
			}
		}

		private void EnsureWarningNode()
		{
			if(warningNode == null)
			{
				warningNode = new RefactoringNode(RefactoringIcon.OpenWarningNode,
					GlobalResources.GetString("strWarnings"), null);
				// Placing warnings directly after the errors group, or first when none exists,
				// keeps errors above warnings whichever group is created first.
				if(errorNode != null)
				{
					UIInsertChild(errorNode, warningNode, NodeInsertType.nitAfter);
				}
				else
				{
					UIInsertChild(rootNode, warningNode, NodeInsertType.nitFirst);
				}
			}
		}

		protected void AddWarning(string message)
		{
			EnsureWarningNode();
			IRefactoringNode newNode = new RefactoringNode(RefactoringIcon.WarningMsg,
				message, message);
			UIAddChild(warningNode, newNode);
		}

		protected void SetupRefactoring()
		{
			// Disabling first makes CanRefactor and CanUndo false until DoSetupThread's finally
			// block sets enabled back to true.
			enabled = false;
			if(showProgressDialog)
			{
				setupThread = new System.Threading.Thread(new System.Threading.ThreadStart(DoSetupThread));

				try
				{
					setupThread.Start();
				}
				catch
				{
					// If the thread fails to start, the field is reset so DoWaitForThread and
					// CreateRootNode do not treat setup as running.
					setupThread = null;
					throw;
				}
			}
			else
			{
				DoSetupThread();
			}
		}

		private void DoSetupThread()
		{
			GetUI();
			XmlNode node = null;
			try
			{
				// Any failure to get the refactoring node is swallowed, so the engine hooks then
				// receive null.
				node = GetRefactoringNode();
			}
			catch
			{
			}
			// Undo state from an earlier run is dropped before the new setup begins.
			ClearUndoFiles();

			Engine.OnBeforeRefactoringSetup(this, node, ui, rootNode);
			try
			{
				DoSetupRefactoring();
			}
			catch(Exception e)
			{
				// A setup exception is shown as an error node rather than escaping the thread.
				AddError(e.Message);
			}
			finally
			{
				try
				{
					Engine.OnAfterRefactoringSetup(this, node, ui, rootNode,
						GetBufferPositions());
				}
				catch(Exception e)
				{
					AddError(e.Message);
				}
				// The finally block always runs; clearing setupThread here is what ends the
				// DoWaitForThread loop, and ui is cleared once setup is over.
				setupThread = null;
				enabled = true;
				ui = null;
			}
		}

		protected virtual System.Collections.IEnumerable GetBufferPositions()
		{
			return null;
		}

		protected virtual XmlElement GetRefactoringNode()
		{
			return null;
		}

		protected void DoWaitForThread()
		{
			// Pumps Windows messages until the setup thread's finally block clears the field,
			// keeping the UI responsive while waiting.
			while(setupThread != null)
			{
				Application.DoEvents();
			}
		}

		#region IRefactoring Members

		void IRefactoring.DoRefactoring()
		{
			DoRefactoring();
		}

		protected abstract void DoSetupRefactoring();

		public void DoRefactoring()
		{
			if(showProgressDialog)
			{
				// With a progress dialog the work runs through the status form's callback;
				// otherwise it runs at once on the calling thread.
				StatusForm.DefaultForm.ShowForm(new MethodInvoker(StatusFormRefactoringCallback),
                    ElreviaIDE.UIService.GetDialogOwnerWindow());
			}
			else
			{
				StatusFormRefactoringCallback();
			}
		}

		private void StatusFormRefactoringCallback()
		{
			// GetRefactoringNode is called separately for each hook rather than cached.
			Engine.OnBeforeRefactoring(this, GetRefactoringNode(), ui, rootNode);

			try
			{
                DoRefactoringWork();
			}
			catch(Exception e)
			{
				AddError(e.Message);
			}
			finally
			{
                try
                {
                    // The after hook and SaveChangedFiles run even when the work threw;
                    // SaveChangedFiles is skipped only if OnAfterRefactoring itself throws.
                    Engine.OnAfterRefactoring(this, GetRefactoringNode(), ui, rootNode,
                        GetBufferPositions());
                    SaveChangedFiles();
                }
                catch(Exception e)
                {
                    // The inner exception's message is preferred when present, since it usually
                    // carries the underlying cause.
                    if(e.InnerException != null)
                    {
                        AddError(e.InnerException.Message);
                    }
                    else
                    {
                        AddError(e.Message);
                    }
                }
			}
		}

		protected abstract void DoRefactoringWork();

        protected virtual void SaveChangedFiles()
        {
        }

		void IRefactoring.Undo()
		{
			DoUndo();
		}

		protected void DoUndo()
		{
			if(GetCanUndo())
			{
				// A watched editor means the changes can be undone in that buffer directly,
				// through its first edit view, with no confirmation.
				if(watchedEditor != null)
				{
					IOTASourceEditor srcEditor = watchedEditor as IOTASourceEditor;
					if(srcEditor != null && srcEditor.EditViewCount > 0)
					{
						srcEditor.GetEditView(0).Buffer.Undo();
					}
					RemoveEditorWatches();
					undoLabel = null;
					refactoringApplied = false;
				}
				else if(ElreviaIDE.UIService.ShowMessage(GlobalResources.GetString("strUndoRefactoring"),
					GlobalResources.GetString("strUndoRefactoringCaption"), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					//1st show the editor - this is no longer really required, but it does focus
					//us on the correct editor, which is nice
					IOTAModuleServices services = ElreviaIDE.ModuleServices;
					if(services != null)
					{
						IOTAModule module = services.CurrentModule;
						if(module != null)
						{
							for(int i = 0; i < module.ModuleFileCount; i++)
							{
								IOTAEditor modEditor = services.CurrentModule.ModuleFileEditors(i);

								if(modEditor is IOTASourceEditor)
								{
									modEditor.Show();
									break;
								}
								// Only editors that are not shown are released; the loop stops
								// after showing the first source editor.
								if(modEditor != null)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(modEditor);
								}
							}
						}
					}

					// The undone hook runs before the revert, and both paths clear the label and
					// the applied flag so undo cannot repeat.
					Engine.OnRefactoringUndone(this, GetRefactoringNode(), ui, rootNode);

					IOTAFileHistoryManager mgr = (IOTAFileHistoryManager)ElreviaIDE.GetService(typeof(IOTAFileHistoryManager)); 

					mgr.RevertTemporaryLabel(undoLabel);
					undoLabel = null;
					refactoringApplied = false;
				}
			}
		}
		#endregion

		private void ClearUndoFiles()
		{
			undoLabel = null;
			if(undoFiles != null)
			{
				undoFiles.Clear();
			}
		}

		public void AddFileToUndoList(string filename)
		{
			if(undoFiles == null)
			{
				undoFiles = new ArrayList();
			}
			// Contains uses string equality, so the same path given twice is recorded only once.
			if(!undoFiles.Contains(filename))
			{
				undoFiles.Add(filename);
			}
		}

		protected void CreateUndoLabel()
		{
            // With no recorded files, no label is created and undoLabel stays null.
            if(undoFiles != null && undoFiles.Count > 0)
			{
				string[] fileList = new string[undoFiles.Count];
				undoFiles.CopyTo(fileList);
				CreateUndoLabel(fileList);
			}
		}

		private void CreateUndoLabel(string[] fileList)
		{
			undoMarker++;
			// The label is the runtime type name plus the shared counter: the third label made by
			// any refactoring, in a class named Foo, is "Foo3".
			undoLabel = GetType().Name + undoMarker;

			IOTAFileHistoryManager mgr = (IOTAFileHistoryManager)ElreviaIDE.GetService(typeof(IOTAFileHistoryManager)); 

            mgr.AddTemporaryLabel(undoLabel, fileList);
		}
		
		protected void AddUndoEditorToWatch(string filename)
		{
			IOTAModule module = ElreviaIDE.ModuleServices.FindModule(filename);

			if(module != null)
			{
				for(int i = 0; i < module.ModuleFileCount; i++)
				{
					IOTAEditor editor = module.ModuleFileEditors(i);

					if(string.Compare(editor.FileName, filename, true) == 0)
					{
						AddUndoEditorToWatch(editor);
						break;
					}
				}
			}
		}

		protected void AddUndoEditorToWatch(IOTAEditor editor)
		{
			// Only one editor is watched at a time; any earlier watch is removed first.
			RemoveEditorWatches();
			watchedEditor = editor;
			editor.Modified += new System.EventHandler(OnWatchedEditorModified);
			editor.Closed += new System.EventHandler(OnWatchedEditorModified);
		}

		protected void RemoveEditorWatches()
		{
			if(watchedEditor != null)
			{
				// Detaching with new delegate instances works because delegates compare equal by
				// target and method.
				watchedEditor.Modified -= new System.EventHandler(OnWatchedEditorModified);
				watchedEditor.Closed -= new System.EventHandler(OnWatchedEditorModified);
				watchedEditor = null;
			}
		}

		private void OnWatchedEditorModified(object sender, EventArgs args)
		{
			// Any edit to the watched editor, or its closing, ends the buffer-undo route, so later
			// undo relies on the label alone.
			RemoveEditorWatches();
		}
		#region IRefactoring Members

		void IRefactoring.Closed()
		{
			try
			{
				// A setup thread still running is aborted before the subclass cleanup and the
				// engine's closed hook run.
				if(setupThread != null && setupThread.IsAlive)
				{
					setupThread.Abort();
				}
				setupThread = null;
				Closed();
				Engine.OnRefactoringClosed(this, GetRefactoringNode(), ui, rootNode);
			}
			catch(Exception e)
			{
				ElreviaIDE.UIService.ShowError(e);
			}
		}

		protected virtual void Closed()
		{
			RemoveEditorWatches();
		}

		bool IRefactoring.CanRefactor
		{
			get
			{
				return GetCanRefactor();
			}
		}

		protected bool RefactoringApplied
		{
			get
			{
				return refactoringApplied;
			}
			set
			{
				refactoringApplied = value;
			}
		}

		protected virtual bool GetCanRefactor()
		{
			return enabled && !refactoringApplied;
		}

		bool IRefactoring.CanUndo
		{
			get
			{
				return GetCanUndo();
			}
		}

		protected virtual bool GetCanUndo()
		{
			// Undo needs a finished setup, an applied refactoring, and either a temporary label or
			// a still-watched editor.
			return enabled && refactoringApplied && (undoLabel != null || watchedEditor != null);
		}
		#endregion
	}
}
