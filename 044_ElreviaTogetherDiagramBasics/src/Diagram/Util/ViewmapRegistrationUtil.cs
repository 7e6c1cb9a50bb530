using System.Collections;

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>Utility to easily add Satellite Viewmaps - necessary for Link-Satellites
	/// </summary>
	public class ViewmapRegistrationUtil
	{
		/// <summary>
		/// Adds a satellite viewmap to the provider for each of the given descriptors
		/// </summary>
		public static void addSatelliteViewmaps(DiagramExtensionProvider provider, string registrationClass, ICollection satelliteViewmapDescriptors)
		{
			if (satelliteViewmapDescriptors != null)
			{
				// register a satellite viewmap for each descriptor
				foreach (ILinkSatelliteViewmapDescriptor descr in satelliteViewmapDescriptors)
				{
					// Each descriptor's PropertyName is both the registration key and the
					// satellite's property.
					provider.addSatelliteViewmap(descr.PropertyName, registrationClass,
						new LinkPropertySatelliteViewmap(descr.PropertyName,
							descr.SatellitePropertyProvider,
							descr.PositionPrescription,
							descr.ReadOnly));
				} // foreach
			} // if
		} // addSatelliteViewmaps
	} // ViewmapRegistrationUtil
}
