/*
 * Offers a browser menu command that places the selected model element on the active diagram as a
 * shortcut, and leaves both the feasibility test and the paste to the model clipboard. DoCanApply
 * enables the command only when four things hold: there is a subject element, there is an active
 * diagram, that diagram has a diagram reference, and the reference's ReadOnly property is not the
 * exact string "True". The clipboard then decides whether the paste is possible. DoApply repeats
 * the element and diagram lookups after the CanApply guard and returns whatever PasteShortcut
 * reports.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

namespace Elrevia.Together.ModelView.Actions2 {
	/// <summary>
	/// The read-only test is a case-sensitive comparison with bool.TrueString, so a ReadOnly value
	/// of "True" blocks the command, while "true", an empty value or a null value do not. DoApply
	/// does not look at ReadOnly again and relies on CanApply to have turned such diagrams away.
	/// The active diagram is fetched anew in each method, so if the user switches diagrams between
	/// the check and the apply, DoApply works on the newer one.
	/// </summary>
	internal class AddShortcutAction : BaseModelViewAction {
		//#################################################
		//#################################################
		public AddShortcutAction(ActionInitializer objInitializer, string sMenuGroupName)
			: base(objInitializer, sMenuGroupName, null) {
		}

		//#################################################
		//#################################################
		protected override bool DoCanApply(IActionContext objContext) {
			//#################################################
			bool bResult = false;
			//#################################################
			Element element = objContext.Subject;
			//#################################################
			if (element != null) {
				//#################################################
				IDiagram activeDiagram = DiagramManagerAccess.Manager.ActiveDiagram;
				//#################################################
				if (activeDiagram != null) {
					//#################################################
					ReferenceCollection diagramRef = activeDiagram.DiagramReference;
					//#################################################
					if (diagramRef != null && !bool.TrueString.Equals(diagramRef.getPropertyValue(Constants.Readonly))) {
						//#################################################
						IModelClipboard clipboard = ModelAccess.getInstance().getModelClipboard();
						//#################################################
						bResult = clipboard.CanPasteShortcut(diagramRef, element, null);
					}
				}
			}

			//#################################################
			return bResult;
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
					IDiagram activeDiagram = DiagramManagerAccess.Manager.ActiveDiagram;
					//#################################################
					if (activeDiagram != null) {
						//#################################################
						ReferenceCollection diagramRef = activeDiagram.DiagramReference;
						//#################################################
						IModelClipboard clipboard = ModelAccess.getInstance().getModelClipboard();
						//#################################################
						bResult = clipboard.PasteShortcut(diagramRef, element, null);
					}
				}
			}

			//#################################################
			return bResult;
		}
	}
}
