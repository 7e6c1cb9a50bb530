namespace Elrevia.Together.OpenAPI3.Model.Elements 
{
	/// <summary>
	/// The facade class that provides a access to the model.
	/// </summary>
	/// <preliminary/>
	/// <conditionalthreadsafe/>
	public class ModelAccess
	{
		/// <summary>
		/// Returns an instance of singleton Model
		/// </summary>
		/// <returns>an instance of Model singleton</returns>
		/// <preliminary/>
		public static Model getInstance()
		{
			IModelAccessor modelAccessor = ServiceProvider.ServiceProvider.Instance.GetService(typeof(IModelAccessor)) as IModelAccessor;
			// A model set with setInstance stands where no IModelAccessor is registered; with
			// neither this fails with an exception.
			return modelAccessor == null && instance != null ? instance : modelAccessor.Instance;
		}

		private static Model instance;

		/// <summary>
		/// Sets the model that getInstance returns where no IModelAccessor is registered.
		/// </summary>
		public static void setInstance(Model model)
		{
			instance = model;
		}
		
		/// <summary>
		/// Returns an instance of MetaInfoProvider
		/// </summary>
		/// <returns>an instance of MetaInfoProvider interface</returns>
		/// <preliminary/>
		public static IMetaInfoProvider getMetaInfoProvider()
		{
			IModelAccessor modelAccessor = ServiceProvider.ServiceProvider.Instance.GetService(typeof(IModelAccessor)) as IModelAccessor;
			return modelAccessor.MetaInfoProvider;
		}	
	}
}
