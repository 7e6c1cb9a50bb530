/*
 * Draws a node shaped like a file tab: a strip 20 pixels high over the left 40% of the bounds,
 * sitting on a body that fills the rest. splitBounds computes both rectangles, and the outline,
 * the separator line and the inset correction all depend on that fixed height of 20.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Figures {
    using System.Drawing;
    using Elrevia.Together.DrawingSurface;
    using Elrevia.Together.DrawingSurface.Shapes.Figure;

    public class TabFigure :AbstractFigure {
        public override Insets correctInsets(Insets oldInsets, Size size, bool outContainer) {
          // Pushes content down by the tab height so that it starts inside the body.
          return new Insets(oldInsets.top + 20, oldInsets.left, oldInsets.bottom, oldInsets.right);
        }

        private static Rectangle[] splitBounds(Rectangle bounds) {
          // The width is truncated, e.g. a figure 101 wide gives a tab 40 wide; bounds shorter
          // than 20 give the body a negative height.
          Rectangle tab = new Rectangle(bounds.Left, bounds.Top, (int)(bounds.Width * 0.4), 20);
          Rectangle node = new Rectangle(bounds.Left, bounds.Top + 20, bounds.Width, bounds.Height - 20);
          return new Rectangle[]{ tab, node };
        }

        public override void paintBorder(IDrawingGraphics g) {
            base.paintBorder(g);
            Rectangle[] r = splitBounds(this.Bounds);
            // Draws the seam between tab and body across the full width.
            g.DrawLine(this.BorderPen, r[1].Left , r[1].Top, r[1].Right, r[1].Top);
        }
        protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g) {
          Rectangle[] r = splitBounds(bounds);
          pathContainer.addPoint( r[0].Left , r[0].Top );
          pathContainer.addPoint( r[0].Right,  r[0].Top );
          pathContainer.addPoint( r[0].Right,  r[0].Bottom );
          pathContainer.addPoint( r[1].Right,  r[1].Top );
          pathContainer.addPoint( r[1].Right,  r[1].Bottom );
          pathContainer.addPoint( r[1].Left ,  r[1].Bottom );
        }
        protected override AbstractFigure cloneFigure() {
          return new TabFigure();
        }
    }
}
