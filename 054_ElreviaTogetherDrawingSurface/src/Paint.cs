/*
 * Delegate for a deferred paint step that receives only the drawing graphics.
 */
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface
{
    public delegate void Paint(IDrawingGraphics g);
}
