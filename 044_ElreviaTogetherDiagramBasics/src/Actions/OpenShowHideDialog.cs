/*
 * Offers one dynamic action per diagram that refers to the subject's model entity, and each such
 * action shows that entity's element on its diagram. The file also defines actions that rebuild
 * the subject diagram and zoom the active view. Actions resolves the entity, asks the design model
 * for the uins of referring diagrams, and keeps those that resolve to a ReferenceCollection. It
 * then builds a ShowReferenceOnDiagramAction for each one through the overridable caption, group,
 * priority, id-prefix and use-area hooks. Each generated action returns true from Apply and does
 * its work in PostApply.
 */
namespace Elrevia.Together.Diagram.Basics.Actions {
	using System;
	using System.Collections;
	using System.Collections.Specialized;

	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Actions.Utils;
	using Elrevia.Together.OpenAPI3.Diagram;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;

	using Elrevia.Together.DesignModel;

	using Elrevia.Together.Diagram.Basics.Diagram;
	using IDiagramView = Elrevia.Together.Diagram.Basics.Diagram.IDiagramView;

	public class ShowOnDiagramDynamicAction : AbstractAction, IDynamicAction {
		/// <summary>
		/// Reset to zero at the start of Actions and advanced by getDynamicActionPriority, so
		/// within one Actions call the priorities and id suffixes run 0, 1, 2 in diagram order.
		/// </summary>
		private int myActionCounter;
		/// <summary>
		/// Upper bound on how many generated actions Actions returns.
		/// </summary>
		private int MAX_DYNAMIC_ACTIONS = 20;
		/// <summary>
		/// Use areas of this action, copied into every generated action by CreateAction.
		/// </summary>
		private IList myUseAreas;
		/// <summary>
		/// When false, a subject found on exactly one diagram gets no dynamic actions at all.
		/// </summary>
		private bool myShowSingleAction = true;

		public ShowOnDiagramDynamicAction(AbstractAction.ActionInitializer initializer, bool showSingleAction) : base(initializer) {
			this.myUseAreas = initializer.UseAreas;
			this.myShowSingleAction = showSingleAction;
		}

		/// <summary>
		/// This action only supplies generated actions through Actions; applying it directly
		/// reports false without doing anything.
		/// </summary>
		public override bool Apply(IActionContext context) {
			return false;
		}

		protected virtual ReferenceCollection[] findExistingRCThatContainsEntityReference(Entity entity) {
			ArrayList result = new ArrayList();
			if (entity != null) {
				// Diagram uins come from the design model; uins that do not resolve to a
				// ReferenceCollection are dropped, and a null entity gives an empty array.
				IEnumerable uins = Elrevia.Together.DesignModel.DSModel.DesignModelAccess.Model.FindDiagramsReferringToEntity(entity.getUniqueName().getUin(), null);
				foreach (string uin in uins) {
					ReferenceCollection col = ModelAccess.getInstance().findElement(uin) as ReferenceCollection;
					if (col != null) {
						result.Add(col);
					}
				}
			}
			return (ReferenceCollection[])result.ToArray(typeof(ReferenceCollection));
		}

		public virtual IAction[] Actions(IActionContext context) {
			myActionCounter = 0;
			Entity entity = ModelSearchHelper.GetEntity(context.Subject);
			ReferenceCollection[] references = findExistingRCThatContainsEntityReference(entity);
			// With exactly one diagram and myShowSingleAction false, null is returned rather than
			// an empty array; no referring diagrams gives an empty array.
			bool singleAction = references.Length == 1;
			if (singleAction && !myShowSingleAction) {
				return null;
			}
			ArrayList actions = new ArrayList();
			foreach (ReferenceCollection reference in references) {
				string caption = getDynamicActionCaption(reference, context, singleAction);
				string groupId = getDynamicActionsGroup(context, singleAction);
				int priorityId = getDynamicActionPriority(context, singleAction);
				actions.Add(CreateAction(entity, reference, caption, groupId, priorityId));
			}
			// All actions are built first and then cut to MAX_DYNAMIC_ACTIONS: with 25 referring
			// diagrams, the first 20 in lookup order are returned.
			int actionCount = ((MAX_DYNAMIC_ACTIONS > actions.Count) ? actions.Count : MAX_DYNAMIC_ACTIONS);
			IAction[] result = new IAction[actionCount];
			actions.CopyTo(0, result, 0, actionCount);
			return result;
		}

		protected virtual string getDynamicActionCaption(Reference reference, IActionContext context, bool isSingleAction) {
			// The caption is the $name property of the collection that the passed element reports
			// through getReferenceCollection.
			return reference.getReferenceCollection().getPropertyValue("$name");
		}

		protected virtual int getDynamicActionPriority(IActionContext context, bool isSingleAction) {
			// Post-increment, so the first call after a reset returns 0.
			return myActionCounter++;
		}

		protected virtual string getDynamicActionsGroup(IActionContext context, bool isSingleAction) {
			return GetUIDescriptor(context).ActionGroup.Name;
		}

		protected virtual string getDynamicActionsIdPrefix() {
			return base.Id;
		}

		protected virtual IList getDynamicActionsUseAreas() {
			return myUseAreas;
		}

		protected virtual IAction CreateAction(Entity entity, ReferenceCollection diagram, string caption, string groupID, int priority) {
			ActionUIDescriptor desc = new ActionUIDescriptor(groupID, priority);
			desc.SetUIResourceText(ActionUIResource.ButtonText, caption, null);

			// The id joins the prefix with the priority, so with prefix P the third diagram's
			// action gets id P2.
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer(getDynamicActionsIdPrefix() + priority, ActionKind.Universal, desc);
			foreach (ActionUseArea area in getDynamicActionsUseAreas()) {
				initializer.UseAreas.Add(area);
			}
			// The generated action takes this action's subject metaclasses, so it applies to the
			// same kinds of subject.
			StringEnumerator subjects = GetSubjectMetaclasses();
			while (subjects.MoveNext()) {
				initializer.Subjects.Add(subjects.Current);
			}

			return new ShowReferenceOnDiagramAction(initializer, entity, diagram);
		}

		protected class ShowReferenceOnDiagramAction : AbstractAction {
			private Entity modelEntity;
			private ReferenceCollection referenceCollection;

			public ShowReferenceOnDiagramAction(AbstractAction.ActionInitializer initializer, Entity entity, ReferenceCollection diagram) : base(initializer) {
				this.modelEntity = entity;
				this.referenceCollection = diagram;
			}

			public override bool Apply(IActionContext context) {
				return true;
			}

			public override void PostApply(IActionContext context) {
				// An uninitialized collection is enumerated through references() before
				// FindReferenceForOrigin searches it; if the entity has no element on this
				// diagram, nothing is shown.
				if (!referenceCollection.IsInitialized) {
					referenceCollection.references();
				}
				Reference refByOrigin = referenceCollection.FindReferenceForOrigin(modelEntity);
				if (refByOrigin != null) {
					DiagramManagerAccess.Manager.showElementOnDiagram(refByOrigin);
				}
			}
		}
	}

	class UpdateDiagramAction : BaseDiagramAction {
		public UpdateDiagramAction(AbstractAction.ActionInitializer initializer) : base(initializer) {
		}

		public override bool IsApplicable(IActionContext objContext) {
			bool res = false;
			if (base.IsApplicable(objContext)) {
				// Applicable only when the base check passes and the subject is a diagram
				// collection.
				res = (objContext.Subject is ReferenceCollection);
			}
			return res;
		}

		public override void PostApply(IActionContext context) {
			ReferenceCollection refCollection = context.Subject as ReferenceCollection;
			if (refCollection != null) {
				// If no drawing exists for the collection, nothing is rebuilt.
				IDiagramDrawing diagram = DiagramDrawingManagerAccess.Manager.getDiagram(refCollection);
				if (diagram != null) {
					DiagramDrawingManagerAccess.Manager.rebuildDiagram(diagram);
				}
			}
		}
	}

	class ZoomInAction : BaseDiagramAction {
		public ZoomInAction(AbstractAction.ActionInitializer initializer) : base(initializer) {
		}

		public override bool IsApplicable(IActionContext objContext) {
			bool res = false;
			if (base.IsApplicable(objContext)) {
				res = (objContext.Subject is ReferenceCollection);
			}
			return res;
		}

		public override void PostApply(IActionContext context) {
			// Zooming acts on whichever diagram view is active, not on the subject collection that
			// passed IsApplicable; with no active view, nothing happens.
			IDiagramView view = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
			if (view != null) {
				view.zoomIn();
			}
		}
	}

	class ZoomOutAction : BaseDiagramAction {
		public ZoomOutAction(AbstractAction.ActionInitializer initializer) : base(initializer) {
		}

		public override bool IsApplicable(IActionContext objContext) {
			bool res = false;
			if (base.IsApplicable(objContext)) {
				res = (objContext.Subject is ReferenceCollection);
			}
			return res;
		}

		public override void PostApply(IActionContext context) {
			// Mirrors ZoomInAction.PostApply, zooming out on the active view.
			IDiagramView view = DiagramDrawingManagerAccess.Manager.ActiveDiagramView;
			if (view != null) {
				view.zoomOut();
			}
		}
	}
}
