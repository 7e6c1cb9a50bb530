/*
 * Factory returning a new BaseRouteLinkTool from every createTool call; its constructor is
 * assembly-internal.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using Elrevia.Together.DrawingSurface;

  public class DefaultRouteLinkToolFactory : IToolFactory {
    internal DefaultRouteLinkToolFactory() {
    }

    public ITool createTool() {
      return new BaseRouteLinkTool();
    }
  }
}
