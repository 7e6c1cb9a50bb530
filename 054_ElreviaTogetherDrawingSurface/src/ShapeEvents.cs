/*
 * Shape change notification types: the event kind, and delegates for change and dispose that carry
 * the affected shape.
 */
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Drawing;

namespace Elrevia.Together.DrawingSurface
{
    /// <summary>
    /// Values start at 1, so default(ShapeEventType) is 0 and matches no named member.
    /// </summary>
    public enum ShapeEventType
    {
        WILL_CHANGE = 1,
        CHANGED = 2,
        SUB_CHANGED = 3,
    }

    /// <summary>
    /// category is an int, and IShape.changed(int category) takes the same kind of value.
    /// </summary>
    public delegate void ShapeChangeHandler(ShapeEventType type, IShape shape, int category);

    public delegate void ShapeDisposeHandler(IShape shape);
}
