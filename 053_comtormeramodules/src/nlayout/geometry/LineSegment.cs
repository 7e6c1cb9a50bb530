/*
 * Models a closed interval on one axis, holding a min and a max that the constructors and setters
 * keep ordered so that min never exceeds max. The static helpers take raw bounds in either order
 * and swap them first, so callers can pass two coordinates without sorting them. Distances are
 * signed: negative when the point or segment lies below, positive when above, and zero on overlap.
 * The intersection builders can write into a caller-supplied segment instead of allocating one.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.awt;
using java.lang;
using java.util;

namespace com.tormera.modules.nlayout.geometry
{
	public class LineSegment
	{
		/// <summary>
		/// Lower bound; the setters and most constructors keep it no greater than max.
		/// </summary>
		private float min;

		private float max;

		/// <summary>
		/// Leaves both bounds at 0, which is a zero-length segment at the origin.
		/// </summary>
		public LineSegment()
		{
		}

		public LineSegment(float min, float max)
		{
			this.setBounds(min, max);
		}

		public LineSegment(LineSegment otherSegment)
		{
			this.min = otherSegment.getMin();
			this.max = otherSegment.getMax();
		}

		public LineSegment(float onlyPoint)
		{
			this.min = onlyPoint;
			this.max = onlyPoint;
		}

		public virtual LineSegment getCopy()
		{
			return new LineSegment(this.min, this.max);
		}

		public virtual float getMin()
		{
			return this.min;
		}

		public virtual float getMax()
		{
			return this.max;
		}

		/// <summary>
		/// A new min above the current max turns the old max into the min and the new value into
		/// the max, so [2,5] with setMin(7) becomes [5,7].
		/// </summary>
		public virtual void setMin(float newMin)
		{
			bool flag = !(newMin > this.max);
			if (flag)
			{
				this.min = newMin;
			}
			else
			{
				this.min = this.max;
				this.max = newMin;
			}
		}

		/// <summary>
		/// Mirror of setMin: on [2,5], setMax(1) gives [1,2].
		/// </summary>
		public virtual void setMax(float newMax)
		{
			bool flag = !(newMax < this.min);
			if (flag)
			{
				this.max = newMax;
			}
			else
			{
				this.max = this.min;
				this.min = newMax;
			}
		}

		/// <summary>
		/// Swaps reversed arguments, so setBounds(9, 3) stores [3,9].
		/// </summary>
		public virtual void setBounds(float min, float max)
		{
			bool flag = !(min > max);
			if (flag)
			{
				this.min = min;
				this.max = max;
			}
			else
			{
				this.min = max;
				this.max = min;
			}
		}

		public virtual float getCenter()
		{
			return (this.max + this.min) / 2f;
		}

		public virtual float getLength()
		{
			return this.max - this.min;
		}

		public virtual float getDistance(float point)
		{
			return LineSegment.getDistance(this.min, this.max, point);
		}

		/// <summary>
		/// Signed gap from the point to the interval: with [2,5], point 0 gives -2, point 8 gives
		/// 3, and any point from 2 to 5 gives 0.
		/// </summary>
		public static float getDistance(float min, float max, float point)
		{
			bool flag = min > max;
			if (flag)
			{
				float num = min;
				min = max;
				max = num;
			}
			bool flag2 = point < min;
			float result;
			if (flag2)
			{
				result = point - min;
			}
			else
			{
				bool flag3 = point > max;
				if (flag3)
				{
					result = point - max;
				}
				else
				{
					result = 0f;
				}
			}
			return result;
		}

		/// <summary>
		/// For a segment that lies wholly below, the result is its max minus this min, so [10,20]
		/// against [2,4] gives -6; for one above it is its min minus this max, so [25,30] gives 5.
		/// </summary>
		public virtual float getDistance(LineSegment anotherSegment)
		{
			bool flag = this.intersects(anotherSegment);
			float result;
			if (flag)
			{
				result = 0f;
			}
			else
			{
				bool flag2 = anotherSegment.getMax() < this.min;
				if (flag2)
				{
					result = anotherSegment.getMax() - this.min;
				}
				else
				{
					result = anotherSegment.getMin() - this.max;
				}
			}
			return result;
		}

		public virtual bool segmentContainsPoint(float point)
		{
			return point >= this.min && point <= this.max;
		}

		public static bool segmentContainsPoint(float min, float max, float point)
		{
			bool flag = min > max;
			if (flag)
			{
				float num = max;
				max = min;
				min = num;
			}
			return point >= min && point <= max;
		}

		public virtual bool intersects(LineSegment anotherSegment)
		{
			bool result;
			if (anotherSegment == null)
			{
				result = false;
			}
			else
			{
				result = LineSegment.intersect(this.min, this.max, anotherSegment.getMin(), anotherSegment.getMax());
			}
			return result;
		}

		/// <summary>
		/// Two intervals overlap when the larger of the mins does not exceed the smaller of the
		/// maxes, so touching ends such as [0,3] and [3,8] count as intersecting.
		/// </summary>
		public static bool intersect(float firstMin, float firstMax, float secondMin, float secondMax)
		{
			bool flag = firstMin > firstMax;
			if (flag)
			{
				float num = firstMin;
				firstMin = firstMax;
				firstMax = num;
			}
			bool flag2 = secondMin > secondMax;
			if (flag2)
			{
				float num2 = secondMin;
				secondMin = secondMax;
				secondMax = num2;
			}
			float val = System.Math.Max(firstMin, secondMin);
			float val2 = System.Math.Min(firstMax, secondMax);
			return val <= val2;
		}

		/// <summary>
		/// Overlap length, clamped to 0: [0,5] and [3,9] give min(5,9) - max(0,3) = 2, and disjoint
		/// or touching intervals give 0.
		/// </summary>
		public static float getIntersectionAmount(float min1, float max1, float min2, float max2)
		{
			bool flag = min1 > max1;
			if (flag)
			{
				float num = min1;
				min1 = max1;
				max1 = num;
			}
			bool flag2 = min2 > max2;
			if (flag2)
			{
				float num2 = min2;
				min2 = max2;
				max2 = num2;
			}
			float val = System.Math.Max(min1, min2);
			float val2 = System.Math.Min(max1, max2);
			return System.Math.Max(0f, val2 - val);
		}

		/// <summary>
		/// Returns null when the intervals are disjoint; otherwise it fills storage, or a new
		/// segment when storage is null. Touching ends give a zero-length segment.
		/// </summary>
		public static LineSegment getIntersectionTo(float firstMin, float firstMax, float secondMin, float secondMax, LineSegment storage)
		{
			bool flag = firstMin > firstMax;
			if (flag)
			{
				float num = firstMin;
				firstMin = firstMax;
				firstMax = num;
			}
			bool flag2 = secondMin > secondMax;
			if (flag2)
			{
				float num2 = secondMin;
				secondMin = secondMax;
				secondMax = num2;
			}
			float val = System.Math.Max(firstMin, secondMin);
			float val2 = System.Math.Min(firstMax, secondMax);
			bool flag3 = val > val2;
			LineSegment result;
			if (flag3)
			{
				result = null;
			}
			else
			{
				bool flag4 = storage == null;
				if (flag4)
				{
					storage = new LineSegment(val, val2);
				}
				else
				{
					storage.setBounds(val, val2);
				}
				result = storage;
			}
			return result;
		}

		/// <summary>
		/// Needs no swap, because getMin and getMax of a segment are already ordered.
		/// </summary>
		public static LineSegment getIntersectionTo(LineSegment first, LineSegment second, LineSegment storage)
		{
			bool flag = first == null || second == null;
			LineSegment result;
			if (flag)
			{
				result = null;
			}
			else
			{
				float val = System.Math.Max(first.getMin(), second.getMin());
				float val2 = System.Math.Min(first.getMax(), second.getMax());
				bool flag2 = val > val2;
				if (flag2)
				{
					result = null;
				}
				else
				{
					bool flag3 = storage == null;
					if (flag3)
					{
						storage = new LineSegment(val, val2);
					}
					else
					{
						storage.setBounds(val, val2);
					}
					result = storage;
				}
			}
			return result;
		}

		public override string ToString()
		{
			return new StringBuffer().append("LineSegment:[min = ").append(this.min).append(",  max = ").append(this.max).append("].")
				.ToString();
		}

		/// <summary>
		/// Matches only another LineSegment with exactly equal float bounds.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool flag = !(obj is LineSegment);
			bool result;
			if (flag)
			{
				result = false;
			}
			else
			{
				result = (((LineSegment)obj).getMin() == this.min && ((LineSegment)obj).getMax() == this.max);
			}
			return result;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
