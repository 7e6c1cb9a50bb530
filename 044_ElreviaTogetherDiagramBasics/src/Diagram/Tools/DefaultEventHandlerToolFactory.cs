namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using Elrevia.Together.DrawingSurface;

  
  
  ///<summary>
  ///This class is a factory for the default BaseEventHandler tool
  ///</summary>
  public class DefaultEventHandlerToolFactory : IToolFactory {
    /// <summary>
    /// Internal, so only this assembly can create the factory.
    /// </summary>
    internal DefaultEventHandlerToolFactory() {
    }

    ///<summary>
    ///Creates new instance of BaseEventHandler
    ///</summary>
    ///<returns>The created instance</returns>
    public ITool createTool() {
      return new BaseEventHandler();
    }
  }
}
