using System.Collections;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * A container is a unit that contains a set of {@link IDiagramElement elements}
	 * divided by concern - {@link Set sets} - and the elements which are displayed
	 * in a container layout regardless of default containment - {@link Member members}.
	 *
	 * <p>Each container contains the model as well as elements shown on the diagram itself.
	 * Since a container can correspond to a {@link Set} or any other element, the set
     * elements which are contained in non-direct sub containers are not to be found
	 * in this container.</p>
	 *
	 * @see IDrawingContainer
	 *
	 * @since 11.0
	 */
    public interface ILayoutableDiagramElementContainer
    {
    	/**
    	 * @return diagram elements nested within this container and
    	 * 		all its non-direct child elements
    	 * @since 11.0
    	 */
		ICollection getDiagramElements();

		/**
		 * Returns true if the diagram element is contained in this
         * container; false otherwise. Invokes Shape's
         * ILayoutableShapeContainer::contains(IShape) method.
		 *
		 * @param diagel
		 *
		 * @since 11.0
		 */
	    bool contains(IDiagramElement diagel);

		/**
		 * Returns internal container.
		 *
		 * @return layoutable shape container
		 * @since 11.0
		 */
	    ILayoutableShapeContainer ShapeContainer { get; }

        /**
        * @see Elrevia.Together.OpenAPI3.Rules.IChangedDiagramElementHandler#LAYOUT_NONE
        * @since 11.0
        */
        bool LayoutableExternally { get;} 

        /**
        * @return should the children be layouted upon any layout?
        * 
        * @since 11.0
        */
	    bool EnforceChildrenLayout { get; }

        /**
         * Moves given diagram element to back within the container.
         *
         * @param diagel diagram element to be moved
         * @since 11.0
         */
	    void moveElementToBack(IDiagramElement diagel);

        /**
         * Moves given diagram element to front within the container.
         *
         * @param diagel diagram element to be moved
         * @since 11.0
         */
	    void moveElementToFront(IDiagramElement diagel);
    }
}
