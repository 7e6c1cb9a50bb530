/*
 * Adapts an IBoundedFigure, which supplies bounds and margin, and an ILayoutFigure, which supplies
 * the outline path for those bounds, to the ILayoutItem interface. Hit tests cast a ray from the
 * query point to a point outside the bounds and count crossings with the closed outline segments.
 * getIntersectionPoints walks another item's path iterator and collects crossings and inside
 * points. The nested iterator flattens a path container into path items that end with CLOSE. The
 * factory methods build adapters for a rectangle or a polygon from the dummy figure classes. Every
 * member reads the two figures, so after dispose those calls throw NullReferenceException.
 */
using System;
using System.Collections;

using System.Drawing;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Util;


namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/// <summary>
	/// Wrapper around the CoreLayoutItem. It implements
	/// the interface TogetherJ layout interface ILayoutItem.
	/// </summary>
	public class LayoutItemAdapter : ILayoutItem
	{
		#region Constants

		/// <summary>
		/// These segment type codes are returned by ContainerPathIterator.currentSegment, and
		/// getIntersectionPoints switches on them.
		/// </summary>
		private const int MOVE = 0;
		private const int LINE = 1;
		private const int QUAD = 2;
		private const int CUBIC = 3;
		private const int CLOSE = 4;
		/// <summary>
		/// ContainerPathIterator.getWindingRule returns this value.
		/// </summary>
		private const int WINDING_RULE = 1;

		#endregion

		#region PointComparer

		/// <summary>
		/// Sorts points in descending order by X, then by Y, and returns 0 only when both
		/// coordinates are equal. For example, (1,2) compared with (3,0) gives 1. Because the
		/// Hashtable uses this comparer for key equality, equal points collapse into one key.
		/// </summary>
		private class PointComparer : IComparer
		{
			public int Compare( object o1, object o2 )
			{
				// These unboxing casts throw InvalidCastException for any key that is not a
				// PointF.
				PointF p1 = (PointF)o1;
				PointF p2 = (PointF)o2;
				if ( p1.X < p2.X )
					return 1;
				if ( p1.X > p2.X )
					return -1;
				if ( p1.Y < p2.Y )
					return 1;
				if ( p1.Y > p2.Y )
					return -1;
				return 0;
			}
		}

		#endregion

		#region Members

		/// <summary>
		/// The bounded figure of the layout item
		/// </summary>
		private IBoundedFigure _bounded;

		/// <summary>
		/// The layout figure of the layout item
		/// </summary>
		private ILayoutFigure _layout;
		#endregion
	
		#region Constructor
		
		///<param Name="boundedFigure">
		/// The Dummy for the CoreBoundedFigure
		///</param>
		///<param Name="layoutFigure">
		/// The Dummy for the CoreLayoutFigure
		///</param>
		public LayoutItemAdapter( IBoundedFigure boundedFigure,
			ILayoutFigure layoutFigure )
		{
			this._bounded = boundedFigure;
			this._layout = layoutFigure;
		}
		
		#endregion

		#region Methods

		#region ILayoutItem Members
		
		/// <summary>
		/// Dispose the object
		/// </summary>
		public void dispose()
		{
			_bounded = null;
			_layout = null;
		}
		
		/// <summary>
		/// Returns the margin
		/// </summary>
		public int getShapeMargin()
		{
			return _bounded.getMargin();
		}
		
		/// <summary>
		/// Returns whether the path is rectangular
		/// </summary>
		public bool isRectangular()
		{
			return _layout.isRectangular();
		}
		
		/// <summary>
		/// Returns the bounds
		/// </summary>
		public Rectangle getBounds()
		{
			return _bounded.getBounds();
		}
		
		/// <summary>
		/// Checks if the given point is in the shape
		/// </summary>
		public bool contains( int x, int y )
		{
			// Builds the outline as closed segments for the current bounds. An empty outline means
			// no point is inside.
			ICollection segments = PathContainer.getClosedPath(
				_layout.getPathContainer( _bounded.getBounds() ).
				getPathSegments() );
			if ( segments.Count == 0 )
				return false;
			Rectangle rect = getBounds();
			RectangleF rect1 = new RectangleF( rect.X, rect.Y, rect.Width,
				rect.Height );
			// The ray's far end lies up and to the left of the bounds by their width and height.
			// For bounds (10,10,20,30) it is (-10,-20), which is outside the bounds.
			PointF startPoint = new PointF(
				rect1.Location.X - rect1.Width,
				rect1.Location.Y - rect1.Height );
			PointF endPoint = new PointF( x, y );
			int intersectionResult = 0;
			foreach( IPathSegment segment in segments)
			{
				// Segments lying on the ray itself add no crossings.
				if ( segment.belongsToLine( endPoint, startPoint ) )
					continue;
				ICollection currentIntersectionPoints = segment.intersectWithLine( endPoint, startPoint );
				foreach( PointF p in currentIntersectionPoints )
				{
					// A crossing at a segment's last point is skipped. A vertex shared by two
					// consecutive segments therefore toggles the parity once, through the next
					// segment, and not twice.
					if ( segment.getLastPoint().Equals( p ) )
						continue;
					// This flips the crossing parity. An odd count means inside: for a point
					// inside a rectangle, the ray crosses one edge and the result is true.
					intersectionResult = 1 - intersectionResult;
				}
			}
			return intersectionResult == 1;
		}

		/// <summary>
		/// Checks if the given rectangle is contained in the shape
		/// </summary>
		public bool contains( int x, int y, int w, int h )
		{
			// Only the top-left corner (x,y) and the bottom-right corner (x+w,y+h) are tested.
			return contains( x, y ) && contains( x + w, y + h );
		}

		/// <summary>
		/// Checks if the given rectangle intersects with the shape
		/// </summary>
		public bool intersects( int x, int y, int w, int h )
		{
			// True if a corner lies inside the shape, if the rectangle encloses the shape, or if
			// an edge of the rectangle crosses the outline.
			if ( contains( x, y ) || contains( x + w, y ) || 
				contains( x + w, y + h ) || contains( x, y + h ) )
				return true;
			// No corner is inside the shape, so the code next checks whether the rectangle
			// encloses the shape and then whether any rectangle edge crosses the outline.
			ICollection segments = PathContainer.getClosedPath(
				_layout.getPathContainer( _bounded.getBounds() ).
				getPathSegments() );
			if ( segments.Count == 0 )
				return false;
			// The rectangle is tested against the item's bounds, not against the outline.
			if ( new Rectangle( x, y, w, h ).Contains( getBounds() ) )
				return true;
			PointF[] corners = new PointF[]{ new PointF( x, y ), new PointF( x + w, y ),
				new PointF( x + w, y + h ), new PointF( x, y + h ) };
			foreach( IPathSegment segment in segments )
			{
				// The edges run from corner k to corner (k+1) mod 4. For k=3 this closes the
				// rectangle from (x,y+h) back to (x,y).
				for ( int k = 0; k < 4; ++k )
				{
					if ( segment.intersectWithLine( corners[k], corners[(k + 1) % 4] ).Count > 0 )
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns a path iterator for every segment of the path
		/// </summary>
		public IPathIterator getPathIterator()
		{
			// The layout figure must return a PathContainer. Otherwise the cast yields null and
			// the iterator constructor fails. Because closePath is false, the segments are used
			// without being passed through getClosedPath.
			return new ContainerPathIterator( (_layout.getPathContainer(
				getBounds()) as PathContainer), false);
		}
		
		/// <summary>
		/// Sets the bounds
		/// </summary>
		/// <param Name="bounds">The bounds</param>
		public void setBounds( Rectangle bounds )
		{
			_bounded.setBounds( bounds );
		}
		
		/// <summary>
		/// Transforms the shape
		/// </summary>
		/// <param Name="at">The affine transformer</param>
		public void transform( AffineTransform at )
		{
			// AffineTransform's Rectangle overload adds only the translation to the location and
			// multiplies the size only by the diagonal scale. For example, bounds (10,10,20,20)
			// under scale 2 with no shift become (10,10,40,40).
			_bounded.setBounds( at.transform( getBounds() ) );
		}

		/// <summary>
		/// Clones the instance of the object
		/// </summary>
		/// <returns>Cloned instance</returns>
		public object clone()
		{
			// Both figures are cloned through their own clone methods, so the copy shares neither
			// figure with this adapter.
			return new LayoutItemAdapter(_bounded.clone() as IBoundedFigure,
				_layout.clone() as ILayoutFigure);
		}

		/// <summary>
		/// Calculates intersection points of the shape
		/// </summary>
		public ICollection getIntersectionPoints( IPathIterator i )
		{
			ICollection segments = PathContainer.getClosedPath(
				_layout.getPathContainer( _bounded.getBounds() ).
				getPathSegments() );
			// The Hashtable serves as a set of points with null values. The PointComparer makes
			// equal coordinates one key.
			Hashtable pointsTable = new Hashtable( null, new PointComparer() );
			// A LINE that arrives before any MOVE is intersected starting from this initial point.
			PointF currentPoint = new PointF( 1e+30f, 1e+30f );
			while( !i.isDone() )
			{
				// The buffer holds six values, enough for the three coordinate pairs of a cubic
				// segment.
				double[] coords = new double[6];
				int type = i.currentSegment( coords );
				switch (type)
				{
					// For a LINE, the segment from the previous point to the line's end is
					// intersected with every outline segment. The end point is then added as well
					// if it lies inside the shape.
					case LINE :
					{
						foreach( IPathSegment segment in segments )
						{
							addToHashtable( pointsTable,
								segment.intersectWithLine( currentPoint,
								new PointF( (float)coords[0], 
								(float)coords[1] ) ) );
						}
						currentPoint = new PointF( (float)coords[0],
							(float)coords[1] );
						if ( !pointsTable.Contains( currentPoint ) &&
							this.contains( (int)currentPoint.X,
							(int)currentPoint.Y ) )
						{
							pointsTable[ currentPoint ] = null;
						}
						break;
					}
					// A MOVE draws nothing and only records its point when that point lies inside
					// the shape.
					case MOVE :
					{
						currentPoint = new PointF( (float)coords[0],
							(float)coords[1] );
						if ( !pointsTable.Contains( currentPoint ) &&
							this.contains( (int)currentPoint.X,
							(int)currentPoint.Y ) )
						{
							pointsTable[ currentPoint ] = null;
						}
						break;
					}
					// Curves and CLOSE are ignored. They neither add points nor move currentPoint,
					// so CLOSE does not add the segment back to the start.
					case QUAD : break;
					case CUBIC : break;
					case CLOSE : break;
				}
				i.next();
			}
		
			// A single distinct point is discarded. For example, a path that touches the outline
			// at exactly one point returns an empty list.
			if ( pointsTable.Keys.Count > 1 )
				return pointsTable.Keys;
			else
				return new ArrayList();
		}
		#endregion
		#endregion

		#region private Methods
		/// <summary>
		/// Each value becomes a key with a null value, and repeated points overwrite one another.
		/// </summary>
		private static void addToHashtable( Hashtable table, ICollection values )
		{
			foreach( object obj in values )
				table[ obj ] = null;
		}
		#endregion
		#region Factory methods
		/// <summary>
		/// The five points close the outline by repeating the first corner. For Rectangle(0,0,10,5)
		/// they are (0,0), (10,0), (10,5), (0,5), (0,0).
		/// </summary>
		public static LayoutItemAdapter createAdapter( Rectangle rect )
		{
			PathContainer pc = new PathContainer();
			pc.addPoint( rect.Left, rect.Top );
			pc.addPoint( rect.Right, rect.Top );
			pc.addPoint( rect.Right, rect.Bottom );
			pc.addPoint( rect.Left, rect.Bottom );
			pc.addPoint( rect.Left, rect.Top );
			return new LayoutItemAdapter( new DummyBoundedFigure( rect, 0 ), 
				new DummyLayoutFigure( pc ) );
		}

		public static LayoutItemAdapter createAdapter( PointF[] points )
		{
			PathContainer pc = new PathContainer();
			// The bounds start as an empty rectangle at the first point and grow by each point
			// through Geom.Union. An empty array throws IndexOutOfRangeException. Rectangle.Round
			// converts the float bounds to integers.
			RectangleF union = new RectangleF( points[0], new SizeF( 0, 0 ) );
			for ( int i = 0; i < points.Length; ++i )
			{
				union = Geom.Union( union, points[i] );
				pc.addPoint( points[i] );
			}
			// The first point is added again so the polygon is closed.
			pc.addPoint( points[0] );
			return new LayoutItemAdapter( 
				new DummyBoundedFigure( Rectangle.Round( union ), 0 ), 
				new DummyLayoutFigure( pc ) );
		}
		#endregion
		#region Nested types
		private class ContainerPathIterator : IPathIterator
		{
			AffineTransform _transform;
			IEnumerator pathItems;
			bool _isDone = false;
			/// <summary>
			/// The constructor flattens every segment's path items into one list and appends CLOSE
			/// if any exist. It moves the enumerator onto the first item so currentSegment works
			/// before any call to next. With no items, isDone is true at once.
			/// </summary>
			public ContainerPathIterator( IPathContainer container, bool closePath )
			{
				ICollection path = container.getPathSegments();
				if ( closePath )
					path = PathContainer.getClosedPath( path );
				ArrayList segments = new ArrayList();
				foreach ( IPathSegment segment in path )
				{
					segments.AddRange( segment.getPathItems() );
				}
				if ( segments.Count > 0 )
					segments.Add( new PathContainer.PathItem( CLOSE ) );
				pathItems = segments.GetEnumerator();
				_isDone = segments.Count == 0;
				if ( segments.Count > 0 )
					pathItems.MoveNext();
				// The default constructor sets a scale of (1,1), which is the identity, so
				// currentSegment copies coordinates unchanged.
				_transform = new AffineTransform();
			}

			public int getWindingRule()
			{
				return WINDING_RULE;
			}

			public bool isDone()
			{
				return _isDone;
			}

			/// <summary>
			/// Once the enumerator runs past the last item, isDone becomes true and currentSegment
			/// must not be called again.
			/// </summary>
			public void next()
			{
				if ( !pathItems.MoveNext() )
					_isDone = true;
			}

			public int currentSegment( double[] coords )
			{
				// Writes one, two or three coordinate pairs into coords for MOVE/LINE, QUAD and
				// CUBIC, so coords needs 2, 4 or 6 slots. CLOSE and unknown types write nothing.
				PathContainer.PathItem pi = pathItems.Current as PathContainer.PathItem;
				switch ( pi.myType )
				{
					case MOVE :
					{
						double[] values = new double[]{ (double)(pi.myPoint1.X),
							(double)(pi.myPoint1.Y) };
						double[] newCoords = values;
						_transform.transform( newCoords, coords, 1 );
						break;
					}
					case LINE :
					{
						double[] values = new double[]{ (double)(pi.myPoint1.X),
							(double)(pi.myPoint1.Y) };
						double[] newCoords = values;
						_transform.transform( newCoords, coords, 1);
						break;
					}
					case QUAD :
					{
						double[] values = new double[]{ (double)(pi.myPoint1.X),
							(double)(pi.myPoint1.Y), (double)(pi.myPoint2.X),
							(double)(pi.myPoint2.Y) };
						double[] newCoords = values;
						_transform.transform( newCoords, coords, 2);
						break;
					}
					case CUBIC :
					{
						double[] values = new double[]{ (double)(pi.myPoint1.X),
							(double)(pi.myPoint1.Y), (double)(pi.myPoint2.X),
							(double)(pi.myPoint2.Y), (double)(pi.myPoint3.X),
							(double)(pi.myPoint3.Y) };
						double[] newCoords = values;
						_transform.transform( newCoords, coords, 3);
						break;
					}
					default :
					{
						break;
					}
				}
				return pi.myType;
			}
		}
		#endregion
	}
}
