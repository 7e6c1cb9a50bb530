/*
 * Two string constants naming decorator types, read through the struct name.
 */
namespace Elrevia.Together.OpenAPI3.Diagram
{
    public struct DecoratorType
    {
        public const string SHORTCUT_ICON = "ShortcutIcon";
        public const string LOCKED_ICON = "LockedIcon";
    }
}
