/*
 * Resize handle for a node shape's top-left corner. It keeps the right and bottom edges fixed and
 * moves the top and left edges with the mouse, clamped to minimumSize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface.Shapes.Node;

namespace Elrevia.Together.DrawingSurface.Handles
{
    public class NWResizeHandle : ResizeHandle
    {
        public NWResizeHandle(INodeShape owner, PointF loc)
            : base(owner, loc)
        {
        }

        public NWResizeHandle(INodeShape owner, IHandleLocator loc)
            : base(owner, loc)
        {
        }

        public override Cursor Cursor
        {
            get
            {
                if (Owner.Resizable)
                    return Cursors.SizeNWSE;
                else
                    return base.Cursor;
            }
            set
            {
            }
        }

        protected override void prepareRects(MouseEventArgs e)
        {
            oldRect = rect;
            // Left and top are capped at Right or Bottom minus the minimum, matching the width and
            // height floors, so the far edges never move. With Right 110, minimum width 20 and
            // mouse X 105, this gives X 90 and width 20.
            rect = new Rectangle(
                Math.Min(rect.Right - minimumSize.Width, e.X),
                Math.Min(rect.Bottom - minimumSize.Height, e.Y),
                Math.Max(rect.Right - e.X, minimumSize.Width),
                Math.Max(rect.Bottom - e.Y, minimumSize.Height)
            );
        }
    }
}
