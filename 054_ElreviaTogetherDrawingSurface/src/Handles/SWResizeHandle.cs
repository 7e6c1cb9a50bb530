/*
 * Resize handle for a node shape's bottom-left corner. It keeps the right and top edges fixed and
 * moves the left and bottom edges with the mouse, clamped to minimumSize.
 */
using System;
using System.Windows.Forms;

using System.Drawing;
using Elrevia.Together.DrawingSurface.Shapes.Node;


namespace Elrevia.Together.DrawingSurface.Handles
{
    public class SWResizeHandle : ResizeHandle
    {
        public SWResizeHandle(INodeShape owner, PointF loc)
            : base(owner, loc)
        {
        }

        public SWResizeHandle(INodeShape owner, IHandleLocator loc)
            : base(owner, loc)
        {
        }

        public override Cursor Cursor
        {
            get
            {
                if (Owner.Resizable)
                    return Cursors.SizeNESW;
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
            // X is capped at Right minus the minimum width. So when the width hits its floor, X
            // plus width still equals the old Right edge.
            rect = new Rectangle(
                Math.Min(rect.Right - minimumSize.Width, e.X), rect.Top,
                Math.Max(rect.Right - e.X, minimumSize.Width),
                Math.Max(e.Y - rect.Top, minimumSize.Height)
            );
        }
    }
}
