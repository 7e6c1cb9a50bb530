using Elrevia.Together.OpenAPI3.ServiceProvider;


namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// <code>PluginConfigAccess</code> is used to provide access to a service embodying the 
	/// plugin config services. It is the standard consumer entry point into all plugin config services.
	/// </summary>
	public class PluginConfigAccess
	{
		/// <summary>This property is the standard entry point into plugin config services.</summary>
		/// <value>
		/// Entry point to retrieving a properties values for a plugin. Note that the properties names with the reserved
		/// namespace "Elrevia.Together.OpenAPI3" are used for the certain needs and will not be returned.
		/// </value>
		public static IPluginConfig getInstance()
		{
			// Unlike the other accessors this is a method, but it does the same uncached lookup
			// and returns null when no IPluginConfig is registered.
			return (ServiceProvider.ServiceProvider.Instance.GetService(typeof(IPluginConfig)) as IPluginConfig);
		}
	}
}
