using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes.Tools
{
  /// <summary>
  /// It creates tools to drag activity child elements
  /// </summary>
  internal class ActivityChildDragToolFactory : IToolFactory
  {
    #region IToolFactory
    /// <summary>
    /// Creates a tool to drag an activity child element
    /// </summary>
    /// <returns>New ActivityChildDragTool instance</returns>
    public ITool createTool()
    {
      return new ActivityChildDragTool();
    }
    #endregion IToolFactory
  }
}
