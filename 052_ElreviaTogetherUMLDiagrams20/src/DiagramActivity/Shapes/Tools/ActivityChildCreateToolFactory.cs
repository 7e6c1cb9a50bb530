using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes.Tools
{
  /// <summary>
  /// It creates tools to create activity child elements
  /// </summary>
  internal class ActivityChildCreateToolFactory : IToolFactory
  {
    #region IToolFactory
    /// <summary>
    /// Creates a tool to create an activity child element
    /// </summary>
    /// <returns>New ActivityChildCreateTool instance</returns>
    public ITool createTool()
    {
      // A new tool each time, so no highlight state is shared.
      return new ActivityChildCreateTool();
    }
    #endregion IToolFactory
  }
}
