using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Selection;

namespace Elrevia.Together.Core.Selection {
	/// <summary>
	/// This is the concrete implementation of the ISelectionManager interface
	/// </summary>
	class SelectionManager: ISelectionManager, INotificationListener {

		/// <summary>
		/// Fallback context used while no registered context is active; its selection is always
		/// empty and enabling or disabling does nothing.
		/// </summary>
		internal class DefaultSelectionContext: AbstractSelectionContext, ISelection {
			private IIdCollection emptySelectedIdsCollection = new IdCollection();

			internal DefaultSelectionContext() {
			}

			public override ISelection Selection {
				get {
					return this; // return itself
				}
			}
			
			public override void EnableSelection() {
			}
			
			public override void DisableSelection() {
			}

			/// <summary>
			/// This ISelection interface method returns the ids of the selected elements,
			/// which for the default context is always an empty collection
			/// </summary>
			/// <returns> an empty collection</returns>
			public IIdCollection SelectedElementIds {
				get {
					return emptySelectedIdsCollection;
				}
			}
		}

		//The active selection context
		private OpenAPI3.Selection.ISelectionContext activeContext;
		//The current action is pointed to the active context by default.
		private bool changeActionContext;
		//the default selection context. 
		private OpenAPI3.Selection.ISelectionContext defaultContext = new DefaultSelectionContext();
		//The registered selection contexts
		private Hashtable registeredContexts;

		private SelectionChangeHandler selChangeHandler;
		ContextActivateHandler contextActivatedHandler;
		ContextActivateHandler contextDeactivatedHandler;

		/// <summary>
		/// the constructor 
		/// </summary>
		public SelectionManager() {
			initializedDataStructures();
			NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Support, this);
			NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, this);

			// subscribe to solution events  
			NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Solution, this);
		}

		#region ISelectionManager Implementation

		/// <summary>
		/// Method Name : Selection
		/// Parameters  : none
		/// Returns     : ISelection
	    /// Description : this method returns the selection for the active context
		/// </summary>
		/// <returns> an ISelection that has all of the current selected elements</returns>
		public ISelection Selection {
			get {
				ISelection sel = null;
				if (getActiveContext() != null)
					sel = getActiveContext().Selection;

				return sel;
			}
		}
		
		/// <summary>
		/// Method Name : ActionContext
		/// Parameters  : none
		/// Returns     : ISelection;
		/// Description : This method returns the selection associated with the current action
		/// </summary>
		/// <returns></returns>
		public ISelection ActionContext {
			get {
				ISelection actionContext = null;

				// Null while no registered context has been activated, or after the active one was
				// deactivated, even though Selection still returns the default context.
				if (changeActionContext && getActiveContext() != null)
					actionContext = getActiveContext().Selection;
			
				return actionContext; 
			}
		}

		/// <summary>
		/// Method Name : registerContext
		/// Parameters  : context - the new selection context to add to the registry
		/// Returns     : void;
		/// Description : This method registers a new selection context to be adding to the manager's available 
		/// contexts. This new selection context will need to implement the ISelection interface in some form,
		/// specifying the way in which the IIdCollection is retrieved 
		/// </summary>
		public void registerContext(OpenAPI3.Selection.ISelectionContext context) {
			// Duplicates are ignored, so the handlers are attached only once for each context.
			if (context != null && !registeredContexts.Contains(context)) {
				registeredContexts.Add(context, null);
				context.ContextActivated += contextActivatedHandler;
				context.ContextDeactivated += contextDeactivatedHandler;
			}
		}

		/// <summary>
		/// Method Name : unregisterContext
		/// Parameters  : context - the ISelectionContext that will be removed from the registry
		/// Returns     : void
		/// Description : This method unregisters the given ISelectionContext and remove any references 
		/// to the current context in the manager
		/// </summary>
		public void unregisterContext(OpenAPI3.Selection.ISelectionContext context) {
			if (context != null && registeredContexts.Contains(context)) {
				context.ContextActivated -= contextActivatedHandler;
				context.ContextDeactivated -= contextDeactivatedHandler;
				// Called directly so a context removed while active falls back to the default
				// context; the handlers are detached first.
				contextDeactivatedHandler(context);
				registeredContexts.Remove(context);
			}
		}

		#endregion

		#region INotificationListener Members
		public void Notify(NotificationEventArgs Args) {
			EVENT_CATEGORY category = Args.Category;
			switch (category) {
			case EVENT_CATEGORY.EVTCTG_Model:
				IIdCollection selIds = null;
				ModelDelta delta = ModelAccess.getInstance().getModelDelta();
				// Selection is null only while no context is active, and then the delta is not
				// read.
				if (Selection == null) return;
				if (delta.isTotalUpdateRequired()) {
					selIds = Selection.SelectedElementIds;
				}
				else {
					////compute the intersection between the changed items and the selection.
					IIdCollection selectedIds = Selection.SelectedElementIds;
					Hashtable items = new Hashtable();
					IIdEnumerator enumerator = delta.getChangedElements();
					while (enumerator.MoveNext()) {
						int id = enumerator.CurrentId;
						// Only changed ids that are also selected are kept; if none remain, no
						// event is sent.
						if (selectedIds.Contains(id)) {
							items.Add(id, null);
						}
					}
					selIds = new IdCollection(items);
				}
				if (selIds != null && selIds.Count > 0) {
					onSelectionChangedHandler(selIds);
				}
				break;
			case EVENT_CATEGORY.EVTCTG_Support:
				SUPPORT_EVENTS supportEvent = (SUPPORT_EVENTS)Args.Message;

				switch (supportEvent) {
				case SUPPORT_EVENTS.ModelCreatedEvent:
					initializedDataStructures();
					break;
				default:
				    break;
				}
				break;
			case EVENT_CATEGORY.EVTCTG_Solution:
				SOLUTION_EVENTS solutionEvent = (SOLUTION_EVENTS)Args.Message;
				switch (solutionEvent) {
				case SOLUTION_EVENTS.BeforeClosing:
					initializedDataStructures();
					break;        
				default:
					break;
				}
				break;
			default:
				break;
			}
		}


		public string Id {
			get {
				return this.GetType().FullName;
			}
		}
		#endregion

		#region Implementation
		private void initializedDataStructures() {
			setActiveContext(defaultContext);
			// Replaces the registry without detaching handlers from contexts registered before, so
			// those contexts can still raise events into this manager.
			registeredContexts = new Hashtable();
			// New delegate instances are made, so -= with them cannot detach handlers attached
			// before a reset.
			selChangeHandler = new SelectionChangeHandler(selectionChanged);
			contextActivatedHandler = new ContextActivateHandler(onContextActivated);
			contextDeactivatedHandler = new ContextActivateHandler(onContextDeactivated);
		}

		private void selectionChanged(OpenAPI3.Selection.ISelectionContext context, IIdCollection changedSelection) {
			onSelectionChanged(changedSelection);
		}

		private void onContextActivated(OpenAPI3.Selection.ISelectionContext context) {
			changeActionContext = true;
			// The flag is set before the early return, so activating the already active context
			// still marks the action context as changed.
			if (context == null || context.Equals(getActiveContext()))
				return;

			// unregister from previous activeState
			if (getActiveContext() != null) {
				getActiveContext().DisableSelection();
				getActiveContext().SelectionChanged -= selChangeHandler;
			}

			// change state
			setActiveContext(context);

			//register for new activeState
			getActiveContext().EnableSelection();
			getActiveContext().SelectionChanged += selChangeHandler;

			// A null collection signals that the whole selection changed with the switch of
			// context.
			onSelectionChanged(null);
		}

		private void onContextDeactivated(OpenAPI3.Selection.ISelectionContext context) {
			if (getActiveContext() == context) {
				changeActionContext = false;
				// The previous context's SelectionChanged handler stays attached here; it is
				// detached only when another context is activated.
				setActiveContext(defaultContext);
			}
		}

		private void onSelectionChangedHandler(IIdCollection selection) {
			SelectionEventInfo selEventInfo = new SelectionEventInfo(selection);
			NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Selection, SELECTION_EVENTS.OnSelectedModified, selEventInfo));
		}

		private void onSelectionChanged(IIdCollection selection) {
			SelectionEventInfo selEventInfo = new SelectionEventInfo(selection);
			NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Selection, SELECTION_EVENTS.OnSelectionChange, selEventInfo));
		}

		private void onSelectionDeleted() {
			NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Selection, SELECTION_EVENTS.SelectionDeletedEvent, null));
		}

		private OpenAPI3.Selection.ISelectionContext getActiveContext() {
			return activeContext;
		}
		private void setActiveContext(OpenAPI3.Selection.ISelectionContext context) {
			activeContext = context;
		}

		#endregion

	}
}
