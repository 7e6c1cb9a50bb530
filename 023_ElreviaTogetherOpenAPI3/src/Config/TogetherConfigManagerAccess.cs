using Elrevia.Together.OpenAPI3.ServiceProvider;


namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// <code>TogetherConfigManagerAccess</code> is used to provide access to a service embodying TogetherConfigManager services.
	/// It is the standard consumer entry point into all TogetherConfigManager services.
	/// </summary>
	public class TogetherConfigManagerAccess
	{
		/// <summary>This property is the standard entry point into TogetherConfigManager services.</summary>
		/// <value>
		/// Entry point for accession default global Together propertly. Note that the properties names with the reserved
		/// namespace "Elrevia.Together.OpenAPI3" are used for the certain needs and will not be returned.
		/// </value>
		public static ITogetherConfigManager Instance
		{
			// The service is looked up on every access and is null when the service is absent or
			// has another type.
			get { return (ServiceProvider.ServiceProvider.Instance.GetService(typeof(ITogetherConfigManager)) as ITogetherConfigManager); }
		}
	}
}
