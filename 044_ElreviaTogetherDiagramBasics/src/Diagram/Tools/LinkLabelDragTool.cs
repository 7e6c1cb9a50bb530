/*
 * Drags link labels with the node-drag behaviour but skips the search for a new parent, so no node
 * is highlighted and the cursor only shows a move.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools
{
    using Elrevia.Together.DrawingSurface;
    using System.Windows.Forms;

    public class LinkLabelDragTool : NodeDragTool
    {
        public LinkLabelDragTool()
        {
        }

        /**
          * Prevents from highlighting of an node
        */
        protected override void findAndHighlightParentNode(int x, int y)
        {
            DrawingView.Cursor = Cursors.SizeAll;
        }
    }
}
