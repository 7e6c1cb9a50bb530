namespace Elrevia.Together.Diagram.Basics.Actions
{
	/**
	 * Diagram creating action interface.
	 *
	 * @see Elrevia.Together.OpenAPI3.Actions.IAction
	 *
	 * @since 11.0
	 */
    public interface ICreateDiagramAction
    {
        /**
         * Returns default name of the created diagram.
         * This value is used for new diagram's sub element text
         * if relevant for new diagram metamodel.
         *
         * @return diagram name as string
         *
         * @since 11.0
         */
        string DefaultName { get; }
    }
}
