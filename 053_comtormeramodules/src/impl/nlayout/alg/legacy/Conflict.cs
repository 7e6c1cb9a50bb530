/*
 * Conflict records an unordered pair of clashing geometry elements. For each element it keeps the
 * object the element belongs to and a small type code. The hash and equality are symmetric, so the
 * pair (A, B) matches (B, A) and hashed collections hold one entry per clash. A single instance
 * can be refilled through set, which recomputes the stored hash.
 */
using System;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	public sealed class Conflict
	{
		private System.Object o1;

		private System.Object o2;

		private int t1;

		private int t2;

		private int hash;

		public Conflict()
		{
			this.o1 = null;
			this.o2 = null;
			this.t1 = 0;
			this.t2 = 0;
			this.hash = 0;
		}

		public Conflict(com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element e1, com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element e2)
		{
			this.o1 = null;
			this.o2 = null;
			this.t1 = 0;
			this.t2 = 0;
			this.hash = 0;
			this.o1 = e1.getObject();
			this.o2 = e2.getObject();
			this.t1 = Conflict.getType(e1);
			this.t2 = Conflict.getType(e2);
			// The sum is order-independent, which keeps the hash consistent with the swapped-order
			// match in Equals. A null getObject() result throws here, at GetHashCode.
			this.hash = this.o1.GetHashCode() + this.o2.GetHashCode() + this.t1 + this.t2;
		}

		public void set(com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element e1, com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element e2)
		{
			this.o1 = e1.getObject();
			this.o2 = e2.getObject();
			this.t1 = Conflict.getType(e1);
			this.t2 = Conflict.getType(e2);
			this.hash = this.o1.GetHashCode() + this.o2.GetHashCode() + this.t1 + this.t2;
		}
		public override bool Equals(System.Object obj)
		{
			if (obj is Conflict)
			{
				Conflict c = (Conflict) obj;
				if (this.hash == c.hash)
				{
					// The objects are compared by reference, and the pairs match either directly
					// or crosswise.
					if (this.o1 == c.o1 && this.o2 == c.o2 && this.t1 == c.t1 && this.t2 == c.t2 || this.o2 == c.o1 && this.o1 == c.o2 && this.t2 == c.t1 && this.t1 == c.t2)
					{
						return true;
					}
				}
			}
			return false;
		}

		public override int GetHashCode()
		{
			return this.hash;
		}

		private static int getType(com.tormera.modules.impl.nlayout.alg.legacy.geometry.Element e)
		{
			if (e is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point)
			{
				return 1;
			}
			if (e is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line)
			{
				com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line l = (com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line) e;
				if (l.getX1() == l.getX2())
				{
					return 2;
				}
				if (l.getY1() == l.getY2())
				{
					return 3;
				}
				return 4;
			}
			if (e is com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle)
			{
				return 5;
			}
			if (e is com.tormera.modules.impl.nlayout.alg.legacy.geometry.GRectangle)
			{
				return 6;
			}
			// Any other element type cannot be coded and ends construction with this exception.
			throw new System.Exception("CFLT001");
		}
	}
}
