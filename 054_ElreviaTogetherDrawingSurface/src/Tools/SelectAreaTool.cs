/*
 * Adds auto-scrolling and a hook for acting on the selected region to the rubber band. Pressing
 * enables an AutoScroller. Dragging records the pointer, and each scroll step moves that point by
 * the scroll delta and draws the band to it. On release, scrolling stops and the band is erased.
 * If the pointer moved from the press point, the band is normalized to a positive size and passed
 * to PerformActionOnArea.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Elrevia.Together.DrawingSurface.Tools
{
	public abstract class SelectAreaTool : RubberBandTool, IAutoScrollClient
	{
		private AutoScroller myScroller;
		private Point lastPoint;
		private Rectangle myAbsoluteArea = Rectangle.Empty;
	
		public SelectAreaTool()
		{
			myScroller = new AutoScroller(this);
		}
	
		#region events 

		public override void MouseDown(System.Windows.Forms.MouseEventArgs evt)
		{
			base.MouseDown (evt);
			AutoScrollEnabled =true;
		}

		public override void MouseUp(System.Windows.Forms.MouseEventArgs evt)
		{

			// Scrolling stops before the band is erased, so no tick draws after release.
			AutoScrollEnabled = false;
			base.MouseUp(evt);
			// A click without movement performs no area action.
			if (evt.X != Anchor.X || evt.Y != Anchor.Y)
			{
				calculateAbsoluteArea();
                PerformActionOnArea(false);
			}
		}

		public override void MouseDrag(System.Windows.Forms.MouseEventArgs evt)
		{
			base.MouseDrag(evt);

            LastActualPoint = new Point(evt.X, evt.Y);
		}

		#endregion
	
		public override void deactivate()
		{
			base.deactivate();
			AutoScrollEnabled = false;
		}

		
		private bool AreaIntersect(Rectangle area)
		{
			return myAbsoluteArea.IntersectsWith(area);
		}

		public virtual void OnScroll(Point location, Point delta)
		{
            // The stored pointer moves with the view so the band's far corner follows the scrolled
            // content.
            LastActualPoint = new Point(location.X+delta.X, location.Y+delta.Y);
            RubberBand(Anchor, lastPoint);
		}

		private bool AutoScrollEnabled
		{
			get
			{
				return myScroller.AutoScrollEnabled;
			}
			set
			{
				myScroller.AutoScrollEnabled =value;
			}
		}

		
		#region protected members/methods to access by subclasses
		public virtual Point LastActualPoint
		{
			get
			{
				return lastPoint;
			}
			set
			{
				lastPoint = value;
			}
		}
		protected void calculateAbsoluteArea()
		{
			int x, y, width, height;
			x = SelectedArea.X;
			y = SelectedArea.Y;
			width = SelectedArea.Width;
			// Example: x 50 with width -30 becomes x 20 with width 30.
			if (width < 0)
			{
				x += width;
				width = Math.Abs(width);
			}
			height = SelectedArea.Height;
			if (height < 0)
			{
				y += height;
				height = Math.Abs(height);
			}
			myAbsoluteArea = new Rectangle(x, y, width, height);
		}

		protected Rectangle AbsoluteArea 
		{
			get 
			{
				return myAbsoluteArea; 
			}
		}

		protected abstract void PerformActionOnArea(bool toggle);
		#endregion
	}
}
