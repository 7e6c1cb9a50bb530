/*
 * Builds send-signal action shapes and passes the adding and removing of children on to them. A
 * child gets the "Top" view only when its parent is shown in the "Top" view.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
  public class SendSignalActionViewmap : MutableNodeViewmap
  {
    public SendSignalActionViewmap() : base()
    {
    }

    #region DiagramElementFactory
    public override string getChildShapeView(IDiagramElement parent, Reference reference)
    {
      // Any other parent view, null included, gives "Nothing".
      string result = "Nothing";
      if ("Top" == parent.ShapeView)
        result = "Top";
      return result;
    }

    protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
    {
      return new SendSignalActionShape20(reference, parent);
    }


    public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
    {
      // The parent must be a SendSignalActionShape20, otherwise the cast throws
      // InvalidCastException; the same holds for removeChildElement.
      return ((SendSignalActionShape20)parent).addDiagramElement(child);
    }


    public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
    {
      return ((SendSignalActionShape20)parent).removeDiagramElement(child);
    }

    #endregion DiagramElementFactory

  }
}
