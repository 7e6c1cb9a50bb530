/*
 * Browser command that opens a diagram for the selected element, identified by the integer ID in
 * the element's unique name. It does not override DoCanApply, so its enabled state comes from
 * BaseModelViewAction, which defers to DoIsApplicable. DoApply checks CanApply and a non-null
 * subject before asking the diagram manager to open the diagram.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.ModelView.Actions2 {
	internal class OpenDiagramAction : BaseModelViewAction {
		//#################################################
		//#################################################
		public OpenDiagramAction(ActionInitializer objInitializer, string sMenuGroupName)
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
					int elementId = element.getUniqueName().getID();
					//#################################################
					DiagramManagerAccess.Manager.openDiagram(elementId);
				}
			}

			return bResult;
		}
	}
}
