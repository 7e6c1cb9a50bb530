using System.Collections;
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Link;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
    /**
     * Represents a {@link IDiagramElement diagram element} that is
     * connected with a link. A link connects two actual shapes.
     *
     * @since 11.0
     */
    public interface IDiagramLink : IDiagramElement
    {
		/**
		 * @return source diagram element; might be null
		 * @since 11.0
		 */
        IDiagramElement Source { get;}

		/**
		 * @return destination diagram element; might be null
		 * @since 11.0
		 */
        IDiagramElement Destination { get;}

		/**
		 * @return underlying link shape
		 * @since 11.0
		 */
        ILinkShape LinkShape { get; }

		/**
		 * Returns the link source box size.
		 *
		 *
		 * @return link source box size
		 * @since 11.0
		 */
        Size SourceBoxSize { get; }

		/**
		 * Returns the link destination box size.
		 *
		 * @return link destination box size
		 * @since 11.0
		 */
        Size DestinationBoxSize { get; }
        /// <summary>
        /// Link box locations can only be written; read the boxes through their sizes and the link
        /// shape.
        /// </summary>
        Point SourceBoxLocation { set; }
        /// <summary>
        /// Write-only like SourceBoxLocation.
        /// </summary>
        Point DestinationBoxLocation { set; }

		/**
		 * Returns ICollection of Integers the collection of indexes
		 * of the points that currently are selected.
		 *
		 * @return new ArrayList, the elements of which are integer
		 * 		indexes of sub-selected points
		 * @since 11.3
		 */
        ICollection SubSelectedPointIndices { get; }
    }
}
