namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Functional part of the {@link IDiagramRegistration} that could be implemented through
	 * this interface. Whenever a diagram view is being opened or closed, this functions gets
	 * called. A diagram is being opened after {@link IDiagramRegistration#createDiagram} and
	 * {@link IDiagramRegistration#generateDefaultModel} have been called and closed when Together
	 * is closing the diagram.
	 *
	 * @see IDiagramRegistration#setDiagramViewHandler(IDiagramViewHandler)
	 *
	 * @see IDiagramView
	 *
	 * @since 11.0
	 */
    public interface IDiagramViewHandler
    {
    	/**
    	 * Invoked when the diagram is opened or closed.
    	 *
    	 * @param diagramView view on a diagram instance
    	 * @param state {@link DiagramState state} of the view
    	 * @since 11.0
    	 */
        void handle(IDiagramView diagramView, DiagramState state);
    }
}
