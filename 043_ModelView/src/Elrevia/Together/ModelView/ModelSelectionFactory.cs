using Elrevia.Together.OpenAPI3.ModelView;

namespace Elrevia.Together.ModelView {

	/// <summary>
	/// Summary description for ModelSelectionFactory.
	/// </summary>
	public class ModelSelectionFactory : IModelViewFactory {
		public IModelView CreateModelView() {
			// Every call returns a new instance in selection mode, unlike the shared instance the
			// main factory keeps.
			return new ModelView(true);
		}
	}
}
