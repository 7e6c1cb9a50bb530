namespace Elrevia.Together.OpenAPI3.Inspector
{
	/// <summary>
	/// Provides access to the property manager service
	/// </summary>
	public class PropertyManagerAccess
	{
		/// <summary>
		/// Returns the registered property manager
		/// </summary>
		public static IPropertyManager PropertyManager
		{
			get
			{
				// This returns null when no property manager is registered. Callers such as
				// PropertyFactory use the result without checking it.
				return ServiceProvider.ServiceProvider.Instance.GetService( typeof( IPropertyManager ) ) as IPropertyManager;
			}
		}
	}
}
