namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Functional part of the {@link IDiagramRegistration} can be overridden by
     * this interface. Whenever {@link Elrevia.Together.OpenAPI3.Model.Elements.Element element} of
	 * the assigned {@link Elrevia.Together.OpenAPI3.Model.Elements.Element#getRegistrationClass()
	 * registration class} gets associated with the diagram, this interface is called.
     *
	 * @see IDiagramRegistration#setDiagramHandler(IDiagramHandler)
     *
	 * @since 11.0
     */
    public interface IDiagramHandler
    {
        /**
		 * Whenever a diagram is being opened or closed, this functions gets called.
		 * A diagram is being opened after {@link IDiagramRegistration#createDiagram}
		 * and {@link IDiagramRegistration#generateDefaultModel} have been called and closed
		 * when Together is closing or the diagram was removed.
		 *
         * @param diagram The diagram drawing being opened/closed.
         * @param state Open or close state value.
         *
         * @since 11.0
         */
        void handle(IDiagramDrawing diagram, DiagramState state);
    }
}
