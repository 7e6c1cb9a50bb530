/*
 * Toolbar command that rebuilds the model view tree. It is applicable in every context and reports
 * success only when a model view instance exists to rebuild.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModelView;

namespace Elrevia.Together.ModelView.Actions2 {
	class RefreshModelTreeAction : BaseModelViewAction {
		/// <summary>
		/// Registered with a toolbar group only; the menu group passed to the base is null.
		/// </summary>
		public RefreshModelTreeAction(ActionInitializer objInitializer, string sToolbarGroupName)
			: base(objInitializer, null, sToolbarGroupName) {
		}

		protected override bool DoIsApplicable(IActionContext objContext) {
			// This action is always enabled even when there is not any model.
			return true;
		}

		protected override bool DoApply(IActionContext objContext) {
			bool applied = false;
			if (this.CanApply(objContext)) {
				IModelView modelView = ModelViewAccess.GetInstance();
				if (modelView != null) {
					modelView.RebuildTree();
					applied = true;
				}
			}
			return applied;
		}
	}
}
