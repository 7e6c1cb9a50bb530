using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Implementation of an element sorter that sorts the elements according to the specification
	 * defined in {@link Set#sort}.
	 *
	 * @see Elrevia.Together.OpenAPI3.Model.Elements.Set#sort
	 *
	 * @since 11.0
	 */
    public interface IElementSorter
    {
		/**
		 * Sorts the specified element (contained in a {@link Elrevia.Together.OpenAPI3.Model.Elements.Set set}, <i>ie</i> the {@link IDiagramElement#Parent parent
		 * diagram element}).
		 * Returns true if the element associated with the container to the given diagram element
		 * has been sorted, false otherwise.
		 *
		 * @see Elrevia.Together.OpenAPI3.Model.Elements.Set#sort
		 *
		 * @param element element
		 * @param metaclass metaclass of the container the element is in
		 *
		 * @since 11.0
		 */
        bool sort(IDiagramElement element, string metaclass);
    }
}
