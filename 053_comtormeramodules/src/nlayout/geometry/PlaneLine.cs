/*
 * Represents an infinite line through two integer Points in the form A*x + B*y + C = 0, with A =
 * y1 - y2, B = x2 - x1 and C = x1*y2 - x2*y1. The coefficients are recomputed from the stored
 * points on every call, so moving either point changes the line at once. Every geometric query
 * works from these coefficients: where the line crosses axis-parallel edges of a rectangle, where
 * it crosses another line by Cramer's rule, the signed side and distance of a point, and parallel
 * and perpendicular lines through an anchor. The line counts as valid only when both points exist
 * and differ.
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
	public class PlaneLine
	{
		/// <summary>
		/// Held by reference, so any later change to the caller's Point moves the line.
		/// </summary>
		private Point firstPoint;

		private Point secondPoint;

		public PlaneLine(Point p1, Point p2)
		{
			this.firstPoint = p1;
			this.secondPoint = p2;
		}

		public PlaneLine(PlaneSegment planeSegment)
		{
			this.firstPoint = planeSegment.getStartPoint();
			this.secondPoint = planeSegment.getEndPoint();
		}

		public virtual bool isValid()
		{
			return this.firstPoint != null && this.secondPoint != null && !this.firstPoint.Equals(this.secondPoint);
		}

		public virtual void setFirstGeneratrixPoint(Point p)
		{
			this.firstPoint = p;
		}

		public virtual void setSecondGeneratrixPoint(Point p)
		{
			this.secondPoint = p;
		}

		public virtual void setGeneratrixPoints(Point first, Point second)
		{
			this.firstPoint = first;
			this.secondPoint = second;
		}

		public virtual Point getFirstGeneratrixPoint()
		{
			return this.firstPoint;
		}

		public virtual Point getSecondGeneratrixPoint()
		{
			return this.secondPoint;
		}

		public virtual int getXCoeff()
		{
			return PlaneLine.computeXCoeff(this.firstPoint, this.secondPoint);
		}

		public virtual int getYCoeff()
		{
			return PlaneLine.computeYCoeff(this.firstPoint, this.secondPoint);
		}

		public virtual int getFreeTerm()
		{
			return PlaneLine.computeFreeTerm(this.firstPoint, this.secondPoint);
		}

		private static int computeXCoeff(Point p1, Point p2)
		{
			return p1.y - p2.y;
		}

		private static int computeYCoeff(Point p1, Point p2)
		{
			return p2.x - p1.x;
		}

		private static int computeFreeTerm(Point p1, Point p2)
		{
			return p1.x * p2.y - p2.x * p1.y;
		}

		/// <summary>
		/// Cosine of the angle of the normal vector (A, B). A line whose points coincide yields
		/// 0/0, which is NaN.
		/// </summary>
		public virtual double cosPHY()
		{
			int xCoeff = this.getXCoeff();
			int yCoeff = this.getYCoeff();
			return (double)xCoeff / System.Math.Sqrt((double)(xCoeff * xCoeff + yCoeff * yCoeff));
		}

		public virtual double sinPHY()
		{
			int xCoeff = this.getXCoeff();
			int yCoeff = this.getYCoeff();
			return (double)yCoeff / System.Math.Sqrt((double)(xCoeff * xCoeff + yCoeff * yCoeff));
		}

		/// <summary>
		/// When the cosine is exactly 0 it returns an infinity signed like the sine; a line from
		/// (0,0) to (5,0) has A = 0 and B = 5, so it gives positive infinity.
		/// </summary>
		public virtual double tgPHY()
		{
			double num = this.cosPHY();
			double num2 = this.sinPHY();
			double result;
			if (num == 0.0)
			{
				if (num2 < 0.0)
				{
					result = -1.0 / 0.0;
				}
				else
				{
					result = 1.0 / 0.0;
				}
			}
			else
			{
				result = num2 / num;
			}
			return result;
		}

		public virtual double ctgPHY()
		{
			double result = this.cosPHY();
			double num = this.sinPHY();
			double result2;
			if (num == 0.0)
			{
				if (result < 0.0)
				{
					result2 = -1.0 / 0.0;
				}
				else
				{
					result2 = 1.0 / 0.0;
				}
			}
			else
			{
				result2 = result / num;
			}
			return result2;
		}

		/// <summary>
		/// B is zero exactly when both points share an x.
		/// </summary>
		public virtual bool isVertical()
		{
			return (double)this.getYCoeff() == 0.0;
		}

		public virtual bool isHorizontal()
		{
			return (double)this.getXCoeff() == 0.0;
		}

		/// <summary>
		/// Checks the four edge lines x = left, x = right, y = top and y = bottom, and keeps each
		/// crossing that falls within that edge's span. A crossing at a corner can be added twice.
		/// An edge parallel to the line yields null and is skipped. Each point added is a new
		/// Point.
		/// </summary>
		public virtual void getIntersectionsWithRect(Rectangle rect, List intersections)
		{
			bool flag = rect == null || intersections == null;
			if (!flag)
			{
				Point intersection = this.getIntersection(rect.x, true, null);
				bool flag2 = intersection != null && intersection.y >= rect.y && intersection.y <= rect.y + rect.height;
				if (flag2)
				{
					intersections.add(intersection);
				}
				intersection = this.getIntersection(rect.x + rect.width, true, null);
				flag2 = (intersection != null && intersection.y >= rect.y && intersection.y <= rect.y + rect.height);
				if (flag2)
				{
					intersections.add(intersection);
				}
				intersection = this.getIntersection(rect.y, false, null);
				flag2 = (intersection != null && intersection.x >= rect.x && intersection.x <= rect.x + rect.width);
				if (flag2)
				{
					intersections.add(intersection);
				}
				intersection = this.getIntersection(rect.y + rect.height, false, null);
				flag2 = (intersection != null && intersection.x >= rect.x && intersection.x <= rect.x + rect.width);
				if (flag2)
				{
					intersections.add(intersection);
				}
			}
		}

		/// <summary>
		/// Reuses one Point borrowed from the ObjectManager for every edge test, and gives it back
		/// in finally. The first edge whose crossing lies on the rectangle decides the answer. That
		/// answer is whether the crossing falls inside the bounding box of startBound and endBound;
		/// the remaining edges are not tried.
		/// </summary>
		public virtual bool intersectsWithRect(Rectangle rect, Point startBound, Point endBound)
		{
			bool result;
			if (rect == null)
			{
				result = false;
			}
			else
			{
				ObjectManager objectManager = LayoutAccess.getUtilManager().getObjectManager();
				Point point = (Point)objectManager.getObject(Class.FromType(typeof(Point)));
				try
				{
					Point intersection = this.getIntersection(rect.x, true, point);
					bool flag = intersection != null && intersection.y >= rect.y && intersection.y <= rect.y + rect.height;
					if (flag)
					{
						result = PlaneSegment.generatedLinePointBelongsSegment(intersection, startBound, endBound);
						return result;
					}
					intersection = this.getIntersection(rect.x + rect.width, true, point);
					flag = (intersection != null && intersection.y >= rect.y && intersection.y <= rect.y + rect.height);
					if (flag)
					{
						result = PlaneSegment.generatedLinePointBelongsSegment(intersection, startBound, endBound);
						return result;
					}
					intersection = this.getIntersection(rect.y, false, point);
					flag = (intersection != null && intersection.x >= rect.x && intersection.x <= rect.x + rect.width);
					if (flag)
					{
						result = PlaneSegment.generatedLinePointBelongsSegment(intersection, startBound, endBound);
						return result;
					}
					intersection = this.getIntersection(rect.y + rect.height, false, point);
					flag = (intersection != null && intersection.x >= rect.x && intersection.x <= rect.x + rect.width);
					if (flag)
					{
						result = PlaneSegment.generatedLinePointBelongsSegment(intersection, startBound, endBound);
						return result;
					}
				}
				finally
				{
					objectManager.addObject(point);
				}
				result = false;
			}
			return result;
		}

		/// <summary>
		/// For a vertical edge x = layer it solves y = -(A*layer + C)/B, and for a horizontal edge
		/// y = layer it solves x = -(B*layer + C)/A, both with integer division. For the line (0,0)
		/// to (4,2), A = -2, B = 4 and C = 0, so x = 2 gives y = 1. It returns null when the line
		/// is parallel to the edge.
		/// </summary>
		private Point getIntersection(int layer, bool isVertical, Point storage)
		{
			bool flag = isVertical;
			Point result;
			if (flag)
			{
				int yCoeff = this.getYCoeff();
				bool flag2 = yCoeff == 0;
				if (flag2)
				{
					result = null;
				}
				else
				{
					bool flag3 = storage == null;
					if (flag3)
					{
						storage = new Point(0, 0);
					}
					storage.move(layer, (this.getXCoeff() * layer + this.getFreeTerm()) / (-1 * yCoeff));
					result = storage;
				}
			}
			else
			{
				int xCoeff = this.getXCoeff();
				bool flag4 = xCoeff == 0;
				if (flag4)
				{
					result = null;
				}
				else
				{
					bool flag5 = storage == null;
					if (flag5)
					{
						storage = new Point(0, 0);
					}
					storage.move((this.getYCoeff() * layer + this.getFreeTerm()) / (-1 * xCoeff), layer);
					result = storage;
				}
			}
			return result;
		}

		public virtual Point getIntersection(PlaneLine line)
		{
			bool flag = !this.isValid() || line == null || !line.isValid();
			Point result;
			if (flag)
			{
				result = null;
			}
			else
			{
				result = this.getIntersection((double)line.getXCoeff(), (double)line.getYCoeff(), (double)line.getFreeTerm());
			}
			return result;
		}

		public virtual Point getIntersection(double lineXCoeff, double lineYCoeff, double lineFreeTerm)
		{
			return PlaneLine.getIntersection((double)this.getXCoeff(), (double)this.getYCoeff(), (double)this.getFreeTerm(), lineXCoeff, lineYCoeff, lineFreeTerm);
		}

		/// <summary>
		/// Rejects null or coincident defining points before building both lines' coefficients.
		/// </summary>
		public static Point getIntersection(Point f1, Point f2, Point s1, Point s2)
		{
			bool flag = f1 == null || f2 == null || s1 == null || s2 == null || f1.Equals(f2) || s1.Equals(s2);
			Point result;
			if (flag)
			{
				result = null;
			}
			else
			{
				result = PlaneLine.getIntersection((double)PlaneLine.computeXCoeff(f1, f2), (double)PlaneLine.computeYCoeff(f1, f2), (double)PlaneLine.computeFreeTerm(f1, f2), (double)PlaneLine.computeXCoeff(s1, s2), (double)PlaneLine.computeYCoeff(s1, s2), (double)PlaneLine.computeFreeTerm(s1, s2));
			}
			return result;
		}

		/// <summary>
		/// Cramer's rule for a1*x + b1*y = -c1 and a2*x + b2*y = -c2. For y = x (A = -1, B = 1, C =
		/// 0) and x + y = 2 (A = 2, B = 2, C = -4), det = -4 and the result is (1,1). A zero
		/// determinant means parallel or identical lines and gives null.
		/// </summary>
		private static Point getIntersection(double a1, double b1, double c1, double a2, double b2, double c2)
		{
			double num = a1 * b2 - a2 * b1;
			bool flag = num == 0.0;
			Point result;
			if (flag)
			{
				result = null;
			}
			else
			{
				result = new Point(Utilities.doubleToInt((c2 * b1 - c1 * b2) / num), Utilities.doubleToInt((c1 * a2 - c2 * a1) / num));
			}
			return result;
		}

		public virtual bool pointBelongToLine(Point point)
		{
			return this.pointBelongToLine(point, 0);
		}

		/// <summary>
		/// Compares the perpendicular distance with epsilon, so epsilon 0 demands an exact hit. An
		/// invalid line gives infinity, so every point is rejected.
		/// </summary>
		public virtual bool pointBelongToLine(Point point, int epsilon)
		{
			bool result;
			if (point == null)
			{
				result = false;
			}
			else
			{
				result = (System.Math.Abs(this.getNormalizedValue(point)) <= (double)epsilon);
			}
			return result;
		}

		/// <summary>
		/// Raw A*x + B*y + C: zero on the line, with its sign telling the side. A null point gives
		/// positive infinity.
		/// </summary>
		public virtual double getValue(Point point)
		{
			bool flag = point == null;
			double result;
			if (flag)
			{
				result = 1.0 / 0.0;
			}
			else
			{
				result = (double)((this.getXCoeff() * point.x + this.getYCoeff() * point.y + this.getFreeTerm()));
			}
			return result;
		}

		/// <summary>
		/// Moves the second point by the anchor's offset from the first point, so the new line
		/// keeps the same direction vector and thus the same A and B.
		/// </summary>
		public virtual PlaneLine getParallelLineTo(Point anchor, PlaneLine storage)
		{
			bool flag = !this.isValid() || anchor == null;
			PlaneLine result;
			if (flag)
			{
				result = null;
			}
			else
			{
				int dx = anchor.x - this.firstPoint.x;
				int dy = anchor.y - this.firstPoint.y;
				Point p = new Point(this.secondPoint.x + dx, this.secondPoint.y + dy);
				bool flag2 = storage == null;
				if (flag2)
				{
					storage = new PlaneLine(anchor, p);
				}
				else
				{
					storage.setGeneratrixPoints(anchor, p);
				}
				result = storage;
			}
			return result;
		}

		public virtual PlaneLine getOrthogonalLineTo(Point anchor, PlaneLine storage)
		{
			return PlaneLine.getOrthogonalLineTo(this.firstPoint, this.secondPoint, anchor, storage);
		}

		/// <summary>
		/// Rotates the guide direction (dx, dy) to (dy, -dx) at guideEnd, then shifts both points
		/// so that the line passes through the anchor. For a guide from (0,0) to (2,0) and anchor
		/// (1,5), the points become (1,3) and (1,5), giving the vertical line x = 1.
		/// </summary>
		public static PlaneLine getOrthogonalLineTo(Point guideStart, Point guideEnd, Point anchor, PlaneLine storage)
		{
			bool flag = anchor == null || guideStart == null || guideEnd == null || guideStart.Equals(guideEnd);
			PlaneLine result;
			if (flag)
			{
				result = null;
			}
			else
			{
				Point point = new Point(guideEnd);
				Point point2 = new Point(guideEnd.y - guideStart.y + guideEnd.x, guideStart.x - guideEnd.x + guideEnd.y);
				point2.translate(anchor.x - point.x, anchor.y - point.y);
				point.move(anchor.x, anchor.y);
				bool flag2 = storage == null;
				if (flag2)
				{
					storage = new PlaneLine(point2, point);
				}
				else
				{
					storage.setGeneratrixPoints(point2, point);
				}
				result = storage;
			}
			return result;
		}

		/// <summary>
		/// Signed perpendicular distance: the line (0,0) to (4,0) has A = 0 and B = 4, so point
		/// (1,3) gives 12/4 = 3.
		/// </summary>
		public virtual double getNormalizedValue(Point point)
		{
			bool flag = point == null || !this.isValid();
			double result;
			if (flag)
			{
				result = 1.0 / 0.0;
			}
			else
			{
				double num = (double)this.getXCoeff();
				double num2 = (double)this.getYCoeff();
				result = this.getValue(point) / System.Math.Sqrt(num * num + num2 * num2);
			}
			return result;
		}

		/// <summary>
		/// Two lines are equal when their coefficient triples are proportional, whatever the point
		/// order. The ratio comes from the x coefficients unless the other line's x coefficient is
		/// zero. Lines through (0,0) and (1,1) and through (0,0) and (2,2) give ratio 0.5 and
		/// match.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool flag = obj == null || !(obj is PlaneLine);
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				PlaneLine planeLine = (PlaneLine)obj;
				bool flag2 = !planeLine.isValid() || !this.isValid();
				if (flag2)
				{
					result = false;
				}
				else
				{
					double xCoeff = (double)this.getXCoeff();
					double yCoeff = (double)this.getYCoeff();
					double freeTerm = (double)this.getFreeTerm();
					double xCoeff2 = (double)planeLine.getXCoeff();
					double yCoeff2 = (double)planeLine.getYCoeff();
					double freeTerm2 = (double)planeLine.getFreeTerm();
					double ratio = (xCoeff2 != 0.0) ? (xCoeff / xCoeff2) : (yCoeff / yCoeff2);
					result = (this.coefficientMatches(xCoeff, xCoeff2, ratio) && this.coefficientMatches(yCoeff, yCoeff2, ratio) && this.coefficientMatches(freeTerm, freeTerm2, ratio));
				}
			}
			return result;
		}

		/// <summary>
		/// Within a tolerance of 0.005: a near-zero x2 requires x1 to be near zero as well;
		/// otherwise x1/x2 must be close to the shared ratio.
		/// </summary>
		private bool coefficientMatches(double x1, double x2, double coeff)
		{
			double num = 0.005;
			return (System.Math.Abs(x2) >= num) ? (System.Math.Abs(x1 / x2 - coeff) < num) : (System.Math.Abs(x1) < num);
		}

		public override string ToString()
		{
			return new StringBuffer().append("p1=").append((this.firstPoint != null) ? new StringBuffer().append("(").append(this.firstPoint.x).append(",").append(this.firstPoint.y).append(")").ToString() : "nl").append(",p2=").append((this.secondPoint != null) ? new StringBuffer().append("(").append(this.secondPoint.x).append(",").append(this.secondPoint.y).append(")").ToString() : "nl").append(";coeffs=(").append(this.getXCoeff()).append(",").append(this.getYCoeff()).append(",").append(this.getFreeTerm()).append(")").ToString();
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
