using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Represents a view onto a {@link IDiagramDrawing diagram}.
	 *
	 * @see IDiagramDrawing
	 *
	 * @since 11.0
	 */
    public interface IDiagramView : IDrawingView
    {
    	/**
    	 * @return model of this view
         * @since 11.0
    	 */
        IDiagramDrawing Diagram { get; }
    }
}
