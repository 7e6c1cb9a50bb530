/*
 * Deletes whole diagrams. The factory hands out DMDiagramDeletePerformer, which overrides the
 * element deletion of DMDeletePerformer with a call that removes the diagram from diagram storage,
 * found by the element's unique-name ID.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

using System;

namespace Elrevia.Together.ModelBasics.DesignPerformers {

	[CLSCompliant(false)]
	public class DMDiagramDeletePerformerFactory : PerformerFactory {
		public Performer createPerformer() {
			return new DMDiagramDeletePerformer();
		}
	}

	[CLSCompliant(false)]
	public class DMDiagramDeletePerformer : DMDeletePerformer {

		/// <summary>
		/// Returns true whatever DeleteDiagram does, since its outcome is not checked.
		/// </summary>
		protected override bool DoDelete(Element objElement) {
			IDSDiagramStorage dsStorage = DSDiagramStorageAccess.getInstance();
			dsStorage.DeleteDiagram(objElement.getUniqueName().getID());
			return true;
		}
	}
}
