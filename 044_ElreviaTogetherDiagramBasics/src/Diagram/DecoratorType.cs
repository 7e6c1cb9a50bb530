/*
 * String identifiers for the shortcut, locked and constraint decorator kinds, each value being its
 * constant name in CamelCase.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram
{
    public struct DecoratorType
    {
        public const string SHORTCUT_ICON = "ShortcutIcon";
        public const string LOCKED_ICON = "LockedIcon";
        public const string CONSTRAINT_ICON = "ConstraintIcon";
    }
}
