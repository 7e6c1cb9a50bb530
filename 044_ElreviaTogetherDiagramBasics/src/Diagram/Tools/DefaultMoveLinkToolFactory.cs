namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {

  
  using Elrevia.Together.DrawingSurface;

  /**
   * <BR>
   * This factory can be used to create instance of 
   * LinkDragTool  <BR><BR>
   */

  public class DefaultMoveLinkToolFactory : IToolFactory {
    /// <summary>
    /// Internal, so only this assembly can create it. A new link drag tool is made on each call.
    /// </summary>
    internal DefaultMoveLinkToolFactory() {
    }

    public ITool createTool() {
      return new LinkDragTool();
    }
  }
}
