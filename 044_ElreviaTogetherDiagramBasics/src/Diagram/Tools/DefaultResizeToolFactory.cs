/*
 * Factory returning a new BaseResizeTool from every createTool call; its constructor is
 * assembly-internal.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using Elrevia.Together.DrawingSurface;

  public class DefaultResizeToolFactory : IToolFactory {
    internal DefaultResizeToolFactory() {
    }

    public ITool createTool() {
      return new BaseResizeTool();
    }
  }
}
