/*
 * Delegates for node box changes and slider moves or creation, passing the shapes or handle
 * involved.
 */
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
    public delegate void ShapeBoxesChanged(
        INodeShape top, INodeShape bottom);

    /// <summary>
    /// deltaY is the vertical movement of the slider handle.
    /// </summary>
    public delegate void SliderMoved(
        SliderHandle handle, int deltaY);

    public delegate void SliderCreated(
        SliderHandle handle);
}
