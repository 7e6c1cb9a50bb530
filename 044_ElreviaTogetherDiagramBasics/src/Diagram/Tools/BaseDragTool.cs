/*
 * Runs a mouse drag of diagram elements, from the first press to an undoable move. MouseDown
 * records the raw and adjusted start points and turns auto-scroll on. MouseDrag stays idle until
 * the pointer has moved more than 4 pixels from Anchor; after that, each event erases the feedback
 * and redraws it with the offset from the previous adjusted point. MouseUp clears the feedback
 * and, if dragging had begun, sends the total offset from Anchor to the command processor as a
 * MoveCommand. The command calls the copy-paste, cut-paste or move hook on the tool. Subclasses
 * supply those hooks and the feedback drawing, which do nothing here.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Undo;
using Elrevia.Together.DrawingSurface.Tools;
using Resource = Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.Diagram.Basics.Diagram.Tools
{
    /// <summary>
    /// Adapter Class for the BaseDragTool in OpeAPI2
    /// </summary>
    public class BaseDragTool : BaseTool, IAutoScrollClient
    {
        /// <summary>
        /// LastPoint
        /// </summary>
        /// <value></value>
        public virtual Point LastPoint
        {
            // Holds the point after adjustPoint or getInitPoint; each drag event measures its
            // feedback offset from this value.
            get { return lastPoint; }
            set { lastPoint = value; }
        }

        /// <summary>
        /// LastActualPoint
        /// </summary>
        /// <value></value>
        public virtual Point LastActualPoint
        {
            // Holds raw mouse coordinates, before any adjustment.
            get { return lastActualPoint; }
            set { lastActualPoint = value; }
        }

        /// <summary>
        /// MovedPen
        /// </summary>
        /// <value></value>
        protected Pen MovedPen
        {
            get { return movedPen; }
        }

        /// <summary>
        /// NotifyMode
        /// </summary>
        /// <value></value>
        protected virtual int NotifyMode
        {
            // Passed as the first argument to Diagram.execute for plain moves only; the copy and
            // cut branches pass 0.
            get { return 3; }
        }

        /// <summary>
        /// UndoCommandDescription
        /// </summary>
        /// <value></value>
        protected virtual string UndoCommandDescription
        {
            get { return ResourcesAccess.ResManager.CoreResourceProvider().GetString("Command.Move.Text"); }
        }

        /// <summary>
        /// MoveCommand
        /// </summary>
        class MoveCommand : IUndoableCommand, ICommand
        {
            /// <summary>
            /// The command keeps the tool and calls back into its virtual hooks, so the subclass
            /// that handled the drag also applies the change.
            /// </summary>
            BaseDragTool tool = null;
            Point deltaLoc;
            string description;
            IUndoContext[] contexts;

            public MoveCommand( BaseDragTool tool,
                Point deltaLoc, string description )
            {
                this.deltaLoc = deltaLoc;
                this.tool = tool;
                this.description = description;
                // The undo context is built once, from the diagram the tool is attached to when
                // the command is created.
                contexts = new IUndoContext[] {
                    Elrevia.Together.InternalAPI.Util.Undo.UndoContext.CreateContextForDiagram(
                        tool.Diagram.DiagramReference)
                };
            }

            /// <summary>
            /// Description
            /// </summary>
            /// <value></value>
            public string Description
            {
                get { return description; }
            }

            /// <summary>
            /// GetUndoContexts
            /// </summary>
            /// <returns></returns>
            public IUndoContext[] GetUndoContexts()
            {
                return contexts;
            }

            /// <summary>
            /// Execute
            /// </summary>
            public void Execute()
            {
                // Copy-paste is tested before cut-paste, so copy wins if both predicates return
                // true. In every branch, the offset reaches the batch delegate as its only data
                // element.
                if (tool.isDoCopyAndPaste())
                {
                    tool.Diagram.execute(0,
                        new DiagramBatch(tool.copyAndPasteElements),
                        new object[] { deltaLoc });
                }
                else if (tool.isDoCutAndPaste())
                {
                    tool.Diagram.execute(0,
                        new DiagramBatch(tool.cutAndPasteElements),
                        new object[] { deltaLoc });
                }
                else
                {
                    // Bounds are read before the move so notifyForGrow can compare them with the
                    // bounds after it.
                    Rectangle oldBounds = tool.DrawingView.DrawingBounds;
                    tool.Diagram.execute(tool.NotifyMode,
                        new DiagramBatch(tool.moveElements),
                        new object[] { deltaLoc });
                    tool.notifyForGrow(oldBounds, tool.DrawingView.DrawingBounds);
                }
            }
        }

        /// <summary>
        /// BaseDragTool
        /// </summary>
        public BaseDragTool()
            : base()
        {
            // Dashed black pen, exposed to subclasses through MovedPen for drawing moved shapes.
            movedPen = new Pen(Color.Black);
            movedPen.DashStyle = DashStyle.Dash;

            // The scroller is given this tool as its client, which is how OnScroll gets called.
            scroller = new AutoScroller(this);
        }

        /// <summary>
        /// Diagram
        /// </summary>
        protected internal IDiagramDrawing Diagram
        {
            // Requires the DrawingView to implement IDiagramView; otherwise the as-cast yields
            // null and reading Diagram throws.
            get { return (DrawingView as IDiagramView).Diagram; }
        }

        /// <summary>
        /// MouseDown
        /// </summary>
        /// <param name="evt"></param>
        public override void MouseDown(MouseEventArgs evt)
        {
            base.MouseDown(evt);

            DrawingView.Cursor = Cursors.SizeAll;
            AutoScrollEnabled = true;

            // Resetting go means every press must cross the drag threshold again.
            go = false;
            LastActualPoint = new Point(evt.X, evt.Y);
            // Subclasses may override getInitPoint to snap the starting point, which then becomes
            // the base for the first offset.
            LastPoint = getInitPoint(evt.X, evt.Y);
        }

        /// <summary>
        /// getInitPoint
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        protected virtual Point getInitPoint(int x, int y)
        {
            return new Point(x, y);
        }

        /// <summary>
        /// adjustPoint
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        protected virtual Point adjustPoint(int x, int y)
        {
            return new Point(x, y);
        }

        /// <summary>
        /// MouseDrag
        /// </summary>
        /// <param name="evt"></param>
        public override void MouseDrag(MouseEventArgs evt)
        {
            // Threshold test: with Anchor at (100,100), an event at (103,105) sets go because |5|
            // > 4. The event that sets go draws nothing, so the first drawn offset is measured
            // from the point recorded on mouse down.
            if (!go)
            {
                go = Math.Abs(evt.X - Anchor.X) > 4 ||
                    Math.Abs(evt.Y - Anchor.Y) > 4;
            }
            else
            {
                Point newPoint = adjustPoint(evt.X, evt.Y);
                // The old feedback is erased before LastPoint changes, so it is cleared at the
                // position where it was drawn.
                clearOutlines();
                clearAdditions();

                findAndHighlightParentNode(evt.X, evt.Y);

                // Offset since the previous event: LastPoint (110,100) and newPoint (120,95) give
                // (10,-5).
                Point deltaLocation = new Point(
                    newPoint.X - LastPoint.X, newPoint.Y - LastPoint.Y);
                LastActualPoint = new Point(evt.X, evt.Y);
                LastPoint = newPoint;

                drawAdditions(deltaLocation);
                drawOutlines(deltaLocation);
            }
        }

        /// <summary>
        /// MouseUp
        /// </summary>
        /// <param name="evt"></param>
        public override void MouseUp(MouseEventArgs evt)
        {
            // Feedback is cleared and auto-scroll stopped before the command changes the diagram,
            // including for a press that never became a drag.
            deactivate();

            if (go)
            {
                Point newPoint = adjustPoint(evt.X, evt.Y);
                // The total offset uses Anchor, not LastPoint. Releasing at (150,130) with Anchor
                // (100,100) and no adjustment gives (50,30).
                Point deltaLocation = new Point(
                    newPoint.X - Anchor.X, newPoint.Y - Anchor.Y);
                CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(
                    new MoveCommand(this, deltaLocation, UndoCommandDescription));
            }
        }

        /// <summary>
        /// deactivate
        /// </summary>
        public override void deactivate()
        {
            // Clears Activatable and stops auto-scrolling, then removes both kinds of feedback.
            Activatable = false;
            AutoScrollEnabled = false;
            clearOutlines();
            clearAdditions();
        }

        /// <summary>
        /// moveElements
        /// </summary>
        /// <param name="data"></param>
        protected virtual void moveElements(params object[] data)
        {
        }

        /// <summary>
        /// cutAndPasteElements
        /// </summary>
        /// <param name="data"></param>
        protected virtual void cutAndPasteElements(params object[] data)
        {
        }

        /// <summary>
        /// copyAndPasteElements
        /// </summary>
        /// <param name="data"></param>
        protected virtual void copyAndPasteElements(params object[] data)
        {
        }

        /// <summary>
        /// isDoCutAndPaste
        /// </summary>
        /// <returns></returns>
        protected virtual bool isDoCutAndPaste()
        {
            // Returns false, so a plain move is the default unless a subclass overrides this.
            return false;
        }

        /// <summary>
        /// isDoCopyAndPaste
        /// </summary>
        /// <returns></returns>
        protected virtual bool isDoCopyAndPaste()
        {
            // Also returns false by default; when true, this predicate takes priority over
            // isDoCutAndPaste in MoveCommand.Execute.
            return false;
        }

        /// <summary>
        /// draw visual feedback, i.e. "marching ants" around node during move
        /// </summary>
        /// <param name="delta"></param>
        protected virtual void drawOutlines(Point delta)
        {
        }

        /// <summary>
        /// clear the feedback
        /// </summary>
        protected virtual void clearOutlines()
        {
        }

        /// <summary>
        /// draw additional feedback
        /// </summary>
        /// <param name="delta"></param>
        protected virtual void drawAdditions(Point delta)
        {
        }

        /// <summary>
        /// clear the additional feedback
        /// </summary>
        protected virtual void clearAdditions()
        {
        }

        /// <summary>
        /// findAndHighlightParentNode
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        protected virtual void findAndHighlightParentNode(int x, int y)
        {
        }

        /// <summary>
        /// Gets or sets whether the node's outlines are currently painted
        /// </summary>
        protected bool IsOutlinesDrawn
        {
            get { return isOutlinesDrawn; }
            set { isOutlinesDrawn = value; }
        }

        /// <summary>
        /// DragOver
        /// </summary>
        /// <param name="evt"></param>
        public override void DragOver(DragEventArgs evt)
        {
            base.DragOver(evt);
        }

        /// <summary>
        /// Moves the drawing offset only when the left or top edge of the drawing moves to a
        /// smaller coordinate. Growth to the right or downward leaves the offset alone.
        /// </summary>
        private void notifyForGrow(Rectangle oldBounds, Rectangle newBounds)
        {
            Point oldOffset = DrawingView.DrawingOffset;
            Point newOffset = oldOffset;

            Point newLocation = newBounds.Location;

            // Example: old bounds X 0 and new bounds X -40 set the offset X to -40, so the new
            // content can be shown.
            if (newLocation.X < oldBounds.Location.X)
            {
                newOffset.X = newBounds.Location.X;
            }

            if (newLocation.Y < oldBounds.Location.Y)
            {
                newOffset.Y = newBounds.Location.Y;
            }

            // The DrawingOffset setter is called only when a value actually changed.
            if (newOffset != oldOffset)
            {
                DrawingView.DrawingOffset = newOffset;
            }
        }

        /// <summary>
        /// Implementation of IAutoScrollClient.OnScroll.  It is fired after scrolling has occured.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="delta"></param>
        public virtual void OnScroll(Point location, Point delta)
        {
            // The scrolled position plus the scroll delta becomes the new raw point, and
            // adjustPoint recomputes LastPoint from it. The feedback is then redrawn using the
            // scroll delta.
            findAndHighlightParentNode(location.X, location.Y);

            LastActualPoint = new Point(location.X + delta.X, location.Y + delta.Y);
            LastPoint = adjustPoint(LastActualPoint.X, LastActualPoint.Y);

            drawAdditions(delta);
            drawOutlines(delta);
        }

        /// <summary>
        /// Forwards to the scroller. It is switched on in MouseDown and off in deactivate.
        /// </summary>
        private bool AutoScrollEnabled
        {
            get { return scroller.AutoScrollEnabled; }
            set { scroller.AutoScrollEnabled = value; }
        }

        /// <summary>
        /// Becomes true once the drag passes the 4-pixel threshold. Until then, MouseDrag draws
        /// nothing and MouseUp creates no command.
        /// </summary>
        private bool go = false;
        private Point lastPoint;
        private Point lastActualPoint;
        private Pen movedPen = null;
        /// <summary>
        /// The base class never changes this flag; subclasses read and set it through
        /// IsOutlinesDrawn.
        /// </summary>
        private bool isOutlinesDrawn = false;
        private AutoScroller scroller = null;
    }
}
