/*
 * Option names for IDiagramDrawing.setOption and getOption.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram
{
    public struct DiagramViewmapOptions
    {
        public const string NO_HYPERLINKS_TO_SHOW = "NoHyperlinksToShow";
    }
}
