using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Node;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Represents a {@link IDiagramElement diagram element} that is
	 * being shown in a 2-dimensional space of a {@link IDiagramDrawing}.
	 *
	 * @since 11.0
	 */
    public interface IDiagramNode : IDiagramElement
    {
    	/**
    	 * @return underlying shape of this node
    	 * @since 11.0
    	 */
        INodeShape NodeShape { get; }

		/**
		 * @return layout item for this diagram element
		 * @since 11.0
		 */
        ILayoutItem LayoutItem { get; }
    }
}
