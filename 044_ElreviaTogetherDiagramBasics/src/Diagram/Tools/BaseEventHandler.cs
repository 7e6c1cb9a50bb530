/*
 * Routes the mouse, drag-and-drop, keyboard and focus events of a diagram view to one current
 * tool, creating that tool when needed. Tools come from a registry keyed by a type string plus an
 * element registration class, or from the toolbox's selected create action. While the current tool
 * is activatable, most events go straight to it; otherwise the handler hit-tests handles and
 * elements, changes the selection, and starts area-select, double-click, move or in-place-edit
 * tools, dropping a tool once it is no longer activatable. MouseDown stores the press point and a
 * postponed-edit flag; MouseDrag and MouseUp read them later. Keys go first to an open in-place
 * editor or to shortcut actions, then drive zoom, sibling and container navigation, and undoable
 * arrow-key moves.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.InplaceEditor;
using Elrevia.Together.DrawingSurface.Tools;
using Elrevia.Together.DrawingSurface.Util;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.DragAndDrop;
using Elrevia.Together.InternalAPI.Properties;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Undo;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.ToolBox;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Undo;

namespace Elrevia.Together.Diagram.Basics.Diagram.Tools
{
    /// <summary>
    /// Most event overrides catch and log exceptions, so a failing tool or lookup ends only the
    /// current event, not the view's event loop.
    /// </summary>
    public class BaseEventHandler : BaseTool
    {
        /// <summary>
        /// The tool that events are delegated to, or null when idle. Its Activatable flag decides
        /// whether it keeps receiving events; a non-activatable tool is discarded on the next mouse
        /// up or drop, or replaced on the next mouse move.
        /// </summary>
        private ITool currentTool;
        /// <summary>
        /// Reset to false by every left-button press that reaches the selection logic. It is set to
        /// true only when a plain click hits an element that is already selected. MouseUp uses it
        /// to start in-place editing, but only when no tool was started in between, for example by
        /// a drag.
        /// </summary>
        private bool handlePostponedMouseUp;
        /// <summary>
        /// The press position. MouseDrag replays a button-down at this point to the move tool it
        /// creates, so the tool sees the press where it happened rather than at the first drag
        /// position.
        /// </summary>
        private Point lastMouseDown = Point.Empty;

        public BaseEventHandler() : base()
        {
        }

        /// <summary>
        /// Casts DrawingView to IDiagramView, so this handler only works on views of that type; any
        /// other view makes the cast throw.
        /// </summary>
        protected IDiagramDrawing Diagram
        {
            get { return ((IDiagramView) base.DrawingView).Diagram; }
        }

        /// <summary>
        /// Resolves a press in a fixed order: right button, activatable current tool, enabled
        /// handle, empty space, double click, then selection by modifier keys. Each earlier branch
        /// returns, so later branches only see presses the earlier ones did not take.
        /// </summary>
        public override void MouseDown(MouseEventArgs evt)
        {
            try
            {
                // Stored before any branch so that pointTouched below and a later MouseDrag use
                // the exact press point.
                lastMouseDown = new Point(evt.X, evt.Y);
                base.DrawingView.requestFocus();

                if (this.currentTool == null)
                {
                    // With no current tool, running MouseMove first lets a toolbox create action
                    // become the current activatable tool, so the activatable-tool check below
                    // forwards this same press to it.
                    this.MouseMove(evt);
                }

                IDiagramElement diagramElement = null;

                // Right button: the hit test uses no shape filter. The selection changes only when
                // the element under the cursor is not already selected, so right-clicking inside a
                // multi-selection keeps that selection intact.
                if (evt.Button.Equals(MouseButtons.Right))
                {
                    diagramElement = this.Diagram.findElement(
                        this.Diagram.RootDiagramNode, evt.X, evt.Y, null);

                    if (diagramElement == null)
                    {
                        this.Diagram.DiagramSelection.clearSelection();
                    }
                    else if (!this.Diagram.DiagramSelection.isSelected(diagramElement.Id))
                    {
                        this.Diagram.DiagramSelection.setSelection(diagramElement.Id);
                    }

                    // finish current tool if possible
                    if (this.currentTool != null && this.currentTool.Activatable)
                    {
                        // Only this path reports ActionCompleted to the toolbox manager;
                        // cancelTool ends a tool without that call.
                        this.currentTool.deactivate();
                        this.currentTool = null;
                        base.DrawingView.Cursor = Cursors.Default;
                        ActionsAccess.ToolboxManager.ActionCompleted();
                    }

                    return;
                }

                // The SelectableElement checker limits the hit test, so over a non-selectable
                // shape diagramElement stays null and the press falls through to the handle check
                // and then area selection.
                diagramElement = this.Diagram.findElement(
                    this.Diagram.RootDiagramNode, evt.X, evt.Y,
                    new ApplicableShape[] {SelectableElement.Checker});

                if (diagramElement != null)
                {
                    // The second argument is true only when Control alone is held, because
                    // ModifierKeys is compared by equality; Ctrl+Shift gives false.
                    diagramElement.pointTouched(
                        this.lastMouseDown, Control.ModifierKeys == Keys.Control);
                }

                // if this is an activatable tool, then pass event to it
                if (this.currentTool != null && this.currentTool.Activatable)
                {
                    this.currentTool.MouseDown(evt);
                    return;
                }

                // now check if there is a handle
                IHandle handle = this.Diagram.findHandle(evt.X, evt.Y);
                // A disabled handle is treated as if no handle were there, so the press continues
                // to element selection.
                if (handle != null && handle.Enabled)
                {
                    // try to run tool inside handle, if any
                    diagramElement = handle.Owner as IDiagramElement;
                    // A handle that is not owned by a diagram element but names a tool type uses
                    // the element under the cursor, found with no filter, as the tool's target.
                    if (diagramElement == null && handle.Type != null)
                    {
                        diagramElement = this.Diagram.findElement(
                            this.Diagram.RootDiagramNode, evt.X, evt.Y, null);
                    }

                    if (diagramElement != null && handle.Type != null)
                    {
                        // The tool registered for the handle type and the element's registration
                        // class receives the pair [handle, element] as data before it sees the
                        // press.
                        this.currentTool = createTool(handle.Type, diagramElement.getRegistrationClass());
                        if (this.currentTool != null)
                        {
                            this.currentTool.DrawingView = base.DrawingView;
                            this.currentTool.setData(new object[] {handle, diagramElement});
                            this.currentTool.MouseDown(evt);
                        }
                    }
                    else
                    {
                        // run command inside handle, if any
                        this.currentTool = handle.Tool;
                        // A handle without a type supplies its own Tool. The press is delivered
                        // through handleToolStuff inside Diagram.execute, so whatever the tool
                        // does in MouseDown runs within that diagram batch.
                        if (this.currentTool != null)
                        {
                            this.currentTool.DrawingView = base.DrawingView;

                            DiagramBatch batch = new DiagramBatch(this.handleToolStuff);
                            this.Diagram.execute(batch, new object[] {evt});
                        }
                    }

                    // Returns even when no tool was found, so an enabled handle always consumes
                    // the press and leaves the selection alone.
                    return;
                }

                // call create and drag a selection area tool, if no element at the mouse position
                if (diagramElement == null)
                {
                    // Empty space: the selection is cleared before the area tool starts. That tool
                    // gets no registration class and no setData.
                    this.Diagram.DiagramSelection.clearSelection();
                    this.currentTool = createTool("Select_Area", null);
                    if (this.currentTool != null)
                    {
                        this.currentTool.MouseDown(evt);
                    }

                    return;
                }

                // call double click tool for element when the user clicked it twice
                if (evt.Clicks == 2)
                {
                    // Clicks equals 2 on the second press of a double click. The method returns
                    // before the selection code, so the selection set by the first press stays as
                    // it is.
                    this.currentTool = createTool("Double_Click", diagramElement.getRegistrationClass());
                    if (this.currentTool != null)
                    {
                        this.currentTool.setData(new object[] {diagramElement});
                        this.currentTool.MouseDown(evt);
                    }

                    return;
                }

                // check if element is already selected
                bool isElementAlreadySelected = this.Diagram.DiagramSelection.isSelected(
                    diagramElement.Id);

                // remember if we may start an inplace editor when clicking once to an
                // already selected element (postpone in case of a drag operation)
                this.handlePostponedMouseUp = false;

                // Modifier checks use equality, so Shift+Ctrl matches neither the Shift nor the
                // Control branch and is handled like a plain click.
                if (Control.ModifierKeys == Keys.Shift)
                {
                    // Shift selects the run from the first selected element to the clicked one
                    // among its siblings. The checkers passed to setSelection decide which members
                    // of that run are skipped.
                    ICollection range = this.getElementsInRange(diagramElement);
                    this.Diagram.DiagramSelection.setSelection(
                        range, new ApplicableShape[]
                                   {SkipLink.Checker, SkipLinkAsModelElement.Checker, SkipReferencedPropertyElement.Checker});
                }
                else if (Control.ModifierKeys == Keys.Control)
                {
                    // if the element was already selected it will be deselected, else
                    // it will be added to selection
                    if (isElementAlreadySelected)
                    {
                        // Ctrl toggles selection: an element that is already selected is removed.
                        this.Diagram.DiagramSelection.removeSelection(diagramElement.Id);
                    }
                    else if (this.diagramElementHasSelection(diagramElement))
                    {
                        // An unselected element is added only if diagramElementHasSelection finds
                        // no selected ancestor and no selected descendant of it.
                        this.Diagram.DiagramSelection.addSelection(diagramElement.Id);
                    }
                }
                else
                {
                    // allow possible editing of element name only for single selected elements
                    if (isElementAlreadySelected)
                    {
                        // The selection is kept as it is, and MouseUp may open the in-place
                        // editor. A drag before release creates a move tool, so MouseUp takes its
                        // tool branch instead.
                        this.handlePostponedMouseUp = true;
                    }
                    else
                    {
                        this.Diagram.DiagramSelection.setSelection(diagramElement.Id);
                    }
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
            }
        }

        /// <summary>
        /// Without an activatable tool, a drag turns the current selection into a move tool.
        /// Example: a single selected link gives "Move_Link" with [null, link]; a single node gives
        /// "Move_Node" with that node's registration class; two or more elements give "Move_Node"
        /// with a null class and the whole selection. An empty selection starts nothing.
        /// </summary>
        public override void MouseDrag(MouseEventArgs evt)
        {
            try
            {
                // if this tool is activatable, pass event to it
                if (this.currentTool != null && this.currentTool.Activatable)
                {
                    this.currentTool.MouseDrag(evt);
                    return;
                }
                else
                {
                    int selected = this.Diagram.DiagramSelection.SelectedCount;

                    if (selected > 0)
                    {
                        IDiagramElement selectedElement = this.Diagram.DiagramSelection.FirstSelectedElement;

                        // try to run a tool, passing it the selected elements
                        string registrationClass = null;

                        if (selected == 1 && selectedElement is IDiagramLink)
                        {
                            this.currentTool = createTool("Move_Link", selectedElement.getRegistrationClass());
                            if (this.currentTool != null)
                            {
                                // The null fills the handle slot, matching the [handle, element]
                                // data layout that MouseDown uses for handle tools.
                                this.currentTool.setData(new object[] {null, selectedElement});
                            }
                        }
                        else
                        {
                            registrationClass = (selected == 1 && selectedElement is IDiagramNode)
                                                    ? selectedElement.getRegistrationClass()
                                                    : null;
                            this.currentTool = createTool("Move_Node", registrationClass);
                            if (this.currentTool != null)
                            {
                                this.currentTool.setData(
                                    new object[] {this.Diagram.DiagramSelection.SelectedDiagramElements});
                            }
                        }

                        // start the tool
                        if (this.currentTool != null)
                        {
                            // Builds a synthetic press at lastMouseDown and copies button, clicks
                            // and delta from the drag event, so the new tool starts from the
                            // original press point.
                            MouseEventArgs btnDownEvent = new MouseEventArgs(
                                evt.Button, evt.Clicks, this.lastMouseDown.X, this.lastMouseDown.Y, evt.Delta);

                            this.currentTool.MouseDown(btnDownEvent);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
            }
        }

        /// <summary>
        /// Entering the view drops any leftover tool. cancelTool deactivates the tool only if it is
        /// activatable.
        /// </summary>
        public override void MouseEnter(EventArgs evt)
        {
            try
            {
                if (this.currentTool != null)
                {
                    this.cancelTool();
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
            }
        }

        /// <summary>
        /// Unlike the mouse handlers, this has no try/catch. Only an activatable tool is told about
        /// scrolling.
        /// </summary>
        public override void ScrollValueChanged()
        {
            if (this.currentTool != null && this.currentTool.Activatable)
            {
                this.currentTool.ScrollValueChanged();
            }
        }

        /// <summary>
        /// Also called from MouseDown. While no activatable tool is running, every move polls the
        /// toolbox, so a create action chosen there takes effect on the next move over the view. A
        /// current tool that is not activatable is overwritten here, possibly with null.
        /// </summary>
        public override void MouseMove(MouseEventArgs evt)
        {
            try
            {
                if (this.currentTool != null && this.currentTool.Activatable)
                {
                    this.currentTool.MouseMove(evt);
                }
                else
                {
                    // if no current tool we may select it from the toolbox (only if
                    // current toolbox selection is an ICreateElementAction)
                    this.currentTool = this.doCreationTool();
                    if (this.currentTool != null)
                    {
                        base.DrawingView.requestFocus();

                        // pass the event to the newly selected tool
                        this.currentTool.MouseMove(evt);
                    }
                    // if user hovers mouse pointer over a handle, display the related cursor
                    else
                    {
                        // No tool: the cursor follows the enabled handle under the pointer, or
                        // reverts to the default.
                        this.updateCursor(evt.X, evt.Y);
                    }
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
            }
        }

        /// <summary>
        /// Right-button releases are ignored, matching the right-click branch of MouseDown, which
        /// leaves no new tool behind.
        /// </summary>
        public override void MouseUp(MouseEventArgs evt)
        {
            try
            {
                if (evt.Button.Equals(MouseButtons.Right))
                {
                    return;
                }

                if (this.currentTool != null)
                {
                    if (this.currentTool.Activatable)
                    {
                        this.currentTool.MouseUp(evt);
                        this.updateCursor(evt.X, evt.Y);
                    }

                    // Checked again after forwarding, because the tool's own MouseUp can clear its
                    // Activatable flag. A tool that is no longer activatable, or never was, is
                    // dropped here with the cursor and focus reset.
                    if (this.currentTool != null && !this.currentTool.Activatable)
                    {
                        this.currentTool = null;
                        base.DrawingView.Cursor = Cursors.Default;
                        base.DrawingView.requestFocus();
                    }
                }
                else if (this.handlePostponedMouseUp && this.Diagram.DiagramSelection.SelectedCount == 1)
                {
                    IDiagramElement selectedElement = this.Diagram.DiagramSelection.FirstSelectedElement;
                    this.currentTool = this.createTool("Invoke_Inplace", selectedElement.getRegistrationClass());
                    if (this.currentTool != null)
                    {
                        this.currentTool.setData(new object[]{this.DrawingView as IDiagramView, selectedElement, new Point(evt.X, evt.Y)});
                        this.currentTool.MouseUp(evt);
                    }
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
            }
        }

        /// <summary>
        /// Forwards the drop to an activatable tool. A non-activatable tool is discarded instead,
        /// and the drop itself is not handled here.
        /// </summary>
        public override void DragDrop(DragEventArgs evt)
        {
            try
            {
                if (this.currentTool != null)
                {
                    if (this.currentTool.Activatable)
                    {
                        this.currentTool.DragDrop(evt);
                    }
                    else
                    {
                        this.currentTool = null;
                        base.DrawingView.Cursor = Cursors.Default;
                        base.DrawingView.requestFocus();
                    }
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
            }
        }

        /// <summary>
        /// Without an activatable tool, every DragOver tries to build one from the drag data or the
        /// toolbox. If neither yields a tool, Effect becomes None, which refuses the drop at this
        /// position.
        /// </summary>
        public override void DragOver(DragEventArgs evt)
        {
            try
            {
                if (this.currentTool != null && this.currentTool.Activatable)
                {
                    this.currentTool.DragOver(evt);
                }
                else
                {
                    this.currentTool = GetDndTool(evt.Data);
                    if (this.currentTool != null)
                    {
                        base.DrawingView.requestFocus();

                        // pass the event to the new selected tool
                        this.currentTool.DragOver(evt);
                    }
                    else
                    {
                        evt.Effect = DragDropEffects.None;
                    }
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
            }
        }

        /// <summary>
        /// Dropping the leftover tool on entry makes the next DragOver build a fresh tool from this
        /// drag's data.
        /// </summary>
        public override void DragEnter(DragEventArgs evt)
        {
            try
            {
                if (this.currentTool != null)
                {
                    this.cancelTool();
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
            }
        }

        /// <summary>
        /// Converts the raw window message to key data and dispatches only key-down messages.
        /// Key-up messages always return false, because a new KeyEventArgs starts unhandled.
        /// </summary>
        public override bool ProcessKeyMessage(Message m)
        {
            Keys keyData = EventUtil.ProcessKeyMessage(m);
            KeyEventArgs eArgs = new KeyEventArgs(keyData);

            if (EventUtil.IsKeyDown(m))
            {
                this.KeyDown(eArgs);
            }

            return eArgs.Handled;
        }

        /// <summary>
        /// Priority order: an open in-place editor, registered shortcut actions, Escape, an
        /// activatable tool, zoom keys, then navigation. If the editor manager reports an editor
        /// shown but returns none, the key falls through to Escape and the later checks.
        /// </summary>
        public override void KeyDown(KeyEventArgs evt)
        {
            try
            {
                // The editor is looked up by the ID of the diagram's unique name. While it is
                // shown, shortcut actions are not tried at all.
                if (DiagramDrawingManagerAccess.Manager.InplaceEditorManager.
                    IsInplaceEditorShown(this.DrawingView as IDiagramView))
                {
                    IInplaceEditor inplaceEditor = DiagramDrawingManagerAccess.Manager.InplaceEditorManager.
                        GetInplaceEditor(this.Diagram.DiagramReference.getUniqueName().getID());

                    if (inplaceEditor != null)
                    {
                        evt.Handled = inplaceEditor.OnTranslateAccelerator(evt.KeyData);
                        return;
                    }
                }
                else if (this.handleElementAction((int) evt.KeyData, null))
                {
                    evt.Handled = true;
                    return;
                }

                // Escape cancels the tool, resets the toolbox pane and clears the selection. The
                // model clipboard is cleared only when it holds content that is not marked as
                // copied.
                if (evt.KeyCode == Keys.Escape)
                {
                    base.DrawingView.Cursor = Cursors.Default;
                    this.cancelTool();

                    this.resetSelectedToolboxPane();
                    Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard.IModelClipboard clipboard = ModelAccess.getInstance().getModelClipboard();
                    if (!clipboard.IsEmpty && !clipboard.IsCopied)
                    {
                        clipboard.Clear();
                    }
                    this.Diagram.DiagramSelection.clearSelection();
                    evt.Handled = true;
                }
                else if (this.currentTool != null && this.currentTool.Activatable)
                {
                    this.currentTool.KeyDown(evt);
                    evt.Handled = true;
                }
                else if (evt.KeyData == Keys.Add)
                {
                    base.DrawingView.zoomIn();
                    evt.Handled = true;
                }
                else if (evt.KeyData == Keys.Subtract)
                {
                    base.DrawingView.zoomOut();
                    evt.Handled = true;
                }
                else if (evt.KeyData == Keys.Divide)
                {
                    base.DrawingView.setActualSize();
                    evt.Handled = true;
                }
                else if (evt.KeyData == Keys.Multiply)
                {
                    base.DrawingView.fitInWindow();
                    evt.Handled = true;
                }
                else if (evt.KeyCode == Keys.Right)
                {
                    // Unit steps in screen coordinates, where y grows downward, so Up is (0, -1).
                    this.moveToDirection(new Point(1, 0));
                    evt.Handled = true;
                }
                else if (evt.KeyCode == Keys.Left)
                {
                    this.moveToDirection(new Point(-1, 0));
                    evt.Handled = true;
                }
                else if (evt.KeyCode == Keys.Up)
                {
                    this.moveToDirection(new Point(0, -1));
                    evt.Handled = true;
                }
                else if (evt.KeyCode == Keys.Down)
                {
                    this.moveToDirection(new Point(0, 1));
                    evt.Handled = true;
                }
                else if (evt.KeyCode == Keys.Next)
                {
                    // Page Down (Keys.Next) descends to a child; Page Up (Keys.Prior) ascends to
                    // the parent.
                    this.selectNextElement();
                    evt.Handled = true;
                }
                else if (evt.KeyCode == Keys.Prior)
                {
                    this.selectPreviousElement();
                    evt.Handled = true;
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
            }
        }

        /// <summary>
        /// Selects the common parent of the selection. Example: two siblings under container C
        /// selected gives C; if C is the root node, the selection is cleared instead. Selected
        /// elements with different parents, or an empty selection, leave parent null and change
        /// nothing.
        /// </summary>
        private void selectPreviousElement()
        {
            // select container element (common parent of current selected element(s))

            // determine parent of selected element(s)
            ICollection selected = this.Diagram.DiagramSelection.SelectedDiagramElements;
            IDiagramElement parent = null;

            foreach (IDiagramElement curSelected in selected)
            {
                if (parent == null)
                {
                    parent = curSelected.Parent;
                }
                else if (curSelected.Parent != parent)
                {
                    parent = null;
                    break;
                }
            }

            // if current seleced element(s) has(ve) a common parent
            if (parent != null)
            {
                // if the parent is not the root element, then select the parent element
                if (parent == this.Diagram.RootDiagramNode)
                {
                    this.Diagram.DiagramSelection.clearSelection();
                    base.DrawingView.requestFocus();
                }
                else
                {
                    this.Diagram.DiagramSelection.setSelection(parent.Id);
                }
            }
        }

        /// <summary>
        /// Descends to a child: no selection acts as if the root were selected, one selection uses
        /// the last selected element, and several selected elements do nothing. Visible children
        /// are stably sorted with ShapeYXPositionComparer, and the first one is selected and
        /// scrolled into view.
        /// </summary>
        private void selectNextElement()
        {
            // select child element (first child element of selected one)

            int selectionCount = this.Diagram.DiagramSelection.SelectedCount;
            IDiagramElement element = null;

            // no selection is handled like root is selected
            if (selectionCount == 0)
            {
                element = this.Diagram.RootDiagramNode;
            }
            else if (selectionCount == 1)
            {
                element = this.Diagram.DiagramSelection.LastSelectedElement;
            }

            // An element without an ElementContainer has no children to descend into, so nothing
            // happens.
            if (element != null && element.ElementContainer != null)
            {
                // determine the complete list of diagram elements
                ICollection diagramElements = this.getVisibleElements(element.ElementContainer.getDiagramElements());

                // Guards the [0] access below. The ArrayList casts hold because getVisibleElements
                // always returns an ArrayList.
                if (diagramElements.Count == 0)
                {
                    return;
                }

                // sort the elements in this list
                IComparer comparer = ShapeYXPositionComparer.Instance;

                // SortUtil is used to preserve the original list order for equal
                // elements in regard to the given comparer
                SortUtil.StableSort((ArrayList) diagramElements, comparer);

                // now get the first element of the list - which is the first
                // element of the child elements
                IDiagramElement childElement = (IDiagramElement) ((ArrayList) diagramElements)[0];

                // select this child element and ensure that it is visible
                this.Diagram.DiagramSelection.setSelection(childElement.Id);
                base.DrawingView.showShape(childElement);
            }
        }

        /// <summary>
        /// Ctrl+arrow moves the whole selection through an undoable command. Other arrows move the
        /// selection to the neighbouring visible sibling of the last selected element, in the order
        /// given by the axis comparer.
        /// </summary>
        private void moveToDirection(Point pointDelta)
        {
            if (Control.ModifierKeys == Keys.Control)
            {
                // move elements using move command

                // move only, if there is something selected
                if (this.Diagram.DiagramSelection.SelectedCount > 0)
                {
                    string commandText = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Command.Move.Text");
                    CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(
                        new MoveSelectedElementsCommand(this.Diagram, pointDelta, commandText));
                    // Update repaints the control's invalidated area at once, so the moved shapes
                    // show before further key repeats.
                    base.DrawingView.Control.Update();
                }
            }
            else
            {
                // change selection rotating through the container of current selected element
                IDiagramElement curElement = this.Diagram.DiagramSelection.LastSelectedElement;

                // With nothing selected there is no starting point, so arrow navigation does
                // nothing.
                if (curElement == null)
                {
                    return;
                }

                ICollection diagramElements;
                // Candidates are the visible elements of the current element's parent container.
                // This relies on the last selected element having a parent with a container.
                diagramElements = this.getVisibleElements(curElement.Parent.ElementContainer.getDiagramElements());

                ArrayList preselection = null;

                // additional handling for shift-key, which allows selection of
                // non link elements only
                if (Control.ModifierKeys == Keys.Shift)
                {
                    // Shift limits candidates to nodes without a "referenced_property" property.
                    // If the current element is not among them, IndexOf returns -1; Right then
                    // gives -1 + 1 = 0, the first candidate.
                    preselection = new ArrayList();
                    foreach (IDiagramElement de in diagramElements)
                    {
                        if ((de is IDiagramNode) &&
                            !de.ElementReference.hasProperty("referenced_property"))
                        {
                            preselection.Add(de);
                        }
                    }
                }
                else
                {
                    preselection = new ArrayList(diagramElements);
                }

                IComparer comparer = null;
                int parDelta = 0;

                // choose sorting by y or x axis for findings next element - while
                // prefering the element which has changed the last axis value
                if (pointDelta.X != 0)
                {
                    // Horizontal moves sort with the XY comparer and vertical moves with the YX
                    // comparer, and the delta of the moving axis becomes the index step.
                    comparer = ShapeXYPositionComparer.Instance;
                    parDelta = pointDelta.X;
                }
                else
                {
                    comparer = ShapeYXPositionComparer.Instance;
                    parDelta = pointDelta.Y;
                }

                // SortUtil is used to preserve the original list order for equal
                // elements in regard to the given comparer
                SortUtil.StableSort(preselection, comparer);

                // find the index of the current selected element in this list
                int elemPos = preselection.IndexOf(curElement);

                // compute the next index in this list ordering
                int newElemPos = elemPos + parDelta;

                // build a new SelectedElement list - replacing...
                if (newElemPos >= 0 && newElemPos < preselection.Count)
                {
                    // Shift selects every candidate between the head, which is
                    // FirstSelectedElement, and the new index, inclusive, collected in that order.
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        // ...current selection
                        // determine the element which is head of the selection
                        IDiagramElement headElement = this.Diagram.DiagramSelection.FirstSelectedElement;

                        // find the element position in the list
                        int headElemPos = preselection.IndexOf(headElement);

                        // gather all the elements between head and new element position
                        ArrayList newsel = new ArrayList();
                        // An empty checker array applies no further filtering, since the
                        // candidates were already filtered above.
                        this.addToList(preselection, newsel, headElemPos, newElemPos);

                        // set the new collected selection
                        this.Diagram.DiagramSelection.setSelection(newsel,
                                                 new ApplicableShape[0]);
                    }
                    else
                    {
                        // ...by the one element at the new position
                        IDiagramElement nextElement = (IDiagramElement) preselection[newElemPos];
                        // Without Shift the selection becomes just the element at the new index.
                        this.Diagram.DiagramSelection.setSelection(nextElement.Id);
                    }

                    // ensure that the last selected element is visible
                    IDiagramElement selectedElement = this.Diagram.DiagramSelection.LastSelectedElement;
                    // Scrolls so that the last selected element is visible after either kind of
                    // selection change.
                    base.DrawingView.showShape(selectedElement);
                }
            }
        }

        /// <summary>
        /// Returns a new ArrayList, which the callers cast and sort in place. It keeps the input
        /// order and drops elements that are filtered or hidden.
        /// </summary>
        private ArrayList getVisibleElements(ICollection elements)
        {
            ArrayList visible = new ArrayList();
            foreach (IDiagramElement de in elements)
            {
                if (!this.Diagram.DiagramVisibility.IsElementFiltered(de) &&
                    !this.Diagram.DiagramVisibility.IsElementHidden(de))
                {
                    visible.Add(de);
                }
            }
            return visible;
        }

        /// <summary>
        /// Losing focus ends any running tool, so that a creation or move does not continue in the
        /// background.
        /// </summary>
        public override void LostFocus(EventArgs evt)
        {
            try
            {
                this.cancelTool();
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
            }
        }

        /// <summary>
        /// Opening a menu ends any running tool the same way as losing focus.
        /// </summary>
        public override void MenuPopup(EventArgs args)
        {
            try
            {
                this.cancelTool();
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
            }
        }

        /// <summary>
        /// Cancels and deactivates the current active tool.
        /// </summary>
        private void cancelTool()
        {
            if (this.currentTool != null && this.currentTool.Activatable)
            {
                this.currentTool.deactivate();
            }
            // Cleared even when the tool is not activatable, so no stale tool survives; the cursor
            // is reset in every case.
            this.currentTool = null;
            base.DrawingView.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns true when elem may join the selection. Links always may, and so does anything
        /// when the selection is empty. For a node, the first walk fails if any of its parent
        /// entities is selected. The second walk fails if elem is a parent entity of any selected
        /// non-link element. Example: entity A is selected and B is a child of A; Ctrl-clicking B
        /// gives false. Both walks stop at the first entity whose meta category is
        /// "Category_Project".
        /// </summary>
        private bool diagramElementHasSelection(IDiagramElement elem)
        {
            bool ret = true;

            if (this.Diagram.DiagramSelection.SelectedCount > 0 && elem is IDiagramNode)
            {
                Entity curEntity = elem.ElementEntity;
                while (ret)
                {
                    curEntity = curEntity.getParent();

                    if (curEntity.getMetaInfo().TheMetaCategory == "Category_Project")
                    {
                        break;
                    }

                    // Each walk step compares IDs of unique names, not object references.
                    ret = !this.Diagram.DiagramSelection.isSelected(curEntity.getUniqueName().getID());
                }

                if (ret)
                {
                    int id = elem.ElementEntity.getUniqueName().getID();
                    foreach (IDiagramElement curElem in this.Diagram.DiagramSelection.SelectedDiagramElements)
                    {
                        if (!(curElem is IDiagramLink))
                        {
                            curEntity = curElem.ElementEntity;
                            while (ret)
                            {
                                curEntity = curEntity.getParent();

                                if (curEntity.getMetaInfo().TheMetaCategory == "Category_Project")
                                {
                                    break;
                                }

                                // Once ret turns false, the remaining selected elements skip their
                                // walks and the method returns false.
                                ret = curEntity.getUniqueName().getID() != id;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// The anchor is FirstSelectedElement, despite the variable name. Nothing selected, or a
        /// click on the anchor itself, gives just the clicked element. Elements with a different
        /// parent from the anchor give an empty list.
        /// </summary>
        private ICollection getElementsInRange(IDiagramElement newly)
        {
            ArrayList ret = new ArrayList();
            IDiagramElement lastSelected = this.Diagram.DiagramSelection.FirstSelectedElement;

            if (lastSelected == null || lastSelected == newly)
            {
                ret.Add(newly);
            }
            else if (lastSelected.Parent == newly.Parent)
            {
                // Unlike keyboard navigation, this does not filter hidden or filtered elements.
                // Example: sorted siblings [A, B, C, D] with anchor D and click on B gives D, C,
                // B.
                ICollection col = lastSelected.Parent.ElementContainer.getDiagramElements();
                ArrayList colList = new ArrayList(col);

                IComparer comparer = ShapeYXPositionComparer.Instance;

                // SortUtil is used to preserve the original list order for equal
                // elements in regard to the given comparer
                SortUtil.StableSort(colList, comparer);

                int lastPos = colList.IndexOf(lastSelected);
                int newPos = colList.IndexOf(newly);

                this.addToList(colList, ret, lastPos, newPos);
            }

            return ret;
        }

        /// <summary>
        /// Copies from[start..end] inclusive, in either direction. Example: start 3 and end 1 adds
        /// items 3, 2, 1. Equal indexes take the else branch and add one item.
        /// </summary>
        private void addToList(ArrayList from, ArrayList to, int start, int end)
        {
            if (start < end)
            {
                for (int i = start; i <= end; i++)
                {
                    to.Add(from[i]);
                }
            }
            else
            {
                for (int i = start; i >= end; i--)
                {
                    to.Add(from[i]);
                }
            }
        }

        /// <summary>
        /// The lookup receives the element's meta info, or null when no registration class is
        /// given, together with the diagram's meta info. It may return null, and every caller
        /// checks for that.
        /// </summary>
        protected virtual ITool createTool(string toolType, string elemRegclass)
        {
            MetaInfo elementMetaInfo = elemRegclass == null ? null : ModelAccess.getInstance().getMetaInfo(elemRegclass);
            ITool tool = DiagramDrawingManagerAccess.Manager.Facilities.getTool(toolType,
                new object[] {elementMetaInfo, this.Diagram.DiagramReference.getMetaInfo()});

            if (tool != null)
            {
                tool.DrawingView = base.DrawingView;
            }

            return tool;
        }

        /// <summary>
        /// Dragged model elements take precedence over a create action selected in the toolbox.
        /// </summary>
        protected virtual ITool GetDndTool(IDataObject dataObject)
        {
            ITool tool = doDragTool(dataObject);
            if (tool == null)
            {
                tool = doCreationTool();
            }

            return tool;
        }

        /// <summary>
        /// Only data in ElementTransferDataFormat with at least one element yields a tool. The tool
        /// is forced activatable, so later DragOver and DragDrop events reach it.
        /// </summary>
        protected virtual ITool doDragTool(IDataObject dataObject)
        {
            ITool tool = null;

            ElementTransferDataFormat transfer = dataObject.
                GetData(typeof(ElementTransferDataFormat)) as ElementTransferDataFormat;

            if (transfer != null)
            {
                Element[] elements = transfer.GetElements();

                if (elements != null && (elements.Length > 0))
                {
                    tool = createTool("Drag_And_Drop", null);
                    if (tool != null)
                    {
                        tool.DrawingView = base.DrawingView;
                        tool.setData(elements);
                        tool.Activatable = true;

                        base.DrawingView.requestFocus();
                    }
                }
            }

            return tool;
        }

        /// <summary>
        /// Only an ICreateElementAction produces a tool. Node-oriented and link-oriented kinds pick
        /// "Create_Node" or "Create_Link"; any other kind leaves tool null. The tool gets [context,
        /// action] as data, is forced activatable, and sets a cross cursor.
        /// </summary>
        protected virtual ITool doCreationTool()
        {
            ITool tool = null;
            ICreateElementAction createElementAction = ActionsAccess.ToolboxManager.SelectedAction as ICreateElementAction;

            if (createElementAction != null)
            {
                IActionContext actionContext = ActionsAccess.ContextCreator.CreateDiagramContextForToolbox(
                    this.Diagram.DiagramReference);

                if (createElementAction.Kind == ActionKind.NodeOriented)
                {
                    tool = createTool("Create_Node", createElementAction.ElementRegistrationClass);
                }
                else if (createElementAction.Kind == ActionKind.LinkOriented)
                {
                    tool = createTool("Create_Link", createElementAction.ElementRegistrationClass);
                }

                if (tool != null)
                {
                    tool.DrawingView = base.DrawingView;
                    base.DrawingView.Cursor = Cursors.Cross;
                    tool.setData(new object[] {actionContext, createElementAction});
                    tool.Activatable = true;
                }
            }

            return tool;
        }

        /// <summary>
        /// A null pane is allowed, so Escape works with no pane selected.
        /// </summary>
        private void resetSelectedToolboxPane()
        {
            IToolboxPane pane = ActionsAccess.ToolboxManager.SelectedPane;
            if (pane != null)
            {
                pane.Reset();
            }
        }

        /// <summary>
        /// Uses the default cursor unless an enabled handle under the point supplies its own
        /// cursor.
        /// </summary>
        private void updateCursor(int x, int y)
        {
            Cursor newCursor = Cursors.Default;

            IHandle handle = this.Diagram.findHandle(x, y);
            if (handle != null && handle.Enabled)
            {
                if (handle.Cursor != null)
                {
                    newCursor = handle.Cursor;
                }
            }

            base.DrawingView.Cursor = newCursor;
        }

        /// <summary>
        /// Batch callback for handle tools: parms[0] is the mouse event that MouseDown passes to
        /// Diagram.execute. It reads currentTool at the moment it runs.
        /// </summary>
        private void handleToolStuff(params object[] parms)
        {
            MouseEventArgs mevent = parms[0] as MouseEventArgs;
            this.currentTool.MouseDown(mevent);
        }

        /// <summary>
        /// Looks up actions registered for this shortcut code in the diagram context-menu area. The
        /// context carries $diagram, $bounds as a zero-size rectangle at the view's last click, and
        /// $subject only when a subject is given; KeyDown passes null. At most one action runs.
        /// </summary>
        private bool handleElementAction(int shortcutKeyData, Element subject)
        {
            bool handledAction = false;

            IAction[] actions = ActionsAccess.ActionRegistry.GetActions(shortcutKeyData, ActionUseArea.InDiagramContextMenu);

            if (actions.Length > 0)
            {
                IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InDiagramContextMenu);

                // add some useful context parameters
                Point curMousePos = base.DrawingView.LastClick;

                Hashtable actionContextParameters = new Hashtable();
                actionContextParameters["$diagram"] = this.Diagram.DiagramReference;
                actionContextParameters["$bounds"] = new Rectangle(curMousePos, Size.Empty);

                if (subject != null)
                {
                    actionContextParameters["$subject"] = subject;
                }

                ActionsAccess.ContextCreator.AddContextParameters(context, actionContextParameters);

                for (int i = 0; i < actions.Length; i++)
                {
                    if (actions[i].IsApplicable(context) && actions[i].CanApply(context))
                    {
                        IActionUIDescriptor uiDescriptor = actions[i].GetUIDescriptor(context);
                        // An action without a UI descriptor is accepted. One with a descriptor
                        // runs only if its shortcut equals the pressed code exactly.
                        if (uiDescriptor == null || uiDescriptor.ShortcutCode == shortcutKeyData)
                        {
                            ActionsUtil.ExecuteUndoableAction(actions[i], context);
                            handledAction = true;
                            break;
                        }
                    }
                }
            }

            return handledAction;
        }

        // Move the elements, which are selected, by the given point offset
        private class MoveSelectedElementsCommand : IUndoableCommand, ICommand
        {
            /// <summary>
            /// A step in grid units when snapping is on, otherwise the offset passed to moveBy. The
            /// undo context list is built once in the constructor and covers only this diagram.
            /// </summary>
            private Point delta = Point.Empty;
            private IDiagramDrawing diagram;
            private string description;
            private IUndoContext[] myContext;

            public MoveSelectedElementsCommand(
                IDiagramDrawing diagram, Point delta, string description)
            {
                this.diagram = diagram;
                this.delta = delta;
                this.description = description;
                this.myContext = new IUndoContext[]
                                {UndoContext.CreateContextForDiagram(diagram.DiagramReference)};
            }

            #region IUndoableCommand Members

            public string Description
            {
                get { return this.description; }
            }

            public IUndoContext[] GetUndoContexts()
            {
                return this.myContext;
            }

            #endregion

            #region ICommand Members

            /// <summary>
            /// Reads the selection when it runs, not when the command is built, and moves all of it
            /// inside one diagram batch.
            /// </summary>
            public void Execute()
            {
                this.diagram.execute(new DiagramBatch(doMoveSelected), null);
            }

            #endregion

            private void doMoveSelected(params object[] parms)
            {
                Point p = this.delta;
                foreach (IDiagramElement element in this.diagram.DiagramSelection.SelectedDiagramElements)
                {
                    // Elements that are not movable are skipped silently.
                    if (element.Movable)
                    {
                        if (this.diagram.SnapToGrid)
                        {
                            // Example: grid 10 by 10, location (23, 40), delta (1, 0) asks for the
                            // nearest grid point to (33, 40), so the element lands on the grid
                            // rather than keeping its offset.
                            Point nearestGridPoint = this.diagram.getNearestGridPoint(
                                element.Location.X + p.X * this.diagram.GridSize.Width,
                                element.Location.Y + p.Y * this.diagram.GridSize.Height);

                            element.Location = nearestGridPoint;
                        }
                        else
                        {
                            element.moveBy(p);
                        }
                    }
                }
            }
        }
    }
}
