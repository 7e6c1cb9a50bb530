/*
 * Maps child elements of a deployment specification to shape views, creates its
 * DeploymentSpecificationShape20 top shape, and forwards child add and remove calls to that shape.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Shapes {
  public class DeploymentSpecificationViewmap : MutableNodeViewmap {
    public override string getChildShapeView(IDiagramElement parent, Reference reference) {
      // Example: under a "Top" parent, an Attribute20 child gets "Inner" and any other class gets
      // "Top". Under any other parent view, the result is "Nothing".
      if ("Top" == parent.ShapeView) {
        string shapeView = "Top";
        string registrationClass = ((Element) reference).getMetaInfo().TheRegistrationClass;
        if (((registrationClass == "rc:design:Attribute20") || (registrationClass == "rc:design:Operation20")))
          shapeView = "Inner";
          
        return shapeView;
      }
      
      return "Nothing";
    }

    override protected IDiagramElement createTopShape(Reference reference, IDiagramElement parent) {
      return new DeploymentSpecificationShape20(reference, parent);
    }

    override public bool addChildElement(IDiagramElement parent, IDiagramElement child) {
      // Throws InvalidCastException unless parent is a DeploymentSpecificationShape20, the type
      // createTopShape returns.
      return ((DeploymentSpecificationShape20) parent).addDiagramElement(child);
    }

    override public bool removeChildElement(IDiagramElement parent, IDiagramElement child) {
      return ((DeploymentSpecificationShape20) parent).removeDiagramElement(child);
    }
  }
}
