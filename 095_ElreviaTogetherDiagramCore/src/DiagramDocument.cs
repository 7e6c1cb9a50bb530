/*
 * Wraps one diagram, identified by a reference collection, as an editable document. The
 * constructor attaches the diagram first: it builds the model, registers a selection context,
 * wires content and selection events, and loads references through delayedOpen with a progress
 * indicator. Only after that does it fetch a per-diagram undo manager. The view is created later,
 * on the first Open. Edit commands go to the in-place editor when one is shown, otherwise to
 * registered actions looked up by id or to the undo manager. Selection changes refresh the cached
 * selection context before SelectionChanged subscribers are raised.
 */
using System.IO;
using System.Collections;

using System.Windows.Forms;

using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Undo;
using Elrevia.Together.InternalAPI.Util.Undo;
using Elrevia.Together.InternalAPI.Diagram;
using Elrevia.Together.DiagramBasics.Util;
using Elrevia.Together.OpenAPI3.Undo;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.OpenAPI3.Selection;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.IDECore.Progress;

namespace Elrevia.Together.DiagramCore
{
	internal delegate void InternalDiagramDocumentEventHandler(DiagramDocument diagramDocument);

	/// <summary>
	/// Couples the diagram model, its view, its selection context and its undo manager; GetControl,
	/// OnTranslateAccelerator and SelectAll use the view, which stays null until Open creates it.
	/// </summary>
	internal class DiagramDocument : IDiagramDocument
	{
		#region Data Members
		private Diagram diagram;
		/// <summary>
		/// Source of the file name, display name, id and config uin, and the starting point for the
		/// project lookup in getRelativePath.
		/// </summary>
		private ReferenceCollection diagram_ref;
		private IUndoManager undoManager;
		private DiagramSelectionContext diagramSelectionContext;
		private DiagramView diagramView;
		/// <summary>
		/// Set by Open and cleared by Close, so Opened is raised only when the document goes from
		/// closed to open.
		/// </summary>
		private bool isOpen = false;


		private event InternalDiagramDocumentEventHandler ClosedEvent;
		private event InternalDiagramDocumentEventHandler OpenedEvent;
		private event DiagramDocumentEventHandler SelectionChangedEvent;
		#endregion Data Members

		/// <summary>
		/// attachDiagram must run first, because the undo context is built from the same reference
		/// collection. Here Diagram is still null, so attachDiagram skips its detach step.
		/// </summary>
		internal DiagramDocument(ReferenceCollection refColl)
		{
			this.attachDiagram(refColl);
			IUndoService undoService = Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(IUndoService)) as IUndoService;
			IUndoContext undoContext = UndoContext.CreateContextForDiagram(refColl);
			this.undoManager = undoService.GetUndoManager(undoContext);
		}

		#region Events
		/// <summary>
		/// The add and remove accessors lock on the instance while they change the handler list;
		/// the raising code reads the field directly.
		/// </summary>
		public event InternalDiagramDocumentEventHandler Closed
		{
			add
			{
				lock (this)
				{
					this.ClosedEvent += value;
				}
			}

			remove
			{
				lock (this)
				{
					this.ClosedEvent -= value;
				}
			}
		}

		public event InternalDiagramDocumentEventHandler Opened
		{
			add
			{
				lock (this)
				{
					this.OpenedEvent += value;
				}
			}

			remove
			{
				lock (this)
				{
					this.OpenedEvent -= value;
				}
			}
		}

		public event DiagramDocumentEventHandler SelectionChanged
		{
			add
			{
				lock (this)
				{
					this.SelectionChangedEvent += value;
				}
			}

			remove
			{
				lock (this)
				{
					this.SelectionChangedEvent -= value;
				}
			}
		}
		#endregion Events

		#region IDiagramDocument Members
		public string FileName
		{
			get
			{
				return diagram_ref.getPropertyValue("$file");
			}
		}
		public string Name
		{
			get
			{
				return diagram_ref.getPropertyValue("$name");
			}
		}
		#endregion IDiagramDocument Members

		#region GUI
		/// <summary>
		/// Strips the project folder from the file path for the progress caption. For example,
		/// project path "C:\p" and file "C:\p\d.dgm" give "d.dgm"; the +1 drops the separator.
		/// Falls back to the project group path when no Project ancestor or IDE project is found,
		/// and returns the full path when the file lies outside that folder.
		/// </summary>
		private string getRelativePath()
		{
			string file = this.FileName;
			string result = file;
			string projpath = null;

			Entity proj = ModelSearchHelper.FindParentByMetaclass(diagram_ref, "Project");
			if (proj != null)
			{
				Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProject ideproj = IdeCoreAccess.ProjectManager.SupportedGroup.GetProject(proj.getPropertyValue("$name"));
				if (ideproj != null)
				{
					projpath = ideproj.Path;
				}
			}
			if (projpath == null)
			{
				projpath = IdeCoreAccess.ProjectManager.ProjectGroupPath;
			}
			if (projpath != null && file.StartsWith(projpath))
			{
				result = file.Substring(projpath.Length + 1);
			}
			return result;
		}

		/// <summary>
		/// The view and its wiring (focus handlers, context menu, default "Handle_Event" tool,
		/// offset, fill docking) are built only on the first call; later calls reuse the view. The
		/// closing selection update always runs, which refreshes the selection context even when
		/// the document was already open.
		/// </summary>
		public void Open()
		{
			if (this.diagramView == null)
			{
				this.diagramView = this.createDiagramView();
				this.updateDiagramContent();

				this.diagramView.GotFocus += new System.EventHandler(this.OnDiagramGetFocus);
				this.diagramView.LostFocus += new System.EventHandler(this.OnDiagramLoseFocus);

				DiagramContextMenu popup = new DiagramContextMenu(this.diagramView);
				this.diagramView.Control.ContextMenu = popup.Menu;
				popup.Menu.Popup += new System.EventHandler(diagramView.OnContextMenuPopup);

				this.diagramView.Tool = this.diagramView.getTool(
					 "Handle_Event",
					 null,
					 this.diagramView.DiagramMetaclass,
					 this.diagramView.DiagramViewtype);
				this.diagramView.DiagramOffset = this.diagramView.MinimumOffset;
				this.diagramView.Dock = DockStyle.Fill;
			}
			if (!this.IsOpen())
			{
				this.isOpen = true;
				if (OpenedEvent != null)
				{
					OpenedEvent(this);
				}
			}
			// Passing null ids makes subscribers refresh from the context, which holds the
			// diagram's own id when nothing is selected.
			this.diagramSelectionChanged(this.getId(), null);
		}

		internal bool IsOpen()
		{
			return this.isOpen;
		}

		/// <summary>
		/// Detaches content handlers and unregisters the selection context before raising Closed.
		/// The view is kept, so a later Open does not rebuild it.
		/// </summary>
		public void Close()
		{
			this.clearDiagramContent();

			this.isOpen = false;
			if (ClosedEvent != null)
			{
				ClosedEvent(this);
			}

			// Only a dirty diagram is reverted to its stored state, and package diagrams are never
			// reverted. The undo manager is disposed only on this dirty path.
			if (this.IsDirty())
			{
				if(diagram_ref.getUniqueName().getMetaclass() != "Package Diagram")
				{
					Elrevia.Together.DesignModel.DSModel.DSDiagramStorageAccess.getInstance().RevertDiagram(this.diagram);
				}
				undoManager.Dispose();
			}
		}
		#endregion GUI

		#region IDiagramDocument Members
		public void Save()
		{
			Elrevia.Together.DesignModel.DSModel.DSDiagramStorageAccess.getInstance().SaveDiagramFile(this.diagram);
		}
		#endregion IDiagramDocument Members

		#region IDiagramDocument Members
        /// <summary>
        /// True only when the "$print" action is both applicable and can apply in a new GUI action
        /// context.
        /// </summary>
        public bool CanPrint()
		{
			return this.doApply("$print");
		}

		public void Print()
		{
			this.doExecute("$print");
		}
		#endregion IDiagramDocument Members

		#region IDiagramDocument Members
		public bool OnTranslateAccelerator(Keys Key)
		{
			return this.diagramView.translateAccelerator(Key);
		}
		#endregion IDiagramDocument Members


		#region Operations
		#region IDiagramDocument Members
		/// <summary>
		/// Cut, copy, paste and delete all route the same way: while an in-place editor is open,
		/// its edit menu action answers; otherwise the diagram action with the matching id is used.
		/// </summary>
		public bool CanCut()
		{
			if (inplaceEditorIsShown())
			{
				return getEditMenuAction().CanCut;
			}
			return this.doApply("$cut");
		}

		public void Cut()
		{
			if (inplaceEditorIsShown())
			{
				getEditMenuAction().Cut();
				return;
			}
			this.doExecute("$cut");
		}
		#endregion IDiagramDocument Members

		#region IDiagramDocument Members
		public bool CanCopy()
		{
			if (inplaceEditorIsShown())
			{
				return getEditMenuAction().CanCopy;
			}
			return this.doApply("$copy");
		}

		public void Copy()
		{
			if (inplaceEditorIsShown())
			{
				getEditMenuAction().Copy();
				return;
			}
			this.doExecute("$copy");
		}
		#endregion IDiagramDocument Members

		#region IDiagramDocument Members
		public bool CanPaste()
		{
			if (inplaceEditorIsShown())
			{
				return getEditMenuAction().CanPaste;
			}
			return this.doApply("$paste");
		}

		public void Paste()
		{
			if (inplaceEditorIsShown())
			{
				getEditMenuAction().Paste();
				return;
			}
			this.doExecute("$paste");
		}
		#endregion IDiagramDocument Members

		#region IDiagramDocument Members
		public bool CanDelete()
		{
			if (inplaceEditorIsShown())
			{
				return getEditMenuAction().CanDelete;
			}
			return this.doApply("$delete");
		}

		public void Delete()
		{
			if (inplaceEditorIsShown())
			{
				getEditMenuAction().Delete();
				return;
			}
			this.doExecute("$delete");
		}
		#endregion IDiagramDocument Members

		#region IDiagramDocument Members
		/// <summary>
		/// Without an in-place editor this selects nodes directly on the view's selection rather
		/// than going through a registered action.
		/// </summary>
		public void SelectAll()
		{
			if (inplaceEditorIsShown())
			{
				getEditMenuAction().SelectAll();
				return;
			}

			this.diagramView.DiagramSelection.selectAllNodes();
		}
		#endregion IDiagramDocument Members
		#endregion Operations

		#region IDiagramDocument Members
		/// <summary>
		/// Tests the read-only bit of the file's attributes; File.GetAttributes throws if the file
		/// does not exist.
		/// </summary>
		public bool IsReadOnly()
		{
			return ( FileAttributes.ReadOnly == ( System.IO.File.GetAttributes( FileName ) & FileAttributes.ReadOnly ) );
		}

		public bool IsDirty()
		{
			bool result = Elrevia.Together.DesignModel.DSModel.DSDiagramStorageAccess.getInstance().IsDirty(this.diagram);
			return result;
		}
		#endregion IDiagramDocument Members

		#region IDiagramDocument Members
		public System.Windows.Forms.Control GetControl()
		{
			return this.diagramView.Control;
		}

		public IUndoManager UndoManager
		{
			get
			{
				return this.undoManager;
			}
		}
		#endregion IDiagramDocument Members

		#region internal
		/// <summary>
		/// Re-attaching detaches the previous diagram's handlers and selection context first, then
		/// builds a new Diagram for the given references and runs a full load with progress.
		/// </summary>
		internal void attachDiagram(ReferenceCollection diagram_ref)
		{
			if (this.Diagram != null)
			{
				clearDiagramContent();
			}
			this.diagram_ref = diagram_ref;
			this.diagram = createDiagram(diagram_ref);

			createContent();
			this.delayedOpen(false);
		}

		internal Diagram Diagram
		{
			get
			{
				return this.diagram;
			}
		}

		internal DiagramView DiagramView
		{
			get
			{
				return this.diagramView;
			}
		}

		private Diagram createDiagram(ReferenceCollection diagram_ref)
		{
			return new Diagram(diagram_ref);
		}

		private DiagramView createDiagramView()
		{
			return new ComplexDiagramView();
		}

		/// <summary>
		/// The selection context is registered before the event handlers are attached. ConfigEvents
		/// receives the option handlers collected while the stored option values are applied.
		/// </summary>
		private void createContent()
		{
			this.diagramSelectionContext = new DiagramSelectionContext(this.Diagram);

			SelectionManagerAccess.Manager.registerContext(this.diagramSelectionContext);

			this.Diagram.ContentChanged += new DiagramEventHandler(this.doDiagramEventChanged);
			this.Diagram.SelectionChanged += new SelectionEventHandler(this.diagramSelectionChanged);
			this.Diagram.ConfigEvents = getInitConfigEvents();
			this.Diagram.Layout = this.Diagram.getDiagramLayout(this.Diagram);
			if (this.Diagram != null)
			{
				this.updateDiagramContent();
			}
		}

		/// <summary>
		/// Removing with new delegate instances works because delegate removal matches on target
		/// and method.
		/// </summary>
		private void clearDiagramContent()
		{
			SelectionManagerAccess.Manager.unregisterContext(this.diagramSelectionContext);

			this.Diagram.ContentChanged -= new DiagramEventHandler(this.doDiagramEventChanged);
			this.Diagram.SelectionChanged -= new SelectionEventHandler(this.diagramSelectionChanged);

			// dettach from diagram notification
			if (this.Diagram != null)
			{
				this.Diagram.ShapeContainer.ContentChanged -= this.Diagram.DiagramContentChanged;
			}
		}

		/// <summary>
		/// Open calls this again after the constructor has already run it, so the handler is
		/// removed before it is added and stays attached to the container only once.
		/// </summary>
		private void updateDiagramContent()
		{
			this.Diagram.DiagramService = this.Diagram;
			this.Diagram.ShapeContainer.ContentChanged -= this.Diagram.DiagramContentChanged;
			this.Diagram.ShapeContainer.ContentChanged += this.Diagram.DiagramContentChanged;
		}

		private bool inplaceEditorIsShown()
		{
			return InplaceEditorManager.Instance.IsInplaceEditorShown(this.diagramView);
		}

		private IEditMenuAction getEditMenuAction()
		{
			return InplaceEditorManager.Instance.GetInplaceEditor(this.Diagram).EditMenuAction;
		}

		/// <summary>
		/// The diagram's own unique-name id, which Open passes as the selection-change type.
		/// </summary>
		internal int getId()
		{
			return diagram_ref.getUniqueName().getID();
		}

		internal DiagramSelectionContext DiagramSelectionContext
		{
			get
			{
				return this.diagramSelectionContext;
			}
		}
		#endregion internal

		#region private
		private IDiagramManager getDiagramManager()
		{
			return DiagramManagerAccess.Manager;
		}

		private IDiagramFacilities getDiagramFacilities()
		{
			return this.getDiagramManager().Facilities;
		}

		/// <summary>
		/// Runs config inside a diagram batch; the batch receives info, which config reads back as
		/// its first argument.
		/// </summary>
		internal void staticConfig(ConfigEventInfo info)
		{
			this.Diagram.execute(new DiagramBatch(config), info);
		}

		/// <summary>
		/// Applies every option in the change event through its setter, then runs each collected
		/// handler once against the diagram, then repaints.
		/// </summary>
		private void config(params object[] arguments)
		{
			ConfigEventInfo info = arguments[0] as ConfigEventInfo;
			Hashset handlers = new Hashset();
			System.Collections.IEnumerator iter = info.Options;
			while (iter.MoveNext())
			{
				IConfigOption option = (IConfigOption)iter.Current;
				this.configOption(option, handlers);
			}
			this.handleOptions(handlers);
			this.doRepaint();
		}

		/// <summary>
		/// Reads every option stored at this diagram's config level and applies it. The handlers
		/// are only collected here and returned, not run.
		/// </summary>
		private Hashset getInitConfigEvents()
		{
			IConfigLevel level = ConfigAccess.getInstance().getDiagramLevel(this.diagram_ref.getUniqueName().getUin());
			Hashset handlers = new Hashset();
			System.Collections.Specialized.StringEnumerator iter = level.getOptionNames();
			while (iter.MoveNext())
			{
				IConfigOption option = level.getOption(iter.Current);
				this.configOption(option, handlers);
			}
			return handlers;
		}

		/// <summary>
		/// Options without a setter for this diagram are ignored; otherwise the value is set and
		/// the option's handler is queued for handleOptions.
		/// </summary>
		private void configOption(IConfigOption option, Hashset handlers)
		{
			IDiagramOptionSetter setter = this.Diagram.getOptionSetter(option.Name);
			if (setter != null)
			{
				setter.setOption(this.Diagram, option);
				IDiagramOptionHandler handler = this.Diagram.getOptionHandler(option.Name);
				handlers.Add(handler);
			}
		}

		/// <summary>
		/// Returns false when the action id is not registered or no context can be created;
		/// otherwise both IsApplicable and CanApply must hold.
		/// </summary>
		private bool doApply(string actionID)
		{
			bool result = false;
			IAction action = getAction(actionID);
			IActionContext actionContext = this.getActionContext();
			if (action != null && actionContext != null)
			{
				result = action.IsApplicable(actionContext) && action.CanApply(actionContext);
			}
			return result;
		}

		/// <summary>
		/// Does nothing when the action or context is missing; otherwise the action runs through
		/// ActionsUtil as an undoable action.
		/// </summary>
		private void doExecute(string actionID)
		{
			IAction action = getAction(actionID);
			IActionContext actionContext = this.getActionContext();
			if (action != null && actionContext != null)
			{
				ActionsUtil.ExecuteUndoableAction(action, actionContext);
			}
		}

		private IActionContext getActionContext()
		{
			// A fresh GUI-area context is created on every call, so it reflects the selection at
			// that moment.
			IActionContext actionContext = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.GUI);
			return actionContext;
		}

		private IAction getAction(string actionID)
		{
			IAction action = ActionsAccess.ActionRegistry.GetAction(actionID);
			return action;
		}


		/// <summary>
		/// Content changes are handled inside a model batch process, so the saving in
		/// processDiagramEvent runs under the model's transaction helper.
		/// </summary>
		private void doDiagramEventChanged(IDiagramEvent events)
		{
			ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess(new ModelBatch(processDiagramEvent), events);
		}

		private object processDiagramEvent(params object[] arguments)
		{
			this.processDiagramEvent(arguments[0] as IDiagramEvent);
			return null;
		}

		/// <summary>
		/// Collects the elements named by the event group into a table and saves their design
		/// properties, skipping the save when none are found.
		/// </summary>
		private void processDiagramEvent(IDiagramEvent events)
		{
			Hashtable propElements = new Hashtable();
			DEUtil.ExtractDiagramElements(events as IDiagramEventGroup, 3, propElements);
			if (propElements.Count > 0)
			{
				DesignPropUtil.Save(propElements.Values);
			}
		}

		/// <summary>
		/// Focus on the view activates this document's selection context, and losing focus
		/// deactivates it.
		/// </summary>
		private void OnDiagramGetFocus(object sender, System.EventArgs e)
		{
			this.Activate();
		}

		private void OnDiagramLoseFocus(object sender, System.EventArgs e)
		{
			this.Deactivate();
		}

		internal void Activate()
		{
			this.diagramSelectionContext.FireContextActivated();
		}

		internal void Deactivate()
		{
			this.diagramSelectionContext.FireContextDeactivated();
		}

		/// <summary>
		/// The type argument is not used. Update must run before FireSelectionChanged so listeners
		/// that read SelectedElementIds see the new selection.
		/// </summary>
		internal void diagramSelectionChanged(int type, IIdCollection ids)
		{
			this.diagramSelectionContext.Update();
			this.diagramSelectionContext.FireSelectionChanged(ids);

			if (this.SelectionChangedEvent != null)
			{
				this.SelectionChangedEvent(this as IDiagramDocument);
			}
		}

		/// <summary>
		/// Sends a diagram Update notification whose info carries the diagram's string form.
		/// </summary>
		private void notifyRepaint()
		{
			NotificationDispatcher.Instance.SendNotification(
				new Elrevia.Together.OpenAPI3.Notify.NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Diagram, DIAGRAM_EVENTS.Update, new DiagramEventInfo(this.Diagram.ToString())));
		}

		/// <summary>
		/// Nested batches: a model batch process wraps a diagram batch, which refreshes the view
		/// map from the root node.
		/// </summary>
		internal void updateDiagram()
		{
			ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess(new ModelBatch(doUpdateDiagram), null);
		}

		private object doUpdateDiagram(params object[] arguments)
		{
			this.Diagram.execute(new DiagramBatch(doRepaintDiagram), null);
			return null;
		}

		private void doRepaintDiagram(params object[] arguments)
		{
			// Any exception from the updater is swallowed, so a failed refresh leaves the view map
			// as it was.
			try
			{
				IDiagramUpdater updater = this.Diagram.getDiagramUpdater(this.Diagram);
				updater.updateViewmap(this.Diagram.RootDiagramNode);
			}
			catch (System.Exception)
			{
			}
		}
		#endregion private

		#region internal
		/// <summary>
		/// A full open drives a progress bar scaled to 1000: 100 after start, up to 700 while
		/// references initialize, 800 after the total update and 970 after the finish event. In
		/// delta mode no indicator is created. Exceptions from either batch are swallowed, and the
		/// indicator is stopped and disposed only if it was created.
		/// </summary>
		internal void delayedOpen(bool inDelta)
		{
			IIdeProgress ip = null;

			try
			{
				if (!inDelta)
				{
					ip = PIHelper.getInstance().InitializeProgressIndicator(1000, ResourcesAccess.ResManager.CallerResourceProvider().GetString("Open Diagram") +"  \""+ getRelativePath() +"\"  {3}%",  true);
                    ip.SetProgress(100);
				}
				// Reference loading and the diagram update run as two separate batch processes, in
				// this order, each receiving inDelta.
				ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess(new ModelBatch(doDelayedOpen), inDelta);
				ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess(new ModelBatch(done), inDelta);
			}
			catch (System.Exception)
			{
			}
			finally
			{
				if (ip != null)
				{
					ip.Stop();
					PIHelper.getInstance().DisposeProgressIndicator();
				}
			}
		}

		/// <summary>
		/// Spreads 600 progress units evenly over the references while initializing each one. With
		/// 4 references the step is 150, so progress moves 250, 400, 550, 700; with none it jumps
		/// straight to 700.
		/// </summary>
		private object doDelayedOpen(params object[] arguments)
		{
			bool inDelta = (bool)arguments[0];
			try
			{
				if (!inDelta)
				{
					IIdeProgress ip = PIHelper.getInstance().ProgressIndicator;
					ReferenceEnumeration refs = this.diagram_ref.references();
					int progress = 100;
					if (refs.getCount() > 0)
					{
						double dif = 600.0 / refs.getCount();//init ref size
						double val = progress;
						while (refs.hasMoreElements())
						{
							Reference ref_ = refs.next();
							ref_.initializeReferences();
							val += dif;
							progress = System.Convert.ToInt32(val);
							if (ip != null)
                            {
                                ip.SetProgress(progress);
                            }
						}
					}
					else
					{
						progress += 600;
                        ip.SetProgress(progress);
					}
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				// Runs in every case, including delta mode and after a swallowed exception, so the
				// collection is always initialized before done runs.
				this.diagram_ref.initializeReferences(false);
			}
			return null;
		}

		/// <summary>
		/// Chooses the diagram batch option from inDelta (3 for delta, 2 for full) and forwards the
		/// same arguments to doneDone.
		/// </summary>
		private object done(params object[] arguments)
		{
			try
			{
				bool inDelta = (bool)arguments[0];
				int option = inDelta ? 3 : 2;
				this.Diagram.execute(option, new DiagramBatch(doneDone), arguments);
			}
			catch (System.Exception)
			{
			}
			return null;
		}

		private void doneDone(params object[] arguments)
		{
			this.doneUpdate((bool)arguments[0]);
		}

		/// <summary>
		/// Delta mode applies only the changes and reports no progress. A full load rebuilds the
		/// diagram and reports 800. The finish event fires in both modes, and 970 is reported only
		/// in full mode, because ip stays null in delta mode.
		/// </summary>
		private void doneUpdate(bool inDelta)
		{
			IIdeProgress ip = null;
			try
			{
				IDiagramUpdater updater = this.Diagram.getDiagramUpdater(this.Diagram);
				if (inDelta)
				{
					updater.updateByDelta(this.Diagram);
				}
				else
				{
					ip = PIHelper.getInstance().ProgressIndicator;
					updater.updateTotal(this.Diagram);
					ip.SetProgress(800);
				}

				this.Diagram.fireUpdateFinishedEvent();

				if (ip != null)
				{
					ip.SetProgress(970);
				}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Empties the model, installs a fresh layout and repaints, then reloads everything with a
		/// progress indicator.
		/// </summary>
		internal void clearDiagram()
		{
			this.Diagram.clearDiagramModel();
			this.Diagram.Layout = this.Diagram.getDiagramLayout(this.Diagram);
			this.Diagram.repaintAll();
			this.delayedOpen(false);
		}

		/// <summary>
		/// Each collected handler is cast with as and called once with the diagram.
		/// </summary>
		private void handleOptions(Hashset handlers)
		{
			System.Collections.IEnumerator iter = handlers.GetEnumerator();
			while (iter.MoveNext())
			{
				IDiagramOptionHandler handler = iter.Current as IDiagramOptionHandler;
				handler.handleOption(this.Diagram);
			}
		}

		private void doRepaint()
		{
			if (this.Diagram != null)
			{
				this.Diagram.repaintAll();
			}
		}

		#region undo/redo
		/// <summary>
		/// Undo and redo follow the edit-command routing: the in-place editor's edit menu action
		/// while it is shown, otherwise this diagram's undo manager.
		/// </summary>
		public bool CanUndo()
		{
			if (inplaceEditorIsShown())
			{
				return getEditMenuAction().CanUndo;
			}
			return this.UndoManager.CanUndo();
		}

		public void Undo()
		{
			if (inplaceEditorIsShown())
			{
				getEditMenuAction().Undo();
				return;
			}
			this.UndoManager.Undo();
		}

		public bool CanRedo()
		{
			if (inplaceEditorIsShown())
			{
				return getEditMenuAction().CanRedo;
			}
			return this.UndoManager.CanRedo();
		}

		public void Redo()
		{
			if (inplaceEditorIsShown())
			{
				getEditMenuAction().Redo();
				return;
			}
			this.UndoManager.Redo();
		}
		#endregion undo/redo
		#endregion internal
	}

	/// <summary>
	/// Exposes one diagram's selection to the selection manager and serves as its own ISelection.
	/// Enabling or disabling selection toggles the diagram selection flag.
	/// </summary>
	internal class DiagramSelectionContext : AbstractSelectionContext, ISelection
	{
		private IDiagramService diagram;
		private IIdCollection selectedIds = null;

		internal DiagramSelectionContext(IDiagramService diagram)
		{
			this.diagram = diagram;
		}

		#region ISelectionContext interface implementation
		public override ISelection Selection
		{
			get
			{
				return this as ISelection;
			}
		}

		public override void EnableSelection()
		{
			this.diagram.DiagramSelection.SelectionEnabled = true;
		}

		public override void DisableSelection()
		{
			this.diagram.DiagramSelection.SelectionEnabled = false;
		}
		#endregion ISelectionContext interface implementation

		/// <summary>
		/// With nothing selected, the selection is a one-element collection holding the diagram's
		/// own id, so the diagram itself counts as selected; otherwise it is the diagram's selected
		/// ids.
		/// </summary>
		public void Update()
		{
			selectedIds = ( diagram.DiagramSelection.SelectedCount == 0 ) ? new IdCollection(diagram.DiagramReference.getUniqueName().getID())
										                                                  : diagram.DiagramSelection.SelectedIds;
		}

		#region ISelection Members
		/// <summary>
		/// Computed on the first read and cached after that; the cache is refreshed only when
		/// Update runs again, which DiagramDocument does on each selection change.
		/// </summary>
		public IIdCollection SelectedElementIds
		{
			get
			{
				if (selectedIds == null)
				{
					this.Update();
				}
				return ( selectedIds ) ;
			}
		}
		#endregion ISelection Members
	}
}
