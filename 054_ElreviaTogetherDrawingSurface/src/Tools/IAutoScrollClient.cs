using System.Drawing;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface.Tools
{
    /// <summary>
    /// This interface should be implemented by tools that allow figure dragging, to give
    /// the drawingView the chance to autoscroll while dragging
    /// </summary>
    public interface IAutoScrollClient
    {
        /// <summary>
        /// Called when the view scrolls during a drag, so the tool can move its feedback by the
        /// same delta.
        /// </summary>
        void OnScroll(Point lastPoint, Point delata);

        IDrawingView DrawingView{get;}
        Point LastActualPoint{get;}
    }
}
