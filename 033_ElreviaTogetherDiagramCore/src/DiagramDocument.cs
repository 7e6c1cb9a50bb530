/*
 * Wraps one diagram, reached through its model reference, as an editable document with an
 * open/close lifecycle, save and revert, clipboard, find, print and undo commands. DiagramDocument
 * creates its Diagram lazily in CreateAskDiagram, which also registers a DiagramSelectionContext
 * with the selection manager and hooks the diagram's events; DisposeAskDiagram and Close tear
 * these down again. Each edit command goes to the in-place editor while one is shown for the view,
 * and otherwise runs a registered action looked up by id with a main-menu context. DiagramEvent,
 * DiagramEventGroup and DiagramEventItem collect changed diagram elements with bit-flag
 * categories, split into links and nodes, merging flags when an element is reported more than
 * once.
 */
namespace Elrevia.Together.Diagram.Core
{
    using System;
    using System.Collections;

    using System.Windows.Forms;
    using System.Drawing;
    using System.IO;
    using System.Drawing.Imaging;
    using System.Reflection.Emit;
    using Elrevia.Together.DesignModel.DSModel;
    using Elrevia.Together.DrawingSurface.Drawing;
    using Elrevia.Together.DrawingSurface.InplaceEditor;
    using Elrevia.Together.Diagram.Basics.Diagram;
    using Elrevia.Together.Diagram.Basics.Diagram.Util;
    using Elrevia.Together.Diagram.Basics.Diagram.Find;
    using Elrevia.Together.InternalAPI.Undo;
    using Elrevia.Together.InternalAPI.Util;
    using Elrevia.Together.InternalAPI.Util.Undo;
    using Elrevia.Together.InternalAPI.Diagnostics;
    using Elrevia.Together.InternalAPI.Diagram;
    using Elrevia.Together.Diagram.Basics.Util;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Enums;
    using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
    using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
    using System.Runtime.CompilerServices;
    using Elrevia.Together.OpenAPI3.ServiceProvider;
    using Elrevia.Together.OpenAPI3.Selection;
    using Elrevia.Together.OpenAPI3.Notify;
    using Elrevia.Together.OpenAPI3.Actions;
    using Elrevia.Together.OpenAPI3.Undo;


    /// <summary>
    /// Exposes a diagram's selection to the selection manager, and is itself the ISelection it
    /// returns.
    /// </summary>
    internal class DiagramSelectionContext : AbstractSelectionContext,Elrevia.Together.OpenAPI3.Selection.ISelection
    {
        private IDiagramDrawing m_diagram;

        /// <summary>
        /// The drawing is kept for the object's whole life, so enabling, disabling and reading the
        /// selection all act on that same diagram.
        /// </summary>
        internal DiagramSelectionContext(IDiagramDrawing diagram)
        {
            m_diagram = diagram;
        }

        #region ISelectionContext members
        public override Elrevia.Together.OpenAPI3.Selection.ISelection Selection
        {
            get { return this; }
        }

        public override void EnableSelection()
        {
            m_diagram.DiagramSelection.SelectionEnabled = true;
        }

        public override void DisableSelection()
        {
            m_diagram.DiagramSelection.SelectionEnabled = false;
        }

        #endregion


        #region ISelection members
        /// <summary>
        /// When nothing is selected, the result is a one-item collection holding the diagram's own
        /// model id, so the diagram itself counts as the selection; otherwise the drawing's
        /// selected ids are returned as they are.
        /// </summary>
        public IIdCollection SelectedElementIds
        {
            get
            {
                IIdCollection selIds = ((m_diagram.DiagramSelection.SelectedCount == 0)
                    ? new IdCollection(m_diagram.DiagramReference.getUniqueName().getID())
                    : m_diagram.DiagramSelection.SelectedIds);
                return selIds;
            }
        }

        #endregion ISelection members
    }
    

    internal partial class DiagramDocument : IDiagramDocument
    {
        /// <summary>
        /// Holds the handlers of the Opened event, which Open invokes.
        /// </summary>
        private InternalDiagramDocumentEventHandler activatedHandlers;
        private InternalDiagramDocumentEventHandler closedHandlers;

        /// <summary>
        /// Invoked by FireDiagramSelectionChanged, and only while a selection context is
        /// registered.
        /// </summary>
        private Elrevia.Together.InternalAPI.Diagram.DiagramDocumentEventHandler selectionChangedHandlers;
        /// <summary>
        /// Invoked first in Close, before the Closed handlers.
        /// </summary>
        private Elrevia.Together.InternalAPI.Diagram.DiagramDocumentEventHandler documentClosedHandler;

        
        /// <summary>
        /// Created by CreateAskDiagram and set back to null by DisposeAskDiagram; while null, most
        /// commands that reach MyDrawingSurface cannot run.
        /// </summary>
        private Diagram diagram;
        private ReferenceCollection diagramReference;
        private DiagramView diagramView;
        private IUndoManager undoManager;
        private DiagramSelectionContext diagramSelectionContext;
        /// <summary>
        /// Set by Open and cleared at the end of Close, so a closed document raises Opened again
        /// the next time it is opened.
        /// </summary>
        private bool opened;
        private bool unloaded;
        private bool activated;
        /// <summary>
        /// Lives as long as the document and is pointed at the current diagram by
        /// AddDiagramHandlers and detached by RemoveDiagramHandlers; Find passes it to the find
        /// action and reads the result back from it.
        /// </summary>
        private Elrevia.Together.Diagram.Basics.Diagram.Find.FindState findState;
        
        #region construction
        internal DiagramDocument(ReferenceCollection refColl)
        {
            findState = new FindState();
            diagramReference = refColl;
            // The undo manager comes from the global undo service for a context built from this
            // diagram's reference, so undo history belongs to this diagram.
            IUndoService undoService = (ServiceProvider.Instance.GetService(typeof(IUndoService)) as IUndoService);
            IUndoContext context = UndoContext.CreateContextForDiagram(refColl);
            undoManager = undoService.GetUndoManager(context);
        }

        #endregion

        #region IDiagramDocument implementation

        /// <summary>
        /// Adding and removing handlers is synchronized on the instance, so concurrent subscribers
        /// do not lose each other's delegates.
        /// </summary>
        public event InternalDiagramDocumentEventHandler Closed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { closedHandlers += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { closedHandlers -= value; }
        }

        public event InternalDiagramDocumentEventHandler Opened
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { activatedHandlers += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { activatedHandlers -= value; }
        }

        public event Elrevia.Together.InternalAPI.Diagram.DiagramDocumentEventHandler SelectionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { selectionChangedHandlers += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { selectionChangedHandlers -= value; }
        }

        public event Elrevia.Together.InternalAPI.Diagram.DiagramDocumentEventHandler DocumentClosed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { documentClosedHandler += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { documentClosedHandler -= value; }
        }

        /// <summary>
        /// If the cached "$file" value is null, the property cache entry is cleared and the value
        /// read once more; the second result is returned even if it is still null.
        /// </summary>
        public string FileName
        {
            get
            {
                String val = diagramReference.getPropertyValue("$file");
                if (val == null)
                {
                    ((Elrevia.Together.OpenAPI3.Model.Extension.Cache.PropertyCache)diagramReference).ClearPropertyCache("$file", false);
                    val = diagramReference.getPropertyValue("$file");
                }
                return val;
            }
        }

        public string Name
        {
            get { return diagramReference.getPropertyValue("$name"); }
        }

        /// <summary>
        /// Opens this document.
        /// </summary>
        public void Open()
        {
            // Only the first call after construction or after Close sets the flag and raises
            // Opened; later calls do nothing.
            if (!IsOpened)
            {
                opened = true;
                if (activatedHandlers != null)
                {
                    activatedHandlers(this);
                }
            }
        }

        public bool Activated
        {
            get { return activated; }
            private set { activated = value; }
        }

        public bool IsOpened
        {
            get { return opened; }
        }

        /// <summary>
        /// Closes this document.
        /// </summary>
        public void Close(bool unloadModel)
        {
            // Both close events are raised before any state is torn down, so handlers still see
            // the diagram, view and reference.
            if (documentClosedHandler != null)
                documentClosedHandler(this);

            if (closedHandlers != null)
            {
                closedHandlers(this);
            }

            // Unsaved changes are thrown away by reverting the diagram, and the undo manager is
            // disposed only on this dirty path.
            if (IsDirty())
            {
                // check if this diagram is also default 
                // and if so do not revert the diagram (this will cause the model to disappear -
                // diagram is base file for a model so we can't revert it)
                bool isDefaultDiagram = diagramReference.getPropertyValue("$defaultDiagram") ==
                                               Boolean.TrueString;
                if (!isDefaultDiagram)
                {
                    DesignModelAccess.Model.RevertDiagram(MyDrawingSurface.DiagramId);
                }
                undoManager.Dispose();
            }
            // The view's ContentChanged handler is detached from the container before the view is
            // dropped, so the container no longer calls into the discarded view.
            if ((DiagramView != null) && (MyDrawingSurface != null))
            {
                MyDrawingSurface.Container.ContentChanged -= DiagramView.ContentChanged;
            }
            diagramView = null;

            // Handlers and the drawing are released before the reference may be unloaded; after
            // this point the reference and undo manager are null, so the document cannot be used
            // again without a new reference.
            DisposeAskDiagram();
            if (unloadModel)
            {
                diagramReference.Unload();
            }
            opened = false;
            diagramReference = null;
            undoManager = null;
        }

        /// <summary>
        /// Does nothing when no drawing exists; otherwise it unhooks the events, unregisters the
        /// selection context, disposes the drawing and forgets it.
        /// </summary>
        internal void DisposeAskDiagram()
        {
            if (MyDrawingSurface != null)
            {
                RemoveDiagramHandlers();
                MyDrawingSurface.dispose();
                diagram = null;
            }
        }

        /// <summary>
        /// Must run after the drawing exists, since the selection context and all three event
        /// subscriptions are bound to MyDrawingSurface; RemoveDiagramHandlers undoes each step.
        /// </summary>
        private void AddDiagramHandlers()
        {
            diagramSelectionContext = new DiagramSelectionContext(MyDrawingSurface);
            SelectionManagerAccess.Manager.registerContext(diagramSelectionContext);

            MyDrawingSurface.DiagramEvent += new DiagramEventHandler(executeFixLayoutExecory);
            MyDrawingSurface.DiagramSelectionEvent += new SelectionEventHandler(FireDiagramSelectionChanged);
            MyDrawingSurface.DiagramUpdateEvent += new DiagramUpdateHandler(selectionChanged);
            findState.setDiagram(diagram);
        }

        private void RemoveDiagramHandlers()
        {
            // Removing with fresh delegates works because delegates compare equal when they target
            // the same method on the same object.
            MyDrawingSurface.DiagramEvent -= new DiagramEventHandler(executeFixLayoutExecory);
            MyDrawingSurface.DiagramSelectionEvent -= new SelectionEventHandler(FireDiagramSelectionChanged);
            MyDrawingSurface.DiagramUpdateEvent -= new DiagramUpdateHandler(selectionChanged);
            SelectionManagerAccess.Manager.unregisterContext(diagramSelectionContext);
            diagramSelectionContext = null;
            findState.setDiagram(null);
        }

        /// <summary>
        /// Saves this document.
        /// </summary>
        public void Save()
        {
            // Saves the storage file of the drawing's diagram id, so it needs the drawing to have
            // been created.
            DesignModelAccess.Model.SaveStorageFile(MyDrawingSurface.DiagramId);
        }

        /// <summary>
        /// Reloads last saved state of this document.
        /// </summary>
        public void Reload()
        {
            // The diagram is reverted first; external changes are then synchronized with the
            // model's notification listener turned off, and the finally block turns it back on
            // even if synchronizing throws.
            DesignModelAccess.Model.RevertDiagram(MyDrawingSurface.DiagramId);
            try
            {
                DesignModelAccess.Model.disableNotificationListener();
                ModelAccess.getInstance().synchronizeExternalChanges();
            }
            finally
            {
                DesignModelAccess.Model.enableNotificationListener();
            }

        }

        /// <summary>
        /// Checks if this document can be saved as with different filename.
        /// </summary>
        public bool IsSaveAsAllowed()
        {
            // Always false, so SaveAs is never expected to do anything.
            return false;
        }

        /// <summary>
        /// Saves this document as new file.
        /// If IsSaveAsAllowed returns <c>false</c>, then this method is no-op.
        /// </summary>
        /// <param name="NewFileName"></param>
        public void SaveAs(String NewFileName)
        {
        }

        // misc

        public bool CanPrint()
        {
            // The print action is checked against a main-menu context whose "$subject" is the
            // diagram reference.
            IActionContext context = CreateBaseActionContext();
            Hashtable ctxParams = new Hashtable();
            ctxParams[@"$subject"] = MyDrawingSurface.DiagramReference;
            ActionsAccess.ContextCreator.AddContextParameters(context, ctxParams);
            return isActionApplicable(@"$print", context);
        }

        public void Print()
        {
            IActionContext context = CreateBaseActionContext();
            Hashtable ctxParams = new Hashtable();
            ctxParams[@"$subject"] = MyDrawingSurface.DiagramReference;
            ActionsAccess.ContextCreator.AddContextParameters(context, ctxParams);
            executeAction(@"$print", context);
        }

        public bool CanCut()
        {
            // While the in-place editor is shown, the editor decides; otherwise the registered
            // "$cut" action is checked with a default main-menu context.
            if (DrawingViewFocused())
            {
                return getEditMenuAction().CanCut;
            }
            return isActionApplicable(@"$cut", null);
        }

        public void Cut()
        {
            if (DrawingViewFocused())
            {
                getEditMenuAction().Cut();
            }
            else
            {
                executeAction(@"$cut", null);
            }
        }

        public bool CanCopy()
        {
            if (DrawingViewFocused())
            {
                return getEditMenuAction().CanCopy;
            }
            return isActionApplicable(@"$copy", null);
        }

        public void Copy()
        {
            if (DrawingViewFocused())
            {
                getEditMenuAction().Copy();
            }
            else
            {
                executeAction(@"$copy", null);
            }
        }

        public bool CanPaste()
        {
            if (DrawingViewFocused())
            {
                return getEditMenuAction().CanPaste;
            }
            return isActionApplicable(@"$paste", null);
        }

        public void Paste()
        {
            if (DrawingViewFocused())
            {
                getEditMenuAction().Paste();
            }
            else
            {
                executeAction(@"$paste", null);
            }
        }

        public bool CanDelete()
        {
            if (DrawingViewFocused())
            {
                return getEditMenuAction().CanDelete;
            }
            return isActionApplicable(@"$delete", null);
        }

        public void Delete()
        {
            if (DrawingViewFocused())
            {
                getEditMenuAction().Delete();
            }
            else
            {
                executeAction(@"$delete", null);
            }
        }

        /// <summary>
        /// Outside the in-place editor, select-all runs as the "$select_all" action with the
        /// diagram reference as its subject.
        /// </summary>
        public void SelectAll()
        {
            if (DrawingViewFocused())
            {
                getEditMenuAction().SelectAll();
            }
            else
            {
                IActionContext context = CreateBaseActionContext();
                Hashtable ctxParams = new Hashtable();
                ctxParams[@"$subject"] = MyDrawingSurface.DiagramReference;
                ActionsAccess.ContextCreator.AddContextParameters(context, ctxParams);
                executeAction(@"$select_all", context);
            }
        }

        public bool CanExportToImage()
        {
            IActionContext context = CreateBaseActionContext();
            Hashtable ctxParams = new Hashtable();
            ctxParams[@"$subject"] = MyDrawingSurface.DiagramReference;
            ActionsAccess.ContextCreator.AddContextParameters(context, ctxParams);
            return isActionApplicable(@"$save_as_image", context);
        }

        public void ExportToImage()
        {
            IActionContext context = CreateBaseActionContext();
            Hashtable ctxParams = new Hashtable();
            ctxParams[@"$subject"] = MyDrawingSurface.DiagramReference;
            ActionsAccess.ContextCreator.AddContextParameters(context, ctxParams);
            executeAction(@"$save_as_image", context);
        }

        /// <summary>
        /// Runs the "$find" action with the shared find state, the options, the diagram reference
        /// and the text, then returns whatever result the action left in the find state.
        /// </summary>
        public int Find(String textToFind,int options)
        {
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);
            Hashtable ctxParams = new Hashtable();
            ctxParams[@"$findstate"] = findState;
            ctxParams[@"$findoptions"] = Convert.ToInt32(options);
            ctxParams[@"$diagram"] = diagram.DiagramReference;
            ctxParams[@"$texttofind"] = textToFind;
            ActionsAccess.ContextCreator.AddContextParameters(context, ctxParams);
            executeAction(@"$find", context);
            return findState.getLastFindResult();
        }

        public bool CanUndo()
        {
            if (DrawingViewFocused())
            {
                return getEditMenuAction().CanUndo;
            }
            else
            {
                return UndoManager.CanUndo();
            }
        }

        /// <summary>
        /// With the in-place editor shown only a single undo step is done, whatever UndoCount is;
        /// otherwise UndoCount is passed to the diagram's undo manager.
        /// </summary>
        public void Undo(int UndoCount)
        {
            if (DrawingViewFocused())
            {
                getEditMenuAction().Undo();
            }
            else
            {
                UndoManager.Undo(UndoCount);
            }
        }

        public bool CanRedo()
        {
            if (DrawingViewFocused())
            {
                return getEditMenuAction().CanRedo;
            }
            else
            {
                return UndoManager.CanRedo();
            }
        }

        /// <summary>
        /// As with Undo, RedoCount only applies when the in-place editor is not shown.
        /// </summary>
        public void Redo(int RedoCount)
        {
            if (DrawingViewFocused())
            {
                getEditMenuAction().Redo();
            }
            else
            {
                UndoManager.Redo(RedoCount);
            }
        }

        /// <summary>
        /// A null unit array from the undo manager gives an empty array rather than null;
        /// descriptions keep the manager's order.
        /// </summary>
        public string[] GetUndoUnitsDescriptions()
        {
            IUndoUnit[] undoUnits = UndoManager.GetUndoUnits();
            string[] undoDescriptions = new string[undoUnits == null ? 0 : undoUnits.Length];
            for (int i = 0; i < undoDescriptions.Length; i++)
            {
                undoDescriptions[i] = undoUnits[i].Description;
            }
            return undoDescriptions;
        }

        public string[] GetRedoUnitsDescriptions()
        {
            IUndoUnit[] redoUnits = UndoManager.GetRedoUnits();
            string[] redoDescriptions = new string[redoUnits == null ? 0 : redoUnits.Length];
            for (int i = 0; i < redoDescriptions.Length; i++)
            {
                redoDescriptions[i] = redoUnits[i].Description;
            }
            return redoDescriptions;
        }

        /// <summary>
        /// Despite its name this checks whether the in-place editor is shown for the view, which
        /// decides where each edit command goes.
        /// </summary>
        private bool DrawingViewFocused()
        {
            // Reports false when no view has been created yet, or after Close.
            bool result = (DiagramView != null) && (DiagramView.Diagram != null) &&
                          DiagramDrawingManagerAccess.Manager.InplaceEditorManager.IsInplaceEditorShown(DiagramView);
            return result;
        }

        /// <summary>
        /// Looks up the in-place editor by this drawing's diagram id; callers only reach it after
        /// DrawingViewFocused returned true.
        /// </summary>
        private IEditMenuAction getEditMenuAction()
        {
            return (DiagramDrawingManagerAccess.Manager.InplaceEditorManager.GetInplaceEditor(MyDrawingSurface.DiagramId).EditMenuAction);
        }

        /// <summary>
        /// True when the file has the ReadOnly attribute, or else when the model reports the
        /// diagram's storage as read-only; any exception, such as a null FileName making
        /// GetAttributes throw, leaves the result false.
        /// </summary>
        public bool IsReadOnly()
        {
            bool result = false;
            try
            {
                result = ((int)File.GetAttributes(FileName) &
                          ((int)System.IO.FileAttributes.ReadOnly)) == (int)System.IO.FileAttributes.ReadOnly;
                if (!result)
                    result = DesignModelAccess.Model.IsDiagramInReadonlyMode(
                             DesignModelAccess.Model.FindById(MyDrawingSurface.DiagramId) as IDSStorage);
            }
            catch
            {
            }

            return result;
        }

        public bool IsDirty()
        {
            bool result = DesignModelAccess.Model.IsDirty(MyDrawingSurface.DiagramId);
            return result;
        }

        /// <summary>
        /// The view is created lazily on the first call and again after Close has dropped it.
        /// </summary>
        public Control GetControl()
        {
            if (DiagramView == null)
            {
                diagramView = new DiagramView();
            }
            return DiagramView.Control;
        }

        public IUndoManager UndoManager
        {
            get { return undoManager; }
        }

        /// <summary>
        /// Returns at once if the drawing already exists and is open; an existing but closed
        /// drawing is reused and reopened, and a missing one is created from the reference.
        /// </summary>
        internal void CreateAskDiagram(int diagramType)
        {
            if ((MyDrawingSurface != null) && (MyDrawingSurface.isOpen()))
                return;
            if (MyDrawingSurface == null)
                diagram = new Diagram(diagramReference);
            MyDrawingSurface.setOpen(true);
            // Handlers are added on every reopen, which matches DisposeAskDiagram removing them
            // before the drawing is discarded.
            AddDiagramHandlers();
            MyDiagramManager.setDiagramState(diagram, diagramType);
        }

        /// <summary>
        /// The view's ContentChanged handler is detached while fireDamageChanged runs and attached
        /// again afterwards, and its drawing offset is saved first and put back after the diagram
        /// state is applied.
        /// </summary>
        internal void updateDiagram(int diagramType)
        {
            Point oldGraphOffset = Point.Empty;
            if (DiagramView != null)
            {
                diagram.Container.ContentChanged -= DiagramView.ContentChanged;
                oldGraphOffset = DiagramView.DrawingOffset;
            }
            // This call runs even when there is no view; only the view-related steps are skipped.
            diagram.Container.fireDamageChanged(true);
            if (DiagramView != null)
            {
                DiagramView.Invalidate();
                diagram.Container.ContentChanged += DiagramView.ContentChanged;
            }
            MyDiagramManager.setDiagramState(diagram, diagramType);
            if (DiagramView != null)
            {
                DiagramView.DrawingOffset = oldGraphOffset;
            }
        }

        internal Diagram MyDrawingSurface
        {
            get { return diagram; }
        }

        internal DiagramView DiagramView
        {
            get { return diagramView; }
        }


        /// <summary>
        /// The find state rescans its elements only on a total update or when elements were added,
        /// not on removals alone.
        /// </summary>
        private void selectionChanged(IDiagramUpdateDelta selectionDelta)
        {
            if (selectionDelta.IsTotalUpdate || selectionDelta.AddedDiagramElements.Count > 0)
            {
                findState.rescanElements();
            }
        }

        internal int ModelReferenceId
        {
            get { return diagramReference.getUniqueName().getID(); }
        }

        internal DiagramSelectionContext ActionsSelectionContext
        {
            get { return diagramSelectionContext; }
        }

        /// <summary>
        /// Null if the global drawing manager is not a DiagramManager.
        /// </summary>
        private DiagramManager MyDiagramManager
        {
            get { return DiagramDrawingManagerAccess.Manager as DiagramManager; }
        }

        private DiagramRegistry MyDiagramManagerRegistry
        {
            get { return MyDiagramManager._getRegistry(); }
        }

        private void repaintDiagrams()
        {
            if (DiagramView != null)
            {
                DiagramView.repaintAll();
            }
        }

        /// <summary>
        /// A null view or a view with no diagram is ignored; each registered view handler is called
        /// in turn, and an exception from one is traced and does not stop the rest.
        /// </summary>
        private void DiagramEventHandled(DiagramView view, DiagramState evType)
        {
            if ((view == null) || (view.Diagram == null))
            {
                return;
            }
            foreach (IDiagramViewHandler diagramViewHandler in MyDiagramManager._getRegistry().getDiagramViewHandlers())
            {
                try
                {
                    diagramViewHandler.handle(view, evType);
                }
                catch (Exception ex)
                {
                    DebugMonitor.TraceException(this, ex);
                }
            }
        }

        /// <summary>
        /// A null context is replaced with a default main-menu context; the result is false when no
        /// action is registered under the id, and otherwise needs both IsApplicable and CanApply to
        /// be true.
        /// </summary>
        private bool isActionApplicable(String actionId, IActionContext context)
        {
            bool result = false;
            IAction action = getAction(actionId);
            if (context == null)
            {
                context = CreateBaseActionContext();
            }
            if ((action != null) && (context != null))
            {
                result = action.IsApplicable(context) && action.CanApply(context);
            }
            return result;
        }

        /// <summary>
        /// Same lookup and default context as isActionApplicable, but runs the action through
        /// ActionsUtil as an undoable action; an unknown id does nothing.
        /// </summary>
        private void executeAction(String actionId,IActionContext context)
        {
            IAction action = getAction(actionId);
            if (context == null)
            {
                context = CreateBaseActionContext();
            }
            if ((action != null) && (context != null))
            {
                ActionsUtil.ExecuteUndoableAction(action, context);
            }

        }

        private IActionContext CreateBaseActionContext()
        {
            IActionContext result = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);
            return result;
        }

        private IAction getAction(string actionID)
        {
            IAction result = ActionsAccess.ActionRegistry.GetAction(actionID);
            return result;
        }

        /// <summary>
        /// Handles the drawing's DiagramEvent by running the layout fix inside a model batch
        /// process, with the event passed as the batch's single argument.
        /// </summary>
        private void executeFixLayoutExecory(IDiagramEvent ev)
        {
            ModelTransactionHelper helper = ModelAccess.getInstance().getTransactionHelper();
            ModelBatch batch = new ModelBatch(doExecuteFixLayoutExecory);
            helper.ExecuteBatchProcess(batch, ev);
        }

        /// <summary>
        /// Batch callback form: unpacks the event from args[0] and always returns null.
        /// </summary>
        private Object doExecuteFixLayoutExecory(params Object[] args)
        {
            doExecuteFixLayoutExecory(args[0] as IDiagramEvent);
            return null;
        }

        /// <summary>
        /// Collects the event's diagram elements matching category mask 1059 into an
        /// insertion-ordered table and saves their design properties only if at least one was
        /// found.
        /// </summary>
        private void doExecuteFixLayoutExecory(IDiagramEvent ev)
        {
            LinkedHashtable diagels = new LinkedHashtable();
            DEUtil.ExtractDiagramElements(ev, 1059, diagels, false);
            if (diagels.Count > 0)
            {
                DesignPropUtil.Save(diagels.Values);
            }
        }

        /// <summary>
        /// Skipped when no selection context has been registered yet.
        /// </summary>
        private void ActivatedCallback(object o, System.EventArgs e)
        {
            if (diagramSelectionContext != null)
            {
                diagramSelectionContext.FireContextActivated();
            }
        }

        private void DeactivatedCallback(object o, System.EventArgs e)
        {
            OnDeactivate();
        }

        /// <summary>
        /// Marks the document active, opens it (raising Opened only the first time), makes sure the
        /// drawing exists with state 3, repaints and then tells the selection context it is active;
        /// the context is only guaranteed to exist because CreateAskDiagram ran first.
        /// </summary>
        internal void OnActivate()
        {
            Activated = true;
            this.Open();
            CreateAskDiagram(3);
            repaintDiagrams();
            diagramSelectionContext.FireContextActivated();
        }

        internal void OnDeactivate()
        {
        }

        /// <summary>
        /// Forwards the element ids to the selection context and then raises SelectionChanged; both
        /// are skipped when no context is registered.
        /// </summary>
        internal void FireDiagramSelectionChanged(int contextSelectionState, IIdCollection elementIds)
        {
            if (diagramSelectionContext != null)
            {
                diagramSelectionContext.FireSelectionChanged(elementIds);

                //throw event
                if (selectionChangedHandlers != null)
                {
                    selectionChangedHandlers(this);
                }
            }
        }

        /// <summary>
        /// Sends a diagram-closed notification whose info carries the drawing's string form, so the
        /// drawing must exist when this is called.
        /// </summary>
        private void FireContextDeactivated()
        {
            NotificationDispatcher.Instance.SendNotification(
                new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Diagram,
                DIAGRAM_EVENTS.DIAGRAM_DiagramClosed, new DiagramEventInfo(MyDrawingSurface.ToString())));
        }

        #endregion IDiagramDocument implementation
    }

    /// <summary>
    /// One diagram's change event; elements are stored in two groups, links in one and every other
    /// element in the other, with the same merge rules in each.
    /// </summary>
    internal class DiagramEvent : IDiagramEvent, IDiagramEventGroup
    {
        private int m_diagramId;
        private DiagramEventGroup m_links;
        private DiagramEventGroup m_nodes;

        internal DiagramEvent(int diagramId)
        {
            m_diagramId = diagramId;
            m_links = new DiagramEventGroup();
            m_nodes = new DiagramEventGroup();
        }

        #region IDiagramEvent implementation

        public int DiagramID
        {
            get { return m_diagramId; }
        }

        public IDiagramEventGroup LinkGroup
        {
            get { return m_links; }
        }

        public IDiagramEventGroup NodeGroup
        {
            get { return m_nodes; }
        }

        #endregion IDiagramEvent implementation

        #region IDiagramEventGroup implementation

        /// <summary>
        /// The node group is asked first; 0 means the element is not in it, and only then is the
        /// link group asked, so 0 overall means the element appears in neither.
        /// </summary>
        public int getElementEventCategory(IDiagramElement diagel)
        {
            Int32 result = NodeGroup.getElementEventCategory(diagel);
            if (result == 0 /*None*/)
            {
                result = LinkGroup.getElementEventCategory(diagel);
            }
            return result;
        }

        /// <summary>
        /// Nodes come before links; the result is a new list each time.
        /// </summary>
        public System.Collections.ICollection getEventItemsCollection()
        {
            ArrayList result = new ArrayList();
            IDiagramEventItem[] nodes = m_nodes.getEventItems();
            if (nodes != null)
            {
                result.AddRange(nodes);
            }
            IDiagramEventItem[] links = m_links.getEventItems();
            if (links != null)
            {
                result.AddRange(links);
            }
            return result;
        }

        /// <summary>
        /// Categorized links plus nodes 
        /// </summary>
        /// <param name="category">category</param>
        /// <param name="parentalSort">if <code>true</code>, then the items 
        /// will be sorted such that parents will come before children</param>
        /// <returns>array of DiagramEventItem array</returns>
        public IDiagramEventItem[] getEventItems(int category, bool parentalSort)
        {
            // Each group filters and optionally sorts on its own, so parents come before children
            // only within nodes and within links, and all nodes still precede all links.
            ArrayList evItems = new ArrayList();
            IDiagramEventItem[] nodes = m_nodes.getEventItems(category, parentalSort);
            if (nodes != null)
            {
                evItems.AddRange(nodes);
            }
            IDiagramEventItem[] links = m_links.getEventItems(category, parentalSort);
            if (links != null)
            {
                evItems.AddRange(links);
            }
            IDiagramEventItem[] result = new IDiagramEventItem[evItems.Count];
            evItems.CopyTo(result, 0);
            return result;
        }

        public bool isEmpty()
        {
            return m_links.isEmpty() && m_nodes.isEmpty();
        }

        /// <summary>
        /// True only when neither group has an item sharing a bit with category.
        /// </summary>
        public bool isEmpty(int category)
        {
            return m_links.isEmpty(category) && m_nodes.isEmpty(category);
        }

        #endregion IDiagramEventGroup implementation

        /// <summary>
        /// Any element that is not an IDiagramLink goes to the node group.
        /// </summary>
        internal void add(IDiagramElement diagel, Int32 category)
        {
            if (diagel is IDiagramLink)
            {
                m_links.add(diagel, category);
            }
            else
            {
                m_nodes.add(diagel, category);
            }
        }

        /// <summary>
        /// Each item of the other event is added again through add, so flags merge by the group's
        /// rules instead of being copied over.
        /// </summary>
        internal void addAll(DiagramEvent evt)
        {
            foreach (IDiagramEventItem eventItem in evt.getEventItemsCollection())
            {
                add(eventItem.DiagramElement, eventItem.Category);
            }
        }
    }


    /// <summary>
    /// Holds at most one item per diagram element, kept in insertion order, with the element's
    /// category flags merged as further reports of it arrive.
    /// </summary>
    public class DiagramEventGroup : IDiagramEventGroup
    {
        private LinkedHashtable eventMap;

        /// <summary>
        /// Orders two items so that an element related to another as ancestor or
        /// referenced-property parent comes first; unrelated items are ordered by the difference of
        /// their hash codes.
        /// </summary>
        private class ParentalComparer : IComparer
        {
            public int Compare(Object o1, Object o2)
            {
                IDiagramEventItem item1 = o1 as IDiagramEventItem;
                IDiagramEventItem item2 = o2 as IDiagramEventItem;
                // Example: if item1's element is the parent of item2's element, the result is -1
                // and item1 sorts first.
                if (areRelated(item1.DiagramElement, item2.DiagramElement))
                {
                    return -1;
                }
                if (areRelated(item2.DiagramElement, item1.DiagramElement))
                {
                    return 1;
                }
                return item1.GetHashCode() - item2.GetHashCode();
            }

            /// <summary>
            /// Returns true when diagel is an ancestor of nested, or the parent of the element that
            /// nested references as a property. Every ancestor up to the topmost is compared, and
            /// a nested element with no parent has no ancestors to compare.
            /// </summary>
            static private bool areRelated(IDiagramElement diagel, IDiagramElement nested)
            {
                for (IDiagramElement parentDiagel = nested.Parent; parentDiagel != null; parentDiagel = parentDiagel.Parent)
                {
                    if (parentDiagel.Equals(diagel))
                    {
                        return true;
                    }
                }
                if (diagel.Equals(DEUtil.GetParentOfReferencedPropertyElement(nested)))
                {
                    return true;
                }
                return false;
            }
        };

        internal DiagramEventGroup()
        {
            eventMap = new LinkedHashtable();
        }

        #region IDiagramEventGroup implementation

        public IDiagramEventItem[] getEventItems()
        {
            IDiagramEventItem[] result = new IDiagramEventItem[this.eventMap.Count];
            eventMap.Values.CopyTo(result, 0);
            return result;
        }

        /// <summary>
        /// Categorized drawing elements 
        /// </summary>
        /// <param name="category">category</param>
        /// <param name="parentalSort">if <code>true</code>, then the items 
        /// will be sorted such that parents will come before children</param>
        /// <returns>array of DiagramEventItem</returns>
        public IDiagramEventItem[] getEventItems(int category, bool parentalSort)
        {
            // An item is kept when its category shares at least one bit with the requested
            // category, so a category of 0 returns an empty array.
            ArrayList result = new ArrayList();
            foreach (IDiagramEventItem item in eventMap.Values)
            {
                if ((category & item.Category) > 0)
                {
                    result.Add(item);
                }
            }
            if (parentalSort)
            {
                result.Sort(new ParentalComparer());
            }
            return (IDiagramEventItem[])result.ToArray(typeof(IDiagramEventItem));
        }

        /// <summary>
        /// Returns 0 when the element has no item in this group.
        /// </summary>
        public int getElementEventCategory(IDiagramElement diagel)
        {
            if (eventMap.ContainsKey(diagel))
            {
                DiagramEventItem item = eventMap[diagel] as DiagramEventItem;
                return item.Category; 
            }
            return 0;
        }

        public bool isEmpty()
        {
            return eventMap.Count == 0;
        }

        public bool isEmpty(int category)
        {
            bool result = true;
            foreach (IDiagramEventItem item in eventMap.Values)
            {
                if ((category & item.Category) > 0)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        #endregion IDiagramEventGroup implementation

        internal void add(IDiagramElement diagel, Int32 inputCategory)
        {
            // Unless flag 16384 is already set, an element whose referenced-property parent is a
            // link gets flag 262144 added before it is stored or merged.
            if (((inputCategory & 16384) == 0) &&
               (DEUtil.GetParentOfReferencedPropertyElement(diagel) is IDiagramLink))
            {
                inputCategory |= 262144;
	        }

            if (eventMap.ContainsKey(diagel))
            {
                DiagramEventItem previousItem = eventMap[diagel] as DiagramEventItem;
                // 258048 combines 4096 through 131072, and combinedMask adds bits 1 and 2, giving
                // 258051.
                int parentMask = 258048;
                int combinedMask = 3 | parentMask;
                // Flag 512 is dropped from the incoming category when it carries any parentMask
                // bit, or when the stored item lacks 512 but already has a combinedMask bit;
                // example: stored 1 with input 512 gives input 0, so the stored category stays 1.
                if (anyOf(inputCategory, parentMask) || !anyOf(previousItem.Category, 512) && 
                        anyOf(previousItem.Category, combinedMask))
                {
                    inputCategory &= ~512; 
                }
                // An incoming combinedMask bit without 512 clears 512 from the stored item;
                // example: stored 512 with input 1 clears it to 0, then the OR below makes it 1.
                if (anyOf(inputCategory, combinedMask) && !anyOf(inputCategory, 512))
                {
                    previousItem.Category &= ~512;
                }
                previousItem.Category |= inputCategory;
                // After merging, flag 65536 clears 131072 and flag 64 clears 128 on the stored
                // item, so the later-reported flag of each pair replaces the other.
                if (anyOf(inputCategory, 65536))
                {
                    previousItem.Category &= ~131072;
                }
                if (anyOf(inputCategory, 64))
                {
                    previousItem.Category &= ~128;
                }
            }
            else
            {
                // A first report of an element is stored only when it is on the diagram; otherwise
                // it is silently dropped.
                if (DEUtil.IsElementOnDiagram(diagel))
                {
                  eventMap.Add(diagel, new DiagramEventItem(diagel, inputCategory));
                }
            }
        }

        /// <summary>
        /// Checks whether the value shares any bit with the mask by testing the AND result against
        /// zero.
        /// </summary>
        private bool anyOf(int category, int mask)
        {
            return ((category & mask) > 0);
        }
    }

    /// <summary>
    /// Pairs one diagram element with its category bit flags; the category setter lets
    /// DiagramEventGroup merge flags into an item that is already stored.
    /// </summary>
    internal class DiagramEventItem : IDiagramEventItem
    {
        private int m_category;
        private IDiagramElement m_diagel;

        internal DiagramEventItem(IDiagramElement diagel, int category)
        {
            m_diagel = diagel;
            m_category = category;
        }

        #region IDiagramEventItem implementation

        public int ElementId
        {
            get { return m_diagel.Id; }
        }

        public IDiagramElement DiagramElement
        {
            get { return m_diagel; }
        }

        public int Category
        {
            get { return m_category; }
            set { m_category = value; }
        }

        #endregion IDiagramEventItem implementation
    }

}
