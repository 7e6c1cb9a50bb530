/*
 * Resize handle for a node shape's top-right corner. While dragging, it keeps the left and bottom
 * edges fixed and moves the top and right edges with the mouse. Neither dimension drops below
 * minimumSize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface.Shapes.Node;

namespace Elrevia.Together.DrawingSurface.Handles
{
    public class NEResizeHandle : ResizeHandle
    {
        public NEResizeHandle(INodeShape owner, PointF loc)
            : base(owner, loc)
        {
        }

        public NEResizeHandle(INodeShape owner,IHandleLocator loc) 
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
            // Example with rect (10,20,100,50) and a 20x20 minimum: a mouse at (150,60) gives top
            // min(50,60)=50, width 140 and height max(10,20)=20, so the bottom stays at 70.
            rect = new Rectangle(
                rect.Left,
                Math.Min(rect.Bottom - minimumSize.Height, e.Y),
                Math.Max(e.X - rect.Left, minimumSize.Width),
                Math.Max(rect.Bottom - e.Y, minimumSize.Height)
            );
        }
    }
}
