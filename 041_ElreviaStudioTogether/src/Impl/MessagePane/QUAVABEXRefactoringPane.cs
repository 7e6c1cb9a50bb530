using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;

using Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.Resources;
using Control=System.Windows.Forms.Control;

namespace Elrevia.Studio.Together.Impl.MessagePane
{
    #region QUAVABEXRefactoring (to adapt TogetherNet refactoring to the new one, used when origin is Studio.Together)
	class QUAVABEXRefactoringPane
	{
		private static Hashtable messageToRefactoring = new Hashtable();

		#region TVSRefactoringNode class (POST TOGETHER 2006 ADDITION)
		private class TVSRefactoringNode : IRefactoringNode
        {
			private string title;
			private string info;
			private RefactoringIcon icon;
			private IntPtr data;

			internal TVSRefactoringNode(string title, string tooltip)
				: this(title, tooltip, RefactoringIcon.RefactoringRoot)
			{
			}

			internal TVSRefactoringNode(string title, string tooltip, RefactoringIcon icon)
			{
				this.title = title;
				this.info = tooltip;
				this.icon = icon;
			}

			#region IRefactoringNode Members

			public Elrevia.Studio.Refactoring.RefactoringIcon Icon
			{
				get { return this.icon; }
			}

			public string Text
			{
				get { return this.title; }
			}

			public string Hint
			{
				get { return this.info; }
			}

			public IntPtr Data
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

			#endregion

		}
		#endregion

		#region TVSRefactoring class
		private class TVSRefactoring : IRefactoring
		{
			private IRefactoringNode theNode;
			private IRefactoringUserInterface refPane;
			private IMessagePane theMessagePane;
			// Track the toolbar buttons so we can call their event handlers easily
			private ToolBarButton undoButton;
			private ToolBarButton previewButton;
			private ToolBarButton applyButton;
			private bool isPreview;
            // A number to track the label added to the history manager
            static int LabelNumber = 0;
            // The real label that has been added for the current execution
            private string labelName;
            // Contains last execution compiled classes, used to check if any important modification was done
			// when the user click on the undo button
			private Hashtable compiledClasses = new Hashtable();

            internal TVSRefactoring(IMessagePane pane, IRefactoringNode node)
			{
				this.theNode = node;
				this.theMessagePane = pane;
				// Get out the toolbar buttons now so we can use its event handlers later
				this.previewButton = pane.ToolBar.Buttons[0];
				this.undoButton = pane.ToolBar.Buttons[1];
				this.applyButton = pane.ToolBar.Buttons[2];
				// Get hold of the refactoring pane
				this.refPane = ElreviaIDE.GetService(typeof(IRefactoringUserInterface))
					as IRefactoringUserInterface;
			}

			public void DoRefactoring()
			{
				if (!this.CanRefactor) return;

				this.SaveCompiledClassesInfo();
				if (!this.isPreview)
				{
					// The history label is taken before the first step runs, so Undo can later
					// revert the files to the state saved here.
					this.AddRefactoringLabel();

					((IButtonControl) this.previewButton).PerformClick();
				}
				else
				{
					((IButtonControl)this.applyButton).PerformClick();
				}
				// check if we have to sych to file
				if (!this.CanRefactor && this.CanUndo)
				{
					ModelAccess.getInstance().synchronizeExternalChanges();
					this.RecreateChildrenTree(false);
				}
			}

			private void RecreateChildrenTree(bool isPreview)
			{
				if (refPane != null)
				{
					refPane.ClearChildren(theNode);
					TreeView treeView = theMessagePane.Content as TreeView;
					if (treeView != null && treeView.Nodes.Count == 1)
					{
						QUAVABEXRefactoringPane.AddChildren(theNode, treeView.Nodes[0].Nodes, refPane, isPreview);
					}
				}
			}

			public bool CanRefactor
			{
				get
				{
					// Before preview, refactoring is possible when Preview is enabled; after
					// preview it depends on the Apply button.
					return !this.isPreview ? this.previewButton.Enabled : this.applyButton.Enabled;
				}
			}

            private void ClearCompiledClasses()
            {
                this.compiledClasses.Clear();
            }
            
            // Used to save compiled classes before displaying preview.
            private void SaveCompiledClassesInfo()
            {
                this.ClearCompiledClasses();
                this.CollectCompiledClasses(this.compiledClasses, true);
            }

			/// <summary>
			/// Adds a label in the history manager, with the meaning all the compiled classes currently open
			/// and those specified in the compiledClasses container
			/// </summary>
			private void AddRefactoringLabel()
			{
                if (this.compiledClasses != null && compiledClasses.Count > 0)
                {
                    // We add a label to undo 
                    string[] files = new string[compiledClasses.Count];
                    compiledClasses.Keys.CopyTo(files, 0);

                    // The static counter keeps labels unique across all instances, for example
                    // "TVSRefactoring3".
                    LabelNumber += 1;
                    this.labelName = this.GetType().Name + LabelNumber.ToString();

                    IOTAFileHistoryManager hManager = (IOTAFileHistoryManager)ElreviaIDE.GetService(typeof(IOTAFileHistoryManager));
                    hManager.AddTemporaryLabel(this.labelName, files);
                }
			}

            /// <summary>
            /// Collects the files of the refactored elements, keyed by their qualified name
            /// </summary>
            /// <param name="container">the container that receives the files</param>
            /// <param name="isPreview">true to collect the files before the refactoring</param>
            private void CollectCompiledClasses(Hashtable container, bool isPreview)
			{
                TreeView treeView = theMessagePane.Content as TreeView;

                if (treeView != null && treeView.Nodes.Count == 1)
                {
                    foreach (TreeNode target in treeView.Nodes[0].Nodes)
                    {
                        // Image index 2 marks element nodes, and only those carry the file info to
                        // collect.
                        if (target.ImageIndex == 2) // the element
                        {
                            PreviewInfoNode piNode = target.Tag as PreviewInfoNode;
                            if (piNode != null)
                            {
                                // Before the refactoring (isPreview true) this asks for the base
                                // info, and afterwards for the preview info.
                                PreviewInfoNode.OpenInfo oInfo = piNode.getOpenInfo(!isPreview);
                                if (oInfo != null && oInfo.getFile() != null)
                                {
                                    SciFile file  = oInfo.getFile();
                                    string fileName = file.getQualifiedName();
                                    // Several nodes can point to one file, so only the first one
                                    // is kept for each qualified name.
                                    if (!container.ContainsKey(fileName))
                                    {
                                        container.Add(fileName, file);
                                    }
                                }
                            }
                        }
                    }
                }
            }

			public void Undo()
			{
				if (!CanUndo)
					return;

				if (DialogResult.Yes == ElreviaIDE.UIService.ShowMessage(ResourcesAccess.ResManager.CallerResourceProvider().GetString("strUndoRefactoring"),
						ResourcesAccess.ResManager.CallerResourceProvider().GetString("strUndoRefactoringCaption"), MessageBoxButtons.YesNo))
				{
                    IOTAFileHistoryManager hManager = (IOTAFileHistoryManager)ElreviaIDE.GetService(typeof(IOTAFileHistoryManager));
                    hManager.RevertTemporaryLabel(this.labelName);

                    // We check if we have to update the model (backup count), to know that we first 
					// compare the result with the initial container.
					// by the way, we erase the changes made who could have been done to nodes before 
					// the one to be refactored.
					Hashtable compilationContinue = new Hashtable();
					this.CollectCompiledClasses(compilationContinue, false);
					// We verify if the container key can be an inner key or not, to remove only files modified
					foreach (string fileName in compiledClasses.Keys)
					{
						if (compilationContinue.ContainsKey(fileName))
						{
							compilationContinue.Remove(fileName);
						}
					}
					// We delete all files who must be deleted
					foreach (string fileName in compilationContinue.Keys)
					{
						((SciFile)compilationContinue[fileName]).delete();
					}
					// ok, now complete the synchronization
					SciModelAccess.getModel().SynchronizeSource();
					ModelAccess.getInstance().synchronizeExternalChanges();

					// ok, undo all refactorings followed...	
					((IButtonControl) this.undoButton).PerformClick();
                    // Recreate the tree in message refactoring
					this.RecreateChildrenTree(true);

					// Once undone, the next DoRefactoring call clicks Apply instead of Preview and
					// adds no new label.
					this.isPreview = true;
				}
			}

			public bool CanUndo
			{
				// Undo also needs a label, and AddRefactoringLabel sets one only when at least one
				// file was collected.
				get { return this.undoButton.Enabled && (null != this.labelName); }
			}

			public void Closed()
			{
				this.theMessagePane.OnClose();
			}

			private void showAsRichTextbox( string text)
			{
				if( this.refPane == null)
					return;
			}

		}
		#endregion

        #region ApplyQUAVABEXRefactoringPane
        /// <summary>
        /// When a MessagePane is Added, we have to check if it concern us, and if yes make the job to 
        /// be able to forward refactorings from message pane to QUAVABEX refactoring pane
        /// </summary>
        /// <param name="pane"> the new pane</param>
        internal static void ApplyQUAVABEXRefactoringPane(IMessagePane pane)
        {
            IRefactoringUserInterface refPane = ElreviaIDE.GetService(typeof(IRefactoringUserInterface))
                as IRefactoringUserInterface;
            if (refPane != null)
            {
                // Add throws if the same pane is added twice.
                messageToRefactoring.Add(pane, CreateTVSRefactoring(pane, refPane));
            }
        }

        /// <summary>
        /// A message pane is removed, we have to check if it were connected to QUAVABEX
        /// </summary>
        /// <param name="pane">the pane to be removed</param>
        internal static void RemoveQUAVABEXRefactoringPane(IMessagePane pane)
        {
        }

        /// <summary>
        /// A pane is activated: its refactoring node is opened in the refactoring view.
        /// </summary>
        internal static void Activate(IMessagePane pane)
        {
            IRefactoringUserInterface refPane = ElreviaIDE.GetService(typeof(IRefactoringUserInterface))
                as IRefactoringUserInterface;
            IRefactoringNode node = (IRefactoringNode)messageToRefactoring[pane];
            if (refPane != null && node != null)
                refPane.ExpandNode(node);
        }

        /// <summary>
        /// A Pane is closed, we have to remove a refactoring node if it was present
        /// </summary>
        /// <param name="pane"></param>
        internal static void PaneClosed(IMessagePane pane)
        {
            IRefactoringUserInterface refPane = ElreviaIDE.GetService(typeof(IRefactoringUserInterface))
                as IRefactoringUserInterface;
            if (refPane != null)
            {
                // The map holds the root node created for each pane, so a pane that was never
                // mapped is skipped.
                IRefactoringNode node = (IRefactoringNode)messageToRefactoring[pane];
                if (node != null)
                {
                    refPane.RemoveChild(node);
                    messageToRefactoring.Remove(pane);
                }
            }
        }

        /// <summary>
        /// Creates a refactoring node corresponding to a message pane refactoring.
        /// </summary>
        /// <param name="pane"> The message pane containing the refactoring </param>
        /// <param name="refPane"> The QUAVABEX refactoring pane on which apply refactoring </param>
        /// <returns> a refactoring node if the pane was containing a message pane refactoring, else returns null</returns>
		private static IRefactoringNode CreateTVSRefactoring(IMessagePane pane, IRefactoringUserInterface refPane)
		{
			IRefactoringNode newNode = null;
			// Check if the message panes has only one child : must be a root one.
			TreeView treeView = pane.Content as TreeView;
			if (treeView != null)
			{
				TreeNodeCollection chilren = treeView.Nodes;
				// Only a tree with a single root is mirrored. Any other content falls back to one
				// node with the pane's title.
				if (chilren.Count == 1)
				{
					// only one root : if it has one child, take this node as the root, else, take the tree view
					newNode = CreateNode(treeView.Nodes[0], refPane, true);
					// ok register the link
					refPane.AddRootRefactoringNode(newNode, new TVSRefactoring(pane, newNode));
					// ok now create the children tree
					AddChildren(newNode, treeView.Nodes[0].Nodes, refPane, true);
				}
			}
			if (newNode == null)
			{
				newNode = new TVSRefactoringNode(pane.Title, pane.ToolTip);
				refPane.AddRootRefactoringNode(newNode, new TVSRefactoring(pane, newNode));
			}
			return newNode;
		}

		private static IRefactoringNode CreateNode(TreeNode treeNode, IRefactoringUserInterface refPane, bool isPreview)
		{
			RefactoringIcon icon;
			// Unknown image indexes fall back to the application icon.
			switch (treeNode.ImageIndex)
			{
				case 3: icon = RefactoringIcon.RefactoringRoot;
					break;
				case 1: icon = RefactoringIcon.FileLineItem;
					break;
				case 2: icon = RefactoringIcon.Rename;
					break;
				case 4: icon = RefactoringIcon.RefactoringFile;
					break;
				case 5: icon = RefactoringIcon.Folder;
					break;
				default: icon = RefactoringIcon.RefactoringRoot;
					break;
			}
			// now, check if we can have info to navigate to (that we are lucky!)
			PreviewInfoNode infoNode = treeNode.Tag as PreviewInfoNode;
			if (infoNode != null)
			{
				PreviewInfoNode.OpenInfo info = infoNode.getOpenInfo(!isPreview);
                if (info != null && info.getFile() != null)
                {
                    int lineNumber = 0;
                    int columnNumber = 0;

                    // BASE and PREVIEW have the same value for the position in file, that is already given by the infoNode.
                    ComputePositionInFile(info.getFile(), info.getStart(), out lineNumber, out columnNumber);

                    // A file node lets the refactoring view go to the file at the computed line
                    // and column. Nodes without file info show only text.
                    return new FileRefactoringNode(icon, treeNode.Text, treeNode.Text, info.getFile().getQualifiedName(), lineNumber, columnNumber);
                }
            }
            return new RefactoringNode(icon, treeNode.Text, treeNode.Text);
        }

		/// <summary>
		/// Computes the correct line and column from a character position in the file.
		/// </summary>
		/// <param name="file">the file</param>
		/// <param name="filePosition">the file position</param>
		/// <param name="lineNumber">computed line number</param>
		/// <param name="columnNumber">computed column number</param>
		private static void ComputePositionInFile(SciFile file, int filePosition, out int lineNumber, out int columnNumber)
		{
			if (file == null)
			{
				lineNumber = 0;
				columnNumber = 0;
				return;
			}

			string text = file.getText();
			lineNumber = 1;
			columnNumber = 1;

			// nothing, nothing found...
			if (text == null || filePosition <= 0)
			{
				return;
			}
			else
			{
                // ok, compute the line and the column
				int index = 0;
				int lastNewLine = 0;

				index = text.IndexOf('\n', index);
				// Each newline before the position starts a new line. For text "ab\ncd" and
				// position 4, the newline at index 2 is passed, so the line is 2.
				while (index >= 0 && filePosition > index)
				{
					lineNumber = lineNumber + 1; // since the computed index is the next line
					lastNewLine = index;
					index = text.IndexOf('\n', index + 1);
				}
				// The column is the offset from the last newline. For a position of 12 with the
				// last newline at index 7, this gives 1 + 5 = 6, which becomes 5 after the step
				// below.
				columnNumber = columnNumber + (filePosition - lastNewLine);
			}
			// This takes back the extra one added when the start is 1-based, but a column of 1
			// stays at 1.
			if (columnNumber > 1)
			{
				columnNumber = columnNumber - 1;
			}
		}

		private static void AddChildren(IRefactoringNode parent, TreeNodeCollection children, IRefactoringUserInterface refPane, bool isPreview)
		{
			foreach (TreeNode child in children)
			{
				IRefactoringNode newChild = CreateNode(child, refPane, isPreview);
				refPane.AddChild(parent, newChild);
				AddChildren(newChild, child.Nodes, refPane, isPreview);
			}
			// The parent is expanded after all its children are added, so each level is shown
			// open.
			refPane.ExpandNode(parent);
		}
        #endregion
	}
    #endregion
}
