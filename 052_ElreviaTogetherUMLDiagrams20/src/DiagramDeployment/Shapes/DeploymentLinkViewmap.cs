/*
 * Creates DeploymentLinkShape20 shapes for deployment links. It also hands out one shared list of
 * satellite descriptors that describe the link's label, stereotype, role texts and a fixed
 * "deploy" entry.
 */
using System.Collections;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Shapes {
  public class DeploymentLinkViewmap : LinkViewmap {
    /// <summary>
    /// Stays null until the first getSatelliteViewmapDescriptors call and is never reassigned after
    /// that.
    /// </summary>
    private static ArrayList _satelliteViewmapDescriptors;

    override protected IDiagramElement createShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest) {
      return new DeploymentLinkShape20(reference, parent, source, dest);
    }

    public static ICollection getSatelliteViewmapDescriptors() {
      // Built lazily. The first call fills the list and every later call returns that same
      // instance.
      if (_satelliteViewmapDescriptors == null) {
        _satelliteViewmapDescriptors = new ArrayList();
        _satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@label", 3));
        _satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@stereotype", DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance, 2));
        _satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@clientRole", 1));
        _satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("@supplierRole", 5));
        // Unlike the four entries above, this names "deploy" without an @ and passes an extra
        // true. The numbers are passed as given.
        _satelliteViewmapDescriptors.Add(new LinkSatelliteViewmapDescriptor("deploy", 2, true));
      }
      
      return (_satelliteViewmapDescriptors);
    }
  }
}
