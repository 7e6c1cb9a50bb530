using Elrevia.Together.OpenAPI3.ServiceProvider;


namespace Elrevia.Together.OpenAPI3.Diagram
{
	/// <summary>
	///	<code>DiagramManagerAccess</code> is used to provide access to a service embodying
	///	the <code>DiagramManager</code> services. It is the standard consumer entry point into all DiagramManager
	///	services.
	/// </summary>
	public class DiagramManagerAccess
	{
		/// <summary>This property is the standard entry point into IDiagramManager services.</summary>
		/// <value>
		/// Service which manage diagram services and provides info about diagrammatic notation.
		/// </value>
		public static IDiagramManager Manager
		{
			// The manager is looked up on every access and is null when the service is not
			// registered.
			get { return (ServiceProvider.ServiceProvider.Instance.GetService(typeof(IDiagramManager)) as IDiagramManager); }
		}
	}
}
