/*
 * Maps delegation connector elements to DelegationConnectorLinkShape20 and supplies the
 * descriptors for their satellites. DiagramProvider registers this viewmap under
 * "rc:delegationConnector20" and passes getSatelliteViewmapDescriptors to
 * ViewmapRegistrationUtil.addSatelliteViewmaps for the same key.
 */
using System.Collections;

using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes
{
    public class DelegationConnectorLinkViewmap : LinkViewmap {

        /// <summary>
        /// Static list shared by every instance of this viewmap. It stays null until the first call
        /// to getSatelliteViewmapDescriptors.
        /// </summary>
        private static ArrayList aConnectorSatelliteViewmapDescriptors;

        public DelegationConnectorLinkViewmap()
        {
        }

        protected override IDiagramElement createShape( Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest )
        {
            return new DelegationConnectorLinkShape20( reference, parent, source, dest );
        }

        public static ICollection getSatelliteViewmapDescriptors()
        {
            // The list is built once and the same list is returned on later calls. It holds three
            // descriptors: "@label", "@stereotype" and "@kind". The last two get their text from
            // their providers rather than the raw property.
            if( aConnectorSatelliteViewmapDescriptors == null )
            {
                aConnectorSatelliteViewmapDescriptors = new ArrayList();
                aConnectorSatelliteViewmapDescriptors.Add( new LinkSatelliteViewmapDescriptor( "@label", 3 ) );
                aConnectorSatelliteViewmapDescriptors.Add( new LinkSatelliteViewmapDescriptor( "@stereotype", DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance, 2 ) );
                aConnectorSatelliteViewmapDescriptors.Add( new LinkSatelliteViewmapDescriptor( "@kind", DelegationConnectorLinkShape20.ConnectorKindSatellitePropertyProvider.Instance, 2 ) );
            }

            return aConnectorSatelliteViewmapDescriptors;
        }
    }
} // end of namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes
