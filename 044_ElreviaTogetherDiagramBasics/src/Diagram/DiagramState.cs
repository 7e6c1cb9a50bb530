namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Provides states for diagram.
	 *
	 * @since 11.0
	 */
    public enum DiagramState
    {
        /// <summary>
        /// The value passed to diagram and view handlers when opening or closing.
        /// </summary>
        Open,
        Close
    }
}
