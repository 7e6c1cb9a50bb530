namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Factory that provides {@link IDiagramLayout} for a diagram drawing.
	 *
	 * @since 11.0
	 */
    public interface IDiagramLayoutFactory 
	{
    	/**
    	 * Creates a diagram layout for the given diagram.
    	 *
    	 * @param diagram diagram to create a layout for
    	 * @return diagram layout
    	 * @since 11.0
    	 */
        IDiagramLayout createDiagramLayout(IDiagramDrawing diagram);
	}
}
