/*
 * Shows a scaled-down picture of an IDrawingView's drawing in a control pinned to the parent's
 * bottom-right corner, and lets the user pan and zoom that view from it. While hidden it paints
 * only a captioned button. A click calls setShown, which sizes the control to keep the drawing's
 * proportions; Escape, lost focus or setHidden collapse it again. When shown, painting stretches a
 * cached bitmap of the drawing into diagramRectangle and XORs viewRectangle over it to mark the
 * visible part. MouseDown picks one mode (window resize from the top-left grip, corner zoom or
 * panning) and MouseMove and MouseUp act on that mode's flags.
 */
using System;
using Elrevia.Together.DrawingSurface.Util;
namespace Elrevia.Together.DrawingSurface.Drawing
{
	public class Overview : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		private string caption;
		/// <summary>
		/// Default size of the collapsed button. hiddenSize is built from these at construction, so
		/// changing them later affects only controls created afterwards.
		/// </summary>
		public static int HIDDEN_WIDTH=65;
		public static int HIDDEN_HEIGHT=18;
		/// <summary>
		/// Starts collapsed; most handlers do nothing until setShown clears this.
		/// </summary>
		private bool hidden=true;
		/// <summary>
		/// Client position of the last button press; drag deltas and click centring are measured
		/// from it.
		/// </summary>
		private global::System.Drawing.Point mouseDownPoint = global::System.Drawing.Point.Empty;
		/// <summary>
		/// Smallest shown size, set by calcMinSize: the drawing scaled so its smaller side is 40
		/// px, plus the margins.
		/// </summary>
		private global::System.Drawing.Size minShownSize = global::System.Drawing.Size.Empty;
		private global::System.Drawing.Size hiddenSize = new System.Drawing.Size(HIDDEN_WIDTH, HIDDEN_HEIGHT);
		/// <summary>
		/// Dotted frame the user drags out from a view-rectangle corner; on release it becomes the
		/// new zoomed view.
		/// </summary>
		private global::System.Drawing.Rectangle viewFrame = global::System.Drawing.Rectangle.Empty;
		/// <summary>
		/// Overview-pixel rectangle of the part of the drawing visible in the main view, drawn with
		/// XOR.
		/// </summary>
		private global::System.Drawing.Rectangle viewRectangle = global::System.Drawing.Rectangle.Empty;
		/// <summary>
		/// Where the drawing bitmap is painted, starting at (marginLeft, marginTop).
		/// </summary>
		private global::System.Drawing.Rectangle diagramRectangle = global::System.Drawing.Rectangle.Empty;
		/// <summary>
		/// Space kept around the diagram; every conversion between overview pixels and drawing
		/// coordinates adds or removes marginLeft and marginTop.
		/// </summary>
		private int marginLeft = 15;
		private int marginTop = 15;
		private int marginRight = 12;
		private int marginBottom = 12;
		private IDrawingView drawingView = null;
		private PaintOptions paintOptions = null;
		/// <summary>
		/// Mode flags set by MouseDown's if/else chain, so at most one of resizingWindow,
		/// resizingView and movingView starts per press; MouseUp clears them.
		/// </summary>
		private bool resizingWindow = false;
		private bool movingView = false;
		/// <summary>
		/// True from button down until the first mouse move, so a press and release without moving
		/// counts as a click.
		/// </summary>
		private bool clickPending = false;
		private bool resizingView = false;
		/// <summary>
		/// Corner being dragged, as returned by isInMinorEdge: 1 NW, 2 NE, 3 SW, 4 SE, 0 none.
		/// </summary>
		private int resizeEdge = 0;
		/// <summary>
		/// DrawingOffset at the start of a pan; each move sets the offset from this plus the whole
		/// drag, not from the previous move.
		/// </summary>
		private global::System.Drawing.Point moveStartOffset = global::System.Drawing.Point.Empty;
		/// <summary>
		/// Overview pixels per drawing unit, recomputed by calcRatio.
		/// </summary>
		private float zoomScale = 0;
		/// <summary>
		/// Cached rendering of the drawing, built on the first shown paint and dropped only by
		/// setHidden.
		/// </summary>
		private global::System.Drawing.Bitmap buffer=null;
		/// <summary>
		/// Whether the XOR view rectangle is on screen. XOR drawing the same rectangle twice erases
		/// it, so this parity must match the screen exactly.
		/// </summary>
		private bool viewRectangleDrawn=false;
		private bool viewFrameDrawn=false;
		/// <summary>
		/// Drawing height divided by width, used to keep the shown control's inner area in
		/// proportion.
		/// </summary>
		private float aspectRatio = 0;
		public Overview(IDrawingView view)
		{
			paintOptions = new PaintOptions();
			// Thumbnail renders use the high rendering and quality flags; COMPARTMENT_AS_LINE is
			// set or cleared at each render in OverView_Paint.
			paintOptions.PaintMode |= PaintMode.RENDERING_HIGH;
			paintOptions.PaintMode |= PaintMode.RENDERING_QUALITY_HIGH;
			drawingView = view;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OverView_Paint);
			this.Click += new System.EventHandler(this.OverView_Click);
			this.SizeChanged += new System.EventHandler(this.OverView_SizeChanged);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OverView_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OverView_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OverView_MouseDown);
			this.LostFocus += new System.EventHandler(this.OverView_LostFocus);
			// All normal painting goes through OverView_Paint, double buffered; the XOR overlays
			// are drawn outside it through CreateGraphics.
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
			this.ContextMenu = new System.Windows.Forms.ContextMenu();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Re-fits a shown control: erases the XOR rectangle, re-clamps location and size from the
		/// current Location, and repaints. The cached bitmap is kept.
		/// </summary>
		public void update() {
			if (!hidden) {
				InternalSetHidden();
				calcMinShownSize();
				Invalidate();
			}
		}
		/// <summary>
		/// Setting it neither moves nor repaints the control; it takes effect on the next setHidden
		/// or paint.
		/// </summary>
		public global::System.Drawing.Size HiddenSize {
			set {
				hiddenSize = value;
			}
			get {
				return hiddenSize;
			}
		}
		public void setHidden() {
			hidden = true;
			// Only the location moves: the top-left HiddenSize area lands in the parent's
			// bottom-right corner while the unchanged Size extends past the client area, and
			// setShown later reuses that size.
			Location = new global::System.Drawing.Point(Parent.ClientRectangle.Right - HiddenSize.Width,Parent.ClientRectangle.Bottom - HiddenSize.Height);
			// Forces the bitmap to be rebuilt from the drawing on the next shown paint.
			buffer = null;
			Invalidate();
		}
		public void setShown() {
			// IsEmpty holds only when both sides are zero; then nothing is shown.
			if (drawingView.DrawingSize.IsEmpty) {
				return;
			}
			hidden = false;
			calcMinSize();
			calcAspectRatio();
			// Places the control using its current Width and Height; InternalSetShown then clamps
			// and re-proportions it.
			InternalSetShown( new global::System.Drawing.Point(Parent.ClientRectangle.Right - this.Width, Parent.ClientRectangle.Bottom - this.Height));
			InternalSetHidden();
			Invalidate();
		}
		private void toggleShown() {
			if (hidden) {
				setShown();
				return;
			}
			setHidden();
		}
		/// <summary>
		/// A click while shown does nothing here; clicks on the diagram are handled in MouseUp.
		/// </summary>
		private void OverView_Click (object sender, System.EventArgs e) {
			if (hidden) {
				setShown();
			}
		}
		private void OverView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (hidden) {
				return;
			}
			clickPending = true;
			mouseDownPoint = new global::System.Drawing.Point(e.X, e.Y);
			int i = e.X;
			int j = e.Y;
			// The top-left triangle where x + y < 20 is the window grip; it is tested before the
			// view-rectangle corners.
			if (i + j < 20) {
				resizingWindow = true;
				// Removes the view rectangle; paint leaves it off while the window is resizing.
				InternalSetHidden();
			}
			else if ((resizeEdge = isInMinorEdge(e.X, e.Y)) != 0) {
				resizingView = true;
				return;
			}
			else if (diagramRectangle.Contains(i, j)) {
				movingView = true;
				moveStartOffset = drawingView.DrawingOffset; 
			}
		}
		private void OverView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (movingView) {
				movingView = false;
				if (clickPending) {
					// A press and release with no move centres the view on the click. Example: a
					// click at (115,65) with a 40x20 view rectangle gives (81,41) in overview
					// pixels. ZoomHelper.unscale converts that to drawing units before the bounds
					// origin is added.
					global::System.Drawing.Size ofs = new global::System.Drawing.Size(e.X - marginLeft - viewRectangle.Width / 2 + 1, e.Y - marginTop - viewRectangle.Height / 2 + 1);
					ofs = ZoomHelper.unscale(ofs, zoomScale);
					drawingView.DrawingOffset = new global::System.Drawing.Point(ofs.Width + drawingView.DrawingBounds.Location.X, ofs.Height + drawingView.DrawingBounds.Location.Y);
					InternalSetViewRectangle();
				}
			}
			// A corner press without dragging drew no frame, so nothing changes.
			if (resizingView && !viewFrameDrawn) {
				resizingView = false;
				resizeEdge = 0;
			}
			else if (resizingView) {
				resizingView = false;
				resizeEdge = 0;
				// The new zoom makes the frame's width fill the visible width. Example: diagram
				// 200 px wide, visible width 800 and frame 50 px wide give 3200; over a drawing
				// 1000 wide that is zoom 3.2.
				double scaleW = ((double)diagramRectangle.Width) * drawingView.ControlVisibleBounds.Width / viewFrame.Width;
				double scale = scaleW/drawingView.CurrentDrawing.getSize().Width;
				drawingView.ZoomFactor = (float)scale;
				// zoomScale is recomputed from the view's DrawingSize after the zoom is set,
				// before the frame's top-left is converted into the new offset.
				calcRatio();
				global::System.Drawing.PointF offset = ZoomHelper.scale(new global::System.Drawing.PointF(viewFrame.X - marginLeft, viewFrame.Y - marginTop), 1.0f / zoomScale);
				drawingView.DrawingOffset = new global::System.Drawing.Point((int)offset.X + drawingView.DrawingBounds.Location.X,(int)offset.Y + drawingView.DrawingBounds.Location.Y);
				// Erases the dotted frame, then redraws the view rectangle for the new zoom.
				InternalRemoveRectangle();
				calcAspectRatio();
				calcRatio();
				InternalSetViewRectangle();
			}
			if (resizingWindow) {
				resizingWindow = false;
				// Clears any XOR rectangle and repaints at the new size; with resizingWindow now
				// false, paint draws the view rectangle again.
				InternalSetHidden();
				Invalidate();
			}
		}
		private void OverView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Any movement cancels a pending click.
			clickPending = false;
			int edge = 0;
			// The cursor follows the active or hovered mode. During a corner drag away from the
			// corner, edge is 0, no case matches and the cursor stays as it was.
			if (!hidden && !resizingWindow && !movingView && ((edge = isInMinorEdge(e.X, e.Y)) != 0 || resizingView)) {
				switch (edge) {
					case 1:
						Cursor = System.Windows.Forms.Cursors.SizeNWSE;
						break;
					case 2:
						Cursor = System.Windows.Forms.Cursors.SizeNESW;
						break;
					case 3:
						Cursor = System.Windows.Forms.Cursors.SizeNESW;
						break;
					case 4:
						Cursor = System.Windows.Forms.Cursors.SizeNWSE;
						break;
				}
			}
			else if (!hidden && !movingView && !resizingView && (e.X + e.Y < 20 || resizingWindow)) {
				Cursor = System.Windows.Forms.Cursors.SizeNWSE;
			}
			else if (!hidden && !resizingWindow && !resizingView && (diagramRectangle.Contains(e.X, e.Y) || movingView)) {
				Cursor = System.Windows.Forms.Cursors.SizeAll; 
			}
			else {
				Cursor = System.Windows.Forms.Cursors.Default;
			}

			if (resizingWindow) {
				// mouseDownPoint is in client coordinates and the control moves with the drag, so
				// shifting Location by the difference keeps the grip under the pointer. Example:
				// press at (5,5) and pointer now at (-10,2) move the control 15 left and 3 up
				// before InternalSetShown clamps it.
				int dX = mouseDownPoint.X - e.X;
				int dY = mouseDownPoint.Y - e.Y;
				global::System.Drawing.Point pos = Location;
				InternalSetShown( new global::System.Drawing.Point(pos.X - dX, Location.Y - dY));
			}
			else if (movingView) {
				// The whole drag since the press, in drawing units, moves the offset; dragging
				// right raises the offset X.
				int dX = mouseDownPoint.X - e.X;
				int dY = mouseDownPoint.Y - e.Y;
				global::System.Drawing.Size dMove = ZoomHelper.unscale(new global::System.Drawing.Size(dX, dY), zoomScale);
				drawingView.DrawingOffset = new global::System.Drawing.Point(moveStartOffset.X - dMove.Width, moveStartOffset.Y - dMove.Height);
				InternalSetViewRectangle();
			}
			else if (resizingView) {
				global::System.Drawing.Rectangle view = global::System.Drawing.Rectangle.Empty;
				global::System.Drawing.Point m = new global::System.Drawing.Point(e.X, e.Y);
				// shift is true only when Control alone is held. Then the frame grows
				// symmetrically around the view rectangle's centre.
				bool shift = System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control;
				double dv = 0;
				double dh = 0;
				global::System.Drawing.Size controlSize = drawingView.ControlVisibleBounds.Size;
				// Height over width of the visible area; the frame keeps this proportion.
				double ratio = ((double)controlSize.Height) / controlSize.Width;
				switch (resizeEdge) {
						// Each corner case clamps the pointer to the diagram. With shift it also
						// keeps the mirrored opposite side inside the diagram. Next comes a
						// minimum size: 5 px past the centre with shift, 10 px from the opposite
						// edge without. Finally the side that is too long for ratio is shortened.
						case 1:
							if (m.X < diagramRectangle.X) {
								m.X = diagramRectangle.X;
							}
							if (m.Y < diagramRectangle.Y) {
								m.Y = diagramRectangle.Y;
							}
							if (shift) {
								if (m.X < viewRectangle.Right + viewRectangle.X - diagramRectangle.Right) {
									m.X = viewRectangle.Right + viewRectangle.X - diagramRectangle.Right;
								}
								if (m.Y < viewRectangle.Y + viewRectangle.Bottom - diagramRectangle.Bottom) {
									m.Y = viewRectangle.Y + viewRectangle.Bottom - diagramRectangle.Bottom;
								}
							}

							if (shift) {
								if (m.X > viewRectangle.X + viewRectangle.Width / 2 - 5) {
									m.X = viewRectangle.X + viewRectangle.Width / 2 - 5;
								}
								if (m.Y > viewRectangle.Y + viewRectangle.Height / 2 - 5) {
									m.Y = viewRectangle.Y + viewRectangle.Height / 2 - 5;
								}
							}
							else {
								if (m.X > viewRectangle.Right - 10) {
									m.X = viewRectangle.Right - 10;
								}
								if (m.Y > viewRectangle.Bottom - 10) {
									m.Y = viewRectangle.Bottom - 10;
								}
							}
							// Distances from the fixed opposite corner. Example: ratio 0.75, dh 60
							// and dv 60 give dv above 45, so m.Y moves to 45 above Bottom.
							dh = viewRectangle.Right - m.X;
							dv = viewRectangle.Bottom - m.Y;
							if (dv < dh * ratio) {
								m.X = (int)(viewRectangle.Right - dv / ratio);
							}
							else {
								if (dv > dh * ratio) {
									m.Y = (int)(viewRectangle.Bottom - dh * ratio);
								}
							}
							view = new global::System.Drawing.Rectangle(m.X, m.Y, viewRectangle.Right - m.X, viewRectangle.Bottom - m.Y);
							// Adds the mirrored growth past the right and bottom edges so the
							// frame stays centred on the view rectangle.
							if (shift) {
								view.Width = view.Width + viewRectangle.X - m.X;
								view.Height = view.Height + viewRectangle.Y - m.Y;
							}
							break;
						case 2:
							if (m.X > diagramRectangle.Right) {
								m.X = diagramRectangle.Right;
							}
							if (m.Y < diagramRectangle.Y) {
								m.Y = diagramRectangle.Y;
							}
							if (shift) {
								if (m.X > viewRectangle.Right + viewRectangle.X - diagramRectangle.X) {
									m.X = viewRectangle.Right + viewRectangle.X - diagramRectangle.X;
								}
								if (m.Y < viewRectangle.Y + viewRectangle.Bottom - diagramRectangle.Bottom) {
									m.Y = viewRectangle.Y + viewRectangle.Bottom - diagramRectangle.Bottom;
								}
							}
							if (shift) {
								if (m.X < viewRectangle.X + viewRectangle.Width / 2 + 5) {
									m.X = viewRectangle.X + viewRectangle.Width / 2 + 5;
								}
								if (m.Y > viewRectangle.Y + viewRectangle.Height / 2 - 5) {
									m.Y = viewRectangle.Y + viewRectangle.Height / 2 - 5;
								}
							}
							else {
								if (m.X < viewRectangle.X + 10) {
									m.X = viewRectangle.X + 10;
								}
								if (m.Y > viewRectangle.Bottom - 10) {
									m.Y = viewRectangle.Bottom - 10;
								}
							}
							dh = m.X - viewRectangle.X;
							dv = viewRectangle.Bottom - m.Y;
							if (dv < dh * ratio) {
								m.X = (int)(viewRectangle.X + dv / ratio);
							}
							else if ((dv > dh * ratio)) {
								m.Y = (int)(viewRectangle.Bottom - dh * ratio);
							}
							if (shift) {
								// Mirrors the growth past Right and above Y onto the left and
								// bottom sides.
								view = new global::System.Drawing.Rectangle(viewRectangle.X - (m.X - viewRectangle.Right), 
									m.Y, 
									viewRectangle.Width + (m.X - viewRectangle.Right) * 2, 
									viewRectangle.Height + (viewRectangle.Y - m.Y) * 2);
							}
							else {
								view = new global::System.Drawing.Rectangle(viewRectangle.X, m.Y, m.X - viewRectangle.X, viewRectangle.Bottom - m.Y);
							}
							break;
						case 3:
							if (m.X < diagramRectangle.X) {
								m.X = diagramRectangle.X;
							}
							if (m.Y > diagramRectangle.Bottom) {
								m.Y = diagramRectangle.Bottom;
							}
							if (shift) {
								if (m.X < viewRectangle.Right + viewRectangle.X - diagramRectangle.Right) {
									m.X = viewRectangle.Right + viewRectangle.X - diagramRectangle.Right;
								}
								if (m.Y < viewRectangle.Y + viewRectangle.Bottom - diagramRectangle.Bottom) {
									m.Y = viewRectangle.Y + viewRectangle.Bottom - diagramRectangle.Bottom;
								}
							}
							if (shift) {
								if (m.X > viewRectangle.X + viewRectangle.Width / 2 - 5) {
									m.X = viewRectangle.X + viewRectangle.Width / 2 - 5;
								}
								if (m.Y < viewRectangle.Y + viewRectangle.Height / 2 + 5) {
									m.Y = viewRectangle.Y + viewRectangle.Height / 2 + 5;
								}
							}
							else {
								if (m.X > viewRectangle.Right - 10) {
									m.X = viewRectangle.Right - 10;
								}
								if (m.Y < viewRectangle.Y + 10) {
									m.Y = viewRectangle.Y + 10;
								}
							}
							dh = viewRectangle.Right - m.X;
							dv = m.Y - viewRectangle.Y;
							if (dv < dh * ratio) {
								m.X = (int)(viewRectangle.Right - dv / ratio);
							}
							else if ((dv > dh * ratio)) {
								m.Y = (int)(viewRectangle.Y + dh * ratio);
							}
							if (shift) {
								view = new global::System.Drawing.Rectangle(m.X, 
									viewRectangle.Y - (m.Y - viewRectangle.Bottom), 
									viewRectangle.Width + (viewRectangle.X - m.X) * 2, 
									viewRectangle.Height + (m.Y - viewRectangle.Bottom) * 2);
							}
							else {
								view = new global::System.Drawing.Rectangle(m.X, viewRectangle.Y, viewRectangle.Right - m.X, m.Y - viewRectangle.Y);
							}
							break;
						case 4:
							if (m.X > diagramRectangle.Right) {
								m.X = diagramRectangle.Right;
							}
							if (m.Y > diagramRectangle.Bottom) {
								m.Y = diagramRectangle.Bottom;
							}
							if (shift) {
								if (m.X > viewRectangle.Right + viewRectangle.X - diagramRectangle.X) {
									m.X = viewRectangle.Right + viewRectangle.X - diagramRectangle.X;
								}
								if (m.Y > viewRectangle.Y + viewRectangle.Bottom - diagramRectangle.Y) {
									m.Y = viewRectangle.Y + viewRectangle.Bottom - diagramRectangle.Y;
								}
							}
							if (shift) {
								if (m.X < viewRectangle.X + viewRectangle.Width / 2 + 5) {
									m.X = viewRectangle.X + viewRectangle.Width / 2 + 5;
								}
								if (m.Y < viewRectangle.Y + viewRectangle.Height / 2 + 5) {
									m.Y = viewRectangle.Y + viewRectangle.Height / 2 + 5;
								}
							}
							else {
								if (m.X < viewRectangle.X + 10) {
									m.X = viewRectangle.X + 10;
								}
								if (m.Y < viewRectangle.Y + 10) {
									m.Y = viewRectangle.Y + 10;
								}
							}
							// Example: view rectangle (50,40,40,30), ratio 0.75 and pointer
							// (110,100) give dh 60 and dv 60, above 45, so m.Y becomes 85 and the
							// frame is (50,40,60,45).
							dh = m.X - viewRectangle.X;
							dv = m.Y - viewRectangle.Y;
							if (dv < dh * ratio) {
								m.X = (int)(viewRectangle.X + dv / ratio);
							}
							else {
								if (dv > dh * ratio) {
									m.Y = (int)(viewRectangle.Y + dh * ratio);
								}
							}
							if (shift) {
								view = new global::System.Drawing.Rectangle(viewRectangle.X - (m.X - viewRectangle.Right),
									viewRectangle.Y - (m.Y - viewRectangle.Bottom),
									viewRectangle.Width + (m.X - viewRectangle.Right) * 2,
									viewRectangle.Height + (m.Y - viewRectangle.Bottom) * 2);
							}
							else {
								view = new global::System.Drawing.Rectangle(viewRectangle.X, viewRectangle.Y, m.X - viewRectangle.X, m.Y - viewRectangle.Y);
							}
							break;
					}
					// Erases the previous dotted frame and draws this one.
					InternalSetRectangle(view);
				}
			}

		/// <summary>
		/// Collapses whenever focus leaves the control.
		/// </summary>
		private void OverView_LostFocus (object sender, System.EventArgs e) {
			setHidden();
		}

		/// <summary>
		/// Called by the owner with its key events; only Escape is handled, collapsing the
		/// overview.
		/// </summary>
		internal void keyDown(System.Windows.Forms.KeyEventArgs k) {
			switch (k.KeyCode)
			{
				case System.Windows.Forms.Keys.Escape:
					setHidden();
					break;
			}
		}
		private void OverView_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			global::System.Drawing.Graphics cg = e.Graphics;
			if (hidden) {
				// Hidden state: the caption in a 7 pt bold font, centred in HiddenSize, inside a
				// 3D border.
				global::System.Drawing.Font font = new global::System.Drawing.Font(Font.Name, 7f, global::System.Drawing.FontStyle.Bold);
				cg.SmoothingMode = global::System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				global::System.Drawing.SizeF stringSize = cg.MeasureString(Caption, font, 1000);
				cg.DrawString(Caption, font, new global::System.Drawing.SolidBrush(global::System.Drawing.SystemColors.ControlText), (HiddenSize.Width - 4 - (int)stringSize.Width) / 2, (HiddenSize.Height - 2 - (int)stringSize.Height) / 2 );
				System.Windows.Forms.ControlPaint.DrawBorder3D(cg, 1, 1, HiddenSize.Width-1, HiddenSize.Height-1);
			}
			else {
				// zoomScale must be current before calcDiagramSize and the view rectangle use it.
				calcRatio();
				paintControl(cg);
				if (buffer == null) {
					global::System.Drawing.Rectangle cDrawingBounds = drawingView.CurrentDrawing.getBounds();
					global::System.Drawing.Size destSize = cDrawingBounds.Size;
					global::System.Drawing.Size bufferSize = drawingView.ControlSize;
					// The bitmap scale takes the larger of the two control-to-drawing ratios but
					// never exceeds 1. Example: control 800x600 and drawing bounds 2000x1000 give
					// max(0.4, 0.6) = 0.6, a 1200x600 bitmap.
					float bufferScale = Math.Min(Math.Max((float)bufferSize.Width / destSize.Width, (float)bufferSize.Height / destSize.Height), 1);
					buffer = new global::System.Drawing.Bitmap((int)(destSize.Width*bufferScale), (int)(destSize.Height*bufferScale), cg);
					global::System.Drawing.Graphics bufferGraphics = global::System.Drawing.Graphics.FromImage(buffer);
					paintOptions.Zoom = bufferScale;
					// The drawing's compartment style is copied into the paint flags at each
					// rebuild.
					if (drawingView.CurrentDrawing.CompartmentAsLine) { 
						paintOptions.PaintMode |= PaintMode.COMPARTMENT_AS_LINE; 
					}
					else {
						paintOptions.PaintMode &= ~PaintMode.COMPARTMENT_AS_LINE; 
					}
					drawingView.CurrentDrawing.paint( bufferGraphics, paintOptions, drawingView.LayerUpdater );
				}
				// Cheaper scaling while the window is dragged, high quality otherwise.
				cg.InterpolationMode = resizingWindow ? global::System.Drawing.Drawing2D.InterpolationMode.Default : global::System.Drawing.Drawing2D.InterpolationMode.High;
				calcDiagramSize();
				// The bitmap is stretched into diagramRectangle whatever its own scale.
				cg.DrawImage(buffer, diagramRectangle);
				global::System.Drawing.Pen pen = new global::System.Drawing.Pen(global::System.Drawing.Color.Black);
				pen.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dot;
				cg.DrawRectangle(pen, diagramRectangle.X-1, diagramRectangle.Y-1, diagramRectangle.Width+2, diagramRectangle.Height+2);
				// The repaint has wiped any XOR rectangle, so the parity restarts at not drawn;
				// while the window is resizing it stays off.
				viewRectangleDrawn = false;
				if (!resizingWindow) {
					InternalSetViewRectangle(cg);
				}
			}
		}
		/// <summary>
		/// XOR fill of viewRectangle that also flips viewRectangleDrawn; a second call on the same
		/// rectangle restores the pixels.
		/// </summary>
		private void doXORDrawRectangle(global::System.Drawing.Graphics g) {
			IDrawingGraphics dgClient = new SimpleGraphics(g);
			dgClient.FillXORRectangle(global::System.Drawing.Color.FromArgb(238,255,255),new global::System.Drawing.Rectangle(viewRectangle.X,viewRectangle.Y,viewRectangle.Width,viewRectangle.Height));
			viewRectangleDrawn = !viewRectangleDrawn;
		}
		private void InternalSetViewRectangle() {
			InternalSetViewRectangle(CreateGraphics());
		}
		/// <summary>
		/// Erases at the old position before recalculating, because an XOR draw can only be undone
		/// with the rectangle it used.
		/// </summary>
		private void InternalSetViewRectangle(global::System.Drawing.Graphics g) {
			if (viewRectangleDrawn) {
				doXORDrawRectangle(g);
			}
			calcViewSize();
			doXORDrawRectangle(g);
		}
		private void InternalSetHidden() {
			InternalSetHidden(CreateGraphics());
		}
		/// <summary>
		/// Erases the XOR view rectangle if it is on screen and draws nothing new.
		/// </summary>
		private void InternalSetHidden(global::System.Drawing.Graphics g) {
			if (viewRectangleDrawn) {
				doXORDrawRectangle(g);
			}
		}
		private void paintControl(global::System.Drawing.Graphics g) {
			// Fills the triangle (0,20),(20,0),(20,20) with BackColor over the grip. The uncovered
			// x + y < 20 corner matches the area MouseDown treats as the window grip.
			System.Windows.Forms.ControlPaint.DrawSizeGrip(g, BackColor, -20, -20, 40, 40);
			global::System.Drawing.Point[] cornerTriangle = 
			{
				new global::System.Drawing.Point(0, 20),
				new global::System.Drawing.Point(20, 0),
				new global::System.Drawing.Point(20, 20)
			};
			g.FillPolygon(new global::System.Drawing.SolidBrush(BackColor), cornerTriangle);
			// Border lines only along the top and left edges; the other two sides sit on the
			// parent's client edges.
			global::System.Drawing.Pen pen = new global::System.Drawing.Pen(global::System.Drawing.SystemColors.ControlLightLight, 1);
			g.DrawLine(pen, 0, 0, Size.Width, 0);
			g.DrawLine(pen, 0, 0, 0, Size.Height);
			pen = new global::System.Drawing.Pen(BackColor, 2);
			g.DrawLine(pen, (float)1, (float)1.5, (float)Size.Width, (float)1.5);
			g.DrawLine(pen, (float)1.5, (float)1, (float)1.5, (float)Size.Height);
			pen = new global::System.Drawing.Pen(global::System.Drawing.SystemColors.ControlDark, 1);
			g.DrawLine(pen, 3, 3, Size.Width, 3);
			g.DrawLine(pen, 3, 3, 3, Size.Height);
		}
		/// <summary>
		/// Fits the whole drawing inside the margins. Example: a 227x127 control leaves 200x100,
		/// and a 1000x400 drawing gives min(0.2, 0.25) = 0.2. A zero drawing side keeps that ratio
		/// at 1.
		/// </summary>
		private void calcRatio() {
			global::System.Drawing.Size size = drawingView.DrawingSize;
			float ratioWidth = 1;
			float ratioHeight = 1;
			if (size.Width > 0) {
				global::System.Drawing.Size wSize = this.Size;
				ratioWidth = (float)(wSize.Width - marginLeft - marginRight) / size.Width;
			}
			if (size.Height > 0) {
				ratioHeight = (float)(this.Size.Height - marginTop - marginBottom) / size.Height;
			}
			zoomScale = Math.Min(ratioWidth, ratioHeight);
		}
		/// <summary>
		/// Example: a 400x200 drawing scales by 40/200 = 0.2 to 80x40, so the minimum shown size is
		/// 107x67.
		/// </summary>
		private void calcMinSize() {
			global::System.Drawing.Size size = drawingView.DrawingSize;
			int minDim = Math.Min(size.Width,size.Height);
			float ratio = 40f/minDim;
			size = ZoomHelper.roundScale(size, ratio);
			minShownSize = new global::System.Drawing.Size(size.Width + marginLeft + marginRight, size.Height + marginTop + marginBottom);
		}
		private void calcAspectRatio() {
			global::System.Drawing.Size size = drawingView.DrawingSize;
			aspectRatio = (float)size.Height / size.Width;
		}
		private void calcDiagramSize() {
			// With zoomScale 0.2 a 1000x400 drawing gives a 200x80 rectangle at (15,15).
			diagramRectangle = new global::System.Drawing.Rectangle( new global::System.Drawing.Point( marginLeft, marginTop ), ZoomHelper.roundScale(drawingView.DrawingSize, zoomScale) );
		}
		private void calcViewSize() {
			global::System.Drawing.Point p = drawingView.DrawingOffset;
			// Offset relative to the drawing bounds origin, scaled to overview pixels and shifted
			// by the margins: the reverse of the conversions in MouseUp.
			global::System.Drawing.Point offsetDiag = new global::System.Drawing.Point( p.X - drawingView.DrawingBounds.Location.X, drawingView.DrawingOffset.Y - drawingView.DrawingBounds.Location.Y );
			offsetDiag = ZoomHelper.roundScale(offsetDiag, zoomScale);
			offsetDiag.Offset( marginLeft, marginTop);
			viewRectangle = new global::System.Drawing.Rectangle( offsetDiag, ZoomHelper.roundScale(drawingView.ControlVisibleBounds.Size, zoomScale));
			// Shrinks to the diagram first, then pulls only the right and bottom edges back
			// inside; left and top are not clamped.
			if (viewRectangle.Width > diagramRectangle.Width) {
				viewRectangle.Width = diagramRectangle.Width;
			}
			if (viewRectangle.Height > diagramRectangle.Height) {
				viewRectangle.Height = diagramRectangle.Height;
			}
			if (viewRectangle.Right > diagramRectangle.Right) {
				viewRectangle.X = diagramRectangle.Right - viewRectangle.Width;
			}
			if (viewRectangle.Bottom > diagramRectangle.Bottom) {
				viewRectangle.Y = diagramRectangle.Bottom - viewRectangle.Height;
			}
		}
		/// <summary>
		/// Stores the frame in viewFrame; viewRectangle is not touched.
		/// </summary>
		private void SetViewRectangle(global::System.Drawing.Rectangle newView) {
			viewFrame = newView;
		}
		/// <summary>
		/// XOR dotted outline of viewFrame drawn through a new Graphics; each call flips
		/// viewFrameDrawn, so two calls erase it.
		/// </summary>
		private void InternalSetRectangle() {
			IDrawingGraphics dgClient = new SimpleGraphics(CreateGraphics());
			System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
			pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			dgClient.DrawXORRectangle(pen, new System.Drawing.Rectangle(viewFrame.X,viewFrame.Y,viewFrame.Width,viewFrame.Height));
			this.viewFrameDrawn = !viewFrameDrawn;
		}
		/// <summary>
		/// Erases the old frame before storing the new one, since the erase needs the old
		/// coordinates.
		/// </summary>
		private void InternalSetRectangle(global::System.Drawing.Rectangle newFrame) {
			if (viewFrameDrawn) {
				InternalSetRectangle();
			}
			SetViewRectangle(newFrame);
			InternalSetRectangle();
		}
		private void InternalRemoveRectangle() {
			if (viewFrameDrawn) {
				InternalSetRectangle();
			}
		}
		/// <summary>
		/// Keeps the top-left at least 10 px into the parent, then keeps minShownSize, then moves
		/// one edge so the inner area matches aspectRatio; later steps can override earlier ones.
		/// Example: parent 800x600, location (500,300), aspect 0.5: inner 273x273 is too tall, so Y
		/// becomes (int)(600 - 136.5) - 27 = 436.
		/// </summary>
		private void calcMinLocationSize(ref global::System.Drawing.Point newLocation) {
			if (newLocation.X < 10) {
				newLocation.X = 10;
			}
			if (newLocation.Y < 10) {
				newLocation.Y = 10;
			}
			// windoow too wide/small
			if (Parent.ClientRectangle.Right - newLocation.X < minShownSize.Width) {
				newLocation.X = Parent.ClientRectangle.Right - minShownSize.Width;
			}
			// window too heigh
			if (Parent.ClientRectangle.Bottom - newLocation.Y < minShownSize.Height) {
				newLocation.Y = Parent.ClientRectangle.Bottom - minShownSize.Height;
			}
			// Adjust koords to Window
			float adjWidth = Parent.ClientRectangle.Right - newLocation.X - marginLeft - marginRight;
			float adjHeight = Parent.ClientRectangle.Bottom - newLocation.Y - marginTop - marginBottom;
			if (adjHeight > adjWidth*aspectRatio) {
				newLocation.Y = (int)(Parent.ClientRectangle.Bottom - adjWidth*aspectRatio) - marginTop - marginBottom;
			}
			else if (adjHeight < adjWidth*aspectRatio) {
				newLocation.X = (int)(Parent.ClientRectangle.Right - adjHeight/aspectRatio) - marginLeft - marginRight;
			}
		}
		/// <summary>
		/// Returns a corner code when the point is within 3 px of both a vertical and a horizontal
		/// edge of viewRectangle. For a rectangle under 8 px wide or high, several tests can pass
		/// and the first in NW, NE, SW, SE order wins.
		/// </summary>
		private int isInMinorEdge(int x, int y) {
			bool left = Math.Abs(x - viewRectangle.Left) < 4;
			bool right = Math.Abs(x - viewRectangle.Right) < 4;
			bool top = Math.Abs(y - viewRectangle.Top) < 4;
			bool bottom = Math.Abs(y - viewRectangle.Bottom) < 4;

			//NW
			if (left && top) {
				return 1;
			}
			//NE
			if (right && top) {
				return 2;
			}
			//SW
			if (left && bottom) {
				return 3;
			}
			//SE
			if (right && bottom) {
				return 4;
			}
			return 0;
		}
		/// <summary>
		/// Repaints on resize; the bitmap is stretched again, not rebuilt.
		/// </summary>
		private void OverView_SizeChanged(object sender, System.EventArgs e) {
			Invalidate();
		}

		/// <summary>
		/// Re-applies the clamping in InternalSetShown at the current Location.
		/// </summary>
		private void calcMinShownSize() {
			InternalSetShown(Location);
		}
		/// <summary>
		/// Size always runs to the parent's right and bottom client edges, so the control stays
		/// anchored to that corner.
		/// </summary>
		private void InternalSetShown (global::System.Drawing.Point newLocation) {
			calcMinLocationSize(ref newLocation);
			Location = newLocation;
			Size = new global::System.Drawing.Size(Parent.ClientRectangle.Right - this.Location.X, Parent.ClientRectangle.Bottom - this.Location.Y);
		}
		/// <summary>
		/// Text painted on the collapsed button; setting it does not invalidate the control.
		/// </summary>
		public string Caption {
			set {
				caption = value;
			}
			get {
				return caption;
			}
		}
	}
}
