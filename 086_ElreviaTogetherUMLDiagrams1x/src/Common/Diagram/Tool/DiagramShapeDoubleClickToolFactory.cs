/*
 * The factory creates a new tool on each request. The tool takes the clicked diagram element
 * through setData, then on mouse down asks the diagram manager to open that element's entity,
 * unless it is the diagram's own reference.
 */
using System.Windows.Forms;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Tools;
using Elrevia.Together.Diagram.Basics.Diagram;

using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Tool
{
  public class DiagramShapeDoubleClickToolFactory : IToolFactory
  {
    public DiagramShapeDoubleClickToolFactory()
    {}

    public ITool createTool()
    {
      return new DiagramShapeDoubleClickTool();
    }
  }
  class DiagramShapeDoubleClickTool: BaseTool
  {
    private IDiagramElement dShape;

    internal DiagramShapeDoubleClickTool()
    {}

    public override void setData( params object[] data )
    {
      // Only the first item is used; an item that is not an IDiagramElement leaves dShape null.
      dShape= data[ 0 ] as IDiagramElement;
    }

    public override void MouseDown( MouseEventArgs evt )
    {
      // Identity comparison through object casts. An element that refers to the diagram it is
      // drawn on opens nothing.
      if ( (object) dShape.ElementEntity != (object) dShape.Diagram.DiagramReference ) {
        // The entity is passed as a ReferenceCollection, or as null if it is not one.
        DiagramDrawingManagerAccess.Manager.openDiagram( (object) dShape.ElementEntity as ReferenceCollection );
      }
    }
  }
}
