namespace Elrevia.Studio.Together.Impl.Toolbox
{
	using System;
	using System.Collections;
	using System.Drawing.Design;
	using System.Windows.Forms;

	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Actions.ToolBox;

	using Elrevia.Studio.Host;
	using Elrevia.Studio.Interop;
	using Elrevia.Studio.ToolsAPI;

	/// <summary>
	/// Description of ToolboxManagerImpl
	/// This class provides all methods to manage the toolbox for the QUAVABEX
	/// </summary>
	public class ToolboxManager: IToolboxManager
	{
		private IToolboxPane _selectedPane = null;
		/// <summary>
		/// Each pane is held three ways: in insertion order, by diagram and by caption; AddPane and
		/// RemovePane change all three together.
		/// </summary>
		private ArrayList _panes = new ArrayList();
		private Hashtable _paneDiagrams = new Hashtable();
		private Hashtable _paneCaptions = new Hashtable();

		#region constructor
		public ToolboxManager()
		{
		}
		#endregion constructor

		#region IToolboxManger Member

		/// <summary>
		/// Gets this toolbox's selected pane if any
		/// </summary>
		/// <value>
		/// Gets/Sets this toolbox's selected pane if any
		/// </value>
		public IToolboxPane SelectedPane
		{
			get 
			{
                return _selectedPane;
			}
			set
			{
				_selectedPane = value;
			}
		}

		/// <summary>
		/// Gets this toolbox's selected action if any
		/// </summary>
		public IAction SelectedAction
		{
			get 
			{
				IElreviaPaletteServices paletteService = ElreviaIDE.GetService(typeof(IElreviaPaletteServices)) as IElreviaPaletteServices;
				if(paletteService == null)
					return null;
				// Only QUAVABEXToolboxItem selections carry an action; any other selection, or none,
				// yields null.
				QUAVABEXToolboxItem item = paletteService.CurrentSelection as QUAVABEXToolboxItem;
				if(item == null)
					return null;

				return item.Action;
			}
		}

		/// <summary>
		/// Creates a new pane and initialize it
		/// </summary>
		/// <param name="objContext">Context as IActionContext</param>
		/// <param name="sCaption">Caption of the toolbox pane</param>
		/// <returns>A new toolbox pane if succeed otherwise null</returns>
		public IToolboxPane CreatePane(IActionContext objContext, string sCaption)
		{
			IActionSet actions = ActionsAccess.ActionRegistry.GetActions(objContext);
			
			// The pane is only built here; it takes part in lookups only after AddPane.
			ToolboxPane pane = new ToolboxPane(actions, objContext, sCaption);

			return pane;
		}

		/// <summary>
		/// Adds a new pane to this toolbox
		/// </summary>
		/// <param name="objPane">pane to add</param>
		/// <returns>true if succeed otherwise false</returns>
		public bool AddPane(IToolboxPane objPane)
		{
			bool rc = false;

			// Membership is judged by diagram alone, so a second pane for the same diagram is
			// refused even with another caption, while a new pane whose caption is already
			// registered takes over that caption entry.
			if(!HasPane(objPane))
			{
				_panes.Add(objPane);
				_paneDiagrams[objPane.Diagram] = objPane;
				_paneCaptions[objPane.Caption] = objPane;
				rc = true;
			}
				
			return rc;
		}

		/// <summary>
		/// Removes a pane from this toolbox
		/// </summary>
		/// <param name="objPane">pane to remove</param>
		/// <returns>true if succeed otherwise false</returns>
		public bool RemovePane(IToolboxPane objPane)
		{
			bool rc = false;

			if(HasPane(objPane))
			{
				_panes.Remove(objPane);
				_paneDiagrams.Remove(objPane.Diagram);
				// Removes the caption entry even if it now points at a different pane that shares
				// the caption.
				_paneCaptions.Remove(objPane.Caption);
				rc = true;
			}

			return rc;
		}

		/// <summary>
		/// Tests if this toolbox has a pane
		/// </summary>
		/// <param name="objPane">test pane</param>
		/// <returns>true if the pane has been add</returns>
		public bool HasPane(IToolboxPane objPane)
		{
			// Compares diagram keys, not pane identity: any pane whose diagram is registered
			// counts as present.
			return _paneDiagrams.ContainsKey(objPane.Diagram);
		}

		/// <summary>
		/// Searches for a pane in this toolbox
		/// </summary>
		/// <param name="sDiagram">type of the diagram to search for</param>
		/// <returns>IToolboxPane if found otherwise null</returns>
		public IToolboxPane FindPane(string sDiagram)
		{
			// Class diagrams share the pane registered for package diagrams.
			if("Class Diagram".Equals(sDiagram)) {
				sDiagram = "Package Diagram";
			}
            // Hashtable yields null for a missing key, so an unregistered diagram returns null.
            return _paneDiagrams[sDiagram] as IToolboxPane;			
		}

		/// <summary>
		/// Adds created item list to the palette view
		/// </summary>
		public void Refresh()
		{
            // The IDE service is looked up on every call rather than kept.
            Elrevia.Together.InternalAPI.IDEInterop.IIdeService service = Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(Elrevia.Together.InternalAPI.IDEInterop.IIdeService)) as Elrevia.Together.InternalAPI.IDEInterop.IIdeService;
            service.ToolBox_Refresh();
        }

		/// <summary>
		/// Return an IAction or NULL if failed
		/// </summary>
		/// <returns></returns>
		public IAction TransoformDraggedAction(IDataObject dataObject)
		{
			// Data without the toolbox format is rejected before deserialization is attempted.
			if (!dataObject.GetDataPresent(ToolboxItemSerializer.ElreviaToolboxData))
				return null;

			// Ignore result because we still need to peek data
			IToolboxService svc = ElreviaIDE.GetService(typeof(IToolboxService)) as IToolboxService;
			QUAVABEXToolboxItem item = svc.DeserializeToolboxItem(dataObject) as QUAVABEXToolboxItem;

			// An item of another ToolboxItem type gives null, just as a failed deserialization
			// does.
			if (item == null)
				return null;

			return item.Action;
		}

		/// <summary>
		/// Gets a count over all existing pane in the toolbox
		/// </summary>
		public int Count
		{
			get 
			{
				return _panes.Count;
			}
		}

		/// <summary>
		/// Access any pane
		/// </summary>
		public ToolboxPane this[int nIndex]
		{
			get 
			{
				// An index out of range throws; an entry that is not a ToolboxPane comes back as
				// null.
				return _panes[nIndex] as ToolboxPane;
			}
		}

		public ToolboxPane GetPaneByCaption(string sCaption)
		{
			// Null when no pane has that caption.
			return _paneCaptions[sCaption] as ToolboxPane;
		}
		#endregion IToolboxManger Member

		public void ActionCompleted()
		{
            Elrevia.Together.InternalAPI.IDEInterop.IIdeService service = Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(Elrevia.Together.InternalAPI.IDEInterop.IIdeService)) as Elrevia.Together.InternalAPI.IDEInterop.IIdeService;
            service.ToolBox_ActionCompleted();
        }
	}
}
