/*
 * Draws a dashed XOR rectangle from the press point to the pointer while dragging. Drawing an XOR
 * shape twice restores the pixels, so each drag step first redraws the previous rectangle to erase
 * it and then draws the new one. Deactivation erases the last rectangle.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Elrevia.Together.DrawingSurface.Tools
{
	/// <summary>
	/// Implements Rubber tool
	/// </summary>
	public class RubberBandTool : BaseTool
	{
		private Rectangle selectedArea;

		private Pen myPen;

		#region constructors
		public RubberBandTool()
		{
			myPen = new Pen(Color.Black);
			myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
		}
		#endregion

		#region Mouse events

		public override void MouseDown(System.Windows.Forms.MouseEventArgs evt)
		{
			base.MouseDown(evt);
			// A zero-size band at the anchor gives the first drag step something to erase.
			RubberBand(Anchor, Anchor);
		}

	
		public override void MouseDrag(System.Windows.Forms.MouseEventArgs evt)
		{
			base.MouseDrag(evt);
			EraseRubberBand();
			RubberBand(Anchor, new Point(evt.X, evt.Y));
		}

		public override void MouseUp(System.Windows.Forms.MouseEventArgs evt)
		{
			base.MouseUp(evt);
			deactivate();
		}

		#endregion

		public override void deactivate()
		{
			// Clears Activatable, then removes the band left on screen.
			Activatable = false;
			EraseRubberBand();
		}

		protected void RubberBand(Point p1, Point p2)
		{
			// Width and height are negative when dragging up or left;
			// SelectAreaTool.calculateAbsoluteArea normalizes them.
			selectedArea = new Rectangle(p1.X, p1.Y, p2.X - p1.X, p2.Y - p1.Y);
			drawBand(selectedArea);
		}

		protected void EraseRubberBand()
		{
			drawBand(selectedArea);
		}

		private void drawBand(Rectangle r)
		{
			DrawingView.getViewGraphics().DrawXORRectangle(myPen, r);
		}

		protected Rectangle SelectedArea 
		{
			get 
			{
				return selectedArea; 
			}
		}


	}
}
