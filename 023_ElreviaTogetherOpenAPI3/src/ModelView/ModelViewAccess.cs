using Elrevia.Together.OpenAPI3.ServiceProvider;



namespace Elrevia.Together.OpenAPI3.ModelView {
	public class ModelViewAccess {

		/// <summary>
		/// Returns null when no IModelView service is registered.
		/// </summary>
		public static IModelView GetInstance() {

			return ServiceProvider.ServiceProvider.Instance.GetService(typeof(IModelView)) as IModelView;

		}

		/// <summary>
		/// The factory of the model view, set by the model view's start; the model view service
		/// shows the view it makes.
		/// </summary>
		public static IModelViewFactory Factory { get; set; }

	}

}
