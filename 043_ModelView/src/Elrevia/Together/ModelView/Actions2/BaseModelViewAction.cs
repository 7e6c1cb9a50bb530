/*
 * Common base for the model view actions: it gives the base AbstractAction the assembly that holds
 * AssemblyDetector, and its default enabled test just defers to DoIsApplicable.
 */
using System.Reflection;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.CoreResources;

namespace Elrevia.Together.ModelView.Actions2 {
	internal abstract class BaseModelViewAction : AbstractAction {
		public BaseModelViewAction(ActionInitializer objInitializer, string sMenuGroupName, string sToolbarGroupName)
			: base(objInitializer, actionsAssembly, sMenuGroupName, sToolbarGroupName) {
		}

		protected override bool DoCanApply(IActionContext objContext) {
			return DoIsApplicable(objContext);
		}

		/// <summary>
		/// Static, so it is already set when a constructor's base call reads it.
		/// </summary>
		private static readonly Assembly actionsAssembly = typeof (AssemblyDetector).Assembly;
	}
}
