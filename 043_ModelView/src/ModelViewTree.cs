/*
 * Hosts the model tree and turns key presses, double clicks, label edits and context-menu popups
 * into registered actions or undoable commands. It runs drag and drop of model elements with copy,
 * move or shortcut effects, and keeps the nodes in step with model deltas. Actions are checked
 * against a context built from the current selection, which carries a diagram parameter when one
 * can be found. Drag state lives in fields that OnMouseMove, OnDragOver, OnQueryContinueDrag and
 * OnDragDrop share, so a drop acts on the target stored by the last OnDragOver. TreeSelection
 * holds the id set that the tree mirrors as its selection.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Output;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Selection;
using Elrevia.Together.OpenAPI3.Undo;
using Elrevia.Together.InternalAPI.DragAndDrop;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Undo;

internal class ModelViewTree : ModelTreeView, IModelViewTree
{
    /// <summary>
    /// Undoable command that sets the entity's $name property; it reports an empty set of undo
    /// contexts.
    /// </summary>
    private class RenameCommand : IUndoableCommand, ICommand
    {
        public RenameCommand(Entity entity, string newName)
        {
            this.entity = entity;
            this.newName = newName;

            string text1 = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Command.Rename.Text1");
            string text2 = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Command.Rename.Text2");
            // The name is read here, before Execute runs, so the description keeps the name the
            // entity had when the command was built.
            string name = entity.getPropertyValue("$name");

            // For an entity named A renamed to B, the description is text1, then "A" in literal
            // quotes, then text2, then "B" in literal quotes, with single spaces between the
            // parts.
            this.description = text1 + " \"" + name + "\" " + text2 + " \"" + newName + "\"";
        }

        public string Description
        {
            get { return description; }
        }
        public IUndoContext[] GetUndoContexts()
        {
            return contexts;
        }
        public void Execute()
        {
            entity.setPropertyValue("$name", newName);
        }

        private Entity entity;
        private string newName;
        private string description;

        /// <summary>
        /// One shared empty array serves every instance, so GetUndoContexts never returns null.
        /// </summary>
        private static IUndoContext[] contexts = new IUndoContext[0];
    }

    /// <summary>
    /// Backing store for the Selection property declared with new; it stays null until assigned
    /// from outside, while most code in this class works on base.Selection instead.
    /// </summary>
    private TreeSelection selectionContext;
    /// <summary>
    /// Node currently painted as the drop target; Rebuild clears it because the rebuilt tree may no
    /// longer contain that node.
    /// </summary>
    private TreeNode dragOverNode;
    /// <summary>
    /// Tick count at which hovering over lastDragOverNode began or at which it was last
    /// auto-expanded.
    /// </summary>
    private long lastDragTime;
    private TreeNode lastDragOverNode;
    /// <summary>
    /// Effect from the last full evaluation in OnDragOver, returned again while the pointer stays
    /// over the same element with the same key state.
    /// </summary>
    private DragDropEffects dragEffect = DragDropEffects.None;
    private int lastKeyState;
    private Entity lastDragOverElement;
    private Reference lastDragOverReference;
    /// <summary>
    /// True between OnBeforeExpand and OnAfterExpand; ProcessAddedElements reads it so nodes added
    /// during an expansion do not take the selection.
    /// </summary>
    private bool expand;

    private Pen pen;
    private IResProvider resPro;
    /// <summary>
    /// OnMouseMove starts a drag only when this rectangle is non-empty and the pointer has left it;
    /// OnMouseUp resets it to empty.
    /// </summary>
    private Rectangle dragBoxFromMouseDown;
    private IIdCollection dragElementIDs;

    /// <summary>
    /// Turns on multi-select, dropping and label editing, and gives the control an empty context
    /// menu whose items are rebuilt on every popup.
    /// </summary>
    public ModelViewTree() : base(true, null)
    {
        this.MultiSelect = true;
        this.AllowDrop = true;
        this.LabelEdit = true;

        resPro = ResourcesAccess.ResManager.CallerResourceProvider();
        ContextMenu = new ContextMenu();
        ContextMenu.Popup += new EventHandler(ModelView_Popup);
    }

    /// <summary>
    /// Selects the element, then expands its node and opens in-place editing; if the tree model has
    /// no node for the id, only the selection changes.
    /// </summary>
    public void EditNode(int elementId)
    {
        base.Selection.SetSelection(elementId);

        IModelTreeNode modelTreeNode = TreeModel.GetNode(elementId);
        if (modelTreeNode != null)
        {
            modelTreeNode.Node.Expand();
            modelTreeNode.Node.BeginEdit();
        }
    }

    /// <summary>
    /// Sends keyData through the same handling as a real key press and reports whether any step
    /// marked it handled.
    /// </summary>
    public bool PressKey(Keys keyData)
    {
        KeyEventArgs e = new KeyEventArgs(keyData);
        OnKeyDown(e);
        return e.Handled;
    }

    protected IResProvider ResourceProvider
    {
        get { return resPro; }
        set { resPro = value; }
    }

    /// <summary>
    /// Label editing is switched off during the base rebuild and restored afterwards, so no edit
    /// can start on a node being rebuilt. With no model instance the tree is left as it is, apart
    /// from clearing the drop target.
    /// </summary>
    public override void Rebuild()
    {
        dragOverNode = null;

        if (ModelAccess.getInstance() == null)
            return;

        bool labelEdit = LabelEdit;
        LabelEdit = false;
        base.Rebuild();
        LabelEdit = labelEdit;
    }

    /// <summary>
    /// Any exception from the base handler is discarded; the flag stays set until OnAfterExpand
    /// clears it.
    /// </summary>
    protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
    {
        expand = true;

        try
        {
            base.OnBeforeExpand(e);
        }
        catch (Exception)
        {
        }
    }

    protected override void OnAfterExpand(TreeViewEventArgs e)
    {
        try
        {
            base.OnAfterExpand(e);
        }
        catch (Exception)
        {
        }

        expand = false;
    }

    /// <summary>
    /// Nothing after the base handler runs while a label is being edited, so keys typed into the
    /// edit box never fire actions.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);

        if (IsEditing)
        {
            return;
        }

        // Actions bound to this key code in the context view are tried in registry order. The
        // first that is applicable, can apply, and has either no descriptor or a descriptor with
        // exactly this shortcut runs as an undoable action, and the loop stops there.
        IAction[] actions = ActionsAccess.ActionRegistry.GetActions((int)e.KeyData, ActionUseArea.ContextView);
        int length = actions.Length;
        if (length > 0)
        {
            IActionContext actionContext = getActionContext(base.Selection.SelectedElementIds);

            for (int i = 0; i < length; i++)
            {
                if (actions[i].IsApplicable(actionContext) && actions[i].CanApply(actionContext))
                {
                    IActionUIDescriptor desc = actions[i].GetUIDescriptor(actionContext);
                    if (desc == null || desc.ShortcutCode == (int)e.KeyData)
                    {
                        ActionsUtil.ExecuteUndoableAction(actions[i], actionContext);
                        e.Handled = true;
                        break;
                    }
                }
            }
        }

        // Enter with exactly one selected element opens it: a ReferenceCollection opens as a
        // diagram, an entity marked as source code opens its source, and anything else is shown on
        // a diagram. Missing or deleted elements are skipped.
        if (!e.Handled && e.KeyData == Keys.Enter && base.Selection.SelectedCount == 1)
        {
            IIdEnumerator iie = base.Selection.SelectedElementIds.IdEnumerator;
            while (iie.MoveNext())
            {
                Element element = ModelAccess.getInstance().findElement(iie.CurrentId);
                if (element != null && !element.isDeleted())
                {
                    if (element is ReferenceCollection)
                    {
                        fireAction("$open_diagram", element);
                        e.Handled = true;
                        break;
                    }
                    else
                    {
                        Entity entity = ModelSearchHelper.GetEntity(element);
                        // The property holds text, so it is compared against bool.TrueString
                        // ("True") as a string rather than parsed.
                        if (entity.getPropertyValue("$isSourceCode") == bool.TrueString)
                        {
                            fireAction("$open_source", element);
                        }
                        else
                        {
                            fireAction("$show_elements_on_diagram", element);
                        }
                        e.Handled = true;
                        break;
                    }
                }
            }
        }
        // Escape is always marked handled, but the clipboard is cleared only when it holds content
        // that is not marked as copied, so copied content survives Escape.
        if (!e.Handled && e.KeyData == Keys.Escape)
        {
            IModelClipboard clipboard = ModelAccess.getInstance().getModelClipboard();
            if (!(clipboard.IsEmpty || clipboard.IsCopied))
            {
                clipboard.Clear();
            }
            e.Handled = true;
        }
    }

    /// <summary>
    /// Mirrors the delta into the TreeSelection and fires its change event; the Selection property
    /// must be assigned before the first selection change arrives.
    /// </summary>
    protected override void OnSelectionChanged(IIdCollection deltaElemIds)
    {
        Selection.ReplaceSelectedIds(deltaElemIds);
        Selection.FireSelectionChanged(deltaElemIds);
    }

    /// <summary>
    /// Double click opens a ReferenceCollection as a diagram and tries to open the source of any
    /// other element; fireAction ignores null or deleted elements.
    /// </summary>
    protected override void ProcessMouseDoubleClick(Element clickedElement)
    {
        if (clickedElement is ReferenceCollection)
        {
            fireAction("$open_diagram", clickedElement);
        }
        else
        {
            fireAction("$open_source", clickedElement);
        }
    }

    /// <summary>
    /// Editing starts only if $rename_element is registered, is applicable and can apply to a fresh
    /// context-view context, that context has a subject, and the IDE service checks out the project
    /// for that subject. In every other case the edit is cancelled before the edit box opens.
    /// </summary>
    protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
    {
        base.OnBeforeLabelEdit(e);

        bool cancelEdit = true;

        // verify if we have the rights to rename the element
        IAction action = ActionsAccess.ActionRegistry.GetAction("$rename_element");
        if (action != null)
        {
            IActionContext ctx = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.ContextView);
            if (action.IsApplicable(ctx) && action.CanApply(ctx))
            {
                // verify if the element can be renamed
                IIdeService ideService = Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
                if (ctx.Subject != null && ideService.CheckOutProjectFor(ctx.Subject))
                {
                    cancelEdit = false;
                    // IsEditing blocks shortcut actions in OnKeyDown until OnAfterLabelEdit resets
                    // it.
                    IsEditing = true;
                    EditingNode = e.Node;
                }
            }
        }

        e.CancelEdit = cancelEdit;
    }

    /// <summary>
    /// A null label means the edit was abandoned. Otherwise the text is trimmed, an empty result or
    /// a name the entity rejects shows a warning, and only an accepted name is applied through an
    /// undoable RenameCommand. On cancel the node is selected again, so the selection matches the
    /// restored label.
    /// </summary>
    protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
    {
        base.OnAfterLabelEdit(e);

        IModelTreeNode itn = e.Node as IModelTreeNode;
        if (itn != null)
        {
            bool cancelEdit = true;

            if (e.Label != null)
            {
                string label = e.Label.Trim();

                if (label.Length > 0)
                {
                    if (itn.ModelElementAsEntity.canSetPropertyValue("$name", label))
                    {
                        RenameCommand cmd = new RenameCommand(itn.ModelElementAsEntity, label);
                        CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(cmd);
                        cancelEdit = false;
                    }
                    else
                    {
                        string name = itn.ModelElementAsEntity.getPropertyValue("$name");
                        string text1 = ResourceProvider.GetString("$cannot_rename_dlg.text.1");
                        string text2 = ResourceProvider.GetString("$cannot_rename_dlg.text.2");
                        string text3 = ResourceProvider.GetString("$cannot_rename_dlg.text.3");
                        string title = ResourceProvider.GetString("$cannot_rename_dlg.title");
                        // The message is text1, old name, text2, rejected label and text3 joined
                        // with no spaces added, so any spacing must come from the resource texts.
                        MessageBox.Show(text1 + name + text2 + label + text3, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    string text = ResourceProvider.GetString(@"$must_enter_name_dlg.text");
                    string title = ResourceProvider.GetString("$cannot_rename_dlg.title");
                    MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            IsEditing = false;
            EditingNode = null;
            if (cancelEdit)
            {
                base.Selection.SetSelection(itn.ElementId);
            }
            e.CancelEdit = cancelEdit;
        }
    }

    protected override void WndProc(ref Message m)
    {
        // WM_PAINT is the Win32 paint message.
        int WM_PAINT = 0xF;

        // The outline is drawn after the base paint so the normal paint does not cover it.
        base.WndProc(ref m);

        if (m.Msg == WM_PAINT)
        {
            // The dashed black pen is created on the first paint and kept for later ones.
            if (pen == null)
            {
                pen = new Pen(Color.Black);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            }
            // A Graphics object for the window handle is created on each paint and disposed after
            // all selected nodes are outlined; nodes no longer attached to a tree are skipped, and
            // a failed draw for one node does not stop the others.
            Graphics graphics = Graphics.FromHwnd(Handle);
            foreach (TreeNode node in SelectedNodes)
            {
                if (node.TreeView != null)
                {
                    try
                    {
                        graphics.DrawRectangle(pen, node.Bounds);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            graphics.Dispose();
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        dragBoxFromMouseDown = Rectangle.Empty;

        base.OnMouseUp(e);
    }

    /// <summary>
    /// Dragging starts only while the left button is held and the pointer has moved outside
    /// dragBoxFromMouseDown.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
        {
            if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                // The remembered target is cleared so the first OnDragOver of a new drag does a
                // full evaluation instead of reusing the previous drag's effect.
                lastDragOverElement = null;
                lastDragOverReference = null;
                // The payload offers copy, move and link; OnDragOver picks one of them, or none,
                // for each target.
                DoDragDrop(new ElementTransferDataFormat(dragElementIDs), DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
            }
        }
    }

    /// <summary>
    /// Hovering over the same collapsed node for more than one second (10,000,000 ticks of 100 ns)
    /// expands it, and moving to another node restarts the timer. For example, entering a node at
    /// time T and still being over it at T + 1.2 s expands it on the next query. Errors while
    /// expanding are ignored so the drag continues.
    /// </summary>
    protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e)
    {
        base.OnQueryContinueDrag(e);

        try
        {
            if (dragOverNode != null)
            {
                long now = DateTime.Now.Ticks;
                if (lastDragOverNode == dragOverNode)
                {
                    if (now - lastDragTime > 10000000L && !dragOverNode.IsExpanded)
                    {
                        lastDragTime = now;
                        dragOverNode.Expand();

                        // Scrolling the previous and next visible nodes into view leaves room
                        // around the hovered node so the pointer can move to either side.
                        TreeNode prev = dragOverNode.PrevVisibleNode;
                        if (prev != null)
                        {
                            prev.EnsureVisible();
                        }

                        TreeNode next = dragOverNode.NextVisibleNode;
                        if (next != null)
                        {
                            next.EnsureVisible();
                        }
                    }
                }
                else
                {
                    lastDragOverNode = dragOverNode;
                    lastDragTime = now;
                }
            }
        }
        catch (Exception)
        {
        }

        // Escape cancels the drag.
        if (e.EscapePressed)
        {
            e.Action = DragAction.Cancel;
        }
    }

    /// <summary>
    /// Finds the model node under the screen point; a point over no node or over a node without an
    /// entity gives no effect.
    /// </summary>
    protected override void OnDragOver(DragEventArgs e)
    {
        base.OnDragOver(e);

        Point p = PointToClient(new Point(e.X, e.Y));
        IModelTreeNode itn = GetNodeAt(p.X, p.Y) as IModelTreeNode;
        if (itn == null)
        {
            e.Effect = DragDropEffects.None;
            return;
        }

        Entity dragOverElement = itn.ModelElementAsEntity;
        if (dragOverElement == null)
        {
            e.Effect = DragDropEffects.None;
            return;
        }

        // The effect is worked out again only when the element under the pointer or the key state
        // changes; otherwise the cached dragEffect is returned and the copy helper is not called.
        if (lastDragOverElement != null && dragOverElement == lastDragOverElement && lastKeyState == e.KeyState)
        {
            e.Effect = dragEffect;
            return;
        }

        lastDragOverElement = dragOverElement;
        lastDragOverReference = itn.ModelElement as Reference;
        lastKeyState = e.KeyState;

        // Highlights on the previous target and on every selected node are cleared before the new
        // target is judged.
        unhighlight(true);

        ElementTransferDataFormat format = e.Data.GetData(typeof(ElementTransferDataFormat)) as ElementTransferDataFormat;
        if (format == null)
        {
            dragEffect = DragDropEffects.None;
            e.Effect = dragEffect;
            return;
        }

        ICopyHelper helper = ModelAccess.getInstance().getCopyHelper();

        // In WinForms drag events KeyState bit 8 is Ctrl and bit 4 is Shift. Ctrl asks for copy,
        // Shift for move, and with neither the drop is offered as a shortcut link if the source
        // allows it. Ctrl wins when both keys are held.
        if ((e.KeyState & 8) == 8 && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
        {
            bool allowed = helper.CanCopyTo((Element[])format.GetElements(), lastDragOverElement, null);
            dragEffect = allowed ? DragDropEffects.Copy : DragDropEffects.None;
        }
        else if ((e.KeyState & 4) == 4 && (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
        {
            bool allowed = true;
            Element[] elements = (Element[])format.GetElements();
            // A move is refused when the entity that owns any dragged element is already the
            // target, since the element would stay where it is; only when no element hits this
            // does the copy helper decide.
            for (int i = 0; i < elements.Length; i++)
            {
                Entity parent = ((Element)ModelSearchHelper.GetEntity(elements[i])).getParent();
                if ((object)parent == (object)lastDragOverElement)
                {
                    allowed = false;
                    break;
                }
            }
            if (allowed)
            {
                allowed = helper.CanMoveTo(elements, lastDragOverElement, null);
            }
            dragEffect = allowed ? DragDropEffects.Move : DragDropEffects.None;
        }
        else if ((e.AllowedEffect & DragDropEffects.Link) == DragDropEffects.Link)
        {
            bool allowed = helper.CanPasteShortcut((Element[])format.GetElements(), lastDragOverElement, null);
            dragEffect = allowed ? DragDropEffects.Link : DragDropEffects.None;
        }
        else
        {
            dragEffect = DragDropEffects.None;
        }

        if (itn != null)
        {
            // highlight also records the node as dragOverNode for the hover-expand timer and for
            // later unhighlighting.
            highlight(itn as TreeNode);
        }

        e.Effect = dragEffect;
    }

    /// <summary>
    /// Only the target highlight is removed; the selected nodes get their selection colours back,
    /// since OnDragOver cleared them.
    /// </summary>
    protected override void OnDragLeave(EventArgs e)
    {
        base.OnDragLeave(e);
        unhighlight(false);
        foreach (TreeNode node in SelectedNodes)
        {
            node.ForeColor = SystemColors.HighlightText;
            node.BackColor = SystemColors.Highlight;
        }
    }

    /// <summary>
    /// The drop acts on the element and reference stored by the last OnDragOver, not on the drop
    /// point. For copy and move, a template entity carries the target reference as ParentReference;
    /// shortcuts are pasted without a template. Afterwards the selected nodes get their selection
    /// colours back.
    /// </summary>
    protected override void OnDragDrop(DragEventArgs e)
    {
        base.OnDragDrop(e);

        unhighlight(true);

        ElementTransferDataFormat format = (ElementTransferDataFormat)e.Data.GetData(typeof(ElementTransferDataFormat));
        if (format != null)
        {
            Entity deployment = ModelAccess.getInstance().createEntityTemplate();
            deployment.setObjectPropertyValue("ParentReference", lastDragOverReference);

            ICopyHelper helper = ModelAccess.getInstance().getCopyHelper();

            if (e.Effect == DragDropEffects.Copy)
            {
                UndoUtils.CopyElements((Element[])format.GetElements(), lastDragOverElement, deployment);
            }
            else if (e.Effect == DragDropEffects.Move)
            {
                UndoUtils.MoveElements((Element[])format.GetElements(), lastDragOverElement, deployment);
            }
            else if (e.Effect == DragDropEffects.Link)
            {
                UndoUtils.PasteShortcuts((Element[])format.GetElements(), lastDragOverElement, null);
            }
        }

        foreach (TreeNode node in SelectedNodes)
        {
            node.ForeColor = SystemColors.HighlightText;
            node.BackColor = SystemColors.Highlight;
        }
    }

    private IIdeOutputPane OutputPane
    {
        get { return IdeCoreAccess.IdeOutput.DefaultPane; }
    }

    /// <summary>
    /// Marks the node as the current drop target and paints it in selection colours.
    /// </summary>
    private void highlight(TreeNode node)
    {
        dragOverNode = node;

        node.ForeColor = SystemColors.HighlightText;
        node.BackColor = SystemColors.Highlight;
    }

    /// <summary>
    /// Restores default window colours on the drop target and, when asked, on every selected node;
    /// dragOverNode itself is not cleared.
    /// </summary>
    private void unhighlight(Boolean unhighlightAll)
    {
        if (dragOverNode != null)
        {
            dragOverNode.ForeColor = SystemColors.ControlText;
            dragOverNode.BackColor = SystemColors.Window;
        }

        if (unhighlightAll)
        {
            foreach (TreeNode node in SelectedNodes)
            {
                node.ForeColor = SystemColors.ControlText;
                node.BackColor = SystemColors.Window;
            }
        }
    }

    /// <summary>
    /// Hides the inherited Selection. Code in this class uses base.Selection for the tree's own
    /// selection and this property only to mirror changes in OnSelectionChanged.
    /// </summary>
    internal new TreeSelection Selection
    {
        get { return selectionContext; }
        set { selectionContext = value; }
    }

    /// <summary>
    /// Menu items are rebuilt on each popup from the actions that match the current selection; with
    /// no nodes or nothing selected the menu stays empty.
    /// </summary>
    private void ModelView_Popup(object sender, EventArgs e)
    {
        ContextMenu.MenuItems.Clear();

        if (Nodes.Count > 0)
        {
            if (base.Selection.SelectedElementIds.Count > 0)
            {
                IActionContext ctx = getActionContext(base.Selection.SelectedElementIds);
                ActionsUtil.BuildMenu(ContextMenu, ctx);
            }
        }
    }
    /// <summary>
    /// Gathers the existing, non-deleted selected elements as subjects and looks for a diagram only
    /// when exactly one id was passed in.
    /// </summary>
    private IActionContext getActionContext(IIdCollection ids)
    {
        IActionContext ctx = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.ContextView);

        ArrayList subjects = new ArrayList();
        ReferenceCollection diagram = null;
        IIdEnumerator iter = ids.IdEnumerator;
        while (iter.MoveNext())
        {
            Element e = Model.findElement(iter.CurrentId);
            if (e != null && !e.isDeleted())
            {
                subjects.Add(e);
                //we'll need it only if one element was selected
                if (ids.Count == 1)
                {
                    diagram = findDiagram(e);
                }
            }
        }

        // The parameters, $subjects included, are attached only when a diagram that is not deleted
        // was found; otherwise the context is returned as it was created.
        Hashtable parameters = new Hashtable();
        parameters["$subjects"] = new ElementCollection(subjects);
        if (diagram != null && !((Element)diagram).isDeleted())
        {
            parameters["$diagram"] = diagram;
            ActionsAccess.ContextCreator.AddContextParameters(ctx, parameters);
        }
        return ctx;
    }
    /// <summary>
    /// A ReferenceCollection is its own diagram, and an entity's diagram is found by the search
    /// helper. Any other element is cast to Reference and its parent chain is walked up to the
    /// first ReferenceCollection; the result is null when none is found.
    /// </summary>
    private ReferenceCollection findDiagram(Element elem)
    {
        ReferenceCollection diagram = null;
        if (elem == null)
        {
            return null;
        }
        if (elem is ReferenceCollection)
        {
            diagram = elem as ReferenceCollection;
        }
        else if (elem is Entity)
        {
            diagram = ModelSearchHelper.FindDiagramForEntity(elem as Entity) as ReferenceCollection;
        }
        else
        {
            Reference parentRef = ((Reference)elem).getParentReference();
            while (parentRef != null)
            {
                if (parentRef is ReferenceCollection)
                {
                    diagram = parentRef as ReferenceCollection;
                    break;
                }
                parentRef = parentRef.getParentReference();
            }
        }
        return diagram;
    }

    /// <summary>
    /// Runs the registered action with this id in a fresh context-view context, but only if the
    /// action exists, the element exists and is not deleted, and the action is applicable and can
    /// apply.
    /// </summary>
    private void fireAction(string id, Element elem)
    {
        if (elem == null || elem.isDeleted())
            return;

        IAction action = ActionsAccess.ActionRegistry.GetAction(id);
        if (action != null)
        {
            IActionContext ctx = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.ContextView);

            // Only a ReferenceCollection is added, as $diagram; for any other element no parameter
            // is added.
            if (elem is ReferenceCollection)
            {
                Hashtable parameters = new Hashtable();
                parameters["$diagram"] = elem;
                ActionsAccess.ContextCreator.AddContextParameters(ctx, parameters);
            }

            if (action.IsApplicable(ctx) && action.CanApply(ctx))
            {
                ActionsUtil.ExecuteUndoableAction(action, ctx);
            }
        }
    }

    /// <summary>
    /// Pulls the current delta from the model and applies it to the tree.
    /// </summary>
    internal void OnModelChanged()
    {
        ApplyModelDelta(Model.getModelDelta());
    }
    /// <summary>
    /// A delta that requires a total update rebuilds the whole tree. Otherwise the changes are
    /// applied between UpdateStart and UpdateFinish in this order: moved, deleted, added, changed,
    /// then a resort. An exception skips the remaining steps, but UpdateFinish still runs.
    /// </summary>
    private void ApplyModelDelta(ModelDelta modelDelta)
    {
        if (modelDelta.isTotalUpdateRequired())
        {
            Rebuild();
            return;
        }

        UpdateStart();

        try
        {

            ProcessMovedElements(modelDelta.getMovedElements());
            ProcessDeletedElements(modelDelta.getDeletedElements());

            ProcessAddedElements(modelDelta.getNewElements());

            ProcessChangedElements(modelDelta.getChangedElements());

            Resort();

        }
        catch (Exception)
        {
        }
        finally
        {
            UpdateFinish();
        }
    }

    /// <summary>
    /// Visible added elements are counted first. When exactly one is visible and no expansion is in
    /// progress, it becomes the selection; with two or more the selection is left alone. Each
    /// element is handled in its own try block so one failure does not skip the rest.
    /// </summary>
    private void ProcessAddedElements(IIdEnumerator addedElements)
    {
        int addedElementCount = CountVisibleElements(addedElements);
        // Reset is needed because CountVisibleElements has already moved the enumerator to its
        // end.
        addedElements.Reset();
        while (addedElements.MoveNext())
        {
            try
            {
                int elemID = addedElements.CurrentId;
                Element element = Model.findElement(elemID);
                if (element == null || element.isDeleted())
                    continue;

                if (TreeModel.IsElementVisible(element))
                {
                    TreeModel.AddNode(elemID);
                    if (addedElementCount == 1 && !expand)
                        base.Selection.SetSelection(elemID);
                }
            }
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// Refreshes the node of every changed id; a failure on one id does not stop the others.
    /// </summary>
    private void ProcessChangedElements(IIdEnumerator changedElements)
    {
        changedElements.Reset();
        while (changedElements.MoveNext())
        {
            try
            {
                TreeModel.UpdateNode(changedElements.CurrentId);
            }
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// Each moved node is removed and then added again if its element still exists and is visible,
    /// which places it under its new parent.
    /// </summary>
    private void ProcessMovedElements(IIdEnumerator movedElements)
    {
        movedElements.Reset();
        while (movedElements.MoveNext())
        {
            try
            {
                int elemID = movedElements.CurrentId;
                TreeModel.RemoveNode(elemID);

                Element element = Model.findElement(elemID);
                if (element == null || element.isDeleted())
                    continue;

                if (TreeModel.IsElementVisible(element))
                    TreeModel.AddNode(elemID);
            }
            catch (Exception)
            {
            }
        }
    }
    /// <summary>
    /// When a deleted element is selected, its owner is added to the selection. The owner is the
    /// parent reference for a plain Reference and the parent for anything else. The node is removed
    /// in the finally block for any positive id, even when looking up the owner fails or is
    /// skipped.
    /// </summary>
    private void ProcessDeletedElements(IIdEnumerator deletedElements)
    {
        deletedElements.Reset();
        while (deletedElements.MoveNext())
        {
            int elemID = -1;
            try
            {
                elemID = deletedElements.CurrentId;

                if (base.Selection.IsSelected(elemID))
                {
                    Element element = Model.findElement(elemID);
                    if (element == null)
                    {
                        // The continue still runs the finally block, so the node is removed.
                        continue;
                    }
                    Element owner = null;
                    if (element is Reference && !(element is ReferenceCollection))
                    {
                        owner = ((Reference)element).getParentReference();
                    }
                    else
                    {
                        owner = element.getParent();
                    }
                    if (owner == null || owner.isDeleted())
                    {
                        continue;
                    }

                    int ownerID = owner.getUniqueName().getID();
                    base.Selection.AddSelection(ownerID);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (elemID > 0)
                {
                    TreeModel.RemoveNode(elemID);
                }
            }
        }
    }
    /// <summary>
    /// Counts the ids whose elements the tree model treats as visible; an exception ends the count
    /// early and returns the total reached so far.
    /// </summary>
    private int CountVisibleElements(IIdEnumerator addedElements)
    {
        int nr = 0;
        try
        {
            addedElements.Reset();
            while (addedElements.MoveNext())
            {
                int elemID = addedElements.CurrentId;
                Element element = Model.findElement(elemID);
                if (TreeModel.IsElementVisible(element))
                    nr++;
            }
        }
        catch (Exception)
        {
        }
        return nr;
    }

    /// <summary>
    /// A null enumerator reloads the stored options; otherwise only the options passed in are read.
    /// The tree is rebuilt in both cases so the new settings take effect.
    /// </summary>
    internal void ApplyConfigOptions(IEnumerator data)
    {
        if (data == null)
        {
            LoadOptions();
        }
        else
        {
            ReadConfigOptions(data);
        }

        Rebuild();
    }
    /// <summary>
    /// Items that are not options, and unknown option names, are skipped. ShowReferences is cast
    /// straight to bool, while SortType is applied only when its value has the expected enum type.
    /// </summary>
    private void ReadConfigOptions(IEnumerator data)
    {
        while (data.MoveNext())
        {
            IConfigOption option = data.Current as IConfigOption;
            if (option == null)
                continue;
            if ("ModelView.ShowReferences".Equals(option.Name))
            {
                ShowDiagramContent = (bool)option.Value;
            }
            else if ("ModelView.SortType".Equals(option.Name))
            {
                if (option.Value is ModelViewSortType)
                {
                    SortType = (ModelViewSortType)option.Value;
                }
            }
        }
    }
}

/// <summary>
/// Selection context that only holds a set of ids; enabling and disabling do nothing.
/// </summary>
internal class TreeSelection : AbstractSelectionContext, ISelection
{
    private IIdCollection selectedStuff = new IdCollection(new ArrayList());

    internal TreeSelection()
        : base()
    {
    }

    public override ISelection Selection
    {
        get { return this; }
    }

    public override void EnableSelection()
    {
    }

    public override void DisableSelection()
    {
    }

    /// <summary>
    /// Each read builds a new IdCollection from the stored ids.
    /// </summary>
    public IIdCollection SelectedElementIds
    {
        get
        {
            return new IdCollection(selectedStuff);
        }
    }

    /// <summary>
    /// Replaces the whole set with the given ids instead of merging them.
    /// </summary>
    internal void ReplaceSelectedIds(IIdCollection value)
    {
        selectedStuff = new IdCollection(value);
    }
}
