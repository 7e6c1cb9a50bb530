/*
 * Empty spacer node whose height follows half the preferred height of another shape; class and
 * delegate nodes add it first to their default container.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Utils;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using System.Drawing;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
public class BlankShape : NodeShape {
    INodeShape refShape;
	
	public BlankShape(INodeShape refShape) : base() {
		this.MinimumSize = Size.Empty;
        this.refShape = refShape;
	}

    /// <summary>
    /// Keeps the requested width and derives the height from refShape with integer division: a
    /// reference height of 20 gives 20 / 2 - 3 = 7, and 15 gives 7 - 3 = 4.
    /// </summary>
    protected override Size getOptimizedPreferredSize(Size size)
    {
        Size sz = refShape.getPreferredSize(size);
        return new Size( size.Width, sz.Height / 2 - 3 );
    }
	}
}
