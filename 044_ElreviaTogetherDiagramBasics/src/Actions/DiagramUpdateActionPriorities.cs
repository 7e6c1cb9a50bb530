/*
 * Internal priority for the update-diagram action, the only entry in this struct.
 */
namespace Elrevia.Together.Diagram.Basics.Actions
{
    internal struct DiagramUpdateActionPriorities
    {
        public const int UPDATE_DIAGRAM = 10;
    }
}
