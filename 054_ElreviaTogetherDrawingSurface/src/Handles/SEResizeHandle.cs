/*
 * Resize handle for a node shape's bottom-right corner. The top-left point stays put, and the
 * width and height follow the mouse, each no smaller than minimumSize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface.Shapes.Node;

namespace Elrevia.Together.DrawingSurface.Handles
{
    public class SEResizeHandle : ResizeHandle
    {
        public SEResizeHandle(INodeShape owner, PointF loc)
            : base(owner, loc)
        {
        }

        public SEResizeHandle(INodeShape owner,IHandleLocator loc)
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
            // Example: rect at (10,20) with a 20x20 minimum and the mouse at (5,100) gives width
            // max(-5,20)=20 and height 80.
            rect = new Rectangle(
                rect.Left, rect.Top,
                Math.Max(e.X - rect.Left, minimumSize.Width),
                Math.Max(e.Y - rect.Top, minimumSize.Height)
            );
        }
    }
}
