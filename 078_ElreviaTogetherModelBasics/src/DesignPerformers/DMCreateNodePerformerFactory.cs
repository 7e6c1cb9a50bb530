/*
 * Hands out a fresh DMCreateNodePerformer for every createPerformer call from the performer
 * framework.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;



namespace Elrevia.Together.ModelBasics.DesignPerformers {
	public class DMCreateNodePerformerFactory : PerformerFactory {
		public Performer createPerformer() {
			return new DMCreateNodePerformer();
		}
	}
}
