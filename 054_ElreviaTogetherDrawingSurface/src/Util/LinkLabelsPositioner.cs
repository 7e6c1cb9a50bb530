/*
 * Positions the label shapes of a link beside its path, one vertical stack per position key. For
 * each group it measures the stack, finds an anchor point, shifts that anchor by the stack size
 * onto one side of the link, and lays the labels out from there. Middle groups anchor at the point
 * halfway along the polyline. End groups anchor where the first or last segment crosses the border
 * of a corridor around the source or destination shape. The end helpers pass points, corridors and
 * direction through static fields, so one placement must finish before another starts.
 */
namespace Elrevia.Together.DrawingSurface.Util
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections;

	using Elrevia.Together.DrawingSurface;
	using Elrevia.Together.DrawingSurface.Shapes.Link;

	public class LinkLabelsPositioner {
		// label group positions
		private const int SOURCE = 0;
		private const int NEXT_TO_SOURCE = 1;
		private const int MIDDLE = 2;
		private const int NEXT_TO_MIDDLE = 3;
		private const int DESTINATION = 4;
		private const int NEXT_TO_DESTINATION = 5;

		// link directions
		private const int TOP_RIGHT = 1;
		private const int TOP_LEFT = 2;
		private const int BOTTOM_LEFT = 3;
		private const int BOTTOM_RIGHT = 4;

		// sides used when adjusting the top left corner of a group
		private const int MAIN_SIDE = 1;
		private const int OPPOSITE_SIDE = 2;

		private static Point mainPoint, otherPoint;
		private static Rectangle hCorridor, vCorridor;
		/// <summary>
		/// Odd values mean the x and y differences in setDirection share a sign; even values mean
		/// they differ.
		/// </summary>
		private static int direction;

		/// <summary>
		/// labels maps each int position key to an inner SortedList whose values are the label
		/// shapes; groups are placed in ascending key order.
		/// </summary>
		public static void updateLabelPositions( SortedList labels, ILinkShape link ) {
			IDictionaryEnumerator e = labels.GetEnumerator();
			ICollection currentGroup;
			int position;
			while (e.MoveNext()) {
				currentGroup = ((SortedList)e.Value).Values;
				position = (int)e.Key;
				updateLabelsGroup( currentGroup, position, link );
			}
		}

		public static void updateLabelsGroup( ICollection group, int position, ILinkShape link ) {
			Size groupSize = getGroupSize( group );
			Point groupTopLeft = getGroupTopLeft( position, groupSize, link );
			Rectangle groupRect = new Rectangle( groupTopLeft, groupSize );
			arrangeGroup( group, groupRect, position );
		}

		private static Point getGroupTopLeft( int position, Size groupSize, ILinkShape link ) {
			switch (position) {
				case MIDDLE : 
				case NEXT_TO_MIDDLE :
					return getGravityCenter( position, groupSize, link );
				case SOURCE :
					return getSourceByPass( groupSize, link );
				case NEXT_TO_SOURCE :
					return getNextToSourceByPass( groupSize, link );
				case DESTINATION :
					return getDestinationByPass( groupSize, link );
				case NEXT_TO_DESTINATION :
					return getNextDestinationByPass( groupSize, link );
			}
			// Keys outside 0–5 land at (0,0), and arrangeGroup has no branch for them, so those
			// labels are not moved.
			return Point.Empty;
		}

		/// <summary>
		/// Stacks labels downward from the group's top, each starting where the previous one ended;
		/// null entries take no space. Source groups align left, middle groups center and
		/// destination groups align right.
		/// </summary>
		private static void arrangeGroup( ICollection group, Rectangle groupRect, int position ) {
			int labelTopCoord = groupRect.Y;
			foreach (IShape label in group) {
				if (label != null) {
					Size labelSize = label.Size;
					// Arrange
					// position is vertical, labels are one beneath each other (from top to bottom).
					if (position == NEXT_TO_SOURCE || position == SOURCE) {
						label.Location = new Point( groupRect.X, labelTopCoord );
					}
					else if (position == NEXT_TO_MIDDLE || position == MIDDLE) {
						// position is vertical, labels are one beneath each other 
						// are centered
						int xOffset = (int)Math.Round( (double)(groupRect.Width - labelSize.Width)/2.0f );
						// With group width 40 and label width 30, xOffset is round(10/2) = 5,
						// which centers the label.
						label.Location = new Point( groupRect.X+xOffset, labelTopCoord );
					}
					else if (position == NEXT_TO_DESTINATION || position == DESTINATION) {
						label.Location = new Point( groupRect.Right-labelSize.Width, labelTopCoord );
					}
					
					labelTopCoord += labelSize.Height;
				}
			}
		}

		/// <summary>
		/// Width is the widest label and height the sum of heights, matching arrangeGroup's stack;
		/// an empty group gives Size.Empty.
		/// </summary>
		private static Size getGroupSize( ICollection group ) {
			// Determine the size of the group.
			Size groupSize = Size.Empty;
			foreach (IShape label in group) {
				if (label != null) {
					Size labelSize = label.Size;
					if (groupSize.Width < labelSize.Width) {
						groupSize.Width = labelSize.Width;
					}
					groupSize.Height += labelSize.Height;
				}
			}
			return groupSize;
		}

		/// <summary>
		/// Works in two passes: the first sums the segment lengths, and the second walks the
		/// segments until the running length would pass half. That leaves a and b as the ends of
		/// that segment and deltaLength as the distance into it.
		/// </summary>
		private static Point getGravityCenter( int position, Size innerGravityRectSize, ILinkShape link ) {
			// This method returns the TopLeft corner of a rectangle where
			//  to place the MIDDLE and NEXT_TO_MIDLE labels groups

			double totalLength = 0;
			Point a = Point.Empty, b = Point.Empty;
			for (int i = 1; i < link.PointCount; i++) {
				a = link.getPointAt( i-1 );
				b = link.getPointAt( i );
				totalLength += calculateDistance( a, b );
			}
			// Get the length in the middle:
			double halfLength = totalLength/2.0;
			totalLength = 0;
			double deltaLength = 0, deltaLastLength = 0;
			for (int i = 1; i < link.PointCount; i++) {
				a = link.getPointAt( i-1 );
				b = link.getPointAt( i );
				deltaLastLength = calculateDistance( a, b );
				if (totalLength + deltaLastLength > halfLength) {
					deltaLength = halfLength - totalLength;
					break;
				}
				else {
					totalLength += deltaLastLength;
				}
			}
			int labelX = a.X;
			int labelY = a.Y;
			// Dividing b − a by toDivide scales it by the covered fraction: one segment
			// (0,0)–(100,0) gives half 50, toDivide 2 and the point (50,0). A zero deltaLength
			// (infinite toDivide) or a zero-length link (NaN) leaves the point at a.
			double toDivide = deltaLastLength/deltaLength;
			if (!Double.IsNaN( toDivide ) && toDivide != 0) {
				labelX = (int)(a.X + ((b.X-a.X)/toDivide));
				labelY = (int)(a.Y + ((b.Y-a.Y)/toDivide));
			}
			// An empty rectangle skips setDirection's reversal. MIDDLE then takes the main side
			// and NEXT_TO_MIDDLE the opposite one, so the two groups flank the midpoint.
			setDirection( Rectangle.Empty, a, b );
			adjustGroupTopLeft( ((position==MIDDLE) ? MAIN_SIDE : OPPOSITE_SIDE), innerGravityRectSize, ref labelX, ref labelY );
			return new Point( labelX, labelY );
		}

		/// <summary>
		/// Needs at least two link points and a source shape. The corridor is chosen by direction
		/// parity, otherPoint is pushed out of it if needed, and bisection finds where the first
		/// segment crosses its border.
		/// </summary>
		private static Point getSourceByPass( Size innerLabelSize, ILinkShape link ) {
			mainPoint = link.getPointAt( 0 );
			otherPoint = link.getPointAt( 1 );
			getCorridors( link.SourceShape.DisplayBox, innerLabelSize );
			setDirection( link.SourceShape.DisplayBox, mainPoint, otherPoint );
			// Even directions use hCorridor and odd ones vCorridor; the next-to-source helper
			// inverts this, and the destination helpers mirror both at the link's last two points.
			Rectangle toUse = ((direction % 2) == 0) ? hCorridor : vCorridor;
			adjustTheOtherPoint( link.SourceShape.DisplayBox, toUse );
			otherPoint = adjustPoint( toUse, mainPoint, otherPoint );

			int labelX = otherPoint.X;
			int labelY = otherPoint.Y;

			adjustGroupTopLeft( MAIN_SIDE, innerLabelSize, ref labelX, ref labelY );
			return new Point( labelX, labelY );
		}

		private static Point getNextToSourceByPass( Size innerLabelSize, ILinkShape link ) {
			mainPoint = link.getPointAt( 0 );
			otherPoint = link.getPointAt( 1 );
			getCorridors( link.SourceShape.DisplayBox, innerLabelSize );
			setDirection( link.SourceShape.DisplayBox, mainPoint, otherPoint );
			Rectangle toUse = ((direction % 2) != 0) ? hCorridor : vCorridor;
			adjustTheOtherPoint( link.SourceShape.DisplayBox, toUse );
			otherPoint = adjustPoint( toUse, mainPoint, otherPoint );

			int labelX = otherPoint.X;
			int labelY = otherPoint.Y;
			adjustGroupTopLeft( OPPOSITE_SIDE, innerLabelSize, ref labelX, ref labelY );

			return new Point( labelX, labelY );
		}

		private static Point getDestinationByPass( Size innerLabelSize, ILinkShape link ) {
			mainPoint = link.getPointAt( link.PointCount - 1 );
			otherPoint = link.getPointAt( link.PointCount - 2 );
			getCorridors( link.DestinationShape.DisplayBox, innerLabelSize );
			setDirection( link.DestinationShape.DisplayBox, mainPoint, otherPoint );
			Rectangle toUse = ((direction % 2) != 0) ? hCorridor : vCorridor;
			adjustTheOtherPoint( link.DestinationShape.DisplayBox, toUse );
			otherPoint = adjustPoint( toUse, mainPoint, otherPoint );

			int labelX = otherPoint.X;
			int labelY = otherPoint.Y;

			adjustGroupTopLeft( OPPOSITE_SIDE, innerLabelSize, ref labelX, ref labelY );

			return new Point( labelX, labelY );
		}

		private static Point getNextDestinationByPass( Size innerLabelSize, ILinkShape link ) {
			mainPoint = link.getPointAt( link.PointCount - 1 );
			otherPoint = link.getPointAt( link.PointCount - 2 );
			getCorridors( link.DestinationShape.DisplayBox, innerLabelSize );
			setDirection( link.DestinationShape.DisplayBox, mainPoint, otherPoint );
			Rectangle toUse = ((direction % 2) == 0) ? hCorridor : vCorridor;
			adjustTheOtherPoint( link.DestinationShape.DisplayBox, toUse );
			otherPoint = adjustPoint( toUse, mainPoint, otherPoint );

			int labelX = otherPoint.X;
			int labelY = otherPoint.Y;

			adjustGroupTopLeft( MAIN_SIDE, innerLabelSize, ref labelX, ref labelY );

			return new Point( labelX, labelY );
		}

		/// <summary>
		/// Acts only when otherPoint lies in the corridor. If otherPoint is outside the shape, it
		/// is moved to 1.5 times the corridor's larger side from mainPoint, along
		/// mainPoint→otherPoint. No two points of a rectangle are more than √2 times its larger
		/// side apart, so this lands outside the corridor whenever mainPoint is inside, giving
		/// adjustPoint a crossing to find.
		/// </summary>
		private static void adjustTheOtherPoint( Rectangle shapeRect, Rectangle corridor ) {
			if (corridor.Contains( otherPoint )) {
				double distance = calculateDistance( mainPoint, otherPoint );
				double pct = (distance != 0) ? (1.5*Math.Max( corridor.Width, corridor.Height ))/distance : 0;
				double otherPointX, otherPointY;
				if (shapeRect.Contains( otherPoint )) {
					otherPointX = otherPoint.X+pct*(mainPoint.X-otherPoint.X);
					otherPointY = otherPoint.Y+pct*(mainPoint.Y-otherPoint.Y);
				}
				else {
					otherPointX = mainPoint.X+pct*(otherPoint.X-mainPoint.X);
					otherPointY = mainPoint.Y+pct*(otherPoint.Y-mainPoint.Y);
				}
				otherPoint = new Point( (int)otherPointX, (int)otherPointY );
			}
		}

		/// <summary>
		/// Halves the segment until its ends are at most 2 apart, keeping mainPoint inside
		/// shapeRect and otherPoint outside, and returns the outside end. The parameters hide the
		/// static fields of the same names.
		/// </summary>
		private static Point adjustPoint( Rectangle shapeRect, Point mainPoint, Point otherPoint ) {
			// use tripartition to find the point on the corridor border between the label
			// and it's link.
			while (calculateDistance( mainPoint, otherPoint ) > 2) {
				int middleX = (int)Math.Round( (double)(mainPoint.X + otherPoint.X)/2.0 );
				int middleY = (int)Math.Round( (double)(mainPoint.Y + otherPoint.Y)/2.0 );
				Point middlePoint = new Point( middleX, middleY );
				if (shapeRect.Contains( middlePoint ))
					mainPoint = middlePoint;
				else
					otherPoint = middlePoint;
			}
			return otherPoint;
		}

		/// <summary>
		/// A box of (100,100,50,30) and a group of 40×20 give hCorridor (55,95,140,40) and
		/// vCorridor (95,75,60,80): a margin of 5 plus the group's width sideways or its height
		/// vertically.
		/// </summary>
		private static void getCorridors( Rectangle rect, Size size ) {
			int hGap = 5;
			int vGap = hGap;
			int borderHGap = hGap + size.Width;
			int borderVGap = vGap + size.Height;

			hCorridor = new Rectangle( rect.X-borderHGap, rect.Y-vGap, rect.Width+(borderHGap*2), rect.Height+(vGap*2) );
			vCorridor = new Rectangle( rect.X-hGap, rect.Y-borderVGap, rect.Width+(hGap*2), rect.Height+(borderVGap*2) );
		}

		/// <summary>
		/// When toCheck is non-empty and contains toPoint, the difference is taken from toPoint to
		/// fromPoint instead.
		/// </summary>
		private static void setDirection( Rectangle toCheck, Point fromPoint, Point toPoint ) {
			int dif_x, dif_y;
			if (!toCheck.IsEmpty && toCheck.Contains( toPoint )) {
				dif_x = fromPoint.X-toPoint.X;
				dif_y = fromPoint.Y-toPoint.Y;
			}
			else {
				dif_x = toPoint.X-fromPoint.X;
				dif_y = toPoint.Y-fromPoint.Y;
			}

			if (dif_x >= 0) {
				direction = ((dif_y >= 0) ? TOP_RIGHT : BOTTOM_RIGHT);
			}
			else {
				direction = ((dif_y >= 0) ? TOP_LEFT : BOTTOM_LEFT);
			}
		}

		/// <summary>
		/// Cases not listed leave the box extending right and down. Example: anchor (100,100),
		/// group 40×20, TOP_RIGHT: MAIN_SIDE gives (100,80) with the box above, and OPPOSITE_SIDE
		/// gives (60,100) with the box to the left.
		/// </summary>
		private static void adjustGroupTopLeft( int position, Size groupSize, ref int labelX, ref int labelY ) {
			switch (position) {
				case MAIN_SIDE :
				{
					switch (direction) {
						case TOP_RIGHT : // above
							labelY = labelY-groupSize.Height;
							break;
						case BOTTOM_LEFT : // to left
							labelX = labelX-groupSize.Width;
							break;
						case BOTTOM_RIGHT : // to left, above
							labelX = labelX-groupSize.Width;
							labelY = labelY-groupSize.Height;
							break;
					}
					break;
				}
				case OPPOSITE_SIDE :
				{
					switch (direction) {
						case TOP_RIGHT : // to left
							labelX = labelX-groupSize.Width;
							break;
						case TOP_LEFT  : // to left, above
							labelX = labelX-groupSize.Width;
							labelY = labelY-groupSize.Height;
							break;
						case BOTTOM_LEFT : // above
							labelY = labelY-groupSize.Height;
							break;
					}
					break;
				}
				default :
					break;
			}
		}

		private static double calculateDistance( Point p1, Point p2 ) {
			return Math.Sqrt( (p1.X-p2.X)*(p1.X-p2.X)+(p1.Y-p2.Y)*(p1.Y-p2.Y) );
		}
	}

}
