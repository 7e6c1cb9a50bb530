/*
 * Wraps one refactoring-service action as a menu entry whose work runs after the menu framework's
 * apply step. The enabled state is read once at construction, so it reflects the context the
 * action was built for, and the license check is added on each query. Failures during the run are
 * either shown to the user or logged, and never thrown out of the action.
 */
using System;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.Refactoring.Platform.Diagnostic;
using IAction = com.elrevia.refactoring.api.IAction;

namespace Elrevia.Together.Refactoring.Manager.Actions {

	/// <summary>
	/// Dynamic action wich use Sci Refactoring
	/// </summary>
	internal class DynamicRefactoringAction : AbstractAction {
		private IAction iAction;
		private bool enabled;

		/// <summary>
		/// The action is built anew for each submenu query, so the enabled flag taken here is not
		/// refreshed later.
		/// </summary>
		public DynamicRefactoringAction(ActionInitializer initializer, IAction action) : base(initializer) {
			this.iAction = action;
			this.enabled = action.isEnabled();
		}

		public override bool CanApply(IActionContext objContext) {
			return enabled && ActionUtils.isActionAllowed();
		}

		public override bool IsApplicable(IActionContext objContext) {
			return true;
		}

		/// <summary>
		/// Returning false keeps the framework from treating Apply as the work; the refactoring
		/// runs in PostApply instead.
		/// </summary>
		public override bool Apply(IActionContext objContext) {
			return false;
		}

		public override void PostApply(IActionContext objContext) {
			performAction(objContext);
		}

		private void performAction(IActionContext objContext) {
			try {
				iAction.actionPerformed();
			} catch (RefactoringException e) {
				// A refactoring exception gets a message box only when it asks to be reported;
				// other exceptions are logged, not shown.
				if (e.doesNeedReport()) {
					UiUtils.messageBox(e.getLocalizedMessage(), ActionUtils.getErrorTitle(), MessageBox.Type.ERROR);
				}
			} catch (Exception e) {
				Logger.getLogger().severe(new JavaThrowable(e));
			}
		}
	}
}
