using System;
using System.Drawing;
using System.Windows.Forms;

using Elrevia.Together.DrawingSurface.Shapes.Node;

namespace Elrevia.Together.DrawingSurface.Handles
{
	/// <summary>
	/// A handle for a node shape, that sets the x and width property of the node's
	/// bounds depending on the amout of the mouse movement.
	/// </summary>
	public class WResizeHandle : ResizeHandle
	{
		/// <summary>
		/// Create a new WResizeHandle
		/// </summary>
		/// <param name="owner">the node shape owner of this handle</param>
		/// <param name="loc">the absolute location of this handle</param>
		public WResizeHandle(INodeShape owner, PointF loc)
            : base(owner, loc)
        {
        }

        public WResizeHandle(INodeShape owner, IHandleLocator loc)
            : base(owner, loc)
        {
        }

        /// <summary>
        /// The cursor follows Owner.Resizable on every read; values assigned to it are discarded.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                if (Owner.Resizable)
                    return Cursors.SizeWE;
                else
                    return base.Cursor;
            }
            set
            {
            }
        }

        /// <summary>
        /// Keeps the right edge fixed and moves the left edge to the mouse, never narrower than
        /// minimumSize. Example: right 180, minimum width 20, e.X 170 gives x 160, width 20.
        /// </summary>
        protected override void prepareRects(MouseEventArgs e)
        {
            oldRect = rect;
            rect = new Rectangle(
                Math.Min(rect.Right - minimumSize.Width, e.X),
                rect.Top, Math.Max(rect.Right - e.X, minimumSize.Width), rect.Height
            );
        }
    }
}
