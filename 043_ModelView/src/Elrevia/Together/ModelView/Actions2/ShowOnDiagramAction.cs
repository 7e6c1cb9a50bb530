/*
 * Browser command that asks the diagram manager to show the selected element on a diagram. Like
 * OpenDiagramAction, it relies on the inherited DoCanApply. DoApply adds only the CanApply guard
 * and a null check on the subject, then passes the element itself, not its ID, to
 * showElementOnDiagram.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelView.Actions2 {
	internal class ShowOnDiagramAction : BaseModelViewAction {
		//#################################################
		//#################################################
		public ShowOnDiagramAction(ActionInitializer objInitializer, string sMenuGroupName)
			: base(objInitializer, sMenuGroupName, null) {
		}

		//#################################################
		//#################################################
		protected override bool DoApply(IActionContext objContext) {
			//#################################################
			bool bResult = false;
			//#################################################
			if (CanApply(objContext)) {
				//#################################################
				Element element = objContext.Subject;
				//#################################################
				if (element != null) {
					//#################################################
					DiagramManagerAccess.Manager.showElementOnDiagram(element);
				}
			}

			return bResult;
		}
	}
}
