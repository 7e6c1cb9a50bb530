using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
    /**
     * Mapping between model and diagram elements.
     *
     * @since 11.0
     */
    public interface IViewmap
    {
        /**
         * Returns the reference to the diagram element that 
         * is the container for the given element when it is 
         * present on the diagram.
         *
         * @return <code>Reference</code> of the container
         * @since 11.0
         */
        Reference resolveContainer(Reference reference, IDiagramDrawing diagram);

        /**
         * Creates a concrete diagram element corresponding to the 
         * given <code>Element</code>. Think about this method
         * as of a factory method for diagram elements.
         *
         * @return <code>DiagramElement</code> corresponding to the given Element
         * @since 11.0
         */
        IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent,
            string type);

        /**
         * Determines whether the diagram element has to be rebuilt (removed
         * and created again) when the underlying <code>Element</code> is modified.
         *
         * @return true if the diagram element has to be rebuilt on modify
         */
        bool doesElementHaveToBeRebuiltOnModify(IDiagramElement diagel);

        /**
         * Determines the view of the child shape of the given parent.
         *
         * @param parent parent diagram element
         * @param reference child element
         *
         * @return one of the constants defined in the<code>ShapeViews</code>
         * @since 11.0
         */
        string getChildShapeView(IDiagramElement parent, Reference reference);

        /**
         * Calls put? on the model. By doing that, the model is modified and the actual
         * diagram reacts on that in generic model updating procedure.
         *
         * @return true if the action was successfull false otherwise
         */
        bool addChildElement(IDiagramElement parent, IDiagramElement child);

        /**
         * Calls put? on the model. By doing that, the model is modified and the actual
         * diagram reacts on that in generic model updating procedure.
         *
         * @return true if the action was successfull false otherwise
         */
        bool removeChildElement(IDiagramElement parent, IDiagramElement child);

        /**
        * Determines whether the parent element has to be removed when the  given child
        * is removed.
        *
        * @param parent parent diagram element being rebuilt
        * @param child child element being removed
        *
        * @return true if the parent element has to be removed when the child is removed
        */
        bool doesParentHaveToBeRebuiltOnChildRemove(IDiagramElement parent, IDiagramElement child);
    }
}
