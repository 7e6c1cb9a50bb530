using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DrawingSurface.InplaceEditor;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
    /**
	 * Represents a manager object that manage text editing using inplace editors in diagram views.
     *
	 * @since 11.0
	 */
    public interface IInplaceEditorManager
    {
        /**
         * Returns the Inplace editor with the specified id.
         *
         * @return Inplace Editor.
         *
        * @since 11.0
        */
        IInplaceEditor GetInplaceEditor(int refColId);

        /**
         * Returns whether an inplace editor is shown in the given diagram view.
         *
         * @return true if an inplace editor is shown
         *
		 * @since 11.0
		 */
	    bool IsInplaceEditorShown(IDiagramView diagView);

		/**
		 * Shows an editor that allows to edit the content of the specified {@link Reference reference}.
		 * The text representation of the element is shown in the editation field automatically.
		 *
		 * @return true if the inplace editor was successfully shown
		 * @since 11.0
		 */
		bool ShowInplaceEditor(Reference reference);

        /**
         * Shows an editor that allows to edit the text of the specified {@link Reference reference} with a given {@link ShapeInplaceAdapter adapter}.
         * The text representation of the element is shown in the editation field automatically, specified by the adapter.
         *
         * @return true if the inplace editor was successfully shown
         * @since 11.0
         */
        bool ShowInplaceEditor(Reference reference, ShapeInplaceAdapter adapter);

		/**
		 * Shows an editor that allows to edit the content of the specified diagram element.
		 *
		 * @param diagView diagram where the diagram element is shown
		 * @param diagElement diagram element
		 * @param shapePoint determines the posisiton of the editor
		 *
		 * @return true if the inplace editor was successfully shown,
		 * 		false otherwise
		 *
		 * @since 11.0
		 */
        bool ShowInplaceEditor(IDiagramView diagView, IDiagramElement diagElement,
            System.Drawing.Point shapePoint);

		/**
		 * Dispose the Inplace editor.
		 *
        * @since 11.0
        */
		void DisposeInplaceEditor(int refColId);
	}
}
