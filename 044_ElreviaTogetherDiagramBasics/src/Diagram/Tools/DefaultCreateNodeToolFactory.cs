/*
 * Tool factory whose createTool returns a new BaseCreateNodeTool on each call; only code in this
 * assembly can construct it.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using Elrevia.Together.DrawingSurface;

  public class DefaultCreateNodeToolFactory : IToolFactory {
    internal DefaultCreateNodeToolFactory() {
    }

        public ITool createTool() {
      return new BaseCreateNodeTool();
    }
  }
}
