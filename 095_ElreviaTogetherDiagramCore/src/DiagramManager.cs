namespace Elrevia.Together.DiagramCore
{
    #region Using directives
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	using Elrevia.Together.Core.Selection;

    using Elrevia.Together.OpenAPI3;

    using Elrevia.Together.OpenAPI3.Notify;

    using Model = Elrevia.Together.OpenAPI3.Model;
    using Elrevia.Together.OpenAPI3.Model.Enums;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Utils;
    using Elrevia.Together.OpenAPI3.Model.Utils.Batch;

    using Elrevia.Together.OpenAPI3.ModuleManager;
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;

	using Elrevia.Together.OpenAPI3.Diagram;
	using Elrevia.Together.OpenAPI3.Diagram.Element;
	using Elrevia.Together.OpenAPI3.Diagram.Shape;
	using Elrevia.Together.DiagramBasics.Util;
	using Elrevia.Together.Actions.Utils;
    using Elrevia.Together.OpenAPI3.Actions.ToolBox;
	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.IDECore;
	using Elrevia.Together.OpenAPI3.Config;
    #endregion

	/// <summary>
	/// Provides the "default" entry point to the diagram subsystem.
	/// It represents the <see cref="IDiagramManager"/> default implementation.
	/// </summary>
    public class DiagramManager : IDiagramManager, EventListener, CommandListener
    {
		/// <summary>
		/// int.MinValue marks "no refcoll". It is returned when creation fails and it is the active
		/// id when no diagram is active.
		/// </summary>
		public const int BADREFCOLID = int.MinValue;

		// notification categories
		private const int TG_DIAGRAM_CORE = 2;
		private const int TG_MODEL = 7;
		private const int TG_MODEL_BROKER = 9;
		private const int TG_IDE = 10;
		private const int TG_GENERIC = 11;
		private const int TG_MODULE = 12;

		// notification messages
		private const int TG_ELEMENT_CLOSED = 1;
		private const int TG_ELEMENT_OPENED = 3;
		private const int TG_MB_MODEL_UPDATED = 1;
		private const int TGE_PROPERTIES_CHANGED = 2;
		private const int TG_MODULE_REGISTERED = 1;
		private const int TG_MODULE_UNREGISTERED = 2;
		private const int TG_DIAGRAM_OPENED = 1;
		private const int TG_OPEN_DIAGRAM = 2;
		private const int TG_DIAGRAM_CLOSED = 4;
		private const int TG_DIAGRAM_ELEMENT_SELECTED = 200;
		private const int TG_DIAGRAM_ELEMENTS_SELECTED = 300;
		private const int TG_MARK_CURRENT_ELEMENT = 2;
		private const int TG_DIAGRAM_CONTENT_CHANGED = 3;
		private const int TG_ELEMENT_RENAMED = 4;

		// diagram search scopes
		private const int CURRENT_SCOPE = 0;
		private const int UNDER_SAME_MODEL_SCOPE = 1;
		private const int OPENED_SCOPE = 2;
		private const int ALL_SCOPE = 3;

		// config update flags
		private const int UPDATE_REPAINT = 1;
		private const int UPDATE_BACKGROUND = 2;
		private const int UPDATE_SHADOW = 4;

		// diagram event type of changed elements
		private const int DIAGRAM_EVENT_CHANGED = 3;

		private DiagramFacilitiesRegistry m_Registry;
		/// <summary>
		/// Maps a refcoll id (int) to its DiagramControl. It holds only open diagrams.
		/// </summary>
		private System.Collections.Hashtable m_DiagramMap = new System.Collections.Hashtable();
		private System.Collections.Hashtable m_RegistryMap = new System.Collections.Hashtable();
		/// <summary>
		/// Starts with no active diagram, so ActiveDiagram and ActiveDiagramView return null until
		/// one is activated.
		/// </summary>
		private int m_ActiveRefCollId = BADREFCOLID;
		//selection handler
		private SelectionEventHandler selectionhandler = null;
		//diagram event handler
		private DiagramEventHandler diagramEventHandler = null;

		/// <summary>
		/// Construct a diagram manager
		/// </summary>
		public DiagramManager()
		{
			// Subscribes this instance to model, model broker, generic and module notifications
			// and to diagram core commands. The facility registry is created only after this call.
			registerBuiltinFacilities();
			m_Registry = new DiagramFacilitiesRegistry();
		}

		#region IDiagramManager implementation

		/// <summary>
		/// Get a references to the diagram facility registry
		/// </summary>
		/// <value>A reference to the 
		/// <see cref="Elrevia.Together.OpenAPI3.Diagram.IDiagramFacilities">DiagramFacilities</see>.</value>
		public IDiagramFacilities Facilities
		{
			get
			{
				return m_Registry;
			}
		}

		/// <summary>
		/// Search a diagram element in diagrams by a model element id
		/// The diagram will be searched only if it is applicable to diagram.
		/// </summary>
		/// <param name="refId">Id of a model element</param>
		/// <returns>found diagram element</returns>
		public IDiagramElement findElementById(int refId)
		{
			//find reference
			Model.Elements.Model model = Model.Elements.ModelAccess.getInstance();
			Reference reference = model.findElement(refId) as Reference;
			if (reference == null)
			{
				return null;
			}

			//find diagram id the reference is placed on
			Reference diagramReference = ModelSearchHelper.FindDiagramForReference(reference);
			if (diagramReference == null)
			{
				return null;
			}

			//find diagram object
			IDiagram diagram = getDiagram(diagramReference.getUniqueName().getID());
			if (diagram == null)
			{
				return null;
			}

			//find diagram element
			return diagram.findDiagramElement(refId);
		}

		/// <summary>
		/// Create a diagram entity as a <see cref="ReferenceCollection"/>
		/// on the given parent and with the given metaclass
		/// </summary>
		/// <param name="parentId">Id of the parent</param>
		/// <param name="metaclass">Metaclass of the diagram</param>
		/// <returns>Id of the the diagram entity. Returns BADREFCOLID if
		/// no diagram entity has been created.</returns>
		public int createDiagramEntity(int parentId, string metaclass)
		{
			// get model
			Model.Elements.Model model = Model.Elements.ModelAccess.getInstance();
			if (model == null)
			{
				return BADREFCOLID;
			}

			// get parent
			Container parent = model.findElement(parentId) as Container;
			if (parent == null)
			{
				return BADREFCOLID;
			}

			// Got the local template and new created "model element"
			Model.Elements.ReferenceCollection newTemplate = model.createReferenceCollectionTemplate();
			// The template is offered to the parent first. A refusal returns BADREFCOLID and
			// nothing is created.
			if (!parent.canCreateChildReferenceCollection(metaclass, newTemplate))
			{
				return BADREFCOLID;
			}
			
			// Really get a new Refcoll object
			Model.Elements.ReferenceCollection newRefColl = parent.createChildReferenceCollection(metaclass, newTemplate);
			// The new refcoll's unique id is the value that openDiagram and getDiagram take.
			return newRefColl.getUniqueName().getID();
		}

		/// <summary>
		/// Create the corresponding diagram for the corresponding Diagram ReferenceCollection.
		/// Check if any Diagrams with the same ReferenceCollection have been created already,
		/// if so, just return the created one, otherwise create a new diagram.
		/// </summary>
		/// <param name="refColl">Diagram ReferenceCollection Instance</param>
		/// <returns>Diagram Instance Instance</returns>
		public IDiagram createDiagram(Model.Elements.ReferenceCollection refColl)
		{
			// Only a diagram already registered in m_DiagramMap is reused. Any other call builds a
			// new Diagram, and this method does not register it.
			Diagram diagram = getDiagram(refColl.getUniqueName().getID()) as Diagram;
			if (diagram == null)
			{
				// Options, layout and the first total update all run inside one model transaction.
				// The commit sits in finally, so the transaction is closed even if one of these
				// steps throws.
				Model.Elements.ModelAccess.getInstance().BeginTransaction();
				try
				{
					diagram = new Diagram(refColl);
					//
					diagram.SelectionChanged += diagramSelectionHandler;
					diagram.ContentChanged += diagramContentHandler;

					//load diagram options
					updateDiagramOptions((IDiagramService)diagram);

					//create diagram layout
					createDiagramLayout(diagram);

					// update diagram
					updateDiagram(diagram);
				}
				finally
				{
					Model.Elements.ModelAccess.getInstance().CommitTransaction();
				}
			}

			return diagram;
		}

		/// <summary>
		/// Create diagram layout for the diagram.
		/// Do nothing if no diagram layout factory is registered.
		/// </summary>
		/// <param name="diagram">Target diagram</param>
		private void createDiagramLayout(Diagram diagram)
		{
			// The factory is chosen by both metaclass and view type. Without a factory, the
			// diagram's existing layout is left as it is.
			IDiagramLayoutFactory factory = Facilities.getLayoutFactory(diagram.DiagramMetaclass, diagram.DiagramViewtype);
			if (factory != null)
			{
				diagram.Layout = factory.createDiagramLayout(diagram);
			}
		}

		/// <summary>
		/// Delete the corresponding diagram of the given <see cref="ReferenceCollection"/>
		/// and it will also delete the diagram's parent
		/// </summary>
		/// <param name="refColId">diagram refColl unique name id</param>
		public void deleteDiagram(int refColId)
		{
			Model.Elements.Model model = Model.Elements.ModelAccess.getInstance();
			if (model == null)
			{
				return;
			}

			Model.Elements.ReferenceCollection diagramRefColl = (Model.Elements.ReferenceCollection)model.findElement(refColId);
			if (diagramRefColl == null)
			{
				return;
			}

			// The model element is deleted only when it allows it. An open diagram is closed later
			// through the deleted part of the model delta.
			if (diagramRefColl.canDelete())
			{
				diagramRefColl.delete();
			}
		}

		/// <summary>
		/// open the corresponding diagram of the given <see cref="ReferenceCollection"/>
		/// </summary>
		/// <param name="refColId">Diagram refColl unique name id</param>
		public void openDiagram(int refColId)
		{
			IDiagram diagramService = getDiagram(refColId);
			if (diagramService == null)
			{
				DiagramControl diagramControl = createDiagramControl(refColId);
				if (diagramControl == null)
				{
					return;
				}
				diagramService = diagramControl.Diagram;
				// A newly created view starts scrolled to its minimum offset. A diagram that is
				// already open keeps its current offset.
				diagramControl.DiagramView.DiagramOffset = diagramControl.DiagramView.MinimumOffset;
				// Registration happens only after the control has been fully built, so a failed
				// build leaves no map entry.
				register(refColId, diagramControl);
			}

			// An open diagram is activated again on every call, which also selects its toolbox
			// panel.
			diagramActivated(refColId);
			//
			IToolboxPane pane = ActionsAccess.ToolboxManager.SelectedPane;
			if (pane != null)
			{
				// The selected toolbox pane is reset each time a diagram is opened or brought back
				// to the front.
				pane.Reset();
			}

            // Send the DiagramOpened Command for later process.
            string sRefcollID = Convert.ToString(refColId);
            NotificationControllerAccess.GetInstance().SendCommand(TgCommand.CreateCommand(TG_DIAGRAM_CORE, TG_DIAGRAM_OPENED, sRefcollID, this.GetEventListenerID()));
        }

		/// <summary>
		/// Close all open diagrams
		/// </summary>
		public void closeAllDiagrams()
		{
			try
			{
				// A fresh enumerator is taken on every pass because closeDiagram removes the key
				// from m_DiagramMap, and a Hashtable enumerator can no longer be used once its
				// table has changed. The loop ends only when closing has emptied the map.
				while (m_DiagramMap.Count > 0)
				{
					System.Collections.IEnumerator mapIterator = m_DiagramMap.Keys.GetEnumerator();
					mapIterator.MoveNext();
					int refColId = (int)mapIterator.Current;
					closeDiagram(refColId);
				}
			}
			catch (Exception) {}
		}

		/// <summary>
		/// close the corresponding diagram of the given <see cref="ReferenceCollection"/>
		/// </summary>
		/// <param name="refColId">Diagram refColl unique name id</param>
		public void closeDiagram(int refColId)
        {
            // Send the DiagramClosed Command for later process.
            string sRefcollID = Convert.ToString(refColId);
            // The closed command goes out before diagramClosed runs, so command listeners still
            // find the diagram registered and can look it up by id.
            NotificationControllerAccess.GetInstance().SendCommand(TgCommand.CreateCommand(TG_DIAGRAM_CORE, TG_DIAGRAM_CLOSED, sRefcollID, this.GetEventListenerID()));
			// Clears the active id if it matches, then drops the map entry.
			diagramClosed(refColId);
		}

		/// <summary>
		/// update the corresponding diagram of the given <see cref="ReferenceCollection"/>
		/// </summary>
		/// <param name="refColId">Diagram refColl unique name id</param>
		public void updateDiagram(int refColId)
		{
			IDiagram diagram = getDiagram(refColId);
			updateDiagram(diagram);
		}

		/// <summary>
		/// update the given diagram
		/// </summary>
		/// <param name="diagram"></param>
		private void updateDiagram(IDiagram diagram)
		{
			IDiagram diagramService = diagram;
			// The update runs through the diagram's execute, which calls updateTotal with args[0]
			// set to the diagram.
			DiagramBatch action = new DiagramBatch(updateTotal);
			diagramService.execute(action, new Object[] { diagram });
		}

		/// <summary>
		/// call diagram updater's total update
		/// </summary>
		/// <param name="args">args[0] is the diagram</param>
		private void updateTotal(Object[] args)
		{
			Diagram diagram = args[0] as Diagram;
			if (diagram == null)
			{
				return;
			}

			try
			{
				// The updater is shared per diagram kind, so the target diagram is set before
				// every use.
				IDiagramUpdater updater = Facilities.getDiagramUpdater(diagram);
				updater.Diagram = diagram;
				updater.updateTotal();
				// Elements registered as movable during the update are handled after it finishes.
				diagram.processRegisteredMovableElements();
			}
			catch (Exception)
			{}
		}

		/// <summary>
		/// active the corresponding diagram of the given <see cref="ReferenceCollection"/>
		/// </summary>
		/// <param name="refColId">Diagram refColl unique name id</param>
		public void activateDiagram(int refColId)
		{
			openDiagram(refColId);
		}

		/// <summary>
		/// Get the <see cref="IDiagram">currently active diagram</see> or null if
		/// there currently is no active diagram.
		/// </summary>
		/// <value>Diagram (C)</value>
		public IDiagram ActiveDiagram
		{
			// Looked up through the map on every access, so a closed active diagram yields null.
			get { return getDiagram(this.m_ActiveRefCollId); }
		}
		/// <summary>
		/// Get the <see cref="IDiagramView">active diagram view</see> or null if
		/// there currently is no active diagram.
		/// </summary>
		/// <value>DiagramView (C)</value>
		public IDiagramView ActiveDiagramView
		{
			get { return getDiagramView(this.m_ActiveRefCollId); }
		}

		/// <summary>
		/// Search a currently open diagram. If the diagram cannot be
		/// found, the search result will be null.
		/// </summary>
		/// <param name="refColId">the Diagram ReferenceCollection id</param>
		/// <returns>The diagram with the specified diagram ReferenceCollection id</returns> 
		/// <value>Diagram (C)</value>
		public IDiagram getDiagram(int refColId)
		{
			IDiagram diagram = null;
			DiagramControl diagramControl = m_DiagramMap[refColId] as DiagramControl;
			if (diagramControl != null)
			{
				diagram = diagramControl.Diagram;
			}
			return diagram;
		}
		/// <summary>
		/// Search a currently open diagram view. If the diagram view cannot be
		/// found, the search result will be null.
		/// </summary>
		/// <param name="refColId">the Diagram ReferenceCollection id</param>
		/// <returns>The diagram view with the specified diagram ReferenceCollection id</returns> 
		/// <value>DiagramView (C)</value>
		public IDiagramView getDiagramView(int refColId)
		{
			IDiagramView view = null;
			DiagramControl diagramControl = m_DiagramMap[refColId] as DiagramControl;
			if (diagramControl != null)
			{
				view = diagramControl.DiagramView;
			}
			return view;
		}

		/// <summary>
		/// Get all currently open diagrams.
		/// </summary>
		/// <returns>All diagrams</returns>
		/// <param name="scope">The scope of the search.</param>
		/// <returns>Search result</returns> 
		/// <value>Diagram arr</value>
		public IDiagramService[] getDiagrams(int scope)
		{
			IList diagList = new ArrayList();

			switch(scope)
			{
				case CURRENT_SCOPE:
				{
					if (ActiveDiagram != null)
					{
						diagList.Add(ActiveDiagram);
					}
					break;
				}
					
				case OPENED_SCOPE:
				{
					// Only diagrams that are open now, in Hashtable order, which is not the order
					// in which they were opened.
					System.Collections.IEnumerator enumerator = m_DiagramMap.Keys.GetEnumerator();
					while(enumerator.MoveNext())
					{
						int refId = (int)enumerator.Current;
						diagList.Add(getDiagram(refId));
					}
					break;
				}
					
				case ALL_SCOPE:
				{
					Model.Elements.ReferenceCollection[] refs = getAllDiagramReferenceCollection();
					// Calls createDiagram for every diagram refcoll in the model. Diagrams that
					// are not open are built here and are not added to m_DiagramMap.
					diagList = createDiagrams(refs);
					break;
				}
					
				case UNDER_SAME_MODEL_SCOPE:
				{
					if (ActiveDiagram != null)
					{
						Entity model = ActiveDiagram.DiagramReference.getParent();
						String metaclass = model.getUniqueName().getMetaclass();
						if (Metaclass.IsPackage(metaclass)
							|| "Model".Equals(metaclass)
							|| "Project".Equals(metaclass))
						{
							// Non-recursive, so only diagrams placed directly under the active
							// diagram's package, model or project are returned. Diagrams in
							// subpackages are left out.
							Model.Elements.ReferenceCollection[] refs = getChildDiagramReferenceCollection((Container)model, false);
							diagList = createDiagrams(refs);
						}
					}
					break;
				}
			}

			// Copies the results into a typed array. An unknown scope value yields an empty array.
			IDiagramService[] diagrams = new IDiagramService[diagList.Count];
			for (int i = 0; i < diagList.Count; i++)
			{
				diagrams[i] = (IDiagramService)(diagList[i]);
			} 
			return diagrams;
		}

		/// <summary>
		/// Gets an enumerator for telling the caller the available diagram ID's
		/// </summary>
		/// <returns>Diagram IDs (C)</returns>
		/// <value>Enumerator with ID's</value>
		public System.Collections.IEnumerator DiagramIdEnumerator
		{
			// Enumerates the live key set. The map must not change while the enumerator is in use.
			get { return m_DiagramMap.Keys.GetEnumerator(); }
		}
		/// <summary>
		/// Returns the control for the diagram view of the given diagram reference collection.
		/// </summary>
		/// <param name="refColId">the Diagram ReferenceCollection id</param>
		/// <returns>The control representing the diagram (C)</returns>
		/// <value>Control</value>
		public Control getDiagramControl(int refColId)
		{
			Control control = null;
			DiagramControl diagramControl = m_DiagramMap[refColId] as DiagramControl;
			if (diagramControl != null)
			{
				control = diagramControl.DiagramView;
			}
			return control;
		}
		#endregion

		#region diagram active mechanism
		/// <summary>
		/// Change the active diagram to the given one
		/// </summary>
		/// <param name="refColId">Diagram refColl unique name id</param>
		protected void diagramActivated(int refColId)
		{
			// BADREFCOLID never becomes active, so a bad id keeps the current active diagram.
			if (refColId != BADREFCOLID)
			{
				m_ActiveRefCollId = refColId;
                ActionsUtil.SelectToolboxPanel(refColId);			
			}
		}

		/// <summary>
		/// Remove the corresponding record of the closed diagram
		/// Unregister all refences which do not belong to open diagram any more
		/// </summary>
		/// <param name="refColId">Diagram refColl unique name id of the closed diagram</param>
		protected void diagramClosed(int refColId)
		{
			// Clears the active id only when the active diagram is the one being closed.
			if (refColId == m_ActiveRefCollId)
			{
				m_ActiveRefCollId = BADREFCOLID;
			}
			unregisterDiagram(refColId);
		}
		#endregion

		#region model update mechanism
		/// <summary>
		/// Update the diagram if the model OBS has changed.
		/// If only some diagrams have been changed, they are updated. If the
		/// model has to be loaded totally, every open diagram is updated.
		/// If a diagram has been deleted it is closed.
		/// </summary>
		protected void DeltaUpdate()
		{
			try
			{
				// A total update walks every open diagram. Otherwise only refcolls listed as
				// modified are touched.
				ModelDelta delta = ModelAccess.getInstance().getModelDelta();
				if (delta.isTotalUpdateRequired())
				{
					// updateByDelta does not add or remove map entries, so enumerating the map
					// directly is acceptable here.
					System.Collections.IDictionaryEnumerator mapIterator = m_DiagramMap.GetEnumerator();
					while (mapIterator.MoveNext())
					{
						DiagramControl diagramControl = mapIterator.Value as DiagramControl;
						if (diagramControl != null)
						{
							IDiagram diagram = diagramControl.Diagram;
							updateByDelta(diagram);
						}
					}
				}
				else
				{
					updateChanged(delta);
				}

				// Deleted diagrams are closed after the updates have run.
				closeDeleted(delta);
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Close diagrams which are in the deleted part of the model delta
		/// </summary>
		/// <param name="delta">contains the OB's which have to be considered</param>
		protected void closeDeleted(ModelDelta delta)
		{
			Model.Enums.IdEnumeration iter = delta.getDeletedReferenceCollections();
			while (iter.hasMoreElements())
			{
				int refColId = iter.next();
				closeDiagram(refColId);
			}
		}

		/// <summary>
		/// Update the diagrams which are in the changed part of the model delta
		/// </summary>
		/// <param name="delta">contains the OB's which have to be considered</param>
		protected void updateChanged(ModelDelta delta)
		{
			Model.Enums.IdEnumeration iter = delta.getModifiedReferenceCollections();
			while (iter.hasMoreElements())
			{
				int refColId = iter.next();
				IDiagram diagram = getDiagram(refColId);
                if (diagram != null)
				{
					// A change to the ViewType property needs a full rebuild, because the layout
					// factory is chosen by metaclass and view type. The rebuild covers the delta
					// update, so the rest of this pass is skipped for this diagram.
					if (((PropertyMap)diagram.DiagramReference).hasProperty("ViewType")
						&& DEUtil.CheckForElementPropertyChanged(delta, refColId, "ViewType"))
					{
						rebuildDiagram(diagram);
						continue;
					}

					updateByDelta(refColId);
					// The rename notification goes out when the delta has no per-element details,
					// or when this diagram's own $name changed.
					if (!delta.getChangedElementsDetail().hasMoreElements() || DEUtil.CheckForElementPropertyChanged(delta, refColId, "$name"))
						updateDiagramControlText(refColId.ToString());
				}
			}
		}

		/// <summary>
		/// Refresh the selection context of the active diagram and notify
		/// the selection if applicable.
		/// </summary>
		protected void RefreshSelectionContext()
		{
			DiagramControl diagramControl = m_DiagramMap[m_ActiveRefCollId] as DiagramControl;
			if (diagramControl != null)
			{
				int selectionId = diagramControl.RefreshSelectionContext();
				// Only positive ids are announced. Zero or a negative result means no selection
				// context to report.
				if (selectionId > 0)
				{
					notifyModelElementsSelected(System.Convert.ToString(selectionId));
				}
			}
		}
		#endregion

		#region Rebuild Diagram
		/// <summary>
		/// Rebuild the open diagram with the given refcoll id.
		/// </summary>
		/// <param name="refColId">Diagram refColl unique name id</param>
		public void rebuildDiagram(int refColId)
		{
			IDiagram diagram = getDiagram(refColId);
			if (diagram != null)
			{
				rebuildDiagram(diagram);
			}
		}

		/// <summary>
		/// Rebuild the given diagram. Update all elements with valid data
		/// from the model. These Elements may have been deleted already.
		/// </summary>
		/// <param name="diagram"><i>Diagram</i>which will be rebuild</param>
		public void rebuildDiagram(IDiagram diagram)
		{
			// The order matters. The diagram model is cleared, a layout is created for the current
			// metaclass and view type, the view is repainted, and only then are the elements
			// rebuilt from the model.
			diagram.clearDiagramModel();
			createDiagramLayout((Diagram)diagram);
			
			// The view is looked up by refcoll id, so the diagram has to be registered.
			IDiagramView view = getDiagramView(diagram.DiagramReference.getUniqueName().getID());
			view.repaintAll();

			updateDiagram(diagram);
		}

		/// <summary>
		/// Update the available diagram by delta
		/// </summary>
		/// <param name="refColId">refCol id</param>
		private void updateByDelta(int refColId)
		{
			IDiagram diagram = getDiagram(refColId);
			if (diagram != null)
			{
				updateByDelta(diagram);
			}
		}

		/// <summary>
		/// Update the given diagram.
		/// </summary>
		/// <param name="diagram"><i>Diagram</i>which will be updated</param>
		private void updateByDelta(IDiagram diagram)
		{
			IDiagram diagramService = diagram;
			// Resolves to the Object[] overload, which the diagram calls back with args[0] set to
			// the diagram.
			DiagramBatch action = new DiagramBatch(updateByDelta);
			diagramService.execute(action, new Object[] { diagram });
		}

		/// <summary>
		/// call diagram updater's update by delta
		/// </summary>
		/// <param name="args">args[0] is the diagram</param>
		private void updateByDelta(Object[] args)
		{
			IDiagram diagram = args[0] as IDiagram;
			try
			{
				// The updater is rebound to this diagram before the delta pass, as in updateTotal.
				IDiagramUpdater updater = Facilities.getDiagramUpdater(diagram);
				updater.Diagram = diagram;
				updater.updateByDelta();
				((Diagram)diagram).processRegisteredMovableElements();
			}
			catch (Exception)
			{}
		}
		#endregion

		#region diagram map maintenance
		/// <summary>
		/// Register a diagram under its refColl id
		/// </summary>
		/// <param name="refColId"></param>
		/// <param name="diagramControl"></param>
		private void register(int refColId, DiagramControl diagramControl)
		{
			if (!isRegistered(refColId))
			{
				m_DiagramMap.Add(refColId, diagramControl);
			}
		}

		/// <summary>
		/// Create the corresponding diagram control for the corresponding Diagram ReferenceCollection.
		/// </summary>
		/// <param name="refColId">Diagram ReferenceCollection id</param>
		/// <returns>Diagram Instance</returns>
		private DiagramControl createDiagramControl(int refColId)
		{
			Model.Elements.ReferenceCollection refColl = findDiagramRefCol(refColId);
			if (refColl == null)
			{
				return null;
			}

			return createDiagramControl(refColl);
		}

		/// <summary>
		/// Create the corresponding diagram control for the given diagram refcoll.
		/// Diagram Control consists of a diagram view and a diagram.
		/// </summary>
		/// <param name="refColl">diagram ReferenceCollection</param>
		/// <returns>Diagram Instance</returns>
		private DiagramControl createDiagramControl(ReferenceCollection refColl)
		{
			//create diagram
			Diagram diagram = createDiagram(refColl) as Diagram;

			//create diagram view
			DiagramView view = new ComplexDiagramView();
			// Every view starts with the "Handle_Event" tool from the factory for the diagram's
			// metaclass.
			view.Tool = this.Facilities.getToolFactory(diagram.DiagramMetaclass).createTool("Handle_Event");
			DiagramControl diagramControl = new DiagramControl(view, diagram);
			// register diagram context to the window key manager.
			string simpleName=diagram.RootDiagramNode.ElementEntity.getUniqueName().getName();
			string refcollid=System.Convert.ToString(refColl.getUniqueName().getID());
			// The window pool key is built from the root entity's simple name together with the
			// refcoll id.
			string intID= Elrevia.Together.Core.Selection.WindowPool.GenerateKey(simpleName, refcollid);
			Elrevia.Together.Core.Selection.WindowPool.getInstance().Register(intID, diagramControl.SelectionContextProvider);

			//create context menu
			DiagramContextMenu contextMenu = new DiagramContextMenu(view);
			view.Control.ContextMenu = contextMenu.Menu;
			// The view's popup handler is attached to the menu that the context menu wrapper built
			// for this view.
			view.Control.ContextMenu.Popup += new System.EventHandler(view.OnContextMenuPopup);

			//clear selection
			diagram.clearSelection();
			
			return diagramControl;
		}

		/// <summary>
		/// Unregister a diagram by its refColl id
		/// </summary>
		/// <param name="refColId">id of ReferenceCollection</param>
		public void unregisterDiagram(int refColId)
		{
			if (isRegistered(refColId))
			{
				m_DiagramMap.Remove(refColId);
			}
		}

		/// <summary>
		/// Returns true if a diagram was registered under the given
		/// refColl id, false otherwise.
		/// </summary>
		/// <param name="refColId"> refcoll id of a diagram</param>
		/// <returns>true, if the diagram was registered</returns>
		public bool isRegistered(int refColId)
		{
			return m_DiagramMap.Contains(refColId);
		}
		#endregion

        #region extern notification methods implementation (EventListener)
        /// <summary>
		/// Handles model, model broker, generic and module notifications.
		/// </summary>
        /// <param name="objEvent">The event in the notification process.</param> 
        /// <returns>The result of handling the event.</returns> 
        /// <value>1(C)</value>
		public int Notify(TgEvent objEvent)
        {
            switch (objEvent.Category)
            {
                case TG_MODEL:
                    {
                        // Get RefColl id
                        String[] sParameters = splitNotificationParameter(objEvent.Parameters as String);
                        // The id stays BADREFCOLID when the second field is missing, empty or not
                        // a number. diagramActivated ignores that value. diagramClosed with that
                        // value only resets an already invalid active id.
                        int id = BADREFCOLID;
                        try
                        {
                            // For a parameter of "1;123", index 1 holds "123", the refcoll id.
                            String idStr = sParameters[1];
                            if (idStr != null && idStr.Length > 0)
                                id = System.Convert.ToInt32(idStr);
                        }
                        catch (Exception) { }

                        switch (objEvent.Message)
                        {
                            case TG_ELEMENT_CLOSED:
                                {
                                    // object was closed
                                    diagramClosed(id);
                                    break;
                                }

                            case TG_ELEMENT_OPENED:
                                { // active the diagram
                                    diagramActivated(id);
                                    break;
                                }
                            default:
                                break;
                        }
                        break;
                    }

                case TG_MODEL_BROKER:
                    {
                        // Closes non-existent diagrams, force update of the open ones
                        DeltaUpdate();

                        // The delta update runs for every model broker message. The selection
                        // refresh runs only when the model was updated.
                        if (objEvent.Message == TG_MB_MODEL_UPDATED)
                        {
                            // Refreshes the selection context if applicable
                            RefreshSelectionContext();
                        }
                        break;
                    }

                case TG_GENERIC:
                    {
                        switch (objEvent.Message)
                        {
                            case TGE_PROPERTIES_CHANGED:
                                {
                                    IEnumerator iter = objEvent.Parameters as IEnumerator;
                                    if (iter != null)
                                    {
                                        updateDiagramOptions(iter);
                                    }
                                    break;
                                }

                            default:
                                break;
                        }
                        break;
                    }
                case TG_MODULE:
                    switch (objEvent.Message)
                    {
                        case TG_MODULE_REGISTERED:
                        case TG_MODULE_UNREGISTERED:
                            // Registered and unregistered modules both trigger a full pass over
                            // the currently loaded extension providers.
                            registerExternalFacility();
                            break;
                    }
                    break;

                default:
                    break;
            }

            // Always reports 1, whatever the category or message.
            return 1;
        }

        /// <summary>
		/// split event's parameter
		/// e.g. you host id you may send 1;123 where 123 the hostes refcoll id. 
		/// </summary>
		/// <param name="parameter">event parameter</param>
		/// <returns>the splited parameter</returns>
		private String[] splitNotificationParameter(String parameter)
		{
			// Always returns exactly two entries, both "" by default. With "1;123;9" the result is
			// ["1", "123"], and further fields are dropped.
			String[] parameters = new String[2];
			parameters[0] = "";
			parameters[1] = "";

			if (parameter == null)
			{
				return parameters;
			}

			// With no ';' in the string the whole text lands in entry 0, and entry 1 stays "".
			String[] sParameters = parameter.Split(new char[]{';'});
			if (sParameters.Length > 0)
				parameters[0] = sParameters[0];

			if (sParameters.Length > 1)
				parameters[1] = sParameters[1];

			return parameters;
		}

		/// <summary>
		/// Identifies this listener, e.g. in requests for a list of all
		/// registered listeners.
		/// </summary>
		/// <returns>listner's id</returns>
		public string GetEventListenerID()
		{
            return GetType().FullName;
		}
        
        /// <summary>
		/// returns the default listener kind
		/// </summary>
		/// <returns>listner's kind</returns>
		public int GetEventListenerKind()
		{
			// Kind 0 is the general or default listener.
			return 0;
		}
        #endregion

		#region extern notification methods registration (EventListener)
		private void registerBuiltinFacilities()
		{
			NotificationControllerAccess.GetInstance().SubscribeToNotifications(TG_MODEL_BROKER, this);
			NotificationControllerAccess.GetInstance().SubscribeToNotifications(TG_MODEL, this);
			NotificationControllerAccess.GetInstance().SubscribeToNotifications(TG_GENERIC, this);
			NotificationControllerAccess.GetInstance().SubscribeToNotifications(TG_MODULE, this);
		    NotificationControllerAccess.GetInstance().SubscribeToCommands(TG_DIAGRAM_CORE, this);
        }
		#endregion

        #region Commnad Interface Implementation.
        /// <summary>
        /// Executes the command as a result of the notification process.
        /// </summary>
        /// <param name="objCommand">Command to be executed</param> 
        /// <returns>Execute result.</returns> 
        /// <value>1</value>
        public int Execute(TgCommand objCommand)
        {
            int result = 1;

            if (objCommand.Category == TG_DIAGRAM_CORE)
            {
                switch (objCommand.Message)
                {
                    case TG_OPEN_DIAGRAM:
                        {
                            // Opens the first diagram whose $file property equals the parameter
                            // exactly. A null parameter or no match opens nothing.
                            String sFileName = objCommand.Parameters as String;
                            ReferenceCollection[] refColls = getAllDiagramReferenceCollection();
                            for (int i = 0; i < refColls.Length; i++)
                            {
                                String value = ((PropertyMap)refColls[i]).getPropertyValue("$file");
                                if (value != null && value.Equals(sFileName))
                                {
                                    openDiagram(refColls[i].getUniqueName().getID());
                                    break;
                                }
                            }
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            // Always 1, whether a diagram was opened or not.
            return result;
        }

        /// <summary> 
        /// Returns a name assigned by the caller to the command listener. This name can be used 
        /// for filtering of notifications. 
        /// </summary> 
        /// <returns>The name of the Listener.</returns> 
        /// <value>Name of Listener</value>
        public string GetCommandListenerID()
        {
            return GetType().FullName; 
        }

        /// <summary> 
        /// Returns a value that determines the order of executing CommandListeners . 
        /// The execution is performed in ascending order of the returned values. 
        /// </summary> 
        /// <returns>0.</returns> 
        /// <value>Listener Kind; 0= General/Default Listener</value>
        public int GetCommandListenerKind()
        { 
            // 0 places this listener among the general listeners, which run in ascending order of
            // this value.
            return 0;
        }
        #endregion
		/// <summary>
		/// Update the options of all opened diagram if it was changed.
		/// </summary>
		/// <param name="iter">An iterator containing all options</param>
		private void updateDiagramOptions(IEnumerator iter)
		{
			// refresh the options for each available diagram
            System.Collections.IEnumerator enumeration = m_DiagramMap.Values.GetEnumerator();
			while (enumeration.MoveNext())
			{
				// The same options enumerator is handed to every diagram's config loader. It is
				// rewound here because the loader for the previous diagram read it to the end.
				iter.Reset();
				DiagramControl diagramControl = (DiagramControl)enumeration.Current;
				IDiagram diagram = diagramControl.Diagram;
				
				IDiagram diagramService = diagram;
				DiagramBatch action = new DiagramBatch(updateOptions);
				// Both the control and the options enumerator are passed, because updateOptions
				// needs the control to apply repaints.
				diagramService.execute(action, new Object[] { diagramControl, iter });
			}
		}

		/// <summary>
		/// call diagram updater's update options function
		/// </summary>
		/// <param name="args">
		/// args[0] is the diagram control, args[1] is the 
		/// options value enumerator
		/// </param>
		private void updateOptions(Object[] args)
		{
			DiagramControl diagramControl = args[0] as DiagramControl;
			System.Collections.IEnumerator optionsIter = args[1] as System.Collections.IEnumerator;

			// read config data
			IConfigLoader configLoader = Facilities.getConfigLoader(diagramControl.Diagram.DiagramMetaclass);
			configLoader.DiagramService = diagramControl.Diagram;
			// The loader reports which parts need refreshing as UPDATE_* bit flags.
			int updateFlags = configLoader.load(optionsIter);

			// apply new data
			updateDiagramControl(diagramControl, updateFlags);
		}

		/// <summary>
		/// Update the given diagram control since the options stored in the given diagram has been changed.
		/// <see cref="Elrevia.Together.OpenAPI3.Diagram.IConfigLoader" />
		/// <seealso cref="Elrevia.Together.OpenAPI3.Diagram.IDiagramUpdater" />
		/// </summary>
		/// <param name="diagramControl">the diagram control which should be updated</param>
		/// <param name="updateFlag">flag specifying the update scope</param>
		void updateDiagramControl(DiagramControl diagramControl, int updateFlag)
		{
			bool modifyDropShadow = isUpdateRequired(UPDATE_SHADOW, updateFlag);
			bool modifyBackgroundColor = isUpdateRequired(UPDATE_BACKGROUND, updateFlag);

			// Viewmaps are rewritten only for shadow or background changes. A repaint on its own
			// needs no model update.
			if (modifyDropShadow || modifyBackgroundColor)
			{
				//drop shadow need to update the model
				IDiagram diagram = diagramControl.Diagram;
				IDiagramUpdater updater = Facilities.getDiagramUpdater(diagram);
				updater.Diagram = diagram;
				updater.updateViewmaps(diagram.RootDiagramNode, modifyBackgroundColor, modifyDropShadow);
			}

			// The repaint comes after the viewmap update so the new colours and shadows are drawn.
			if (isUpdateRequired(UPDATE_REPAINT, updateFlag))
			{
				diagramControl.DiagramView.repaintAll();
			}
		}

		/// <summary>
		/// Load the diagram's options from its config level
		/// </summary>
		/// <param name="service"></param>
		private void updateDiagramOptions(IDiagramService service)
		{
			// The option level is looked up by the UIN of the root node's entity, not by the
			// refcoll id.
			IConfigLevel configLevel = ConfigAccess.getInstance().getDiagramLevel(service.RootDiagramNode.ElementEntity.getUniqueName().getUin());

            IConfigLoader configLoader = Facilities.getConfigLoader(service.DiagramMetaclass);
            configLoader.DiagramService = service;
            configLoader.load(configLevel);
		}

		/// <summary>
		/// Returns true if the given flag is set to the update type.
		/// </summary>
		/// <param name="type">type of update</param>
		/// <param name="flag">the update flags</param>
		/// <returns>true if the update is required, false otherwise.</returns>
		private bool isUpdateRequired(int type, int flag)
		{
			// Bit test on the flag set. Flags 5 (1|4) require a repaint and a shadow update but no
			// background update.
			return (type & flag) > 0;
		}

		/// <summary>
		/// Find diagram refcoll by its refColl id
		/// </summary>
		/// <param name="refColId"></param>
		/// <returns></returns>
		private Model.Elements.ReferenceCollection findDiagramRefCol(int refColId)
		{
			Model.Elements.ReferenceCollection refColl = null;

            Model.Elements.Model model = Model.Elements.ModelAccess.getInstance().getModel();
			Element element = model.findElement(refColId);
			// Returns null when the id is unknown or belongs to an element that is not a
			// ReferenceCollection.
			if (element != null && element is Model.Elements.ReferenceCollection)
			{
				refColl = element as Model.Elements.ReferenceCollection;
			}
			return refColl;
		}

		/// <summary>
		/// Get all diagram reference collections under current model
		/// </summary>
		/// <returns>the result refcolls</returns>
		private Model.Elements.ReferenceCollection[] getAllDiagramReferenceCollection()
		{
			Model.Elements.Model model = Model.Elements.ModelAccess.getInstance().getModel();
			return getChildDiagramReferenceCollection(model, true);
		}

		/// <summary>
		/// Get the diagram reference collections under the given container 
		/// </summary>
		/// <param name="container">parent container</param>
		/// <param name="recursive">true, if also recursive to deep package</param>
		/// <returns>the found diagrams</returns>
		private Model.Elements.ReferenceCollection[] getChildDiagramReferenceCollection(Container container, bool recursive)
		{
			ArrayList diagrams = findChildDiagramReferenceCollection(container, recursive);
            return (Model.Elements.ReferenceCollection[])diagrams.ToArray(typeof(Model.Elements.ReferenceCollection));
		}



		/// <summary>
		/// Find the child refcolls of the given container.
		/// </summary>
		/// <param name="parent">parent container</param>
		/// <param name="recursive">true, if also recursive to deep package</param>
		/// <returns>the found diagrams</returns>
		private ArrayList findChildDiagramReferenceCollection(Container parent, bool recursive)
		{
			ArrayList diagramList = new ArrayList();

			ReferenceCollectionEnumeration childRefCollEnum = parent.childReferenceCollections();
			while (childRefCollEnum.hasMoreElements())
			{
                Model.Elements.ReferenceCollection refColl = childRefCollEnum.next();
                // Every child refcoll is added without a metaclass filter.
                diagramList.Add(refColl);
            }

			//recursive all package refcoll
			if (recursive)
			{
				EntityEnumeration childEntityEnum = parent.childEntities();
				while (childEntityEnum.hasMoreElements())
				{
					Entity childEntity = childEntityEnum.next();
					String metaclass = childEntity.getUniqueName().getMetaclass();
					// Recursion descends only into packages and projects. Diagrams under other
					// entity kinds are not found.
					if (Metaclass.IsPackage(metaclass) || "Project".Equals(metaclass))
					{
						ArrayList childList = findChildDiagramReferenceCollection(childEntity as Container, recursive);
						if (childList != null && childList.Count > 0)
						{
							diagramList.AddRange(childList);
						}
					}
				}
			}

			return diagramList;
		}

		/// <summary>
		/// Create diagram service objects for a given array of refColls
		/// </summary>
		/// <param name="refColls">refColls which contain diagram info</param>
		/// <returns>list of created diagram services</returns>
		private IList createDiagrams(ReferenceCollection[] refColls)
		{
			ArrayList diagrams = new ArrayList();

			for (int i = 0; i < refColls.Length; i++)
			{
				ReferenceCollection refColl = refColls[i];
				IDiagram diagram = createDiagram(refColl);
				diagrams.Add(diagram);
			}

			return diagrams;
		}

		/// <summary>
		/// When the current shown modelelement is changed, show the current element in the diagram
		/// </summary>
		/// <param name="element">Element</param> 
		/// <returns>True if shown successfully</returns>
        public bool showElementOnDiagram(Element element)
		{
			int elementId = element.getUniqueName().getID();

			int metatype = element.getElementType();
			String sFile = ((PropertyMap)element).getPropertyValue("$file");
			switch (metatype)
			{
				case Model.Enums.UniqueNameTypeEnum.REFERENCE_COLLECTION:
					{
						openDiagram(elementId);
						break;
					}

				case Model.Enums.UniqueNameTypeEnum.REFERENCE:
					{
						//open diagram
						showReferenceOnDiagram((Reference)element);
						break;
					}

				case Model.Enums.UniqueNameTypeEnum.ENTITY:
					{
						//find package containing diagram directly
						Model.Elements.Entity containerModel = ModelSearchHelper.FindParentByMetaclass(element as Model.Elements.Entity , "Package");
		
						if (containerModel == null)
						{
							containerModel = ModelSearchHelper.FindParentByMetaclass(element as Model.Elements.Entity, "EcoPackage");
						}

						if (containerModel == null)
						{
							containerModel = ModelSearchHelper.FindParentByMetaclass(element as Model.Elements.Entity, "Project");
						}

						if (containerModel != null)
						{
							ReferenceCollectionEnumeration iter = ((Container)containerModel).childReferenceCollections();
							while (iter.hasMoreElements())
							{
								Model.Elements.ReferenceCollection refCool = iter.next();
								if ("Package Diagram".Equals(refCool.getUniqueName().getMetaclass()))
								{
									// Package diagrams are built first so that their references
									// can be found in the next step.
									createDiagram(refCool);
								}
								Reference reference = refCool.FindReferenceForOrigin(element as Model.Elements.Entity);
								if (reference != null)
								{
									showReferenceOnDiagram(reference);
									// Stops at the first diagram that holds a reference for this
									// entity.
									break;
								}
							}
						}
						break;
					}


			}

            // Returns true for every element type, including types that are not handled and
            // searches that found nothing.
            return true;
		}
		/// <summary>
		/// show referece on diagram
		/// </summary>
		/// <param name="refe">Reference, the given reference</param>
		private void showReferenceOnDiagram(Reference refe)
		{
			if (refe == null)
			{
				return;
			}

			int refeId =  refe.getUniqueName().getID();

			ReferenceCollection diagramRef = findUpperReference(refe, UniqueNameTypeEnum.REFERENCE_COLLECTION) as ReferenceCollection;
			if (diagramRef != null)
			{
				int refCollId = diagramRef.getUniqueName().getID();
				// Opens and activates the diagram before any lookup, so getDiagram below returns a
				// registered diagram.
				openDiagram(refCollId);
				IDiagram diagram = getDiagram(refCollId);
				IDiagramElement diagramElement = diagram.findDiagramElement(refeId);
				if (diagramElement != null)
				{
					IDiagramView view = getDiagramView(refCollId);
					view.viewShapeInCenter(diagramElement.Shape);
					diagram.DiagramSelection.setSelection(diagramElement);
				}
				else
				{
					//The reference may not be placed yet, so try again with the parent reference.
					showReferenceOnDiagram(refe.getParentReference());
				}


			}
		}

		/// <summary>
		/// show element on an upper <see cref="Reference"/>
		/// </summary>
		/// <param name="refe">Reference, the given reference</param>
		/// <param name="metatype">metatype, the upper reference's metatype</param>
		private Reference findUpperReference(Reference refe, int metatype)
		{
			// Climbs parent references until one of the requested element type is found. Returns
			// null when no ancestor has that type.
			Reference parent = refe.getParentReference();
			if (parent != null)
			{
				if (parent.getElementType() != metatype)
				{
					parent = findUpperReference(parent, metatype);
				}
			}
			return parent;
		}

		/// <summary>
		/// Check whether an inplace editor can be shown.
		/// An editor for a diagram element can be shown if:
		/// <ul>
		/// <li>the referenced diagram is not read only</li>
		/// <li>the referenced model element is not read only</li>
		/// <li>the target refernence could be ensured checkout state.</li>
		/// </ul>
		/// </summary>
		/// <param name="diagView"></param>
		/// <param name="diagElement"></param>
		/// <returns>true, if editor can be shown</returns>
		private bool canShowInplaceEditor(IDiagramView diagView, IDiagramElement diagElement)
		{
			if (diagView != null)
			{
				// Only the exact text "True" counts as read-only. Other values or a missing
				// property allow editing.
				String value = ((PropertyMap)diagView.DiagramService.DiagramReference).getPropertyValue("ReadOnly");
				if (value != null && bool.TrueString.Equals(value))
				{
					return false;
				}
			}

			if (diagElement != null)
			{
				Entity t = ModelSearchHelper.FindParentByMetaclass(diagElement.ElementEntity , "Package");
				if (t != null)
				{
					// Any value of $libraryImport, including an empty one, blocks editing of
					// elements inside that package.
					String value = ((PropertyMap)t).getPropertyValue("$libraryImport");
					if (value != null)
					{
						return false;
					}
				}

				String value1 = diagElement.getProperty("ReadOnly");
				if (value1 != null && bool.TrueString.Equals(value1))
				{
					return false;
				}

				// The checkout runs last, so it is attempted only after every read-only test has
				// passed.
				if (!IdeCoreAccess.IdeHelper.CheckOutProjectFor(diagElement.ElementEntity))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Shows the inplace editor. An inplace editor is an editor for text. Its
		/// position and size depends on the inplace definitions which are contained
		/// in the diagram element. The editor will be shown on the diagram defined
		/// in the given view.
		/// </summary>
		/// <param name="diagView">The diagram view where the editor should appear</param>
		/// <param name="diagElement">The diagram element containing the inplace text</param>
		/// <param name="shapePoint">The clicked point (to determine the inplace text)</param>
		/// <returns>true, if editor can be shown. false, otherwise.</returns>
		public bool showInplaceEditor(IDiagramView diagView, IDiagramElement diagElement, Point shapePoint)
		{
			bool result = false;
			// Look out whether the diagram is readonly or the model element is readonly.
			if (diagElement == null || !canShowInplaceEditor(diagView, diagElement))
			{
				return false;
			}
			IShapeInplace[] inplaces = diagElement.Shape.ShapeInplaces;
			if (inplaces != null && inplaces.Length > 0)
			{
				IInplaceEditor inplaceEditor = null;
				IShapeInplace inplace = null;

				// search inplace editor
				for (int i = 0; i < inplaces.Length; i++)
				{
					inplace = inplaces[i];
					// Picks the first inplace area under the clicked point that has a registered
					// editor. Areas with no editor are skipped and the search goes on.
					if (inplace.Bounds.Contains(shapePoint.X, shapePoint.Y))
					{
						inplaceEditor = Facilities.getInplaceEditor(inplace.Type);

						if (inplaceEditor != null)
						{
							break;
						}
					}
				}

				// After the break, inplace is the area that matched. If nothing matched,
				// inplaceEditor is null and inplace is not used.
				if (inplaceEditor != null)
				{
					// Binds the chosen area to this element's reference and the diagram's options
					// before the editor is shown.
					inplace.Reference = diagElement.ElementReference;
					inplace.Options = diagView.DiagramService.Options;
					diagView.showInplaceEditor(inplaceEditor, inplace);
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Like overloaded version, but gets the parameters from different source.
		/// </summary>
		/// <param name="refCollId">diagram refcoll id</param>
		/// <param name="refId">element reference uin</param>
		/// <returns>true in success</returns>
		public bool showInplaceEditor(int refCollId, int refId)
		{
			bool result = false;
			IDiagram diagram = getDiagram(refCollId);
			if (diagram == null)
			{
				return false;
			}
			IDiagramElement diagElement = ((IDiagramService)diagram).findDiagramElement(refId);
			IDiagramView diagView = getDiagramView(refCollId);

			// Look out whether we have to abort.
			if (!canShowInplaceEditor(diagView, diagElement))
			{
				return false;
			}

			// canShowInplaceEditor lets a null element or view through, so both are checked again
			// here.
			if (diagElement != null && diagView != null)
			{
				// This overload has no click point, so it always uses the shape's base inplace
				// area.
				IShapeInplace shapeInplace = diagElement.Shape.BaseShapeInplace;
				if (shapeInplace != null)
				{
					IInplaceEditor inplaceEditor = Facilities.getInplaceEditor(shapeInplace.Type);
					if (inplaceEditor != null)
					{
						shapeInplace.Reference = diagElement.ElementReference;
						shapeInplace.Options = diagView.DiagramService.Options;
						diagView.showInplaceEditor(inplaceEditor, shapeInplace);
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// diagram selection handler, the handler is created at the first time it is used
		/// </summary>
		SelectionEventHandler diagramSelectionHandler
		{
			get
			{
				if(selectionhandler == null)
					selectionhandler = new SelectionEventHandler(diagramSelected);
				return selectionhandler;
			}
		}

		/// <summary>
		/// Reacts when a new diagram object is selected. This method updates the 
		/// selection context for the active selection and also sends a 
		/// notification about the selected element.
		/// </summary>
		/// <param name="refColId">the refcoll id of the diagram</param>
		/// <param name="iter">the enumerator which contains the new selection</param>
		private void diagramSelected(int refColId, IEnumerator iter)
		{
			DiagramControl diagramControl = m_DiagramMap[refColId] as DiagramControl;
			if (diagramControl != null)
			{
				// The selection context is updated before the notification goes out, so listeners
				// read the new selection.
				diagramControl.updateSelectionContext(iter);

				IDiagram diagram = diagramControl.Diagram;
				int msgArg = refColId;
				// With exactly one element selected, that element's reference id is announced.
				// Otherwise the diagram's own refcoll id is announced.
				if (diagram.DiagramSelection.SelectedCount == 1)
				{
					msgArg = diagram.DiagramSelection.getSelectedElement(0).ReferenceId;
				}
				notifyModelElementSelected(System.Convert.ToString(msgArg));
			}
		}

		//send message
		/// <summary>
		/// send message to Together to notify the given element is selected
		/// </summary>
		/// <param name="selectionIds">id of selected element</param>
		private void notifyModelElementSelected(String selectionIds)
		{
			NotificationControllerAccess.GetInstance().SendNotification(TgEvent.CreateEvent(TG_DIAGRAM_CORE, TG_DIAGRAM_ELEMENT_SELECTED, selectionIds, this.GetEventListenerID()));
			// Announces the selection both to diagram core listeners and to the IDE, which marks
			// the current element.
			NotificationControllerAccess.GetInstance().SendNotification(TgEvent.CreateEvent(TG_IDE, TG_MARK_CURRENT_ELEMENT, selectionIds, this.GetEventListenerID()));
		}

        	/// <summary>
		/// send message to Together to notify the given elements is selected
		/// </summary>
		/// <param name="selectionIds">ids of selected elements</param>
		private void notifyModelElementsSelected(String selectionIds)
		{
			NotificationControllerAccess.GetInstance().SendNotification(TgEvent.CreateEvent(TG_DIAGRAM_CORE, TG_DIAGRAM_ELEMENTS_SELECTED, selectionIds, this.GetEventListenerID()));
		}

		/// <summary>
		/// send message to Together to notify the name of the given refcoll id is changed
		/// </summary>
		/// <param name="refColId">id of refcoll</param>
		private void updateDiagramControlText(String refColId)
		{
			// The IDE is told the refcoll was renamed so it can refresh the diagram's title text.
			NotificationControllerAccess.GetInstance().SendNotification(TgEvent.CreateEvent(TG_IDE, TG_ELEMENT_RENAMED, refColId, this.GetEventListenerID()));
		}

		/// <summary>
		/// diagram content handler, the handler is created at the first time it is used
		/// </summary>
		DiagramEventHandler diagramContentHandler
		{
			get
			{
				if(diagramEventHandler == null)
					diagramEventHandler = new DiagramEventHandler(diagramChanged);
				return diagramEventHandler;
			}
		}

		/// <summary>
		/// Reacts when a diagram's content is changed. This method updates model according to diagram content.
		/// </summary>
		/// <remarks>
		/// The changed diagram elements are extracted from the event and their
		/// design properties are saved back to the model.
		/// </remarks>
		/// <seealso cref="Elrevia.Together.OpenAPI3.Diagram.Element.IDiagramElement">Diagram Element</seealso> 
		/// <param name="diagEvent"></param>
		private void diagramChanged(IDiagramEvent diagEvent)
		{
			//Parse the notification
			System.Collections.Hashtable diagramElementTable = new System.Collections.Hashtable();
			// Collects only the elements with changed events. The hashtable holds each element
			// once, even if it changed several times in the group.
			DEUtil.ExtractDiagramElements((IDiagramEventGroup)diagEvent, DIAGRAM_EVENT_CHANGED, diagramElementTable);
			if (diagramElementTable.Count > 0)
			{
				IEnumerator iterator = diagramElementTable.Values.GetEnumerator();
				saveDesignProperties(iterator);
			}
		}

		/// <summary>
		/// save design properties in the given diagram iterator back to model
		/// </summary>
		/// <param name="diagramIterator">enumerator contains all diagram elements which may changed</param>
		private void saveDesignProperties(System.Collections.IEnumerator diagramIterator)
		{
            // The design properties are written to the model in one batch, not one transaction per
            // element.
            ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess(new BatchSaveDesignPropertiesProcessor(diagramIterator));
        }

		/// <summary>
		/// Notify the ide, the diagram has changed by it's content handler.
		/// </summary>
		/// <param name="iDiagramEvent">the diagram event describing the change</param>
		private void notifyDiagramContentChanged(IDiagramEvent iDiagramEvent)
		{
			// The event object itself is sent as the parameter, not an id string.
			NotificationControllerAccess.GetInstance().SendNotification(TgEvent.CreateEvent(TG_IDE, TG_DIAGRAM_CONTENT_CHANGED, iDiagramEvent, this.GetEventListenerID()));
		}

        /// <summary> 
        /// To support extensibility via .dlls, ModuleManager will asynchronously activate such DLLs upon startup. 
        /// Simoultaniesly with this (also asynchronously), DiagramCore is launched, so on the other side (from Facilities) 
        /// we can pick up and register the extensions (viewmaps, node/link/diagram updaters, toolfactories, 
        /// layoutfactories, configloaders, inplace editors) only after ModuleManager's extensions are fully loaded. 
        /// </summary> 
        private void registerExternalFacility()
        {
            // This runs on every module registered or unregistered event and registers the
            // facilities of all providers loaded at that moment, so facilities already seen are
            // registered again.
            IEnumerator providerEnum = ModuleManagerAccess.Manager.GetLoadedProviders("Module.ExtType.Diagram");
            if (providerEnum == null)
                return;
            while (providerEnum.MoveNext())
            {
                IDiagramExtensionProvider diProvider = providerEnum.Current as IDiagramExtensionProvider;
                // Providers that do not implement IDiagramExtensionProvider are skipped without
                // notice.
                if (diProvider != null)
            {
                    IDictionary facDict = diProvider.Viewmaps;
					// Each facility dictionary a provider returns may be null, in which case that
					// category is skipped.
					if (facDict != null)
					{
						System.Collections.IDictionaryEnumerator facEnum = facDict.GetEnumerator();
						while (facEnum.MoveNext())
						{
						DiagramFacilityDescription d = facEnum.Key as DiagramFacilityDescription;
						m_Registry.registerViewmap(d, facEnum.Value as IViewmap);
						}
					}

                    facDict = diProvider.NodeUpdaters;
					if (facDict != null)
					{
						System.Collections.IDictionaryEnumerator facEnum = facDict.GetEnumerator();
						while (facEnum.MoveNext())
						{
						DiagramFacilityDescription d = facEnum.Key as DiagramFacilityDescription;
						m_Registry.registerNodeUpdater(d, facEnum.Value as IUpdaterFactory);
						}
					}

                    facDict = diProvider.LinkUpdaters;
					if (facDict != null)
					{
						System.Collections.IDictionaryEnumerator facEnum = facDict.GetEnumerator();
						while (facEnum.MoveNext())
						{
						DiagramFacilityDescription d = facEnum.Key as DiagramFacilityDescription;
						m_Registry.registerLinkUpdater(d, facEnum.Value as IUpdaterFactory);
						}
					}

                    facDict = diProvider.DiagramUpdaters;
					if (facDict != null)
					{
						System.Collections.IDictionaryEnumerator facEnum = facDict.GetEnumerator();
						while (facEnum.MoveNext())
						{
						DiagramFacilityDescription d = facEnum.Key as DiagramFacilityDescription;
						m_Registry.registerDiagramUpdater(d, facEnum.Value as IUpdaterFactory);
						}
					}

                    facDict = diProvider.ToolFactory;
					if (facDict != null)
					{
						System.Collections.IDictionaryEnumerator facEnum = facDict.GetEnumerator();
						while (facEnum.MoveNext())
						{
						DiagramFacilityDescription d = facEnum.Key as DiagramFacilityDescription;
						m_Registry.registerToolFactory(d, facEnum.Value as IToolFactory);
						}
					}

                    facDict = diProvider.LayoutFactory;
					if (facDict != null)
					{
						System.Collections.IDictionaryEnumerator facEnum = facDict.GetEnumerator();
						while (facEnum.MoveNext())
						{
						DiagramFacilityDescription d = facEnum.Key as DiagramFacilityDescription;
						m_Registry.registerLayoutFactory(d, facEnum.Value as IDiagramLayoutFactory);
						}
					}

                    facDict = diProvider.ConfigLoader;
					if (facDict != null)
					{
						System.Collections.IDictionaryEnumerator facEnum = facDict.GetEnumerator();
						while (facEnum.MoveNext())
						{
						DiagramFacilityDescription d = facEnum.Key as DiagramFacilityDescription;
						m_Registry.registerConfigLoader(d, facEnum.Value as IConfigLoader);
						}
					}

                    facDict = diProvider.InplaceEditors;
					if (facDict != null)
					{
						System.Collections.IDictionaryEnumerator facEnum = facDict.GetEnumerator();
						while (facEnum.MoveNext())
						{
						// Inplace editors are keyed by their type string. All other facilities are
						// keyed by a DiagramFacilityDescription.
						String d = facEnum.Key as String;
						m_Registry.registerInplaceEditor(d, facEnum.Value as IInplaceEditor);
					}
                }
			}
            }

        }
    }
}
