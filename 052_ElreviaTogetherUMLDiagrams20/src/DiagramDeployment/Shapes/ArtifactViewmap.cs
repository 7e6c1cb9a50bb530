/*
 * Maps deployment model elements inside an artifact to shape views and builds the artifact's top
 * shape. Child add and remove calls are forwarded to that ArtifactShape20.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.OpenAPI3.Model.Elements;
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Shapes {
  public class ArtifactViewmap : MutableNodeViewmap {
    public override string getChildShapeView(IDiagramElement parent, Reference reference) {
      // Only a "Top" parent has visible children. An Operation20 child then gets "Inner", any
      // other child gets "Top", and under any other parent view every child gets "Nothing".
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
      return new ArtifactShape20(reference, parent);
    }

    override public bool addChildElement(IDiagramElement parent, IDiagramElement child) {
      // The cast throws InvalidCastException unless parent is an ArtifactShape20, as built by
      // createTopShape.
      return ((ArtifactShape20) parent).addDiagramElement(child);
    }

    override public bool removeChildElement(IDiagramElement parent, IDiagramElement child) {
      return ((ArtifactShape20) parent).removeDiagramElement(child);
    }
  }
}
