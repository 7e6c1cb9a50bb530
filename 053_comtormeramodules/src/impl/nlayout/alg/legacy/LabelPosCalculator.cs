using java.awt;
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{

	/// <summary>
	/// Calculator helps to calculate to positions of label
	/// according to position of link vertices.
	/// 
	/// To do that:
	/// 1) create or modify LabelPositionCalculator for link with params
	///    and set label center point.
	/// 2) do layout and create new LabelPositionCalculator by
	///    link positions and label center point.
	/// </summary>
	public class LabelPosCalculator
	{

		private Point linkStart;
		private Point linkEnd;
		private Point labelPos;
		private Point linkMid;

		private double vectAngle;
		private double vectLength;
		private double linkOrtAngle;


		/// <summary>
		/// Stores the link ends and label center, then derives the angle and length of the vector
		/// from the link midpoint to the label.
		/// </summary>
		public static LabelPosCalculator calcParamsByPosition(Point linkStart, Point linkEnd, Point lblPos)
		{
			LabelPosCalculator lpc = new LabelPosCalculator(linkStart, linkEnd, lblPos);
			lpc.calcVectorParams();
			return lpc;
		}


		/// <summary>
		/// Inverse of calcParamsByPosition: rebuilds the label center from a stored angle and
		/// length against the link's new ends.
		/// </summary>
		public static LabelPosCalculator calcPositionByParam(Point linkStart, Point linkEnd, double vectAngle, double vectLength)
		{
			LabelPosCalculator lpc = new LabelPosCalculator(linkStart, linkEnd, vectAngle, vectLength);
			lpc.calcLblCenter();
			return lpc;
		}

		/// <summary>
		/// Returns the angle of p in radians in the range [0, 2*PI), with y treated as pointing up.
		/// For example (0,1) gives PI/2 and (-1,-1) gives 5*PI/4. A zero vector divides by zero, so
		/// sin and cos become NaN and the result is NaN.
		/// </summary>
		public static double calcAngleForVector(Point p) {
			double vect_length = (double) Math.Sqrt(p.x*p.x + p.y*p.y);
			double sin = p.y/vect_length;
			double cos = p.x/vect_length;
			double ang = Math.Abs(Math.Asin(sin));
			// Asin alone only covers quadrants one and four, so the quadrant is taken from the
			// signs of sin and cos.
			if (sin >= 0.0d && cos < 0.0d) {
			ang = Math.PI - ang;
			} else if (sin < 0.0d && cos < 0.0d) {
			ang = Math.PI + ang;
			} else if (sin < 0.0d && cos >= 0.0d) {
			ang = 2*Math.PI - ang;
			}
			return ang;

		}

		/// <summary>
		/// Create parametric label position calculator. 
		/// </summary>
		/// <param name="linkStart"> </param>
		/// <param name="linkEnd"> </param>
		/// <param name="vectAngle"> angle between vector, directed from
		///        midpoint of |link| to the center of label and the vector
		///        orthogonal of link |directed from start to the end| </param>
		/// <param name="vectLength"> length of described vector </param>
		public LabelPosCalculator(Point linkStart, Point linkEnd, double vectAngle, double vectLength)
		{
			this.linkStart = new Point(0, 0);
			this.linkEnd = new Point(0, 0);
			labelPos = new Point(0, 0);
			linkMid = new Point(0, 0);
			this.vectAngle = 0.0d;
			this.vectLength = 0.0d;
			linkOrtAngle = 0.0d;
			this.linkStart.setLocation(linkStart);
			this.linkEnd.setLocation(linkEnd);
			this.vectAngle = vectAngle;
			this.vectLength = vectLength;
			calcLinkMid();
			calcOrtAngle();
		}

		/// <param name="linkStart"> </param>
		/// <param name="linkEnd"> </param>
		/// <param name="lblPos"> center of label </param>
		public LabelPosCalculator(Point linkStart, Point linkEnd, Point lblPos)
		{
			this.linkStart = new Point(0, 0);
			this.linkEnd = new Point(0, 0);
			labelPos = new Point(0, 0);
			linkMid = new Point(0, 0);
			vectAngle = 0.0d;
			vectLength = 0.0d;
			linkOrtAngle = 0.0d;
			this.linkStart.setLocation(linkStart);
			this.linkEnd.setLocation(linkEnd);
			labelPos.setLocation(lblPos);
			calcLinkMid();
			calcOrtAngle();
		}

		public virtual double getAngle()
		{
			return vectAngle;
		}

		public virtual double getLength()
		{
			return vectLength;
		}

		public virtual Point getLabelPos()
		{
			return labelPos;
		}

		/// <summary>
		/// Calculate position of label center point, with the
		/// helps of calculated before parameters
		/// </summary>
		private void calcLblCenter()
		{
			// The stored angle is relative to the link direction, so the label turns with the link
			// when the link is rotated.
			double angle = linkOrtAngle + getAngle();
			labelPos.x = linkMid.x + Utilities.doubleToInt(vectLength * Math.Cos(angle));
			// Screen y grows downward, so the sine term is subtracted to match the y-up angles.
			labelPos.y = linkMid.y - Utilities.doubleToInt(vectLength * Math.Sin(angle));
		}

		/// <summary>
		/// Calculate parameters of vactor from link mid point to label center
		/// </summary>
		private void calcVectorParams()
		{
			// The y difference is flipped (mid minus label) so that the angle is measured with y
			// pointing up, the same convention as calcLblCenter.
			vectLength = Math.Sqrt(Math.Pow(labelPos.x - linkMid.x, 2) + Math.Pow(linkMid.y - labelPos.y, 2));
			double other = calcAngleForVector(new Point(labelPos.x - linkMid.x, linkMid.y - labelPos.y));
			// The angle is kept relative to the link direction and may fall outside [0, 2*PI).
			// Only its cosine and sine are used later, so this causes no problem.
			vectAngle = other - linkOrtAngle;
		}


		/// <summary>
		/// Calculate angle oh vector from start link to end link
		/// </summary>
		private void calcOrtAngle()
		{
			// Start y minus end y gives a y-up direction vector. A zero-length link (start equal
			// to end) makes this angle NaN.
			linkOrtAngle = calcAngleForVector(new Point(linkEnd.x - linkStart.x, linkStart.y - linkEnd.y));
		}

		/// <summary>
		/// Calculate point of mid of link
		/// </summary>
		private void calcLinkMid()
		{
			// Integer division truncates toward zero. For example, a start of (0,0) and an end of
			// (5,-3) gives a midpoint of (2,-1).
			linkMid.setLocation(linkStart.x + (linkEnd.x - linkStart.x) / 2, linkStart.y - (linkStart.y - linkEnd.y) / 2);
		}

		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
	} //cln of class
}
