namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {

  
  using Elrevia.Together.DrawingSurface;

  /**
   * <BR>
   * This factory can be used to create instance of 
   * NodeDragTool  <BR><BR>
   */

  public class DefaultMoveNodeToolFactory : IToolFactory {
    /// <summary>
    /// Internal, so only this assembly can create it. A new tool is made on each call.
    /// </summary>
    internal DefaultMoveNodeToolFactory() {
    }

    public ITool createTool() {
      return new NodeDragTool();
    }
  }
}
