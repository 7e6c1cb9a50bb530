namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {

  
  using Elrevia.Together.DrawingSurface;

  /**
   * <BR>
   * This factory can be used to create instance of 
   * LinkLabelDragTool  <BR><BR>
   */

  public class DefaultMoveLinkLabelToolFactory : IToolFactory {
    /// <summary>
    /// Internal, so only this assembly can create it. A new label drag tool is made on each call.
    /// </summary>
    internal DefaultMoveLinkLabelToolFactory() {
    }

    public ITool createTool() {
      return new LinkLabelDragTool();
    }
  }
}
