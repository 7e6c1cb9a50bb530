/*
 * Creates pin shapes. It ignores the requested view and always makes a PinShape20 with one
 * section, so every pin it builds is 10 by 10 pixels.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
  public class PinViewmap : BaseViewmap
  {
    public PinViewmap()
    {
    }

    #region DiagramElementFactory
    public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view)
    {
      return new PinShape20(reference, parent, 1);
    }
    #endregion
  }
}
