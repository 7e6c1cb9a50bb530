/*
 * Factory creating a new NodePerimeterDragTool on each call; unlike the other tool factories in
 * these files, its constructor is public.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools {
  using Elrevia.Together.DrawingSurface;

  public class PerimeterDragToolFactory : IToolFactory {
    public ITool createTool() {
      return new NodePerimeterDragTool();
    }

    public PerimeterDragToolFactory() {
    }
  }
}
