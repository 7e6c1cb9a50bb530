/*
 * Factory that hands out a new BaseSelectAreaTool on each createTool call; code outside this
 * assembly cannot construct the factory itself.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using Elrevia.Together.DrawingSurface;

  ///<summary>
  /// Creates <see cref="BaseSelectAreaTool">BaseSelectAreaTools</see>.
  ///</summary>
  public class DefaultSelectAreaToolFactory : IToolFactory {
    internal DefaultSelectAreaToolFactory() {
    }

    public ITool createTool() {
      return new BaseSelectAreaTool();
    }
  }
}
