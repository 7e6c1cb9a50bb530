namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Provides interface for the diagram handler that could be used to create a
	 * {@link IDiagramDrawing} component.
	 *
	 * @since 11.0
	 */
    public interface IDiagramOptionHandler
    {
        /// <summary>
        /// Called with the diagram whose options are to be handled.
        /// </summary>
        void handle(IDiagramDrawing diagram);
    }
}
