/*
 * Draws provided-interface links. The viewmap makes a ProvidedInterfaceLinkShape20 and lists two
 * satellites, label and stereotype, built on first request and reused afterwards. The shape draws
 * with TheSFLinkStyle and, each time its style is updated, picks the line pattern and end pointer
 * by whether the destination interface carries the "view_as_class" property.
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
  public class ProvidedInterfaceLinkViewmap : LinkViewmap {
    /// <summary>
    /// Filled on the first getSatelliteViewmapDescriptors call and shared by all callers from then
    /// on.
    /// </summary>
    private static ArrayList satVMDescriptors = null;

    public ProvidedInterfaceLinkViewmap(){}

    protected override IDiagramElement createShape(
      Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest) {
      return new ProvidedInterfaceLinkShape20(reference, parent, source, dest);
    }

    public static ICollection getSatelliteViewmapDescriptors() {
      if (satVMDescriptors == null) {
        satVMDescriptors = new ArrayList();
        // The label descriptor is given a null provider, while the stereotype descriptor uses the
        // shared stereotype provider.
        satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor(
          "@label",
          null,
          3));
        satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor(
          "@stereotype",
          DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance,
          2));
      }
      return satVMDescriptors;
    }
  }

  public class ProvidedInterfaceLinkShape20 : DiagramLinkShape {

    public ProvidedInterfaceLinkShape20(
      Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
      : base(reference, parent, source, dest) {
    }

    protected override ShapeStyle createStyle() {
      return new TheSFLinkStyle();
    }

    protected override void updateStyle() {
      // A destination without "view_as_class" counts as a lollipop: solid line and no end pointer.
      // With the property the link becomes a dashed line ending in a triangle.
      bool isLollipop = !Destination.ElementReference.hasProperty("view_as_class");
      Style.LineStyle = isLollipop ? DashStyle.Solid : DashStyle.Dash;
      Style.fixState("linkStyle");
      setEndDecoration(isLollipop ? "pointer_none" : "pointer_triangle");
    }
  }

}
