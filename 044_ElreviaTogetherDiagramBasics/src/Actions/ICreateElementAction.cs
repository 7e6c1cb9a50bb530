using Elrevia.Together.OpenAPI3.Actions;

namespace Elrevia.Together.Diagram.Basics.Actions
{
	/**
	 * Element creating action interface.
	 *
	 * @see Elrevia.Together.OpenAPI3.Actions.IAction
	 *
	 * @since 11.0
	 */
    public interface ICreateElementAction : IAction
    {
        /**
         * Returns metaclass of the created element.
         *
         * @return element metaclass String
         *
         * @since 11.0
         */
        string ElementMetaclass { get; }
        /**
         * @return registration class of the created element as string
         *
         * @since 11.0
         */
        string ElementRegistrationClass { get; }
    }
}
