/*
 * Creates the model view lazily on the first request, registers it once in the WindowPool under
 * its caption, and returns that same instance on every later call.
 */
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.Core.Selection;

namespace Elrevia.Together.ModelView {
	/// <summary>
	/// Summary description for ModelViewFactory.
	/// </summary>
	public class ModelViewFactory : IModelViewFactory {

		//#################################################
		//#################################################
		private ModelView modelView;
		
		//#################################################
		//#################################################
		public IModelView CreateModelView()
		{
			if (modelView == null)
			{
				modelView = new ModelView();
				WindowPool.getInstance().Register (modelView.Caption, modelView); 
			}
			return modelView;
		}

	}
}
