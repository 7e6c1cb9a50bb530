namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Handles automatic and manual visibility of diagram elements.
	 *
     * @since 11.0
     */
    public interface IDiagramVisibility
    {
		/**
		 * Controls the filter with filter {@link IDiagramFilter category}.
		 *
         * @param category category name
		 * @param enable should the filter be applied
		 *
         * @since 11.0
         */
	    void enableFilter(string category, bool enable);

        /**
         * Updates the visibility of all diagram elements using all registered filters.
		 *
         * @since 11.0
		 */
	    void updateVisibility();

        /**
         * Updates the visibility of the given diagram element using all registered filters.
		 *
		 * @param diagElem diagram element
		 *
		 * @since 11.0
		 */
	    void updateVisibility(IDiagramElement diagElem);

		/**
		 * @param category filter category name
		 * @return diagram elements that are to be filtered concerning the given filter
		 *
		 * @since 11.0
		 */
	    IDiagramElement[] filteredElements(string category);

		/**
		 * @return diagram elements that are hidden
		 * @see IDiagramElement#Hidden
		 *
		 * @since 11.0
		 */
	    IDiagramElement[] hiddenElements();

		/**
		 * Returns if the element is marked as filtered according
		 * to the registered diagram elements filter.
		 *
		 * @param diagElement diagram element to examine
		 * @return true if the element is marked as filtered
		 * 		or false if there are no such filters,
		 * 		the filters are diabled or the element is not filtered
		 *
		 * @since 11.0
		 */
        bool IsElementFiltered(IDiagramElement diagElement);

		/**
		 * Returns if the element is marked as hidden, meaning it is
		 * filtered according to the hidden filter.
		 *
		 * @param diagElement diagram element to examine
		 * @return true if the element is marked as hidden,
		 * 		or false if there are no such filters or
		 * 		the element is not hidden
		 *
		 * @since 11.0
		 */
        bool IsElementHidden(IDiagramElement diagElement);
    }
}
