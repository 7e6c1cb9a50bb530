/*
 * Draws generalization links: the viewmap builds a GeneralizationLinkShape20 between a source and
 * a destination element, and that shape ends in a triangle pointer and draws with TheSFLinkStyle.
 * The static descriptor list names four link satellites (label, stereotype, client role and
 * supplier role). It is built on the first request and the same list is returned to every later
 * caller. TheSFLinkStyle is also the style that the provided and required interface link shapes
 * create.
 */
using System.Collections;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Shapes {
  public class GeneralizationLinkViewmap : LinkViewmap {
    /// <summary>
    /// Null until the first getSatelliteViewmapDescriptors call fills it; from then on it holds the
    /// same four descriptors.
    /// </summary>
    private static ArrayList satVMDescriptors = null;

    public GeneralizationLinkViewmap(){}

    protected override IDiagramElement createShape(
      Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest) {
      return new GeneralizationLinkShape20(reference, parent, source, dest);
    }

    /// <summary>
    /// Builds the list only while the field is still null, so repeated calls return the one shared
    /// collection rather than new ones.
    /// </summary>
    public static ICollection getSatelliteViewmapDescriptors() {
      if (satVMDescriptors == null) {
        satVMDescriptors = new ArrayList();
        satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor(
          "@label",
          3));
        satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor(
          "@stereotype",
          DiagramLinkShape.StereotypeSatellitePropertyProvider.Instance,
          2));
        satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor(
          "@clientRole",
          1));
        satVMDescriptors.Add(new LinkSatelliteViewmapDescriptor(
          "@supplierRole",
          5));
      }
      return satVMDescriptors;
    }
  }

  public class GeneralizationLinkShape20 : DiagramLinkShape {

    public GeneralizationLinkShape20(
      Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
      : base(reference, parent, source, dest) {
      // The triangle end is set once here, and this shape has no updateStyle of its own to switch
      // it later.
      setEndDecoration("pointer_triangle");
    }

    protected override ShapeStyle createStyle(){
      return new TheSFLinkStyle();
    }
  }

  class TheSFLinkStyle : DynamicShapeStyle {
    /// <summary>
    /// One table shared by every instance; its single entry, a foreground of red 0, green 64, blue
    /// 64, is what getInitialState hands out.
    /// </summary>
    private static Hashtable initialState;

    static TheSFLinkStyle() {
      initialState = new Hashtable(2, 1.0f);
      initialState[ShapeStyleProperties.ForeColor] = System.Drawing.Color.FromArgb(0, 64, 64);
    }

    protected override Hashtable getInitialState() {
      return initialState;
    }
  }
}
