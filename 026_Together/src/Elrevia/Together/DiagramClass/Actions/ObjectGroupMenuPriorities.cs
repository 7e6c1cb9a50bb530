/*
 * Priority of the only object group menu entry, class selection in the model view.
 */
namespace Elrevia.Together.DiagramClass.Actions {
    public struct ObjectGroupMenuPriorities {
        public const int SELECT_CLASS_IN_MODEL_VIEW = 12;
    }
}
