/*
 * Represents a finite segment between two Points, kept by reference except in the copy
 * constructor, which copies them. Membership and intersection tests combine the infinite-line
 * algebra of PlaneLine with a bounding-box check that trims results to the segment. Temporary
 * PlaneLine and Point objects are borrowed from the ObjectManager and given back after use. The
 * closest-point search picks an endpoint or the perpendicular foot from the signs of two products
 * with the segment vector.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.awt;
using java.lang;
using java.util;
using com.tormera.modules.nlayout.util;

namespace com.tormera.modules.nlayout.geometry
{
	public class PlaneSegment
	{
		private Point startPoint = null;

		private Point endPoint = null;

		public PlaneSegment()
		{
			this.startPoint = null;
			this.endPoint = null;
		}

		public PlaneSegment(Point startPoint, Point endPoint)
		{
			this.startPoint = null;
			this.endPoint = null;
			this.startPoint = startPoint;
			this.endPoint = endPoint;
		}

		public PlaneSegment(PlaneSegment otherSegment)
		{
			this.startPoint = null;
			this.endPoint = null;
			bool flag = otherSegment == null;
			if (!flag)
			{
				Point startPoint = otherSegment.getStartPoint();
				this.startPoint = ((startPoint != null) ? new Point(startPoint) : null);
				startPoint = otherSegment.getEndPoint();
				this.endPoint = ((startPoint != null) ? new Point(startPoint) : null);
			}
		}

		/// <summary>
		/// Both ends share one Point instance, so moving it keeps the segment degenerate.
		/// </summary>
		public PlaneSegment(Point onlyPoint)
		{
			this.startPoint = null;
			this.endPoint = null;
			this.startPoint = onlyPoint;
			this.endPoint = onlyPoint;
		}

		public virtual Point getStartPoint()
		{
			return this.startPoint;
		}

		public virtual void setStartPoint(Point startPoint)
		{
			this.startPoint = startPoint;
		}

		public virtual Point getEndPoint()
		{
			return this.endPoint;
		}

		public virtual void setEndPoint(Point endPoint)
		{
			this.endPoint = endPoint;
		}

		public virtual void setBoundPoints(Point start, Point end)
		{
			this.startPoint = start;
			this.endPoint = end;
		}

		public virtual bool isInane()
		{
			return this.startPoint.Equals(this.endPoint);
		}

		/// <summary>
		/// Valid means both ends are set; a zero-length segment still counts as valid.
		/// </summary>
		public virtual bool isValid()
		{
			return this.startPoint != null && this.endPoint != null;
		}

		public virtual bool isHorizontal()
		{
			return this.isValid() && this.startPoint.y == this.endPoint.y;
		}

		public virtual bool isVertical()
		{
			return this.isValid() && this.startPoint.x == this.endPoint.x;
		}

		/// <summary>
		/// A point belongs when its distance from the line through the ends is within proximity and
		/// each of its coordinates lies between the ends' coordinates. The borrowed PlaneLine is
		/// given back even if a check throws.
		/// </summary>
		public static bool pointBelongsToSegment(Point firstSegmentPoint, Point secondSegmentPoint, Point point, int proximity)
		{
			bool flag = firstSegmentPoint == null || secondSegmentPoint == null || point == null;
			bool result;
			bool flag2;
			if (flag)
			{
				result = false;
			}
			else
			{
				ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
				PlaneLine planeLine = (PlaneLine)objectManager.getObject(Class.FromType(typeof(PlaneLine)));
				planeLine.setGeneratrixPoints(firstSegmentPoint, secondSegmentPoint);
				try
				{
					flag2 = (planeLine.pointBelongToLine(point, proximity) && LineSegment.segmentContainsPoint((float)firstSegmentPoint.x, (float)secondSegmentPoint.x, (float)point.x) && LineSegment.segmentContainsPoint((float)firstSegmentPoint.y, (float)secondSegmentPoint.y, (float)point.y));
				}
				finally
				{
					objectManager.addObject(planeLine);
				}
				result = flag2;
			}
			return result;
		}

		/// <summary>
		/// Crosses the two infinite lines, then keeps the result only if it lies inside both
		/// segments' bounding boxes. Parallel lines give null.
		/// </summary>
		public static Point getIntersection(PlaneSegment first, PlaneSegment second)
		{
			bool flag = first == null || !first.isValid() || second == null || !second.isValid();
			Point result;
			if (flag)
			{
				result = null;
			}
			else
			{
				Point intersection = PlaneLine.getIntersection(first.getStartPoint(), first.getEndPoint(), second.getStartPoint(), second.getEndPoint());
				bool flag2 = intersection == null;
				if (flag2)
				{
					result = null;
				}
				else
				{
					bool flag3 = !PlaneSegment.generatedLinePointBelongsSegment(intersection, first.getStartPoint(), first.getEndPoint()) || !PlaneSegment.generatedLinePointBelongsSegment(intersection, second.getStartPoint(), second.getEndPoint());
					if (flag3)
					{
						result = null;
					}
					else
					{
						result = intersection;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Bounding-box test only; it relies on the point already lying on the line, and every
		/// argument must be non-null.
		/// </summary>
		[JavaFlags(8)]
		public static bool generatedLinePointBelongsSegment(Point point, Point start, Point end)
		{
			bool result;
			if (point.x >= System.Math.Min(start.x, end.x) && point.x <= System.Math.Max(start.x, end.x) && point.y >= System.Math.Min(start.y, end.y) && point.y <= System.Math.Max(start.y, end.y))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Either end inside the rectangle settles it. A zero-length segment depends only on its
		/// start. Otherwise the line is tested against the edges, and any edge crossing must fall
		/// within the segment's box.
		/// </summary>
		public static bool intersecrsWithRect(Rectangle rect, Point startPoint, Point endPoint)
		{
			bool flag = rect == null || startPoint == null || endPoint == null;
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				bool flag2 = rect.contains(startPoint);
				bool flag3 = startPoint.Equals(endPoint);
				if (flag3)
				{
					result = flag2;
				}
				else
				{
					bool flag4 = rect.contains(endPoint);
					bool flag5 = flag2 || flag4;
					if (flag5)
					{
						result = true;
					}
					else
					{
						ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
						PlaneLine planeLine = (PlaneLine)objectManager.getObject(Class.FromType(typeof(PlaneLine)));
						planeLine.setGeneratrixPoints(startPoint, endPoint);
						bool flag6 = planeLine.intersectsWithRect(rect, startPoint, endPoint);
						objectManager.addObject(planeLine);
						result = flag6;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Uses v = end - start, w1 = guide - start and w2 = guide - end. Products of v with w1 and
		/// w2 at or below zero choose the start, products above zero choose the end, and mixed
		/// signs choose the foot of the perpendicular. For main's first segment, v = (-60,150), and
		/// the products are 12600 and -13500, so the foot is used. Null or invalid input returns
		/// double.MaxValue and leaves closestPoint unchanged.
		/// </summary>
		public virtual double calculateClosestPointOnSegment(Point guidePoint, Point closestPoint)
		{
			double num = double.MaxValue;
			bool flag = guidePoint == null || closestPoint == null || !this.isValid();
			double result;
			if (flag)
			{
				result = num;
			}
			else
			{
				ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
				List list = (List)objectManager.getObject(Class.FromType(typeof(LinkedList)));
				try
				{
					// Each borrowed object is recorded in list so that the finally block can give
					// back all of them, and then the list itself.
					Point point = (Point)objectManager.getObject(Class.FromType(typeof(Point)), list);
					point.move(this.endPoint.x - this.startPoint.x, this.endPoint.y - this.startPoint.y);
					Point point2 = (Point)objectManager.getObject(Class.FromType(typeof(Point)), list);
					point2.move(guidePoint.x - this.startPoint.x, guidePoint.y - this.startPoint.y);
					Point point3 = (Point)objectManager.getObject(Class.FromType(typeof(Point)), list);
					point3.move(guidePoint.x - this.endPoint.x, guidePoint.y - this.endPoint.y);
					double num2 = (double)GraphicalUtil.scalarProduct(point, point2);
					double num3 = (double)GraphicalUtil.scalarProduct(point, point3);
					bool flag2 = num2 <= 0.0 && num3 < 0.0;
					if (flag2)
					{
						closestPoint.x = this.startPoint.x;
						closestPoint.y = this.startPoint.y;
						result = (double)GraphicalUtil.distance(guidePoint, this.startPoint);
					}
					else
					{
						bool flag3 = num2 > 0.0 && num3 >= 0.0;
						if (flag3)
						{
							closestPoint.x = this.endPoint.x;
							closestPoint.y = this.endPoint.y;
							result = (double)GraphicalUtil.distance(guidePoint, this.endPoint);
						}
						else
						{
							PlaneLine planeLine = (PlaneLine)LayoutAccess.getUtilManager().getObjectManager().getObject(Class.FromType(typeof(PlaneLine)), list);
							// Copies are passed so that the borrowed line does not keep references
							// to this segment's points.
							planeLine.setGeneratrixPoints(new Point(this.startPoint), new Point(this.endPoint));
							// These coefficients give the line v·p = v·guide, which runs through
							// the guide point perpendicular to the segment.
							double num4 = (double)(-(double)point.x);
							double num5 = (double)(-(double)point.y);
							double num6 = (double)GraphicalUtil.scalarProduct(point, guidePoint);
							Point intersection = planeLine.getIntersection(num4, num5, num6);
							bool flag4 = intersection == null;
							if (flag4)
							{
								closestPoint.x = this.startPoint.x;
								closestPoint.y = this.startPoint.y;
								result = (double)GraphicalUtil.distance(guidePoint, this.startPoint);
							}
							else
							{
								closestPoint.x = intersection.x;
								closestPoint.y = intersection.y;
								result = System.Math.Abs((double)planeLine.getNormalizedValue(guidePoint));
							}
						}
					}
				}
				finally
				{
					objectManager.addAllObjects(list.iterator());
					objectManager.addObject(list);
				}
			}
			return result;
		}

		public override string ToString()
		{
			return new StringBuffer().append("PalneSegment:[\n\tstart = ").append(this.startPoint).append("\n\tend = ")
				.append(this.endPoint)
				.append("]\n")
				.ToString();
		}

		/// <summary>
		/// Runs the closest-point search for four segments against the guide (530,550) and prints
		/// each result to stderr. It reuses one closestPoint for all four.
		/// </summary>
		[JavaFlags(25)]
		public static void main(string[] s)
		{
			RuntimeHelpers.RunClassConstructor(typeof(ObjectImpl).TypeHandle);
			PlaneSegment planeSegment = new PlaneSegment(new Point(190, 330), new Point(130, 480));
			PlaneSegment planeSegment2 = new PlaneSegment(new Point(230, 242), new Point(190, 330));
			PlaneSegment planeSegment3 = new PlaneSegment(new Point(130, 480), new Point(290, 470));
			PlaneSegment planeSegment4 = new PlaneSegment(new Point(290, 470), new Point(500, 402));
			Point guidePoint = new Point(530, 550);
			Point closestPoint = new Point(0, 0);
			double d = planeSegment.calculateClosestPointOnSegment(guidePoint, closestPoint);
			java.lang.System.err.println(new StringBuffer().append("\tclosest = ").append(closestPoint).append(", \t dist = ").append(d).ToString());
			d = planeSegment2.calculateClosestPointOnSegment(guidePoint, closestPoint);
			java.lang.System.err.println(new StringBuffer().append("\tclosest = ").append(closestPoint).append(", \t dist = ").append(d).ToString());
			d = planeSegment3.calculateClosestPointOnSegment(guidePoint, closestPoint);
			java.lang.System.err.println(new StringBuffer().append("\tclosest = ").append(closestPoint).append(", \t dist = ").append(d).ToString());
			d = planeSegment4.calculateClosestPointOnSegment(guidePoint, closestPoint);
			java.lang.System.err.println(new StringBuffer().append("\tclosest = ").append(closestPoint).append(", \t dist = ").append(d).ToString());
			Utilities.cleanupAfterMainReturns();
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
