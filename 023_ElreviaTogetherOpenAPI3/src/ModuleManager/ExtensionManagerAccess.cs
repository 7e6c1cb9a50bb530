using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.OpenAPI3.ModuleManager
{
	/// <summary>
	/// External OpenAPI-Access for the extension provider manager.
	/// </summary>
	public class ExtensionManagerAccess
	{
		/// <summary>
		/// The IExtensionProviderManager.
		/// </summary>
		public static IExtensionProviderManager Manager 
		{
			get {
				// This looks the service up on every read. The "as" cast yields null when the
				// service is not registered or has another type.
				return ServiceProvider.ServiceProvider.Instance.GetService(
                    typeof(IExtensionProviderManager)) as IExtensionProviderManager;
			}
		}
	
	}	
	
}
