using System.Collections;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Provides direct child elements of diagram elements; converts child elements
	 * into their containers and vice versa.
	 *
	 * @since 11.0
	 */
    public interface IDiagramElementContainerSet
    {
		/**
		 * @return The elements which are contained directly
		 * 		within this container set, not including the nested containers' elements.
		 *
		 * @since 11.0
		 */
        ICollection getDiagramElements();

		/**
		 * Returns the diagram elements that are the containers of this container set.
		 *
		 * @return sub containers
         *
         * @since 11.0
         */
        ICollection getDiagramElementContainers();

		/**
		 * Returns the {@link ILayoutableDiagramElementContainer container} for the
		 * diagram element specified, <code>null</code> otherwise.
		 *
		 * @param diagel direct child element of the diagram element that owns this container set.
         *
         * @return owner container of the given element
         *
         * @since 11.0
		 */
        ILayoutableDiagramElementContainer getDiagramElementContainer(IDiagramElement diagel);
    }
}
