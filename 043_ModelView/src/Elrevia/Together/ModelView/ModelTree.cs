/*
 * Shows the model as a multi-select tree and turns user gestures on it into model actions and
 * undoable commands. Keyboard shortcuts, the Enter key, double-clicks and the context menu build
 * an action context from the current selection and run registered actions found by id. Label edits
 * end in a rename command passed to the command processor, optionally through a caller-supplied
 * handler set by EditNode. Drag and drop shares state across the mouse, drag-over and drop
 * handlers: the drag box and id snapshot from mouse down, the cached target and effect from
 * drag-over, and the highlighted node used for hover expansion. Model changes arrive through
 * Update, which either rebuilds the whole tree or applies moved, deleted, created and changed ids
 * in that order.
 */
using System;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Undo;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Output;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.DragAndDrop;
using Elrevia.Together.InternalAPI.Util.Undo;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.InternalAPI.Util;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Elrevia.Together.ModelView
{
	internal class ModelTree : ModelTreeView, IModelViewTree, IModelElementTree, IModelTree
	{
		/// <summary>
		/// The resource provider is resolved once for the type, and the two strings below are read
		/// from it when the type initializes; they serve as the title and text of the rename
		/// warning boxes.
		/// </summary>
		private static IResProvider s_res = ResourcesAccess.ResManager.CallerResourceProvider();
		private static readonly string CANNOT_RENAME = s_res.GetString("$cannot_rename_dlg.title");
		private static readonly string NAME_AN_ELEMENT = s_res.GetString("$must_enter_name_dlg.text");

		/// <summary>
		/// Undoable command that sets the "$name" property of one entity; DoRename creates it and
		/// the command processor runs it.
		/// </summary>
		private class RenameCommand : IUndoableCommand
		{
			private Entity _entity;
			private string _newName;
			private string _description;

			public RenameCommand(Entity entity, string newName)
			{
				this._entity = entity;
				this._newName = newName;

				// The description is built here, while the entity still carries its old name, so
				// for old Foo and new Bar it reads text1 "Foo" text2 "Bar".
				string renameCommandResource1 = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Command.Rename.Text1");
				string renameCommandResource2 = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Command.Rename.Text2");
				string oldName = _entity.getPropertyValue("$name");
				this._description = renameCommandResource1 + " \"" + oldName + "\" " + renameCommandResource2 + " \"" + newName + "\"";
			}

			public string Description
			{
				get { return this._description; }
			}

			/// <summary>
			/// One shared empty array is returned for every instance, so the command reports no
			/// undo contexts.
			/// </summary>
			private static IUndoContext[] s_UndoContexts = new IUndoContext[0];
			public IUndoContext[] GetUndoContexts()
			{
				return s_UndoContexts;
			}

			public void Execute()
			{
				this._entity.setPropertyValue("$name", this._newName);
			}
		}

		/// <summary>
		/// Caller-supplied handler for the next completed label edit; EditNode(int,
		/// EditNodeHandler) sets it, and it is reset to null when an edit ends or fails to start.
		/// </summary>
		private EditNodeHandler _editNodeHandler;

		private TreeSelectionContext _selectionContext;

		/// <summary>
		/// Area around the mouse-down point in which movement does not start a drag;
		/// Rectangle.Empty means no drag can start.
		/// </summary>
		private Rectangle dragBoxFromMouseDown = Rectangle.Empty;

		/// <summary>
		/// Ids selected at mouse down, handed to the drag data when the drag starts.
		/// </summary>
		private IIdCollection selectionElementIds;

		/// <summary>
		/// Drop target entity last evaluated by OnDragOver; OnDragDrop uses it, and it lets
		/// repeated drag-over calls skip the checks. It is cleared when a drag starts.
		/// </summary>
		private Entity currentNodeEntity;

		/// <summary>
		/// The drop target's element when that element is a Reference, else null; it is passed as
		/// "ParentReference" on drop.
		/// </summary>
		private Reference currentNodeReference;

		/// <summary>
		/// Node currently highlighted as drop target; also the node timed for hover expansion.
		/// </summary>
		private TreeNode selectedNode;

		/// <summary>
		/// lastOverNode and lastOverTime record which highlighted node the drag has been over and
		/// since when, in DateTime ticks.
		/// </summary>
		private TreeNode lastOverNode;

		private long lastOverTime;

		/// <summary>
		/// lastEffect and lastKeyState hold the effect and key state of the last full drag-over
		/// evaluation, reused while the target entity and keys stay the same.
		/// </summary>
		private DragDropEffects lastEffect;

		private int lastKeyState;

		/// <summary>
		/// Dotted pen for the selection outlines, created on the first paint and kept for later
		/// paints.
		/// </summary>
		private Pen selectionPen = null;

		public ModelTree() : base(true, null, true)
		{
			MultiSelect = true;
			this.AllowDrop = true;
			LabelEdit = true;
			// The context menu starts empty; its items are built each time it pops up.
			InitContextMenu();
		}


		public override void Clear() {
			// A fresh context menu follows base.Clear so the Popup handler is attached again.
			base.Clear();
			InitContextMenu();
		}

		private void InitContextMenu()
		{
			// Any previous menu is disposed before it is replaced.
			if (this.ContextMenu != null)
			{
				this.ContextMenu.Dispose();
			}
			this.ContextMenu = new ContextMenu();
			this.ContextMenu.Popup += new EventHandler(PopUpContextMenuCommandsHandler);
		}
	
		public void EditNode(int elementId)
		{
			// The element is selected first, then its node is expanded and label editing starts;
			// if the tree model has no node for the id, only the selection changes.
			Selection.SetSelection(elementId);
			IModelTreeNode node = TreeModel.GetNode(elementId);
			if (node != null)
			{
				node.Node.Expand();				
				node.Node.BeginEdit();
			}
		}

		public void EditNode(int id, EditNodeHandler editNodeHandler)
		{
			// The handler stays in place until OnAfterLabelEdit finishes or OnBeforeLabelEdit
			// throws, so it applies to the edit started here.
			_editNodeHandler = editNodeHandler;
			this.EditNode(id);
		}

		public override void Rebuild()
		{
			// The drop-target highlight is forgotten before rebuilding.
			selectedNode = null;

			// With no model instance there is nothing to build, and the tree is left as it is.
			if (ModelAccess.getInstance() == null)
			{
				return;
			}

			// when rebuilding - we use this flag as we do not 
			// want any editing to be possible 
			bool oldLabelEdit = this.LabelEdit;
			this.LabelEdit = false;
			base.Rebuild();
			this.LabelEdit = oldLabelEdit;
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			// Expansion errors from the base class are traced and not rethrown.
			DebugMonitor.Trace(this, "BEFORE_EXPAND", null);
			try
			{
				base.OnBeforeExpand(e);
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this, ex);
			}
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			try
			{
				base.OnAfterExpand(e);
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this, ex);
			}
		}

		public override bool PreProcessMessage(ref Message m)
		{
			// Key-down messages are routed to OnKeyDown before the normal dialog-key processing,
			// so actions registered for the model view see keys such as Enter and Escape. The
			// result is e.Handled; a key-down never reaches base.PreProcessMessage.
			const int WM_KEYDOWN = 0x0100;
			if (m.Msg == WM_KEYDOWN)
			{
				Keys keys = EventUtil.ProcessKeyMessage(m);

				KeyEventArgs e = new KeyEventArgs(keys);
				this.OnKeyDown(e);

				return e.Handled;
			}
			return base.PreProcessMessage(ref m);
		}


		protected override void OnKeyDown(KeyEventArgs e)
		{
			try
			{
				base.OnKeyDown(e);
				// While a label is being edited, keys are left to the edit box and no actions run.
				if (this.IsEditing)
				{
					return;
				}

				// handle actions at first
				IAction[] shortcutActions = ActionsAccess.ActionRegistry.GetActions((int)e.KeyData, ActionUseArea.InModelViewContextMenu);
				if (shortcutActions.Length > 0)
				{
					IActionContext context = this.CreateActionContext(this.Selection.SelectedElementIds);
					for (int i = 0; i < shortcutActions.Length; i++)
					{
						if ((shortcutActions[i].IsApplicable(context)) && (shortcutActions[i].CanApply(context)))
						{
							IActionUIDescriptor actionUIDescriptor = shortcutActions[i].GetUIDescriptor(context);
							if (actionUIDescriptor == null || actionUIDescriptor.ShortcutCode == (int)e.KeyData)
							{
								ActionsUtil.ExecuteUndoableAction(shortcutActions[i], context);
								e.Handled = true;
								break;
							}
						}
					}
				}
				// else - handle default key actions that could have been overwriten by d&d
				if ((!e.Handled) && (e.KeyData == Keys.Enter))
				{
					// if only one element is selected then 
					// if encounter DiagramView, open it; if encounter Artifact open source
					// else show on diagram
					if (this.Selection.SelectedCount == 1)
					{
						// Missing or deleted ids are skipped; the first live element handles the
						// key and ends the loop, so if none is live, Enter stays unhandled.
						IIdEnumerator enumId = this.Selection.SelectedElementIds.IdEnumerator;
						while ( enumId.MoveNext() )
						{
							Element elem = ModelAccess.getInstance().findElement(enumId.CurrentId);
							if (elem != null && ! elem.isDeleted())
							{
								if (elem is ReferenceCollection)
								{
									// Open collection or artifact,.. what is before
									this.runAction("$open_diagram", elem);
									e.Handled = true;
									break;
								}

								// else show on class diagram or if artifact - source 
								string isSourceCode =
									ModelSearchHelper.GetEntity(elem).getPropertyValue("$isSourceCode");

								// The property is compared with bool.TrueString, so only the exact
								// text "True" counts as source code; any other value, null
								// included, shows the element on a diagram.
								if (isSourceCode == bool.TrueString)
								{
									this.runAction("$goto_definition_default", elem);
								}
								else
								{
									this.runAction("$show_elements_on_diagram", elem);
								}

								e.Handled = true;
								break;
							}
						}
					}
				}

				//cancel clipboard operation
				if ( !e.Handled && e.KeyData == Keys.Escape )
				{
					// Escape clears the model clipboard only when it holds elements that were not
					// copied; Escape is marked handled either way.
					IModelClipboard modelClipboard = ModelAccess.getInstance().getModelClipboard();
					if (!modelClipboard.IsEmpty && !modelClipboard.IsCopied )
					{
						modelClipboard.Clear();
					}
					e.Handled = true;
				}
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this, ex);
			}
		}

		protected override void OnSelectionChanged(IIdCollection deltaElemIds)
		{
			try
			{
				// The context records the changed ids first and then notifies listeners; both
				// steps receive the delta, not the whole selection.
				this.SelectionContext.SelectElements(deltaElemIds);
				this.SelectionContext.FireSelectionChanged(deltaElemIds);
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this, ex);
			}
		}

		protected override void ProcessMouseDoubleClick(Element clickedElement)
		{
			try
			{
				DebugMonitor.Trace(this, "MOUSE_DOUBLE_CLICK", "Start");
				ReferenceCollection landingDiagram = null;
				// Diagrams are chosen in this order: a diagram opens itself, a Package or Project
				// opens its default class diagram, and a Reference opens the entity it points to
				// if that entity is a diagram. Otherwise, or when no diagram is found, the
				// element's definition is opened.
				string metaClass = clickedElement.getUniqueName().getMetaclass();
				if (clickedElement is ReferenceCollection)
				{
					// allow opening diagrams on double-click
					landingDiagram	=	clickedElement as ReferenceCollection;
				}
				else if (metaClass == "Package" || metaClass == "Project")
				{
					landingDiagram = ModelSearchHelper.FindDefaultClassDiagram(ModelSearchHelper.GetEntity(clickedElement));
				}
				else if (clickedElement is Reference)
				{					
					landingDiagram = ((Reference)clickedElement).getEntity() as ReferenceCollection;
				}
				if (landingDiagram != null)
				{
					DebugMonitor.Trace(this, "MOUSE_DOUBLE_CLICK", "Before open diagram");
					this.runAction("$open_diagram", landingDiagram);
					DebugMonitor.Trace(this, "MOUSE_DOUBLE_CLICK", "After open diagram");
				}
				else 
				{
					DebugMonitor.Trace(this, "MOUSE_DOUBLE_CLICK", "Before open source. Element = " + clickedElement.ToString());
					this.runAction("$goto_definition_default", clickedElement);
					DebugMonitor.Trace(this, "MOUSE_DOUBLE_CLICK", "After open source");
				}
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this, ex);
			}
		}

		protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
		{
			try
			{
				base.OnBeforeLabelEdit(e);
						
				bool result = true;
				// The edit stays cancelled unless an action registered for this key code is
				// applicable and can apply in a fresh model-view context that has a subject. The
				// first such action allows the edit and marks the node as being edited.
				IAction[] editActions = ActionsAccess.ActionRegistry.GetActions(113, ActionUseArea.InModelViewContextMenu);
				for(int i = 0; i < editActions.Length; i++)
				{
					IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InModelViewContextMenu);
					if(editActions[i].IsApplicable(context) && editActions[i].CanApply(context))
					{
						// A matching action whose context has no subject ends the search with the
						// edit still cancelled.
						if(context.Subject == null)
						{							
							break;
						}

						result = false;
						this.IsEditing = true;
						this.EditingNode = e.Node;
						break;
					}
				}

				e.CancelEdit = result;
			}
			catch (Exception ex)
			{
				// On any error the edit is cancelled and all editing state, the pending handler
				// included, is reset.
				e.CancelEdit = true;
				this.IsEditing = false;
				this.EditingNode = null;
				_editNodeHandler = null;
				DebugMonitor.TraceException(this,ex);
			}
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			
			// cancelEdit stays true on every path, so the control never commits the typed label
			// itself. A valid name is written to the node text directly and to the model through
			// the rename command.
			bool cancelEdit = true;
			try
			{
				base.OnAfterLabelEdit(e);
					
				IModelTreeNode node = e.Node as IModelTreeNode;
				if (node != null && e.Label != null)
				{
					// A null label, which the control gives when the edit is abandoned, leaves the
					// node as it was. Surrounding spaces are trimmed, so a label of only spaces
					// becomes empty and gets the empty-name warning.
					string newName = e.Label.Trim();
					if (newName.Length > 0)
					{
						try
						{
							// canSetPropertyValue can refuse by returning false, which keeps the
							// old text, or by throwing a VetoException, whose message is shown in
							// a warning box.
							if (
								node.ModelElementAsEntity.canSetPropertyValue(
								"$name", newName))
							{
								e.Node.Text = newName;

								// With a caller handler, the handler receives DoRename and the
								// entity and name pair, and decides when or whether to call it;
								// otherwise the rename runs at once.
								if (_editNodeHandler != null)
								{
									_editNodeHandler(new EditNodeHandler(DoRename), 
										new object[2] {node.ModelElementAsEntity, newName});
								}
								else
								{
									DoRename(null, new object[2] {node.ModelElementAsEntity, newName});
								}
								cancelEdit = true;
							} 
						}								
						catch (VetoException veto)
						{
							MessageBox.Show(veto.Message, CANNOT_RENAME, 
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					} 
					else
					{
						MessageBox.Show(NAME_AN_ELEMENT, CANNOT_RENAME, 
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					} // end if else
				}
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this,ex);
			}
			finally
			{
				// Editing state and the one-shot handler are reset whether the rename succeeded,
				// was vetoed or failed.
				this.IsEditing = false;
				this.EditingNode = null;
				_editNodeHandler = null;
				e.CancelEdit = cancelEdit;
			}
		}

		private void DoRename(EditNodeHandler notifyDelegate, params object[] p)
		{	
			// p[0] is taken as the entity and p[1] as the new name, matching the arrays built in
			// OnAfterLabelEdit. Running through the command processor makes the rename undoable
			// under the description RenameCommand built.
			IUndoableCommand renameCommand = new RenameCommand(p[0] as Entity, p[1] as string);
			CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(renameCommand);
		}


		protected override void WndProc(ref Message m) 
		{
			const int WM_PAINT = 0x000F;         
			// The base paints first; dotted outlines are then drawn over each selected node still
			// attached to a tree, using the node's current bounds. A drawing error on one node is
			// ignored, so the remaining nodes still get outlines.
			base.WndProc (ref m);
			if (m.Msg == WM_PAINT)
			{                
				if (selectionPen == null)
				{
					selectionPen = new Pen(Color.Black);
					selectionPen.DashStyle = DashStyle.Dot;
				}
                
				using (Graphics g = Graphics.FromHwnd(this.Handle))
				foreach (TreeNode node in this.SelectedNodes)
				{
					if (node.TreeView != null)
					{
						try
						{
							g.DrawRectangle(selectionPen, node.Bounds);
						}
						catch (Exception)
						{
						}
					}
				}	
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			DebugMonitor.Trace(this,"MOUSE_DOWN", null);
			try
			{
				base.OnMouseDown(e);
				//check to see whether we are starting a drag operation
				TreeNode node = this.GetNodeAt(e.X, e.Y);
				if (node != null && Selection.SelectedCount > 0)
				{
					Size dragSize = SystemInformation.DragSize;						
					dragBoxFromMouseDown = new Rectangle(new Point(e.X - dragSize.Width/2,
						e.Y - dragSize.Height/2), dragSize);
					// this is needed because handler for QueryContinueDrag clears the selection
					selectionElementIds = Selection.SelectedElementIds;
				}
				else
				{
					dragBoxFromMouseDown = Rectangle.Empty;
				}
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this,ex);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				// Releasing the button disarms the drag before the base handling runs.
				dragBoxFromMouseDown = Rectangle.Empty;
				base.OnMouseUp(e);
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this,ex);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{			
			try
			{
				base.OnMouseMove(e);
				//if the left mouse button is down and the mouse position is outside the
				//the rectagle within which the mouse downs are ignored then we start a dragdrop
				if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && 
					(dragBoxFromMouseDown != Rectangle.Empty)  &&
					(!dragBoxFromMouseDown.Contains(e.X, e.Y))) 
				{
					// Clearing the cached target makes the first OnDragOver of this drag evaluate
					// its target fully. Copy, Move and Link are offered, and DoDragDrop returns
					// only when the drag ends.
					this.currentNodeEntity = null;
					this.currentNodeReference = null;
					this.DoDragDrop(new ElementTransferDataFormat(selectionElementIds), 
						DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
				} // end if
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this,ex);
			}
		}

		protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e)
		{
			base.OnQueryContinueDrag(e);
			try
			{
				if (selectedNode != null)
				{
					// The highlighted node expands once it has stayed the drop target for more
					// than one second (TimeSpan.TicksPerSecond, 10,000,000 ticks), and its
					// neighbours are scrolled into view. A new target restarts the timer, and
					// nodes that are already expanded are left alone.
					long ticks = System.DateTime.Now.Ticks;
					if (this.lastOverNode == this.selectedNode)
					{
						if (ticks - this.lastOverTime > TimeSpan.TicksPerSecond && (!selectedNode.IsExpanded))
						{
							this.lastOverTime = ticks;
							selectedNode.Expand();

							TreeNode tn;

							tn = selectedNode.PrevVisibleNode;
							if (tn != null)
								tn.EnsureVisible();

							tn = selectedNode.NextVisibleNode;
							if (tn != null)
								tn.EnsureVisible();
						}
					} 
					else 
					{
						this.lastOverNode = this.selectedNode;
						this.lastOverTime = ticks;
					}
				}
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this,ex);
			}
			// Escape during a drag cancels it even if the block above failed.
			if (e.EscapePressed)
			{
				e.Action = DragAction.Cancel;
			}
		}
    
		protected override void OnDragOver(DragEventArgs e)
		{			
			try
			{
				base.OnDragOver(e);
				// Screen coordinates from the drag event are converted to client coordinates
				// before hit testing.
				Point mouse = this.PointToClient(new Point(e.X, e.Y));
				IModelTreeNode newNode = this.GetNodeAt(mouse.X, mouse.Y) as IModelTreeNode;
				if (newNode == null)
				{
					e.Effect = DragDropEffects.None;
					return;
				} // end if
				Entity newNodeEntity = newNode.ModelElementAsEntity;
				if (newNodeEntity == null)
				{
					e.Effect = DragDropEffects.None;
					return;
				} // end if
				// get out quickly if there is no change from the last OnDragOver
				if (this.currentNodeEntity != null && this.currentNodeEntity == newNodeEntity 
					&& this.lastKeyState == e.KeyState)
				{
					e.Effect = this.lastEffect;
					return;
				} // end if.
				// From here the target is new or the key state changed, so pressing or releasing a
				// modifier over the same node also re-evaluates. The cache is refreshed and the
				// previous highlight removed before the effect is worked out.
				this.currentNodeEntity = newNodeEntity;
				this.currentNodeReference = newNode.ModelElement as Reference;
				this.lastKeyState = e.KeyState;
				this.UnhighlightCurrentNode(true);
				// Data in any other format gets no effect, and that result is cached.
				ElementTransferDataFormat dataFormat = e.Data.GetData(typeof(ElementTransferDataFormat)) as ElementTransferDataFormat;
				if (dataFormat == null)
				{
					this.lastEffect = DragDropEffects.None;
					e.Effect = this.lastEffect;
					return;
				} // end if

				// Key state bit 8 (Ctrl) asks for a copy and bit 32 (Alt) for shortcuts, each only
				// if the source allows that effect; otherwise a move is tried. The copy helper
				// decides, and a VetoException counts as a refusal.
				ICopyHelper helper =  ModelAccess.getInstance().getCopyHelper();
				// copying elements
				if ((e.KeyState & 8) == 8 &&
					(e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
				{
					
					// test to see if it is possible to copy.
					bool canCopy = false;
					try
					{
						canCopy = helper.CanCopyTo(dataFormat.GetElements(), this.currentNodeEntity, null);
					}
					catch (VetoException)
					{
						// expected!
					}
					this.lastEffect = canCopy ? DragDropEffects.Copy : DragDropEffects.None;
				}
					// pasting shortcuts 
				else if ((e.KeyState & 32) == 32 &&
					(e.AllowedEffect & DragDropEffects.Link) == DragDropEffects.Link)
				{
					// test to see if it is possible to paste shortcuts.
					bool canPaste = false;
					try
					{
						canPaste = helper.CanPasteShortcut(dataFormat.GetElements(), this.currentNodeEntity, null);
					}
					catch (VetoException)
					{
						// expected!
					}
					this.lastEffect = canPaste ? DragDropEffects.Link : DragDropEffects.None;
				}
					// moving elements
				else if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
				{
					bool canMove = true;
					
					// A move is refused at once when any dragged element's entity already has the
					// target as parent. For example, dragging two classes onto package P, when one
					// of them already sits in P, gives None for both.
					Element[] selection = dataFormat.GetElements();
					for (int i=0; i<selection.Length; i++)
					{
						Entity parent = ModelSearchHelper.GetEntity(selection[i]).getParent();
						if (parent == this.currentNodeEntity) 
						{
							canMove = false;
							break;
						}
					}
     
					if (canMove)
					{
						// some element can be moved from one place to another! Support "move to different context diagram"
						try
						{
							canMove = helper.CanMoveTo(selection, this.currentNodeEntity, null);
						}
						catch (VetoException)
						{
							// expected!
						}
					}
					this.lastEffect = canMove ? DragDropEffects.Move : DragDropEffects.None;
				}
				else
				{
					this.lastEffect = DragDropEffects.None;
				} // end if else
				
				if (newNode != null)
				{
					// The target is highlighted whatever the effect turned out to be.
					this.HighlightNode(newNode as TreeNode);
				} // end if
				e.Effect = this.lastEffect;
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this,ex);
			}

		}

		protected override void OnDragLeave(EventArgs e)
		{			
			try
			{
				base.OnDragLeave(e);
				// Leaving the tree removes the target highlight, then paints the selected nodes
				// with the system highlight colours again.
				this.UnhighlightCurrentNode(false);
				foreach (TreeNode node in this.SelectedNodes) 
				{
					node.ForeColor = SystemColors.HighlightText;
					node.BackColor = SystemColors.Highlight;
				} // end foreach
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this,ex);
			}
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			try
			{
				base.OnDragDrop(e);
				// The drop uses the effect OnDragOver last returned. Copy and move pass a template
				// entity that carries the target reference as "ParentReference" and
				// "ClearLocation" set to "True"; shortcuts get no template.
				this.UnhighlightCurrentNode(true);
				ElementTransferDataFormat dataFormat = (ElementTransferDataFormat)e.Data.GetData(typeof(ElementTransferDataFormat));
				if (dataFormat != null)
				{
					Entity parentRefernece = ModelAccess.getInstance().createEntityTemplate();
					
					parentRefernece.setObjectPropertyValue("ParentReference", this.currentNodeReference);
					parentRefernece.setObjectPropertyValue("ClearLocation", bool.TrueString);
					ICopyHelper copyHelper = ModelAccess.getInstance().getCopyHelper();
					try
					{
						if(e.Effect == DragDropEffects.Copy)
						{
							UndoUtils.CopyElements(dataFormat.GetElements(), this.currentNodeEntity, parentRefernece);
						}
						else if (e.Effect == DragDropEffects.Move)
						{
							UndoUtils.MoveElements(dataFormat.GetElements(), this.currentNodeEntity, parentRefernece);
						} 
						else if (e.Effect == DragDropEffects.Link)
						{
							UndoUtils.PasteShortcuts(dataFormat.GetElements(), this.currentNodeEntity, null);
						} 
					} 
					catch (VetoException)
					{
						// already informed through CanMove
					} 
				} 

				// The selected nodes get back the system highlight colours that
				// UnhighlightCurrentNode(true) removed above.
				foreach (TreeNode node in this.SelectedNodes) 
				{
					node.ForeColor = SystemColors.HighlightText;
					node.BackColor = SystemColors.Highlight;
				} // end foreach
			}
			catch (Exception ex)
			{
				DebugMonitor.TraceException(this,ex);
			}
		}

		/// <summary>
		/// Gets the default output pane of the IDE.
		/// </summary>
		private IIdeOutputPane OutputPane
		{
			get
			{
				return IdeCoreAccess.IdeOutput.DefaultPane;
			}
		}

		private void HighlightNode(TreeNode node)
		{
			// The node is recorded so UnhighlightCurrentNode and hover expansion can find it
			// later.
			this.selectedNode = node;
			node.ForeColor = SystemColors.HighlightText;
			node.BackColor = SystemColors.Highlight;
		}

		private void UnhighlightCurrentNode(bool restoreSelection)
		{
			if (this.selectedNode != null)
			{
				// Color.Empty returns the node to the tree's own colours. selectedNode itself
				// stays set, so hover timing can continue on it.
				this.selectedNode.ForeColor = Color.Empty;
				this.selectedNode.BackColor = Color.Empty;
			} // end if

			// this is needed because when you touch the root node or to the first
			// node that is not selected it removes the highlight from the already
			// selected nodes! ?!
			if (restoreSelection)
			{
				foreach (TreeNode node in this.SelectedNodes) 
				{
					node.ForeColor = Color.Empty;
					node.BackColor = Color.Empty;
				} // end foreach
			} // end if
		}

		internal TreeSelectionContext SelectionContext {
			get {return _selectionContext;}
			set {_selectionContext = value;}
		}


		/// <summary>
		/// Handler for popup menu of this tree.
		/// </summary>
		private void PopUpContextMenuCommandsHandler(object sender, EventArgs e)
		{
			// The menu is rebuilt on every popup from the current selection; with an empty tree or
			// no selection it pops up empty.
			this.ContextMenu.MenuItems.Clear();
			if (this.Nodes.Count > 0 && this.Selection.SelectedElementIds.Count > 0)
			{
				IActionContext context = this.CreateActionContext(this.Selection.SelectedElementIds);
				ActionsUtil.BuildMenu(this.ContextMenu, context);
			}
		}

		private IActionContext CreateActionContext(IIdCollection selection)
		{
			// Every live selected element goes into "$subjects", and a diagram is looked up only
			// when the selection holds exactly one id. The parameters are added only when that
			// diagram exists and is not deleted; otherwise the context carries neither "$subjects"
			// nor "$diagram".
			IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InModelViewContextMenu);

			// get selected elements
			ArrayList selectedItems = new ArrayList();
            
			// for some diagrams
			ReferenceCollection diagram = null;
			IIdEnumerator enumId = selection.IdEnumerator;
			while(enumId.MoveNext())
			{
				Element element = base.Model.findElement(enumId.CurrentId);
				if(element != null && !element.isDeleted())
				{
					selectedItems.Add(element);
					if(selection.Count == 1)
					{
						diagram = this.FindDiagramReference(element);
					}
				}
			} // end while
             
			// add business context
			Hashtable requestParameters = new Hashtable();
			requestParameters["$subjects"] =
				new ElementCollection(selectedItems);

			if (diagram != null && !diagram.isDeleted())
			{
				requestParameters["$diagram"] = diagram;
				ActionsAccess.ContextCreator.AddContextParameters(context, requestParameters);
			}
			return context;
		}

		private ReferenceCollection FindDiagramReference(Element element)
		{
			ReferenceCollection diagram = null;

			if(element == null)
			{
				return null;
			}
			
			// A diagram selects itself and an entity gets the diagram found for it. Anything else
			// is treated as a Reference whose parent chain is walked up to the first
			// ReferenceCollection; the result is null if the chain has none.
			if (element is ReferenceCollection)
			{
				// -- the selected element is a diagram
				diagram = element as ReferenceCollection;
			}
			else if(element is Entity)
			{
				// -- the selected element is an entity
				diagram = ModelSearchHelper.FindDiagramForEntity(element as Entity) as ReferenceCollection;
			}
			else // should be Reference
			{
				// -- the selected element is a reference: look for the enclosing diagram
				Reference reference = ((Reference)element).getParentReference();
				while(reference != null)
				{
					if(reference is ReferenceCollection)
					{
						diagram = reference as ReferenceCollection;
						break;
					}
					reference = reference.getParentReference();
				} // end while
			}

			return diagram;
		}		

		private void runAction(string actionId, Element element)
		{
			// Missing or deleted elements and unknown action ids do nothing.
			if(element == null || element.isDeleted())
			{
				return;
			}

			IAction action = ActionsAccess.ActionRegistry.GetAction(actionId);

			if(action != null)
			{
				// The context spans both the diagram and the model-view menu areas. Only a diagram
				// element gets "$diagram" and "$subjects", each set to that diagram, and the
				// action runs as an undoable action only if it is applicable and can apply.
				IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
				
				if(element is ReferenceCollection)
				{
					Hashtable requestParameters = new Hashtable();
					requestParameters["$diagram"] = element;

					ArrayList selectedItems = new ArrayList();
					selectedItems.Add(element);
        
					requestParameters["$subjects"] =
						new ElementCollection(selectedItems);

					ActionsAccess.ContextCreator.AddContextParameters(context, requestParameters);
				}
           
				if(action.IsApplicable(context) && action.CanApply(context))
				{
					ActionsUtil.ExecuteUndoableAction(action, context);
				}
			}
		}
		
		/// <summary>
		/// This method updates the model tree after a model delta.
		/// </summary>
		internal void Update()
		{
			// The delta is read from the model at call time and applied in one pass.
			ModelDelta changes = base.Model.getModelDelta();
			this.HandleModelDelta(changes);
		}

		private void HandleModelDelta(ModelDelta deltaElem)
		{
			// A delta that needs a total update takes a full Rebuild instead of the incremental
			// path.
			if (deltaElem.isTotalUpdateRequired())
			{
				Rebuild();
				return;
			}
			// UpdateStart and UpdateFinish bracket all node changes, and the finally block runs
			// UpdateFinish even when a stage throws. Moves come first, then deletions, creations
			// and changes, and Resort runs last, after all nodes are in place.
			UpdateStart();
			try
			{
				ProcessMovedElements(deltaElem.getMovedElements());
				ProcessDeletedElements(deltaElem.getDeletedElements());
				ProcessCreatedElements(deltaElem.getNewElements());
				ProcessChangedElements(deltaElem.getChangedElements());
				Resort();

			}
			catch(Exception ex)
			{
				DebugMonitor.TraceException(this,ex);
			}
			finally
			{
				UpdateFinish();
			}
		}

		private void ProcessCreatedElements(IIdEnumerator createdElements)
		{
			// Each enumerator is reset before use, so iteration starts at the first id whatever
			// its earlier position.
			createdElements.Reset();
			while (createdElements.MoveNext())
			{
				try
				{
					int elementId = createdElements.CurrentId;
					Element element = base.Model.findElement(elementId);
					// Ids whose element is gone or deleted are skipped, and hidden elements get no
					// node; an error on one id is traced and the loop goes on.
					if (element == null || element.isDeleted())
					{
						continue; //could have appered in the list then could be deleted later
					} //end if
				
					// check if it is supposed to be shown
					if (((ElementTreeModel)TreeModel).IsElementVisible(element))
					{
						//update/create the tree node
						TreeModel.AddNode(elementId);
					}
				}
				catch(Exception ex)
				{
					DebugMonitor.TraceException(this,ex);
				}
			}
		}

		private void ProcessChangedElements(IIdEnumerator changedElements)
		{
			changedElements.Reset();
			while (changedElements.MoveNext())
			{				
				// Each changed id refreshes its node; a failure on one id does not stop the rest.
				try
				{
					// update the UI change
					TreeModel.UpdateNode(changedElements.CurrentId);
				}
				catch(Exception ex)
				{
					DebugMonitor.TraceException(this,ex);
				}
			}
		}
		
		private void ProcessMovedElements(IIdEnumerator movedElements)
		{
			movedElements.Reset();
			while (movedElements.MoveNext())
			{
				try
				{
					int elementId = movedElements.CurrentId;
					// A moved element's node is removed first and added again only if the element
					// still exists and is visible, so a move is handled as removal plus creation.
					TreeModel.RemoveNode(elementId);
					Element element = base.Model.findElement(elementId);
					if (element == null || element.isDeleted())
					{
						continue; //could have appered in the list then could be deleted later
					} //end if
				
					// check if it is supposed to be shown
					if (((ElementTreeModel)TreeModel).IsElementVisible(element))
					{
						//update/create the tree node
						TreeModel.AddNode(elementId);
					}
				}
				catch(Exception ex)
				{
					DebugMonitor.TraceException(this,ex);
				}	
			}
		}

		private void ProcessDeletedElements(IIdEnumerator deletedElements)
		{
			deletedElements.Reset();
			while (deletedElements.MoveNext())
			{
				int nodeId = -1;
				try
				{
					// just remove the element -> as it is deleted it is in any case the
					// element is cleared in the model delta
					nodeId = deletedElements.CurrentId;
				}
				catch(Exception ex)
				{
					DebugMonitor.TraceException(this,ex);
				}
				finally
				{
					// Only positive ids are removed; an id of 0 or less, or a failed read that
					// leaves -1, removes nothing.
					if (nodeId > 0)
					{
						TreeModel.RemoveNode(nodeId);
					}
				}
			}
		}

		private int UpdateDeletedElements(IIdEnumerator deletedElements)
		{
			// Counts the deleted ids whose element the tree model reports as visible; an exception
			// ends the count early and returns the count reached so far.
			int count = 0;
			try
			{
				deletedElements.Reset();
				while (deletedElements.MoveNext())
				{
					int elementId = deletedElements.CurrentId;
					Element element = base.Model.findElement(elementId);
					if (((ElementTreeModel)TreeModel).IsElementVisible(element))
					{
						count++;						
					}					
				}
			}
			catch(Exception ex)
			{
				DebugMonitor.TraceException(this,ex);
			}
			return count;
		}

		/// <summary>
		/// Reloads this tree options after the given preferences where changed.
		/// If the preferences collection is null all the options are loaded from scratch.
		/// </summary>
		/// <param name="preferencesSet">The collection of preferences that were changed.</param>
		internal void ReloadOptions(StringCollection preferencesSet)
		{
			// if the reload succeded the tree is rebuilt (in ReloadOptions)
			bool rebuildTree;
			// A null set means all options are loaded and the tree is always rebuilt; otherwise
			// base.ReloadOptions reports whether the changed preferences need a rebuild.
			if (preferencesSet == null)
			{
				LoadOptions(); // load from scratch
				rebuildTree = true;
			}
			else
			{
				rebuildTree = base.ReloadOptions(preferencesSet);
			}

			if (rebuildTree)
			{
				Rebuild();
			}
		}

		/// <summary>
		/// Loads or reloads options.
		/// Part of the contract because all views loads options when visible.
		/// </summary>
		internal void LoadOptions()
		{
			// Delegates to the base loader; ReloadOptions calls this for a full reload.
			base.LoadOptions();
		}
	}
}
