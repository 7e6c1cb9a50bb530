using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Shapes {
	/// <summary>
	/// Registers the component diagram, its shapes and the satellite labels for its links under the
	/// given group.
	/// </summary>
	public class DiagramProvider : DiagramExtensionProvider {

		// The definition of the component diagram
		public DiagramProvider(string group) : base (group) {
				
			// add the diagram viewmap
            addViewmap("ComponentDiagram20", new DiagramViewmap());

            // Add the viewmaps for all the component diagram shapes
            addViewmap("Component20", new ComponentViewmap());
            // The satellite registration below must use this exact key,
            // @"rc:delegationConnector20", so the labels attach to this link viewmap.
            addViewmap(@"rc:delegationConnector20", new DelegationConnectorLinkViewmap());
            addViewmap("Realization20", new RealizationLinkViewmap());

            //Add satelite viewmaps for each of the link viewmaps
            ViewmapRegistrationUtil.addSatelliteViewmaps(this, @"rc:delegationConnector20", DelegationConnectorLinkViewmap.getSatelliteViewmapDescriptors());
            // Uses the same "Realization20" key as the viewmap registration above, so the two must
            // be kept in step.
            ViewmapRegistrationUtil.addSatelliteViewmaps(this, "Realization20", RealizationLinkViewmap.getSatelliteViewmapDescriptors());
		}
	}
}
