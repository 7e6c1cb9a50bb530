using System.Collections;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Represents the manager object that manages all the active diagrams
	 * within Together, and provides utility methods that work using this
	 * information.
	 *
	 * @see IDrawingManager
	 *
	 * @since 11.0
	 */
    public interface IDiagramDrawingManager
    {
		/**
		 * Shows the element on the diagram. If the diagram is not active, activates it
		 * and then shows the element.
		 *
		 * @param element element to show
		 * @return true if successfully shown
		 * @since 11.0
		 */
        bool showElementOnDiagram(Element element);

		/**
		 * Returns an active diagram for the given reference.
		 *
		 * @param refColl referenceCollection of desired diagram
		 * @return diagram with specified refernce
		 *
		 * @since 11.0
		 */
        IDiagramDrawing getDiagram(ReferenceCollection refColl);

        /**
         * Returns an active diagram view for the given reference.
         *
         * @param refColl referenceCollection of desired diagram view
         * @return diagram view with specified referernce
         *
         * @since 11.0
         */
        IDiagramView getDiagramView(ReferenceCollection refColl);

		/**
		 * Opens a diagram specified by the given reference and returns it.
		 *
		 * @param refColl referenceCollection of diagram to open
		 * @return opened diagram
		 * @see #createDiagram(ReferenceCollection)
		 * 
		 * @since 11.0
		 */
        IDiagramDrawing openDiagram(ReferenceCollection refColl);

		/**
		 * Closes the diagram specified by the reference.
		 *
		 * @param refColl referenceCollection of diagram to close
		 * @see #createDiagram(ReferenceCollection)
		 * 
		 * @since 11.0
		 */
        void closeDiagram(ReferenceCollection refColl);

        /**
         * Closes all active diagrams, invoking all open diagram handlers.
         * 
         * @since 11.0
         */
        void closeAllDiagrams();

		/**
		 * @return active diagram view or null if there is no diagram view focused
		 *
		 * @since 11.0
		 */
        IDiagramView ActiveDiagramView { get; }
        /// <summary>
        /// Counterpart of ActiveDiagramView that returns the diagram drawing rather than its view.
        /// </summary>
        IDiagramDrawing ActiveDiagram { get; }

        /**
         * @return list of Diagram
         *
         * @since 11.0
         */
        IDiagramDrawing[] getDiagrams(int scope);

        /**
         * @return ICollection of all active (opened or created) diagrams
         * 		(but not necessarily visible)
         *
         * @since 11.0
         */
        ICollection ActivatedDiagrams { get; }

        /**
         * @return diagrams' facilities
         *
         * @since 11.0
         */
        IDiagramFacilities Facilities { get; }

        /**
         * @return inplace editors manager
         *
         * @since 11.0
         */
        IInplaceEditorManager InplaceEditorManager { get; }

		/**
		 * Finds element in the already opened diagram by referenced Element id.
		 *
		 * @param refId Element ma id
		 * @return iDiagramElement
		 *
		 * @since 11.0
		 */
        IDiagramElement findElementById(int refId);

		/**
		 * Rebuilds diagram content.
		 *
		 * @param diagram diagram to rebuild
		 * @since 11.0
		 */
        void rebuildDiagram(IDiagramDrawing diagram);

        /**
         * Creates an empty diagram specified by the given referenceclass.
         *
         * @param refColl which diagram to create
         * @see #openDiagram(ReferenceCollection)
         *
         * @since 11.0
         */
        IDiagramDrawing createDiagram(ReferenceCollection refColl);

    }
}
