/*
 * Creates a new DMDiagramPropertyPerformer for the performer framework each time createPerformer
 * is called.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Exception;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;


namespace Elrevia.Together.ModelBasics.DesignPerformers {
	public class DMDiagramPropertyPerformerFactory : PerformerFactory {
		public Performer createPerformer() {
			return new DMDiagramPropertyPerformer();
		}
	}
}
