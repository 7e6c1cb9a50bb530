namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {

  
  using Elrevia.Together.DrawingSurface;

  /**
   * <BR>
   * This factory can be used to create instance of 
   * BaseCreateLinkTool 
   * <BR><BR>
   */
  

  public class DefaultCreateLinkToolFactory : IToolFactory {
    /// <summary>
    /// Internal, so only this assembly can create it. A new link creation tool is made on each
    /// call.
    /// </summary>
    internal DefaultCreateLinkToolFactory() {
    }

    public ITool createTool() {
      return new BaseCreateLinkTool();
    }
  }
}
