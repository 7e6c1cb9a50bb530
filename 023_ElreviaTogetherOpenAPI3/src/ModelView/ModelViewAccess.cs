using Elrevia.Together.OpenAPI3.ServiceProvider;



namespace Elrevia.Together.OpenAPI3.ModelView {
	public class ModelViewAccess {

		/// <summary>
		/// Returns null when no IModelView service is registered.
		/// </summary>
		public static IModelView GetInstance() {

			return ServiceProvider.ServiceProvider.Instance.GetService(typeof(IModelView)) as IModelView;

		}

	}

}
