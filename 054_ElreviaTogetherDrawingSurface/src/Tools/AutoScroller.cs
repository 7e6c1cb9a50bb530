/*
 * Scrolls a drawing view while a client drags near its edges. A Windows Forms timer ticks every 50
 * ms while it is enabled. Each tick reads the client's last pointer position and computes a step
 * in unscaled drawing units. It then shifts the view's DrawingOffset by that step scaled to the
 * zoom and calls the client's OnScroll with the unscaled step so the client can redraw.
 */
using System;
using System.Drawing;
using Elrevia.Together.DrawingSurface.Util;
using System.Windows.Forms;

namespace Elrevia.Together.DrawingSurface.Tools
{
	/// <summary>
	/// Auto scroll tool.
	/// </summary>
	public class AutoScroller
	{
		private IAutoScrollClient client;
		private Timer autoScrollTimer;

		private bool autoScroll;
		
		#region constructors
		/// <summary>
		/// Initializes the auto scroller.
		/// </summary>
		/// <param name="scrollClient">Client that provides drawing view where scroll will be done.</param>
		public AutoScroller(IAutoScrollClient scrollClient)
		{
			client = scrollClient;
			autoScrollTimer = new Timer();
			autoScrollTimer.Tick += new System.EventHandler(timerTick);
			// With a step of at most 16 units per tick, scrolling reaches at most 320 units per
			// second.
			autoScrollTimer.Interval = 50;
		}
		#endregion
		#region getters/setters
		public bool AutoScrollEnabled
		{
			get
			{
				return autoScroll;
			}
			set
			{
				autoScroll = value;
				// Starting and stopping the timer is what turns scrolling on and off.
				autoScrollTimer.Enabled =value;
			}
		}
		#endregion
	
		#region private stuff

		private void doAutoScroll(Point point)
		{
			Point relativeScrollPoint = getAutoScrollDelta(point.X, point.Y);
			// No movement near an edge means no offset change and no OnScroll callback.
			if (relativeScrollPoint == Point.Empty)
				return;

			Point actualScrollPoint = ZoomHelper.roundScale(relativeScrollPoint, DrawingView.ZoomFactor);
			Point oldOffset = DrawingView.DrawingOffset;
			DrawingView.DrawingOffset = new Point(oldOffset.X + actualScrollPoint.X, oldOffset.Y + actualScrollPoint.Y);
            client.OnScroll(point, relativeScrollPoint);
		}

		private Point getAutoScrollDelta(int xlocation, int ylocation)
		{
			Point point = Point.Empty;
			Point maxOffset = ZoomHelper.unscale(DrawingView.MaximumOffset, DrawingView.ZoomFactor);
			Point minOffset = ZoomHelper.unscale(DrawingView.MinimumOffset, DrawingView.ZoomFactor);
			// When both offset limits are empty, the content has no room to scroll.
			if (maxOffset.IsEmpty && minOffset.IsEmpty)
			{
				return point;
			}

			Point actualOffset = ZoomHelper.unscale(DrawingView.DrawingOffset, DrawingView.ZoomFactor);
			Rectangle visibleBounds = ZoomHelper.unscale(DrawingView.ControlVisibleBounds, DrawingView.ZoomFactor);
			int scrollMargin = ZoomHelper.unscale(LAST_MARGIN, DrawingView.ZoomFactor);
			int scrollStep = AUTOSCROLL_STEP;

			int rightMove = maxOffset.X - actualOffset.X;
			int leftMove = -minOffset.X + actualOffset.X;
			// Scrolls right only when there is room left and the pointer is within the margin of
			// the right visible edge, in drawing coordinates.
			if (rightMove > 0 && xlocation > visibleBounds.Right + actualOffset.X - scrollMargin)
			{
				// The step is capped by the remaining room: with 40 units left it moves 16, with
				// 10 left it moves 10.
				if (rightMove > scrollStep)
				{
					point.X = scrollStep;
				}
				else
				{
					point.X = rightMove;
				}
			}
			else if (leftMove > 0 && xlocation < actualOffset.X + scrollMargin)
			{
				if (leftMove > scrollStep)
				{
					point.X = -scrollStep;
				}
				else
				{
					point.X = -leftMove;
				}
			}

			// Same rule on the Y axis, toward the maximum offset when the pointer nears the bottom
			// edge and toward the minimum when it nears the top.
			int upMove = maxOffset.Y - actualOffset.Y;
			int downMove = -minOffset.Y + actualOffset.Y;
			if (upMove > 0 && ylocation > visibleBounds.Bottom + actualOffset.Y - scrollMargin)
			{
				if (upMove > scrollStep)
				{
					point.Y = scrollStep;
				}
				else
				{
					point.Y = upMove;
				}
			}
			else if (downMove > 0 && ylocation < actualOffset.Y + scrollMargin)
			{
				if (downMove > scrollStep)
				{
					point.Y = -scrollStep;
				}
				else
				{
					point.Y = -downMove;
				}
			}
			return point;
		}

		private void timerTick(object sender, System.EventArgs e)
		{
			// Each tick runs its scroll step under a lock on this scroller.
			lock (this)
			{
                doAutoScroll(LastPoint);
			}
			return;
		}

		private IDrawingView DrawingView
		{
			get
			{
				return client.DrawingView;
			}
		}

		protected Point LastPoint
		{
			get
			{
				return client.LastActualPoint;
			}
		}
		#endregion

		#region Constants
		/// <summary>
		/// Both the edge margin and the largest step per tick are 16 units.
		/// </summary>
		private static int LAST_MARGIN = 16;
		private static int AUTOSCROLL_STEP = 16;
		#endregion
	}
}
