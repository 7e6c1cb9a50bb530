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
			// This fails with an exception if no IModelAccessor is registered, because the result
			// is used without a null check.
			return modelAccessor.Instance;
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
