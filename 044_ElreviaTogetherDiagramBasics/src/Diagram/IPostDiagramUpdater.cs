namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Provides the functionality to maintain a diagram after it
	 * has been updated.
	 *
	 * @since 11.0
	 */
    public interface IPostDiagramUpdater
    {
		/**
		 * Maintains the given diagram.
		 *
		 * @param diagram diagram to maintain
		 * @since 11.0
		 */
        void handleDiagram(IDiagramDrawing diagram, IDiagramUpdateDelta delta);
    }
}
