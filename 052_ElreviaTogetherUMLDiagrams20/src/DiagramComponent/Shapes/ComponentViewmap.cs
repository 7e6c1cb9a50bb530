/*
 * Maps component references to ComponentShape20 and forwards child add and remove calls to that
 * shape, which sends ports to its inner container. Children of a component get the "Top" view only
 * when the parent shows "Top", and "Nothing" otherwise.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram;


namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Shapes
{
  public class ComponentViewmap : MutableNodeViewmap
  {
    public ComponentViewmap() : base() {}

    public override string getChildShapeView(IDiagramElement parent, Reference reference)
    {
      if ("Top" == parent.ShapeView)
      {
        return "Top";
      }
      return "Nothing";
    }

    protected override Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement  createTopShape(Elrevia.Together.OpenAPI3.Model.Elements.Reference reference, Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement parent)
    {
      return new ComponentShape20(reference, parent);
    }
    
    public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
    {
      // The cast expects a parent made by createTopShape; a parent of any other type throws
      // InvalidCastException, here and in removeChildElement.
      return ((ComponentShape20)parent).addDiagramElement(child);
    }

    public override bool removeChildElement(Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement parent, Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement child)
    {
      return ((ComponentShape20)parent).removeDiagramElement(child);
    }
  }
}
