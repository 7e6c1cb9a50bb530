/*
 * Adds a "show hierarchy" command to the diagram, model view and main menus for types and members.
 * It is listed when the supported project group holds a project. It is enabled only for an editor
 * file or for a single class-like element that passes a kind test. Running it opens a
 * HierarchyViewer on the context from ActionUtils.getContextForEditor, and refactoring errors from
 * the viewer are shown under the hierarchy error title.
 */
using System;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.Refactoring.Manager.Hierarchy;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;
using com.elrevia.tg.sci;

namespace Elrevia.Together.Refactoring.Manager.Actions {

	/// <summary>
	/// Show Hierarchy action class
	/// </summary>
	public class HierarchyAction : AbstractAction {

		public HierarchyAction() {
			Initialize(initializeAction());
		}

		private ActionInitializer initializeAction() {
			ActionUIDescriptor uiDesc = new ActionUIDescriptor(RefactoringActionsIDs.HIERARCHY_GROUP, 0);
			uiDesc.SetUIResourceText(ActionUIResource.MenuCaption, I18n.getInstance().loadString("dcm_text_hierarchy"), null);

			ActionInitializer initializer = new ActionInitializer(RefactoringActionsIDs.HIERARCHY_GROUP, uiDesc);

			initializer.Id = RefactoringActionsIDs.HIERARCHY_VIEW;
			initializer.Kind = ActionKind.Universal;
			initializer.UIDescriptor = uiDesc;
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_CLASS);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_INTERFACE);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_STRUCT);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_ENUM);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_OPERATION);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_PROPERTY);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_OPERATION);
			initializer.Subjects.Add(RefactoringActionsIDs.SC_FIELD);

			return initializer;
		}

		/// <summary>
		/// The context is rebuilt here rather than reused from CanApply, because the editor or
		/// selection may have changed in between.
		/// </summary>
		public override bool Apply(IActionContext objContext) {
			try {
				RefactoringInvocationContext refactoringCtx = ActionUtils.getContextForEditor();
				HierarchyViewer viewer = new HierarchyViewer(refactoringCtx);
				viewer.show();
				return true;
			} catch (RefactoringException e) {
				com.elrevia.refactoring.service.ui.UiUtils.messageBox(e.getLocalizedMessage(), com.elrevia.refactoring.service.I18n.getInstance().loadString("hierarchy.err.title"), MessageBox.Type.ERROR);
				return false;
			}
		}

		/// <summary>
		/// Listed only while the supported project group holds at least one project.
		/// </summary>
		public override bool IsApplicable(IActionContext objContext) {
			return 0 < (ProjectManagerAccess.Instance.SupportedGroup.ProjectCount);
		}

		/// <summary>
		/// With a file context, the action is enabled outright. For elements, exactly one object
		/// that is a SciClass is required. Kind 2 needs a non-empty implements list, kinds 1 and 3
		/// pass, and any other kind, several objects or a non-class object give false.
		/// </summary>
		public override bool CanApply(IActionContext objContext) {
			if (!ActionUtils.isActionAllowed()) {
				return false;
			}

			RefactoringInvocationContext context = ActionUtils.getContextForEditor();
			if (context != null) {
				if (context.getFile() == null) {
					SciObject[] objs = context.getSciObjects();
					if (objs.Length == 1 && objs[0] is SciClass) {
						int kind = ((SciElement)((SciClass)objs[0])).getKind();
						if (kind == 2) {
							return ((SciClass)objs[0]).getImplementsList().inheritances().hasMoreElements();
						}
						return (kind == 3
							|| kind == 1);
					}
				} else {
					return true;
				}
			}
			return false;
		}
	}
}
