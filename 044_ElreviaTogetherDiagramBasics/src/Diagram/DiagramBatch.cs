namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Groups actions on the given diagram together
	 * executing them as one single operation.
	 *
	 * @param data parameters passed in
	 */
    public delegate void DiagramBatch(params object[] data);
}
