/*
 * Extends java.awt.Polygon with two crossing tests used on the layout graph: finding a point where
 * two polylines cross, and checking whether a polyline touches any side of a rectangle. The point
 * set is treated as a chain of consecutive segments from the first point to the last. The pairwise
 * search reuses four point fields and two segments built from them in the constructor, so it
 * allocates nothing per call. reset empties the point set in place so one instance can be
 * refilled.
 */
using System;
using System.Collections;
using static com.tormera.modules.impl.nlayout.graph.GraphicsUtil;
using com.tormera.modules.nlayout.geometry;
using java.awt;
using com.tormera.modules.nlayout.graph;
using Elrevia.Together.DrawingSurface.Util;

namespace com.tormera.modules.impl.nlayout.graph
{
	public class Polygon : java.awt.Polygon
	{
		/// <summary>
		/// Endpoint scratch fields, overwritten on every getIntersection call; the constructor
		/// passes them to mySegment1 and mySegment2.
		/// </summary>
		Point myP11;
		Point myP12;
		Point myP21;
		Point myP22;
		
		PlaneSegment mySegment1;
		PlaneSegment mySegment2;

		/// <summary>
		/// Clearing the cached bounds along with the count keeps a later getBounds from returning
		/// the box of the old points.
		/// </summary>
		public virtual void reset()
		{
			npoints = 0;
			bounds = null;
		}//end reset
		
		/// <summary>
		/// Returns null when either side has fewer than two points, since no segment can be formed.
		/// </summary>
		public virtual Point getIntersection(Polygon polygon)
		{
			if (npoints <= 1 || polygon.npoints <= 1)
			{
				return null;
			}
			
			// Each segment i to i+1 of this polygon is tried against every segment j to j+1 of the
			// other; the first crossing found is returned, so the result depends on point order.
			for (int i = 0; i < npoints - 1; i++)
			{
				myP11.x = xpoints[i];
				myP11.y = ypoints[i];
				myP12.x = xpoints[i + 1];
				myP12.y = ypoints[i + 1];
				
				for (int j = 0; j < polygon.npoints - 1; j++)
				{
					myP21.x = polygon.xpoints[j];
					myP21.y = polygon.ypoints[j];
					myP22.x = polygon.xpoints[j + 1];
					myP22.y = polygon.ypoints[j + 1];
					
					// The loops write the endpoints into the point fields handed to the two
					// segments, then ask PlaneSegment for their crossing.
					Point intersection = PlaneSegment.getIntersection(mySegment1, mySegment2);
					if (intersection != null)
					{
						return intersection;
					}
				}//end for
			}//end for
			return null;
		}//end getIntersection
		
		/// <summary>
		/// Checks each segment against the rectangle's four sides in turn, top, right, bottom, then
		/// left, and returns true on the first hit.
		/// </summary>
		public virtual bool testIntersection(Rectangle r)
		{
			for (int i = 0; i < npoints - 1; i++)
			{
				if (intersects(xpoints[i], ypoints[i], xpoints[i + 1], ypoints[i + 1],
					r.x, r.y, r.x + r.width, r.y))
				{
					return true;
				}
				if (intersects(xpoints[i], ypoints[i], xpoints[i + 1], ypoints[i + 1],
					r.x+r.width, r.y, r.x + r.width, r.y + r.height))
				{
					return true;
				}
				if (intersects(xpoints[i], ypoints[i], xpoints[i + 1], ypoints[i + 1],
					r.x + r.width, r.y + r.height, r.x, r.y + r.height))
				{
					return true;
				}
				if (intersects(xpoints[i], ypoints[i], xpoints[i + 1], ypoints[i + 1],
					r.x, r.y + r.height, r.x, r.y))
				{
					return true;
				}
			}
			// The segment closing the ring, from the last point back to the first, is tested last
			// against the same four sides.
			if (intersects(xpoints[0], ypoints[0], xpoints[npoints - 1], ypoints[npoints - 1],
				r.x, r.y, r.x + r.width, r.y))
			{
				return true;
			}
			if (intersects(xpoints[0], ypoints[0], xpoints[npoints - 1], ypoints[npoints - 1],
				r.x + r.width, r.y, r.x + r.width, r.y + r.height))
			{
				return true;
			}
			if (intersects(xpoints[0], ypoints[0], xpoints[npoints - 1], ypoints[npoints - 1],
				r.x + r.width, r.y + r.height, r.x, r.y + r.height))
			{
				return true;
			}
			if (intersects(xpoints[0], ypoints[0], xpoints[npoints - 1], ypoints[npoints - 1],
				r.x, r.y + r.height, r.x, r.y))
			{
				return true;
			}
			return false;
		}// end of testIntersection
		
		/// <summary>
		/// Builds the four points through Geom and reports a hit when IntersectLines returns a
		/// non-empty collection.
		/// </summary>
		private static bool intersects(int x1, int y1, int x2, int y2,
			int x, int y, int x3, int y3)
		{
            System.Collections.ICollection points = Geom.IntersectLines(Geom.makePoint(x1, y1), Geom.makePoint(x2, y2),
                                        Geom.makePoint(x, y), Geom.makePoint(x3, y3));
            return points != null && points.Count > 0;
        }

		public Polygon()
		{
			myP11 = new Point();
			myP12 = new Point();
			myP21 = new Point();
			myP22 = new Point();
			
			mySegment1 = new PlaneSegment(myP11, myP12);
			mySegment2 = new PlaneSegment(myP21, myP22);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		} //end of MemberwiseClone
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override global::System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
