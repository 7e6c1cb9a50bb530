using Elrevia.Together.OpenAPI3.Selection;
using Elrevia.Together.InternalAPI.Undo;
using Elrevia.Together.InternalAPI.ModelView;
using Elrevia.Together.InternalAPI.Util.Undo;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.InternalAPI.UI.Trees;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.ModelView;
using System;
using System.Windows.Forms;

/// <summary>
/// Exposes the model panel as a model view, with its own undo manager and selection event.
/// </summary>
internal class ModelViewService : IModelViewService, IModelView
{
	/** Invoked when the obter selects an element in a tree. */
	private event ModelViewEventHandler selectionChanged;
	
	// The undo manager
	private IUndoManager undoManager;
	
	// The GUI view
	private ModelViewPanel panel ;
	
	/** Create a new instance of the ModelView. */
	public ModelViewService()
	{
		// The panel constructor creates the tree selection that the subscription at the end of
		// this constructor needs.
		panel = new ModelViewPanel();
		
		// Get the undo service.
		IUndoService undoService = ServiceProvider.Instance.GetService(typeof(IUndoService)) as IUndoService;
		
		// Get the undo manager
		undoManager = undoService.GetUndoManager(UndoContext.ModelViewContext);
		
		panel.GetElementTree().Selection.SelectionChanged += this.OnSelectionChanged;
	}
	
	/// <summary>
	/// This view offers no clipboard or delete operations: every Can* method returns false and the
	/// matching action does nothing.
	/// </summary>
	public bool CanCut()
	{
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
	{}
	public void Copy()
	{}
	public void Paste()
	{}
	public void Delete()
	{}
	// Get the undo manager.
	public IUndoManager UndoManager {
		get
		{
			return undoManager;
		}
	}
	// The modelview in a GUI view
	public Control GetControl()
	{
		return panel;		
	}
	
	// The title of the modelview
	public String Caption {
		get 
		{
			return ResourcesAccess.ResManager.CallerResourceProvider().GetString("ModelView.Caption");
		}
	}
	
	public bool OnTranslateAccelerator(Keys key)
	{
		// Returns whether the tree handled the key.
		return panel.GetElementTree().PressKey(key);
	}
	public event ModelViewEventHandler SelectionChanged {
		// Synchronized locks on the instance, so concurrent add and remove calls do not lose
		// updates to the delegate.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			selectionChanged += value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			selectionChanged -= value;
		}
	}
	
	public IModelViewTree ModelViewTree {
		get
		{
			return panel.GetElementTree();
		}
	}
	
	/** This method will just signal that the selection has changed.
	 *  @param context the selection context
	 *  @param ids the Ids of the selected elements */
	private void OnSelectionChanged(ISelectionContext context , IIdCollection ids )
	{
		// The delegate is null while there are no subscribers. Handlers receive only this view,
		// not the context or ids.
		if (selectionChanged != null)
		{
			selectionChanged(this);
		}
	}
}
