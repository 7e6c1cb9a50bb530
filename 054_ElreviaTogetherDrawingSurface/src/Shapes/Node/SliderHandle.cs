/*
 * Implements the draggable divider between two neighbouring children of a
 * SliderStackContainerShape. The handle places itself just before the child that follows it and
 * paints a dashed line through its middle. While it is dragged it draws XOR preview lines. On
 * release it reports the signed distance from the press point through SliderMoved, and the
 * container uses that distance to resize both neighbours. IsHorizontal mirrors the container: a
 * vertically stacked container has horizontal dividers that move along Y.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface.Handles;

namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
	public class SliderHandle : AbstractHandle
	{
		/// <summary>
		/// Serves both as the drag threshold in MouseDrag and as the fixed hit-test thickness in
		/// containsPoint.
		/// </summary>
		public const int HANDLE_HEIGHT = 4;
		private SliderMoved sliderMoved;
		private SliderStackContainerShape myStackContainerShape;
		private int endPositionY;
		private int beginPositionY;
		private Pen linePen;
		private bool inDrag;
		public int myHeight = HANDLE_HEIGHT;

		public SliderHandle(IShape owner, SliderStackContainerShape container, int height) :
			base(owner)
		{
			myStackContainerShape = container;
			Height = height;
			linePen = new Pen(Owner.Style.ForegroundColor);
			linePen.DashStyle = DashStyle.Dash;
			// A horizontal divider moves up and down, so it gets the north-south sizing cursor.
			Cursor = IsHorizontal? Cursors.SizeNS : Cursors.SizeWE;
		}
		#region Events

		internal event SliderMoved SliderMoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				sliderMoved += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				sliderMoved -= value;
			}
		}

		#endregion

		public bool IsHorizontal
		{
			get
			{
				return myStackContainerShape.IsVerticalOrientation;
			}
		}

		public override void deactivate()
		{
			base.deactivate();
			// Drawing an XOR line again restores the pixels, so this removes the preview left on
			// screen if the drag ends early.
			if (inDrag)
			{
				drawXORLine(endPositionY);
				inDrag = false;
			}
		}

		public override void MouseDown(MouseEventArgs e)
		{
			base.MouseDown(e);
			// Int32.MaxValue marks "no line drawn yet"; drawXORLine skips it, so the first drag
			// step erases nothing.
			beginPositionY = Int32.MaxValue;
			endPositionY = Int32.MaxValue;
		}

		public override void MouseDrag(MouseEventArgs e)
		{
			if (!inDrag)
			{
				// A drag starts only after the pointer moves more than 4 pixels along the slider's
				// axis: with an anchor at Y 100, Y 103 does not start it and Y 105 does.
				bool useY = IsHorizontal? Math.Abs(Anchor.Y - e.Y) > HANDLE_HEIGHT : false;
				bool useX = IsHorizontal? false : Math.Abs(Anchor.X - e.X) > HANDLE_HEIGHT; 

				if (useY || useX)
				{
					inDrag = true;
				}
			}

			if (inDrag)
			{
				PerformMousedragActions(e);
				// The previous end position is now in beginPositionY, so drawing it again erases
				// the old line before the new end line is drawn.
				drawXORLine(beginPositionY);
				drawXORLine(endPositionY);
			}
		}

		public override void MouseUp(MouseEventArgs e)
		{
			base.MouseUp(e);
			if (inDrag)
			{
				// Erases the last preview before reporting, so nothing stays on screen after the
				// container resizes.
				drawXORLine(endPositionY);
				inDrag = false;
				// Signed distance along the axis; pressing at Y 100 and releasing at Y 130 reports
				// 30, and moving up reports a negative value.
				int delta = IsHorizontal? e.Y - Anchor.Y : e.X - Anchor.X;
				if (sliderMoved != null)
				{
					sliderMoved(this, delta);
				}
			}
		}

		private void PerformMousedragActions(MouseEventArgs e)
		{
			// Keeps the line drawn last so the next drag step can erase it with XOR.
			beginPositionY = endPositionY;
			endPositionY = IsHorizontal? e.Y : e.X;
		}

		protected virtual void drawXORLine(int position)
		{
			if (position == Int32.MaxValue)
			{
				return;
			}
			Rectangle displayBox = DisplayBox;
			if (IsHorizontal)
			{
				// Adds half the thickness so the line runs through the middle of the handle: with
				// Height 4 it lies 2 pixels below position.
				DrawingView.getViewGraphics().DrawXORLine(linePen, displayBox.Left, position + (int)(Height/2.0) ,  displayBox.Right, position  + (int)(Height/2.0));
			}
			else
			{
				DrawingView.getViewGraphics().DrawXORLine(linePen, position + (int)(Height/2.0), displayBox.Top, position  + (int)(Height/2.0), displayBox.Bottom);
			}
		}

		public override Rectangle DisplayBox
		{
			get
			{
				return getDisplayBox(Height);
			}
		}

		private Rectangle getDisplayBox(int height)
		{
			// The handle sits directly above (or left of) the following node: if that node starts
			// at Y 50 and height is 4, the box spans Y 46 to 50.
			Rectangle presentationBox = myStackContainerShape.getNodeAfterSlider(this).DisplayBox;
			Rectangle displayBox = IsHorizontal?
				new Rectangle(presentationBox.X, presentationBox.Y - height, presentationBox.Width, height) :
				new Rectangle(presentationBox.X - height, presentationBox.Y, height, presentationBox.Height);
			return displayBox;
		}

		public override void paint(IDrawingGraphics g)
		{
			Rectangle displayBox = DisplayBox;
			if (IsHorizontal)
			{
				g.DrawLine(linePen, displayBox.Left, displayBox.Top + (int)(Height/2.0) ,  displayBox.Right, displayBox.Top  + (int)(Height/2.0));
			}
			else
			{
				g.DrawLine(linePen, displayBox.Left + (int)(Height/2.0), displayBox.Top, displayBox.Left  + (int)(Height/2.0), displayBox.Bottom);
			}
		}

		public override bool containsPoint(int x, int y)
		{
			// Hit testing uses the fixed 4-pixel thickness whatever Height is set to.
			return getDisplayBox(HANDLE_HEIGHT).Contains(x, y);
		}

		public int Height
		{
			get
			{
				return myHeight;
			}
			set
			{
				myHeight = value;
			}
		}
	}
}
