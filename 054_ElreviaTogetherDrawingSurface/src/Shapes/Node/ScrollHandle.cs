using System;
using Elrevia.Together.DrawingSurface.Handles;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
	/// <summary>
	/// <p>This class implements a ScrollHandle. This is a vertical scroll bar, that looks like an
	/// up and down buttons. It scrolls one line(<see cref="ScrollHandle.SCROLL_BY_LINE"/> when you
	/// click on the up and down buttons, and offset by block(<see cref="ScrollHandle.SCROLL_BY_BLOCK"/>
	/// when you click above or below current unit.</p>
	/// </summary>
	public class ScrollHandle : AbstractHandle {

		/// <summary>Scroll one line.</summary>
		public const int SCROLL_BY_LINE = 10;

		/// <summary>Scroll one block.</summary>
		public const int SCROLL_BY_BLOCK = 20;

		/// <summary>Width of scroll bar.</summary>
		public const int SCROLL_BT_WIDTH = 10;

		/// <summary>Height of scroll bar for one unit of scrolling.</summary>
		public const int SCROLL_BT_HEIGHT = 10;

		/// <summary>Arrows draw margin on y axis.</summary>
		protected const int Y_ARROW_MARGIN = 3;

		/// <summary>Arrows draw margin on x axis.</summary>
		protected const int X_ARROW_MARGIN = 2;

		/// <summary>
		/// <p>Action type, indicates if scroll handle perform action.</p>
		/// <p>Value -1 indicates, no action. MouseHandle interprets -1 as no action.
		/// MouseHandle should ignores events while scroll handle can perform action.</p>
		/// </summary>
		protected int curAction = -1;

		/// <summary>Vertical position of the mouse within the knob when dragging starts.</summary>
		private int yDisplayOrigin;

		/// <summary>Ratio of the scroll track height to the content height.</summary>
		private float yScale;
		/// <summary>
		/// Display box of this scroll handle.
		/// </summary>
		protected Rectangle fDisplayBox;
		/// <summary>
		/// <p>Up button display bounds.</p>
		/// </summary>
		protected Rectangle upButton;
		/// <summary>
		/// <p>Knob button display bounds.</p>
		/// </summary>
		protected Rectangle knobButton;
		/// <summary>
		/// <p>Down button display bounds.</p>
		/// </summary>
		protected Rectangle downButton;
		/// <summary>
		/// <p>Above knob button display box.</p>
		/// </summary>
		protected Rectangle aboveKnob;
		/// <summary>
		/// <p>Below knob button display box.</p>
		/// </summary>
		protected Rectangle belowKnob;

		/// <summary>
		/// <p>Creates a scroll bar </p>
		/// </summary>
		/// <param name="owner">a ScrollableShape that owns this scroll bar.</param>
		public ScrollHandle(ScrollableShape owner) : base(owner) {
			Cursor = Cursors.Hand;
		}

		public override void MouseDown(MouseEventArgs e) {
			base.MouseDown(e);

			// When the bar is hidden, any started drag is cancelled and the click is ignored.
			if (!SOwner.ScrollVisible) {
				curAction = -1;
				return;
			} else if (upButton.Contains(e.X, e.Y)) {
				// scroll by line up
				SOwner.Offset -= SCROLL_BY_LINE;
			} else if (downButton.Contains(e.X, e.Y)) {
				// scroll by line down
				SOwner.Offset += SCROLL_BY_LINE;
			} else if (knobButton.Contains(e.X, e.Y)) {
				// start drag down knob scroll handle
				curAction = KnobAction;
				// The grab point within the knob is stored so dragging keeps the knob under the
				// same point of the mouse.
				yDisplayOrigin = e.Y - knobButton.Y;
			} else if (aboveKnob.Contains(e.X, e.Y)) {
				// scroll by block up
				SOwner.Offset -= SCROLL_BY_BLOCK;
			} else if (belowKnob.Contains(e.X, e.Y)) {
				// scroll by block down
				SOwner.Offset += SCROLL_BY_BLOCK;
			}
		}

		public override void MouseDrag(MouseEventArgs evt) {
			if (!SOwner.ScrollVisible || curAction != KnobAction)
				return;

			int tHeigth = upButton.Y + upButton.Height;

			int offset = evt.Y - tHeigth - yDisplayOrigin;

			// Track pixels are converted to content pixels by dividing by the track-to-content
			// ratio from the last paint; for example, 40 pixels with a scale of 0.4 gives an
			// offset of 100.
			SOwner.Offset = (int) (offset / yScale);
		}

		public override void MouseUp(MouseEventArgs evt) {
			base.MouseUp(evt);
			curAction = -1;
		}

		public override Rectangle DisplayBox {
			get {
				Rectangle r = Owner.DisplayBox;
				return new Rectangle(r.X + r.Width - SCROLL_BT_WIDTH, r.Y,
				                     SCROLL_BT_WIDTH, r.Height);
			}
		}

		private void doLayout() {
			Rectangle r = SOwner.DisplayBox;
			Rectangle r2 = SOwner.ContentBox;

			int X = r.X + r.Width - SCROLL_BT_WIDTH;
			float imHeight = r.Height;
			float imHeigth2 = r2.Height;

			// The track is the height left after the two buttons, never negative.
			float resHeigth = imHeight - SCROLL_BT_HEIGHT - SCROLL_BT_HEIGHT;
			if (resHeigth < 0)
				resHeigth = 0;

			int yOffset = SCROLL_BT_HEIGHT;
			// On a shape shorter than two buttons, each button gets half the height.
			if (imHeight < yOffset * 2) {
				yOffset = (int) (imHeight / 2);
			}

			// button up
			upButton = new Rectangle(X, r.Y, SCROLL_BT_WIDTH, yOffset - 1);

			// button down
			downButton = new Rectangle(X, r.Y + r.Height - yOffset,
			                           SCROLL_BT_WIDTH, yOffset - 1);

			// knob
			int tHeigth = (int) (imHeight * resHeigth / imHeigth2);

			// The knob top follows the offset scaled by track height over content height, starting
			// just below the up button.
			int tStart = (int) (r.Y + yOffset + SOwner.Offset * resHeigth / (float) imHeigth2);
			knobButton = new Rectangle(X, tStart, SCROLL_BT_WIDTH, tHeigth);

			// Above knob
			int aboveY = upButton.Y + upButton.Height;
			int aboveH = knobButton.Y - aboveY;

			// Below knob
			int belowY = knobButton.Y + knobButton.Height;
			int belowH = downButton.Y - belowY;

			// Negative gaps are clamped, since the knob can overlap a button when the content is
			// only slightly taller than the shape.
			if (aboveH < 0) aboveH = 0;
			if (belowH < 0) belowH = 0;

			aboveKnob = new Rectangle(X, aboveY, SCROLL_BT_WIDTH, aboveH);
			belowKnob = new Rectangle(X, belowY, SCROLL_BT_WIDTH, belowH);

			// The scale is only refreshed during paint, so dragging relies on the layout from the
			// last paint.
			yScale = resHeigth / (float) imHeigth2;
		}

		public override void paint(IDrawingGraphics g) {
			if (!SOwner.ScrollVisible) return;

			// The layout is recomputed on every paint, so the hit rectangles used by the mouse
			// handlers match what was last drawn.
			doLayout();

			knobPaint(g);
			upButtonPaint(g);
			downButtonPaint(g);
		}

		private void knobPaint(IDrawingGraphics g) {
			g.FillRectangle(new SolidBrush(Color.LightBlue), knobButton.X + 2, knobButton.Y,
			                knobButton.Width - 4, knobButton.Height);
			g.DrawRectangle(new Pen(Color.Black), knobButton.X + 2, knobButton.Y,
			                knobButton.Width - 4, knobButton.Height);
		}

		private void upButtonPaint(IDrawingGraphics g) {
			Point[] arrows = new Point[3] {
			                              	new Point(upButton.Left + 1, upButton.Bottom - 1),
			                              	new Point(upButton.Left + upButton.Width / 2, upButton.Top - 1),
			                              	new Point(upButton.Right - 1, upButton.Bottom - 1)
			                              };
			paintArrows(g, arrows);
		}

		private void downButtonPaint(IDrawingGraphics g) {
			Point[] arrows = new Point[3] {
			                              	new Point(downButton.Left + 1, downButton.Top + 1),
			                              	new Point(downButton.Left + downButton.Width / 2, downButton.Bottom - 1),
			                              	new Point(downButton.Right - 1, downButton.Top + 1)
			                              };

			paintArrows(g, arrows);
		}

		private void paintArrows(IDrawingGraphics g, Point[] arrows) {
			g.FillPolygon(new SolidBrush(Color.LightBlue), arrows);
			g.DrawPolygon(new Pen(Color.Black), arrows);
		}

		/// <summary>
		/// Accessor for the owner.
		/// </summary>
		/// <returns>The contained ScrollableShape.</returns>
		public ScrollableShape SOwner {
			get {
				return (ScrollableShape) Owner;
			}
		}

		/// <summary>
		/// Knob drag action.
		/// </summary>
		public static int KnobAction = 4;
	}
}
