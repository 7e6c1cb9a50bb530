namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Represents a filter for visible elements of a diagram.
	 *
	 * @since 11.0
	 */
    public interface IDiagramFilter
    {
		/**
		 * Returns filter category info.
		 * The filter category is uniquely identifiable string key.
		 * This must match the key used to register the filter at the
		 * diagram (see AVisibility) for the given diagram element.
		 *
		 * @return filter category used for registry
		 * @see Elrevia.Together.Diagram.Extensions.Diagram.Visibility.IVisibility
		 *
		 * @since 11.0
		 */
	    string Category { get; }

		/**
		 * Returns true if the given diagram element should be hidden
		 * on the diagram.
		 *
		 * @param diagramElement diagram element
		 * @return true if diagram element should be hidden
		 * @since 11.0
		 */
        bool isToHide(IDiagramElement diagramElement);
    }
}
