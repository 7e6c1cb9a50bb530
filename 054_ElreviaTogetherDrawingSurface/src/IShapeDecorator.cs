/*
 * Extra painting for a shape: paint draws it, and getBounds gives the rectangle it covers.
 */
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.DrawingSurface
{
    public interface IShapeDecorator
    {		
        void paint(IShape shape, IDrawingGraphics g);
        Rectangle getBounds(IShape shape);
    }
}
