using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// <code>DesignerConfigManagerAccess</code> is used to provide access to a service embodying DesignerConfigManager services.
	/// It is the standard consumer entry point into all DesignerConfigManager services.
	/// </summary>
	public class DesignerConfigManagerAccess
	{
		/// <summary>This property is the standard entry point into DesignerConfigManager services.</summary>
		/// <value>
		/// Entry point for accession default global designer propertly.
		/// </value>
		public static IDesignerConfigManager Instance
		{
			// The service is looked up on every access and is null when it is not registered.
			get { return (ServiceProvider.ServiceProvider.Instance.GetService(typeof(IDesignerConfigManager)) as IDesignerConfigManager); }
		}
	}
}
