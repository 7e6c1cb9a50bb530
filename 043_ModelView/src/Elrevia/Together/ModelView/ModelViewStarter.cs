/*
 * Installs the factories at startup. ModelViewAccess gets the caching ModelViewFactory, and
 * ModelViewControlAccess gets ModelSelectionFactory, which builds a new ModelView(true) on each
 * call.
 */
using Elrevia.Together.OpenAPI3.ModelView;

namespace Elrevia.Together.ModelView {
	/// <summary>
	/// Summary description for ModelViewStarter.
	/// </summary>
	public class ModelViewStarter {
		//#################################################
		//#################################################
		public static void Startup()
		{
			ModelViewAccess.Factory = new ModelViewFactory();
			ModelViewControlAccess.Factory = new ModelSelectionFactory();
		}
	}
}
