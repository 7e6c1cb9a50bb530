using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
    /**
	 * Represents group of {@link IEventItem events}.
	 *
	 * @since 11.0
	 */
    public interface IDiagramEventGroup
    {
    	/**
		 * Returns the sorted array of events specified by the event category.
		 *
         * @param category category of the event
		 * @param parentalSort should the elements be sorted with respect to its position in
         * 			parental subtree
		 *
		 * @return the sorted array of events of the specified type from this category
		 *
		 * @since 11.0
		 */
        IDiagramEventItem[] getEventItems(int category, bool parentalSort);

		/**
		 * Returns the category of the event.
		 *
		 * @param diagel diagram element represented by the event item
		 *
		 * @since 11.0
		 */
        int getElementEventCategory(IDiagramElement diagel);

        /**
         * Returns if this group of events is empty
         * 
         * @return <code>true</code> if the group is empty
         * @since 11.0
         */
        bool isEmpty();

        /// <summary>
        /// Whether the group holds no events of the given category; categories are bit values as in
        /// ExtendedEventCategory.
        /// </summary>
        bool isEmpty(int category);
    }
}
