using System.Collections;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Represents the selection within the given diagram.
	 * All methods are corresponding to their respective {@link IDrawingSelection drawing selection}
	 * methods.
	 *
	 * @since 11.0
	 */
    public interface IDiagramSelection
    {
        /// <summary>
        /// Selected diagram elements; SelectedIds and SelectedCount describe the same selection.
        /// </summary>
        ICollection SelectedDiagramElements { get; }
        IIdCollection SelectedIds { get; }
        int SelectedCount { get; }

		/**
		 * @return selected element or null if there is no selection
		 * @since 11.0
		 */
        IDiagramElement FirstSelectedElement { get; }

		/**
		 * @return selected element or null if there is no selection
		 *
		 * @since 11.0
		 */
        IDiagramElement LastSelectedElement { get; }
        /// <summary>
        /// Selection queries and changes identify elements by their integer id.
        /// </summary>
        bool isSelected(int id);
        void clearSelection();
        /// <summary>
        /// addSelection extends the selection, while setSelection replaces it.
        /// </summary>
        void addSelection(int id);
        /// <summary>
        /// Checkers passed here limit which shapes may be selected.
        /// </summary>
        void addSelection(ICollection elementsTSelect, params ApplicableShape[] checkers);
        void removeSelection(int id);
        void setSelection(int id);
        void setSelection(ICollection elementsToSelect, params ApplicableShape[] checkers);
		/**
		 * @since 11.0
		 */
        void selectAll(params ApplicableShape[] checkers);

		/**
		 * Sets whether the selection is availbable to the user (through mouse and keyboard)
		 *
		 * @param value true when the selection is availbable to the user
		 * @since 11.0
		 */
        bool SelectionEnabled { get; set;}
    }
}
