namespace Elrevia.Together.OpenAPI3.Inspector
{
	/// <summary>
	/// Provides access to the property collector service
	/// </summary>
	public class PropertyCollectorAccess
	{
		/// <summary>
		/// Returns the registered property collector
		/// </summary>
		public static IPropertyCollector PropertyCollector
		{
			get
			{
				// The service is looked up on every access. This returns null when no collector is
				// registered.
				return ServiceProvider.ServiceProvider.Instance.GetService( typeof( IPropertyCollector ) ) as IPropertyCollector;
			}
		}
	}
}
