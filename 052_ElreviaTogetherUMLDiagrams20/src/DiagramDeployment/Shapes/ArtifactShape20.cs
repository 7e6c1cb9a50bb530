/*
 * Builds the node shape for an artifact as a vertical stack in its default container. The stack
 * holds a fixed stereotype label, the inherited stereotype and name labels, a hidden Attribute
 * compartment, a separator line and the content shape. Attribute20 and Operation20 children are
 * routed into that compartment by the two registerCompartment calls, which match the classes
 * ArtifactViewmap maps to the "Inner" view.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using static Elrevia.Together.DrawingSurface.ShapeLayout.StackLayout;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Shapes {
  public class ArtifactShape20 : CombinedContainerTopShape {
    public ArtifactShape20(Reference reference, IDiagramElement parent) : base(reference, parent) {
      TextShape stereotypeLabel = new TextShape();
      stereotypeLabel.UsePreferredHeightAsMinimum = true;
      stereotypeLabel.Style = StyleFactory.Instance.createStereotypeStyle();
      stereotypeLabel.Alignment = TextShape.CENTER_ALIGNMENT;
      // Wraps the localized string in guillemet-style markers: if the resource returns "artifact",
      // the label reads <<artifact>>.
      stereotypeLabel.Text = "<<" + ResourcesAccess.ResManager.CallerResourceProvider().GetString("ArtifactShape20.Stereotype") + ">>";
      // Starts invisible with AutoVisible set, and its header text comes from the
      // ArtifactShape20.Members resource.
      CompartmentShape shape = new CompartmentShape(this, "Attribute");
              
      ((ExpandableShape) shape).LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ArtifactShape20.Members");
      ((Shape) shape).Visible = false;
      ((ExpandableShape) shape).AutoVisible = true;
      (this.DefaultContainer).@add((Shape) stereotypeLabel);
      (this.DefaultContainer).@add((Shape) StereotypeShape);
      (this.DefaultContainer).@add((Shape) NameLabelShape);
      (this.DefaultContainer).@add((Shape) shape);
      (this.DefaultContainer).@add((Shape) new LineSeparatorShape());
      (this.DefaultContainer).@add((Shape) ContentShape, (object) new Constraints(DrawingSurface.ShapeLayout.StackLayout.Constraints.USEEXTRASPACE));
      // The same compartment takes both attributes and operations, so they share one section of
      // the shape.
      registerCompartment(shape, "rc:design:Attribute20");
      registerCompartment(shape, "rc:design:Operation20");
    }
  }
}
