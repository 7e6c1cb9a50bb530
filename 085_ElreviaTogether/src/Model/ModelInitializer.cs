/*
 * Startup installs a new ModelImpl through ModelAccess.setInstance, then constructs a
 * SciHelperImpl without keeping the reference.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Model3.scihelper;

namespace Elrevia.Together.Model { 


	
	public class ModelInitializer {

		public static void  Startup()
		{
			ModelAccess.setInstance(new Elrevia.Together.Model3.Elements.ModelImpl());

			new SciHelperImpl();
		}
	}
}
