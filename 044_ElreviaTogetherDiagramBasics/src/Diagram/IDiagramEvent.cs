using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
    /**
	 * Represents the difference events that occurred in the Together model which have to
	 * be applied in the diagram. Consists of node and link shape groups of difference events.
     *
	 * @since 11.0
	 */
    public interface IDiagramEvent : IDiagramEventGroup
    {
        /**
         * @return unique id of the diagram on which the event is applied
         *
         * @since 11.0
         */
        int DiagramID { get; }

        /**
         * @return group of link shape events
         *
         * @since 11.0
         */
        IDiagramEventGroup LinkGroup { get; }
        /// <summary>
        /// Group of node shape events, mirroring LinkGroup.
        /// </summary>
        IDiagramEventGroup NodeGroup { get; }

        /// <summary>
        /// All event items of this event as one untyped collection.
        /// </summary>
        System.Collections.ICollection getEventItemsCollection();
    }
}
