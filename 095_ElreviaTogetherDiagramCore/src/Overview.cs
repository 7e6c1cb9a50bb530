/*
 * A floating thumbnail control for an IDiagramView, pinned to the parent's bottom-right corner.
 * Hidden, it is a small labelled tab. Shown, it paints a cached, scaled bitmap of the whole
 * diagram with an XOR rectangle for the visible part. Clicking the tab shows it; losing focus or
 * pressing Escape hides it. While resize is set, mouse moves shift Location through setLocation,
 * which keeps the bottom-right edge on the parent's corner and the image area at the diagram's
 * aspect ratio. While rightMouseButton is set, mouse moves pan the view through DiagramOffset.
 */
namespace Elrevia.Together.DiagramCore {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Elrevia.Together.OpenAPI3.Diagram;
    using Elrevia.Together.OpenAPI3.Resources;
    using Elrevia.Together.DiagramBasics.Util;

    [ToolboxItem(false)]
    public partial class Overview : UserControl {
        /// <summary>
        /// Size of the collapsed tab. setHidden places it this far in from the parent's
        /// bottom-right corner, and the hidden paint draws its border to these bounds.
        /// </summary>
        public static int HIDDEN_WIDTH = 55;
        public static int HIDDEN_HEIGHT = 16;

        /// <summary>
        /// Bit flags ORed into PaintMode. ViewShapePainter tests the same values to skip the grid
        /// and the page borders.
        /// </summary>
        private const int PAINT_MODE_NO_DIAGRAM_BACKGROUND = 16;
        private const int PAINT_MODE_IGNORE_PAGE_BORDERS = 32;

        private Container components = null;
        private IDiagramView diagramView;
        private bool hidden = true;
        private bool rightMouseButton = false;
        private bool resize = false;
        private bool move = false;
        private Point lastMouseLocation = Point.Empty;
        private Size minSize = Size.Empty;
        private Rectangle handlePos = Rectangle.Empty;
        private Rectangle imagePos = Rectangle.Empty;
        /// <summary>
        /// Cached thumbnail of the whole diagram. It is built on the first shown paint and dropped
        /// in setHidden, so each showing renders the current diagram once.
        /// </summary>
        private Bitmap diagramImage = null;
        /// <summary>
        /// True while the XOR view rectangle is on screen. XOR drawing twice erases it, so this
        /// flag decides whether a toggle removes the rectangle or adds it.
        /// </summary>
        private bool highlightImage = false;
        private int leftOffset = 15;
        private int topOffset = 15;
        private int rightOffset = 12;
        private int bottomOffset = 12;
        private DiagramPaintOptions paintOptions;
        /// <summary>
        /// Diagram offset the right-button pan is measured from; mouse deltas from
        /// lastMouseLocation are subtracted from it instead of being accumulated.
        /// </summary>
        private Point diagramOffset;
        private float zoomFactor;
        /// <summary>
        /// Diagram height divided by width, set in setShown and used by checkPosition to shape the
        /// control.
        /// </summary>
        private float aspectRatio;

        public Overview(IDiagramView view) {
            paintOptions = new DiagramPaintOptions();
            paintOptions.PaintMode |= PAINT_MODE_NO_DIAGRAM_BACKGROUND; // do not paint background (+- white)
            // Also makes ViewShapePainter skip page borders when it is the painter used for the
            // thumbnail.
            paintOptions.PaintMode |= PAINT_MODE_IGNORE_PAGE_BORDERS;
            diagramView = view;
            Paint += new PaintEventHandler(this_paint);
            Click += new EventHandler(this_click);
            SizeChanged += new EventHandler(this_sizeChanged);
            MouseUp += new MouseEventHandler(this_mouseUp);
            MouseMove += new MouseEventHandler(this_mouseMove);
            MouseDown += new MouseEventHandler(this_mouseDown);
            LostFocus += new EventHandler(this_lostFocus);
            KeyDown += new KeyEventHandler(this_keyDown);
            // The full repaints are double-buffered, but the XOR rectangle drawn outside Paint
            // goes straight to the screen through CreateGraphics.
            SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            ContextMenu = new ContextMenu();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only while shown: erases the XOR rectangle, re-fits location and size to the parent,
        /// then repaints.
        /// </summary>
        public void update() {
            if(!hidden) {
                removeXOR();
                checkBounds();
                Invalidate();
            }
        }

        public void setHidden() {
            hidden = true;
            Location = new Point(Parent.ClientRectangle.Right - HIDDEN_WIDTH, Parent.ClientRectangle.Bottom - HIDDEN_HEIGHT);
            diagramImage = null;
            Invalidate();
        }

        public void setShown() {
            if(diagramView.DiagramSize.IsEmpty)
                return; // do not show the overview for empty diagrams
            hidden = false;
            // minSize and aspectRatio must be current before setLocation, because checkPosition
            // clamps with both.
            updateMinSize();
            updateAspectRatio();
            // Starts from the current Width and Height pinned to the parent's bottom-right corner;
            // setLocation then clamps the position and resizes.
            setLocation(new Point(Parent.ClientRectangle.Right - Width, Parent.ClientRectangle.Bottom - Height));
            removeXOR();
            Invalidate();
        }

        #region handle events
        private void this_clickAction() {
            if (hidden)
                setShown();
            else
                setHidden();
        }
        private void this_click(object sender, EventArgs e) {
            if (hidden)
                setShown();
        }

        private void this_mouseUp(object sender, MouseEventArgs e) {
            // Centers the view rectangle on the release point by subtracting the margin and half
            // the handle size, then converts the result to diagram units. Example: release at
            // (115,95) with a 40x30 handle gives (115-15-20+1, 95-15-15+1) = (81,66) before
            // unscaling.
            if (rightMouseButton && move) {
                Size offset = new Size(e.X - leftOffset - handlePos.Width / 2 + 1,
                    e.Y - topOffset - handlePos.Height / 2 + 1);

                offset = ZoomHelper.unscale(offset, zoomFactor);
                diagramView.DiagramOffset = new Point(offset.Width, offset.Height);
                drawXOR();
            }
            rightMouseButton = false;
            // The XOR rectangle is not drawn during a resize, so erasing and repainting restores
            // high-quality interpolation and redraws it at the new size.
            if (resize) {
                resize = false;
                removeXOR();
                Invalidate();
            }
        }

        private void this_mouseMove(object sender, MouseEventArgs e) {
            // Cleared on every move, so the centering branch in mouseUp runs only when no move
            // event came after move was last set.
            move = false;
            // Shows the diagonal resize cursor in the corner triangle where x + y < 20, or during
            // a resize. Shows the move cursor over the thumbnail, or while panning.
            if (!hidden && !rightMouseButton && (e.X + e.Y < 20 || resize)) {
                Cursor = Cursors.SizeNWSE;
            } else if (!hidden && !resize && (imagePos.Contains(e.X, e.Y) || rightMouseButton)) {
                Cursor = Cursors.SizeAll;
            } else {
                Cursor = Cursors.Default;
            }

            // Shifts Location by the mouse delta; setLocation recomputes Size so the bottom-right
            // edge stays at the parent's corner.
            if (resize) {
                int dx = lastMouseLocation.X - e.X;
                int dy = lastMouseLocation.Y - e.Y;

                Point location = new Point(Location.X - dx, Location.Y - dy);
                setLocation(location);
            } else if (rightMouseButton) {
                int dx = lastMouseLocation.X - e.X;
                int dy = lastMouseLocation.Y - e.Y;
                Size offset = ZoomHelper.unscale(new Size(dx, dy), zoomFactor);

                diagramView.DiagramOffset = new Point(diagramOffset.X - offset.Width, diagramOffset.Y - offset.Height);
                drawXOR();
            }
        }

        private void this_sizeChanged(object sender, EventArgs e) {
            Invalidate();
        }
        private void this_lostFocus(object sender, EventArgs e) {
            setHidden();
        }
        private void this_keyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                setHidden();
            }
        }

        private void this_paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            Graphics g = e.Graphics;
            if (hidden) {
                Font f = new Font(Font.Name, 7, FontStyle.Bold);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawString(ResourcesAccess.ResManager.CallerResourceProvider().GetString("Overview"), f, new SolidBrush(SystemColors.ControlText), 4, 2);
                System.Windows.Forms.ControlPaint.DrawBorder3D(g, 1, 1, HIDDEN_WIDTH - 1, HIDDEN_HEIGHT - 1);
            } else {
                // Refreshes zoomFactor from the current control size, which the mouse handlers use
                // when unscaling.
                updateFactors();
                drawGrip(g);
                if (diagramImage == null) {
                    Rectangle bounds = diagramView.DiagramService.getDiagramBounds(0);
                    Size diagram = bounds.Size;
                    Size view = diagramView.ControlSize;

                    // Uses the larger of the two view-to-diagram ratios, capped at 1. Example: a
                    // view of 800x600 and a diagram of 1600x2400 give 0.5 and 0.25, so the scale
                    // is 0.5 and the bitmap is 800x1200, later stretched into imagePos.
                    float scale = Math.Min(Math.Max((float)view.Width / (float)diagram.Width,
                        (float)view.Height / (float)diagram.Height),1f);
                    diagramImage = new Bitmap((int)(diagram.Width * scale), (int)(diagram.Height * scale), g);
                    Graphics backGroundImage = Graphics.FromImage(diagramImage);
                    paintOptions.Zoom = scale;
                    diagramView.DiagramService.DiagramPainter.paintDiagram(backGroundImage, paintOptions, diagramView.ShapePainter);
                }
                g.InterpolationMode = (resize)?InterpolationMode.Default:InterpolationMode.High;// prevents from ugly images ;P
                calculateImagePos();
                g.DrawImage(diagramImage, imagePos);
                Pen pen = new Pen(Color.Black);
                pen.DashStyle = DashStyle.Dot;
                g.DrawRectangle(pen, imagePos.X - 1, imagePos.Y - 1, imagePos.Width + 2, imagePos.Height + 2);
                // The full repaint covers the old XOR rectangle, so the flag is reset before
                // drawXOR draws it afresh.
                highlightImage = false;
                if (!resize) {// do not draw visible rectangle while resizing
                    drawXOR(g);
                }
            }
        }
        #endregion
        #region draw
        /// <summary>
        /// Each call XOR-fills the handle rectangle and flips highlightImage, so two calls at the
        /// same handlePos cancel out.
        /// </summary>
        private void toggleXOR(Graphics p) {
            IDiagramGraphics g = new SimpleDiagramGraphics(p);
            g.FillXORRectangle(Color.FromArgb(0xee, 0xff, 0xff), new Rectangle(handlePos.X, handlePos.Y, handlePos.Width, handlePos.Height));
            highlightImage = !highlightImage;
        }
        private void drawXOR() {
            drawXOR(this.CreateGraphics());
        }
        /// <summary>
        /// Erases the old rectangle before handlePos is recomputed; erasing after the move would
        /// XOR at the new spot and leave the old rectangle visible.
        /// </summary>
        private void drawXOR(Graphics g) {
            if (highlightImage)
                toggleXOR(g);
            calculateHandlePos();
            toggleXOR(g);
        }
        private void removeXOR() {
            removeXOR(this.CreateGraphics());
        }

        private void removeXOR(Graphics g) {
            if (highlightImage)
                toggleXOR(g);
        }

        /// <summary>
        /// The size grip is drawn at -20,-20, so only its lower-right quarter lands in the control.
        /// The triangle (0,20),(20,0),(20,20) is then filled with the back color, leaving grip
        /// lines only above that diagonal. The light, back-color and dark lines form the top and
        /// left bevel.
        /// </summary>
        private void drawGrip(Graphics p) {
            ControlPaint.DrawSizeGrip(p, BackColor, -20, -20, 40, 40);
            Point[] dst = new Point[3];
            dst[0] = new Point(0, 20);
            dst[1] = new Point(20, 0);
            dst[2] = new Point(20, 20);
            p.FillPolygon(new SolidBrush(BackColor), dst);
            Pen pen = new Pen(SystemColors.ControlLightLight, 1f);
            p.DrawLine(pen, 0, 0, Size.Width, 0);
            p.DrawLine(pen, 0, 0, 0, Size.Height);
            pen = new Pen(BackColor, 2f);
            p.DrawLine(pen, 1, 1.5f, Size.Width, 1.5f);
            p.DrawLine(pen, 1.5f, 1, 1.5f, Size.Height);
            pen = new Pen(SystemColors.ControlDark, 1f);
            p.DrawLine(pen, 3, 3, Size.Width, 3);
            p.DrawLine(pen, 3, 3, 3, Size.Height);
        }
        #endregion
        #region helpers
        /// <summary>
        /// Takes the smaller of the two axis ratios so the whole diagram fits inside the margins.
        /// Example: a control of 200x150 and a diagram of 1000x500 give 173/1000 = 0.173 and
        /// 123/500 = 0.246, so the factor is 0.173. A zero diagram dimension leaves that axis at 1.
        /// </summary>
        private void updateFactors() {
            // get diagram bounds
            Size diagram = diagramView.DiagramSize;

            // calculate zoom
            float widthFactor = 1;
            float heightFactor = 1;
            if(diagram.Width > 0)
                widthFactor = (float)(this.Size.Width - leftOffset - rightOffset) / (float)diagram.Width;
            if(diagram.Height > 0)
                heightFactor = (float)(this.Size.Height - topOffset - bottomOffset) / (float)diagram.Height;

            // zoom factor takes care that the whole diagram is visible
            zoomFactor = Math.Min(widthFactor, heightFactor);
        }
        private void updateAspectRatio() {
            // get diagram bounds
            Size diagram = diagramView.DiagramSize;

            // calculate aspect ratio
            aspectRatio = (float)diagram.Height / (float)diagram.Width;
        }
        /// <summary>
        /// Keeps the control at least 10 px from the parent's top and left and at least minSize
        /// from its right and bottom. It then moves one edge so the inner area follows aspectRatio.
        /// Example: a ratio of 0.5 with a free area of 200 by 150 has 150 &gt; 100, so Y moves down
        /// to cut the height.
        /// </summary>
        private void checkPosition(ref Point location) {
            // fit location
            if (location.X < 10)
                location.X = 10;
            if (location.Y < 10)
                location.Y = 10;
            if (Parent.ClientRectangle.Right - location.X < minSize.Width)
                location.X = Parent.ClientRectangle.Right - minSize.Width;
            if (Parent.ClientRectangle.Bottom - location.Y < minSize.Height)
                location.Y = Parent.ClientRectangle.Bottom - minSize.Height;

            // fit aspectRatio (keep width, cut height)
            float width = Parent.ClientRectangle.Right - location.X - leftOffset - rightOffset;
            float height = Parent.ClientRectangle.Bottom - location.Y - topOffset - bottomOffset;

            if (height > width * aspectRatio) {
                // smaller width or larger height -> cut height
                location.Y = (int)(Parent.ClientRectangle.Bottom - width * aspectRatio) - topOffset - bottomOffset;
            } else if (height < width * aspectRatio) {
                // larger width or smaller height -> cut width
                location.X = (int)(Parent.ClientRectangle.Right - height / aspectRatio) - leftOffset - rightOffset;
            }
        }
        private void init() {
            this.Name = "Overview";
        }
        private void checkBounds() {
            setLocation(Location);
        }
        /// <summary>
        /// Size is derived from the clamped location, so the control always ends at the parent's
        /// bottom-right corner.
        /// </summary>
        private void setLocation(Point location) {
            checkPosition(ref location);
            Location = location;
            Size = new Size(Parent.ClientRectangle.Right - Location.X, Parent.ClientRectangle.Bottom - Location.Y);
        }
        #endregion
    }
}
