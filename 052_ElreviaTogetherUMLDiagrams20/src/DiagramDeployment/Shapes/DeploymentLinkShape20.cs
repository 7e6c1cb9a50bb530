/*
 * Draws a deployment link as a DiagramLinkShape that uses a custom border style and has a pointer
 * arrow at its destination end.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Shapes {
  public class DeploymentLinkShape20 : DiagramLinkShape {
    public DeploymentLinkShape20(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest) : base(reference, parent, source, dest) {
      // Only the end decoration is set, so the source end keeps whatever the base gives it.
      setEndDecoration("pointer_arrow");
    }

    override protected ShapeStyle createStyle() {
      return StyleFactory.Instance.createCustomBorderStyle();
    }
  }
}
