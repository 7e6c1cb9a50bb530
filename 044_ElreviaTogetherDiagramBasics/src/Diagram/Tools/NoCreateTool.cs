/*
 * Tool that only signals that nothing can be created here. After passing each event to BaseTool,
 * it shows the No cursor while the mouse or a drag moves over the view and restores the default
 * cursor on mouse up or drop.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools
{
    using Elrevia.Together.DrawingSurface.Tools;
    using System.Windows.Forms;

    public class NoCreateTool : BaseTool
    {
        public NoCreateTool()
        {
        }

        public override void MouseDown(MouseEventArgs evt)
        {
            base.MouseDown(evt);
        }

        public override void MouseUp(MouseEventArgs evt)
        {
            base.MouseUp(evt);
            this.DrawingView.Cursor = Cursors.Default;
        }

        public override void MouseMove(MouseEventArgs evt)
        {
            base.MouseMove(evt);
            this.DrawingView.Cursor = Cursors.No;
        }

        public override void MouseDrag(MouseEventArgs evt)
        {
            base.MouseDrag(evt);
        }

        public override void DragOver(DragEventArgs evt)
        {
            base.DragOver(evt);
            this.DrawingView.Cursor = Cursors.No;            
        }

        public override void DragDrop(DragEventArgs evt)
        {
            base.DragDrop(evt);
            this.DrawingView.Cursor = Cursors.Default;
        }

        public override void KeyDown(KeyEventArgs evt)
        {
            base.KeyDown(evt);

            if (evt.KeyCode == Keys.Escape)
            {
                this.cancel();
            }
        }

        private void cancel()
        {
            // Escape only clears Activatable; nothing else in the tool is reset.
            this.Activatable = false;
        }
    }
}
