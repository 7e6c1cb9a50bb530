namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Provides interface for the diagram option setter handler
	 * that could be used to create a {@link IDiagramDrawing} component.
	 *
	 * @since 11.0
	 */
    public interface IDiagramOptionSetter
    {
        /// <summary>
        /// Sets one named option on the given diagram.
        /// </summary>
        void setOption(IDiagramDrawing diagram, string optionName, object optionValue);
    }
}
