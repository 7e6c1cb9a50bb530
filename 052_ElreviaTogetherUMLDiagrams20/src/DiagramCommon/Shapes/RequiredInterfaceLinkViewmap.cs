/*
 * Draws required-interface links. The viewmap makes a RequiredInterfaceLinkShape20 and lists two
 * satellites, label and stereotype, built on first request and reused afterwards. The shape draws
 * with TheSFLinkStyle and, on each style update, picks the line pattern and end pointer by whether
 * the destination interface carries the "view_as_class" property.
 */
using System.Collections;
using System.Drawing.Drawing2D;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes {
  public class RequiredInterfaceLinkViewmap : LinkViewmap {
    /// <summary>
    /// Filled on the first getSatelliteViewmapDescriptors call and shared by all callers from then
    /// on.
    /// </summary>
    private static ArrayList satVMDescriptors = null;

    public RequiredInterfaceLinkViewmap(){}

    protected override IDiagramElement createShape(
      Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest) {
      return new RequiredInterfaceLinkShape20(reference, parent, source, dest);
    }

    public static ICollection getSatelliteViewmapDescriptors() {
      if (satVMDescriptors == null) {
        satVMDescriptors = new ArrayList();
        // The label descriptor is given a null provider, while the stereotype descriptor uses the
        // shared stereotype provider.
        satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor(
          "@label",
          null,
          2));
        satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor(
          "@stereotype",
          DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance,
          2));
      }
      return satVMDescriptors;
    }
  }

  public class RequiredInterfaceLinkShape20 : DiagramLinkShape {

    public RequiredInterfaceLinkShape20(
      Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
      : base(reference, parent, source, dest) {
    }

    protected override ShapeStyle createStyle() {
      return new TheSFLinkStyle();
    }

    protected override void updateStyle() {
      // Same test as the provided-interface link but with other ends: a lollipop destination gets
      // a solid line ending in an arc, and a destination with "view_as_class" gets a dashed line
      // ending in an arrow.
      bool isLollipop = !Destination.ElementReference.hasProperty("view_as_class");
      Style.LineStyle = isLollipop ? DashStyle.Solid : DashStyle.Dash;
      Style.fixState("linkStyle");
      setEndDecoration(isLollipop ? "pointer_arc" : "pointer_arrow");
    }
  }

}
