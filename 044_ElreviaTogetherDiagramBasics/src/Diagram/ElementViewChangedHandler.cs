namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Element view change handler.
	 *
	 * @param diagel element on diagram
	 */
    public delegate void ElementViewChangedHandler(IDiagramElement diagel);
}
