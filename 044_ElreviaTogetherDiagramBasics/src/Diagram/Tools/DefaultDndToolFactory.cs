/*
 * Factory returning a new BaseDndTool from every createTool call; its constructor is
 * assembly-internal.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using Elrevia.Together.DrawingSurface;

  public class DefaultDndToolFactory : IToolFactory {
    internal DefaultDndToolFactory() {
    }

    public ITool createTool() {
      return new BaseDndTool();
    }
  }
}
