/*
 * Turns a stream of points into an Edge's polyline that keeps only corner points, dropping
 * repeated points and points that extend a horizontal or vertical run. start binds the edge and an
 * optional LinesManager and clears the edge's points. addPoint is called for each point, and
 * finish flushes the last two. When a manager is given, it also receives each segment as a Line
 * tagged with the edge, plus each interior corner point.
 */
using System;
using com.tormera.modules.impl.nlayout.alg.legacy.geometry;
namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;

	[com.ms.vjsharp.cor.JavaFlags(0x30)]
	public sealed class LineTracer
	{
		private LinesManager myLinesManager;
		private Edge myEdge;
		/// <summary>
		/// Newest point seen; it is replaced if the next point continues the same straight run.
		/// </summary>
		private Point myLastPoint;
		/// <summary>
		/// Start of the run that ends at myLastPoint; it is committed to the edge once a turn is
		/// seen.
		/// </summary>
		private Point myPreviousPoint;

		public LineTracer()
		{
			this.myLinesManager = null;
			this.myEdge = null;
			this.myLastPoint = null;
			this.myPreviousPoint = null;
		}

		public void start(LinesManager linesManager, Edge edge)
		{
			this.myLinesManager = linesManager;
			this.myEdge = edge;
			myEdge.resetPoints();
			this.myLastPoint = null;
			this.myPreviousPoint = null;
		}

		public void addPoint(Point p)
		{
			if (myLastPoint == null)
			{
				myLastPoint = p;
				return ;
			}
			/* p != pLast */
			if (p.x == myLastPoint.x && p.y == myLastPoint.y)
			{
				return ;
			}
			/* p0 == null */
			if (myPreviousPoint == null)
			{
				myPreviousPoint = myLastPoint;
				myLastPoint = p;
				return ;
			}
			/* parallel */
			if (myPreviousPoint.x == myLastPoint.x && p.x == myLastPoint.x
				|| myPreviousPoint.y == myLastPoint.y && p.y == myLastPoint.y)
			{
				myLastPoint = p;
				return ;
			}
			// A turn confirms myPreviousPoint as a vertex. The manager gets it only when the edge
			// already held an earlier point, so the first point of the line is not reported.
			myEdge.addPoint(myPreviousPoint);
			if (this.myLinesManager != null)
			{
				if (myEdge.getPointCount() > 1)
				{
					this.myLinesManager.add(myPreviousPoint);
				}
				Line line = new Line(myPreviousPoint.x, myPreviousPoint.y, myLastPoint.x, myLastPoint.y, (System.Object) myEdge);
				this.myLinesManager.add(line);
			}
			myPreviousPoint = myLastPoint;
			myLastPoint = p;
		}

		/// <summary>
		/// Expects two distinct points since start, so that myPreviousPoint is set. Example: (0,0),
		/// (0,5), (0,10), (4,10) leave the edge with (0,0), (0,10), (4,10), and the manager with
		/// two lines and the corner (0,10).
		/// </summary>
		public void finish()
		{
			myEdge.addPoint(myPreviousPoint);
			myEdge.addPoint(myLastPoint);
			if (this.myLinesManager != null)
			{
				// After both adds, a count above two means myPreviousPoint is an interior corner.
				if (myEdge.getPointCount() > 2)
				{
					this.myLinesManager.add(myPreviousPoint);
				}
				Line line = new Line(myPreviousPoint.x, myPreviousPoint.y, myLastPoint.x, myLastPoint.y, (System.Object) myEdge);
				this.myLinesManager.add(line);
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(0x408005)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
