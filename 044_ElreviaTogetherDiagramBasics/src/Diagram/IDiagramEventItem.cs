namespace Elrevia.Together.Diagram.Basics.Diagram
{
    /**
     * Represents a difference event on a diagram node or link
     *
     * @since 11.0
     */
    public interface IDiagramEventItem
    {
        /**
         * Returns the id of the element represented by the diagram element.
         *
         * @since 11.0
         */
        int ElementId { get; }

        /**
         * Returns the element representing the diagram element.
         *
         * @since 11.0
         */
        IDiagramElement DiagramElement { get; }

		/**
		 * Returns the event category.
		 *
		 * @see Elrevia.Together.DrawingSurface.EventCategory for standard categories
		 * @see ExtendedEventCategory for diagram related event categories
		 * @return event category number
		 *
		 * @since 11.0
		 */
	    int Category { get; }
    }
}
