/*
 * Presents one refactoring as a fixed main-menu entry whose caption comes from the refactoring's
 * action built without a context. It is listed when the active document's project is found in the
 * IDE project group and is not a restricted language pairing. While a text editor is active, it is
 * enabled as soon as the license allows it. Running it builds the editor context, validates it
 * with ActionUtils.checkContext, and runs the bound refactoring action. Errors are shown or
 * logged, never thrown.
 */
using System;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.Refactoring.Platform.Diagnostic;
using IAction = com.elrevia.refactoring.api.IAction;

namespace Elrevia.Together.Refactoring.Manager.Actions {

	/// <summary>
	/// Static refactoring action which use Sci refactoring wrapper
	/// </summary>
	public class StaticRefactoringAction : AbstractAction {

		IRefactoring refactoring;

		public StaticRefactoringAction(IRefactoring refactoring, int priority) {
			this.refactoring = refactoring;
			Initialize(initializeAction(priority));
		}

		/// <summary>
		/// The id takes the form "$refactoring.tools." plus the refactoring id, and the entry is
		/// registered for the main menu only.
		/// </summary>
		private ActionInitializer initializeAction(int priority) {
			IAction sciAction = refactoring.getAction(null);
			ActionUIDescriptor uidescriptor = new ActionUIDescriptor("$refactoring", priority);
			uidescriptor.SetUIResourceText(ActionUIResource.MenuCaption, sciAction.getText(), null);
			
			string id = RefactoringActionsIDs.TOOLS_GROUP + "." + refactoring.getId();
			ActionInitializer initializer = new ActionInitializer(id, uidescriptor);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			return initializer;
		}

		/// <summary>
		/// True only for ChangeParameters or ExtractMethod, used from the main menu, in a project
		/// whose language is "delphi".
		/// </summary>
		private bool isRestricted(string id, string language, ActionUseArea area) {
			return (id.Equals("ChangeParameters") ||
					id.Equals("ExtractMethod")) &&
					(area == ActionUseArea.InMainMenu) &&
					language.Equals("delphi");
		}

		/// <summary>
		/// The first project in the IDE group whose name equals the active document's project name
		/// decides the result. With no active project name or no match, the entry is hidden.
		/// </summary>
		public override bool IsApplicable(IActionContext objContext) {
			String pName = IdeService.Instance.GetActiveDocumentProjectName();
			if (pName != null) {
				IIdeProjectEnumerator it = ProjectManagerAccess.Instance.IdeGroup.ProjectEnumerator;
				while (it.MoveNext()) {
					if (it.CurrentProject.Name.Equals(pName)) {
						return !isRestricted(refactoring.getId(), it.CurrentProject.Language, objContext.UseArea);
					}
				}
			}

			return false;
		}

		public override bool CanApply(IActionContext objContext) {
			try {
				if (!ActionUtils.isActionAllowed()) {
					return false;
				}

				// With a text editor active, the refactoring is not asked whether it is enabled;
				// the check is put off until performAction.
				if (IdeService.Instance.IsTextEditorActive()) {
					return true;
				} else {
					RefactoringInvocationContext refContext = ActionUtils.getContextForEditor();
					if (refContext != null) {
						IAction action = refactoring.getAction(refContext);
						return (action.isEnabled() && ActionUtils.isActionAllowed());
					}
				}
			} catch (Exception) {
			}
			return false;
		}

		public override bool Apply(IActionContext objContext) {
			return false;
		}

		public override void PostApply(IActionContext objContext) {
			try {
				performAction(objContext);
			} catch (Exception e) {
				Logger.getLogger().severe(new JavaThrowable(e));
			}
		}

		private void performAction(IActionContext objContext) {
			RefactoringInvocationContext context = ActionUtils.getContextForEditor();

			if (ActionUtils.checkContext(context, refactoring)) {
				IAction iAction = refactoring.getAction(context);
				// In a text editor, the refactoring runs even if its action reports disabled,
				// because CanApply did not check that state for editors.
				if (iAction.isEnabled() || IdeService.Instance.IsTextEditorActive()) {
					try {
						iAction.actionPerformed();
					} catch (RefactoringException e) {
						if (e.doesNeedReport()) {
							UiUtils.messageBox(e.getLocalizedMessage(), ActionUtils.getErrorTitle(), MessageBox.Type.ERROR);
						}
					} catch (Exception e) {
						Logger.getLogger().severe(new JavaThrowable(e));
					}
				}
			}
		}
	}
}
