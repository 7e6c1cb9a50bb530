/*
 * A COM-visible service that exposes the model view panel, its undo and its image export to the
 * rest of the IDE. The panel is made by the model view factory on first access. The focus and
 * selection handlers are attached then, and tree selection changes are forwarded to
 * SelectionChanged subscribers. Undo and redo go to the model view's undo manager, fetched once
 * from the undo service. Image export runs the "$save_as_image" action through the action
 * registry. Cut, copy, paste and delete are not supported. Creating the service also creates a
 * notification manager that rebuilds or clears the tree as projects, plugins and options change.
 */
namespace Elrevia.Together.ModelView
{
  using System;
  using System.Text;
  using System.Windows.Forms;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;

  // Internal API Usings
  using Elrevia.Together.InternalAPI.ModelView;
  using Elrevia.Together.InternalAPI.Undo;
  using Elrevia.Together.InternalAPI.Util;
  using Elrevia.Together.InternalAPI.Util.Undo;

  using Elrevia.Together.OpenAPI3.Actions;
  using Elrevia.Together.OpenAPI3.Selection;
  using Elrevia.Together.OpenAPI3.Model.Enums;
  using Elrevia.Together.OpenAPI3.Resources;
//  using Elrevia.Together.OpenAPI3.Util;  (a namespace no part declares)
  using Elrevia.Together.OpenAPI3.ModelView;
  using Elrevia.Together.OpenAPI3.ServiceProvider;
  using Elrevia.Together.OpenAPI3.Extensibility;

  [Guid("4A5B1900-1788-449c-9757-2CDB12BF8BC0")]
  [ComVisible(true)]
  internal class ModelViewService : IModelViewService, IModelView
  {
    //
    // Event Processing
    //
    private ModelViewEventHandler modelViewChanged;

    //
    // CTor
    // 
    public ModelViewService()
    {
      // The manager is not stored in a field. It subscribes itself to the dispatcher in its
      // constructor and reaches this service through the reference passed here.
      NotificationManager notifier = new NotificationManager(this);
    }

    //
    // Actions + local support
    //

    public bool CanCut()
    {
      // None of the clipboard or delete commands apply here. The Can methods return false and the
      // operations do nothing.
      return false;
    }

    public bool CanCopy()
    {
      return false;
    }

    public bool CanPaste()
    {
      return false;
    }

    public bool CanDelete()
    {
      return false;
    }

    public void Cut()
    {
    }

    public void Copy()
    {
    }

    public void Paste()
    {
    }

    public void Delete()
    {
    }

    //
    // IUndoableService support
    //

    public bool CanUndo()
    {
      // All undo calls go through the UndoManager property, which creates the manager on first
      // use.
      return UndoManager.CanUndo();
    }

    public bool CanRedo()
    {
      return UndoManager.CanRedo();
    }

    public void Undo(int count)
    {
      UndoManager.Undo(count);
    }

    public void Redo(int count)
    {
      UndoManager.Redo(count);
    }

    public bool CanExportToImage()
    {
      // Checks the same action id that ExportToImage runs.
      return ApplyAction("$save_as_image");
    }

    public void ExportToImage()
    {
      ApplyAction("$save_as_image", null);
    }

    /// <summary>
    /// Only checks, never runs. The result is true only when the action is registered, a context
    /// could be made, and both IsApplicable and CanApply accept that context. An unregistered id
    /// gives false.
    /// </summary>
    private bool ApplyAction(string actionID)
    {
      bool canApply = false;

      IAction action = getAction(actionID);
      IActionContext context = createContext();

      if ((action != null) && (context != null))
      {
        canApply = action.IsApplicable(context) && action.CanApply(context);
      }

      return canApply;
    }

    /// <summary>
    /// A null context is replaced by a fresh one for the current selection. The action then runs as
    /// an undoable action, and nothing happens if the id is unregistered.
    /// </summary>
    private void ApplyAction(string actionID, IActionContext context)
    {
      IAction action = getAction(actionID);

      if (context == null)
      {
        context = createContext();
      }

      if ((action != null) && (context != null))
      {
        ActionsUtil.ExecuteUndoableAction(action, context);
      }
    }

    private IActionContext createContext()
    {
      // make general context for all selected elements
      IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.Undefined);

      return context;
    }

    private IAction getAction(string Id)
    {
      IAction action = ActionsAccess.ActionRegistry.GetAction(Id);

      return action;
    }

    //
    // Public
    //

    private IUndoManager undoManager;

    /// <summary>
    /// The manager is looked up once and cached, so every undo and redo call shares the manager for
    /// UndoContext.ModelViewContext.
    /// </summary>
    public IUndoManager UndoManager
    {
      get
      {
        if (undoManager == null)
        {
          IUndoService undoService = OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(IUndoService)) as IUndoService;
          undoManager = undoService.GetUndoManager(UndoContext.ModelViewContext);
        }
        return undoManager;
      }
    }

    public Control GetControl()
    {
      // Returns the lazily made panel, creating it on the first call.
      return ModelView;
    }

    public string Caption
    {
      get
      {
        return ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModelView.Caption");
      }
    }

    // Event Processing

    public event ModelViewEventHandler SelectionChanged
    {
      // Synchronized on an instance accessor locks this object, so adds and removes from several
      // threads do not interleave.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.modelViewChanged += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        this.modelViewChanged -= value;
      }
    }

    //
    // Internal
    //
    public IModelViewTree ModelViewTree
    {
      get
      {
        // The same tree as the ModelTree property, seen through its interface.
        return this.ModelView.ModelTree;
      }
    }

    internal ModelTree ModelTree
    {
      get
      {
        return ModelView.ModelTree;
      }
    }

    private ModelView modelView = null;
    internal ModelView ModelView
    {
      get
      {
        // The panel is the model view factory's, made on first access. Its handlers are attached
        // only then, so each is added once.
        if (modelView == null)
        {
          // The factory's result must be a ModelView, or this cast throws.
          modelView = (ModelView)ModelViewAccess.Factory.CreateModelView();
          modelView.ModelTree.SelectionContext.SelectionChanged += new OpenAPI3.Selection.SelectionChangeHandler(SelectionOnModelView_SelectionChanged);
          modelView.ModelTree.GotFocus += new EventHandler(getFocus);
          modelView.ModelTree.LostFocus += new EventHandler(looseFocus);
        }
        return modelView;
      }
    }

    /// <summary>
    /// Shows a wait cursor while the tree's selection context fires its activation, then restores
    /// the default cursor.
    /// </summary>
    private void getFocus(object Initiator, EventArgs Args)
    {
      ModelView.Cursor = Cursors.WaitCursor;
      ModelView.ModelTree.SelectionContext.FireContextActivated();
      ModelView.Cursor = Cursors.Default;
    }

    private void looseFocus(object Initiator, EventArgs Args)
    {
    }

    /// <summary>
    /// Forwards a tree selection change to the SelectionChanged subscribers.
    /// </summary>
    /// <param name="context">the selection context that changed</param>
    /// <param name="Selection">the selection of selected elements</param>
    private void SelectionOnModelView_SelectionChanged(ISelectionContext context, IIdCollection Selection)
    {
      // With no subscribers, nothing is raised. Subscribers receive only this service, not the new
      // selection.
      if (modelViewChanged != null)
      {
        modelViewChanged(this);
      }
    }
  }
}
