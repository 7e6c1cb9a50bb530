/*
 * Decides whether two edges of a layered drawing may cross, using the levels of their end vertices
 * and the X and Y injection points where each edge meets its vertices. The instance method takes
 * the Edge attached to each Line and passes it to the static permitCrossing. That method sorts the
 * pair into a self-loop, a same-level edge or an edge between levels, and hands it to one private
 * check. Every check returns true to permit the crossing, and nothing is kept between calls.
 */
using System;
using com.tormera.modules.impl.nlayout.alg.legacy.geometry;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	public sealed class EdgesCrossPermitter:CrossPermitter
	{
		public bool permitCrossing(Line l1, Line l2)
		{
			// Both lines must carry an Edge as their object, or the cast fails.
			Edge    e1 = (Edge)l1.getObject(), e2 = (Edge)l2.getObject();
			return permitCrossing(e1, e2);
		}
		public static bool permitCrossing(Edge edge1, Edge edge2)
		{
			Vertex    v11 = edge1.vertex1, v12 = edge1.vertex2, v21 = edge2.vertex1, v22 = edge2.vertex2;
			int       lev11, lev12, lev21, lev22;
            
			lev11 = v11.level;
			lev12 = v12.level;
			lev21 = v21.level;
			lev22 = v22.level;

			// A self-loop's injection points span a box; the crossing is permitted when exactly
			// one end of the other edge lies inside it.
			if (v11 == v12)
				return checkCross(edge1, edge2);
			if (v21 == v22)
				return checkCross(edge2, edge1);

			// Against another same-level edge, edge1 is permitted only on the same level and
			// through checkDummyCenter. Against an edge between levels, one end of that edge must
			// be on edge1's level: true is passed when that end is vertex1, false when it is
			// vertex2.
			if (lev11 == lev12)
			{
				if (lev21 == lev22) return lev11 == lev21 && checkDummyCenter(edge1, edge2);
				if (lev21 == lev11) return checkDummyCross(edge1, edge2, true);
				if (lev22 == lev11) return checkDummyCross(edge1, edge2, false);
				return false;
			}
			if (lev21 == lev22)
			{
				if (lev11 == lev21) return checkDummyCross(edge2, edge1, true);
				if (lev12 == lev21) return checkDummyCross(edge2, edge1, false);
				return false;
			}
			// Both edges span the same pair of levels, in the same order (true) or the opposite
			// order (false). The flag tells checkSameStart which end of edge2 pairs with edge1's
			// source.
			if (lev11 == lev21 && lev12 == lev22) return checkSameStart(edge1, edge2, true);
			if (lev11 == lev22 && lev12 == lev21) return checkSameStart(edge1, edge2, false);
            
			return false;
		}

		private static bool checkCross(Edge edge1, Edge edge2)
		{
			bool flag1, flag2;

			int          srcEdge1InjectionX = edge1.getSrcInjectionX();
			int          srcEdge1InjectionY = edge1.getSrcInjectionY();
			int          dstEdge1InjectionX = edge1.getDstInjectionX();
			int          dstEdge1InjectionY = edge1.getDstInjectionY();
			int          srcEdge2InjectionX = edge2.getSrcInjectionX();
			int          srcEdge2InjectionY = edge2.getSrcInjectionY();
			int          dstEdge2InjectionX = edge2.getDstInjectionX();
			int          dstEdge2InjectionY = edge2.getDstInjectionY();
			flag1 = checkCross(srcEdge2InjectionX,
				srcEdge2InjectionY,
				srcEdge1InjectionX,
				srcEdge1InjectionY,
				dstEdge1InjectionX,
				dstEdge1InjectionY);
			flag2 = checkCross(dstEdge2InjectionX,
				dstEdge2InjectionY,
				srcEdge1InjectionX,
				srcEdge1InjectionY,
				dstEdge1InjectionX,
				dstEdge1InjectionY);
			// Exclusive or: e.g. source inside and destination outside gives true, both inside
			// gives false.
			return flag1?(!flag2):flag2;
		}
        
		private static bool checkCross(int x, int y, int x1, int y1, int x2, int y2)
		{
			// The box test is inclusive, so a point with x equal to x1 counts as inside.
			if (System.Math.Min(x1, x2) > x || x > System.Math.Max(x1, x2) || System.Math.Min(y1, y2) > y || y > System.Math.Max(y1, y2))
				return false;
			return true;
		}

		/// <summary>
		/// Permits the crossing when the X order of the two edges at one end is reversed or tied at
		/// the other end. Example: edge1 runs from 10 to 50 and edge2 from 20 to 30; 10 &lt; 20 and
		/// 50 is not below 30, so the result is true.
		/// </summary>
		private static bool checkSameStart(Edge edge1, Edge edge2, bool direction)
		{
			int         edge1X;
			int         edge2X1, edge2X2;
			int         edge1X1;

			edge1X  = edge1.getSrcInjectionX();
			edge1X1 = edge1.getDstInjectionX();

			edge2X1 = edge2.getInjectionX(direction);
			edge2X2 = edge2.getInjectionX(!direction);
			if (edge1X < edge2X1)
			{
				return !(edge1X1 < edge2X2);
			}

			return !(edge1X1 > edge2X2);
		}

		private static bool checkDummyCross(Edge edge1, Edge edge2, bool direction)
		{
			int           edge1X;
			int         edge2Y;
			int         edge2Y1;
			int         edge1X1, edge1X2;
			int         dummyX;

			edge2Y  = edge2.getInjectionY(direction);
			edge2Y1 = edge2.getInjectionY(!direction);

			// Permitted only when edge2's far end has a greater Y with way 2, or a smaller Y with
			// way 1, and edge2's X on this level lies strictly inside edge1's X range. Example:
			// range 10..40 with dummyX 25 gives true, and dummyX 40 gives false.
			if (((edge2Y1 > edge2Y) && (edge1.way == 2)) || ((edge2Y1 < edge2Y) && (edge1.way == 1)))
			{
				edge1X  = edge1.getSrcInjectionX();
				edge1X1 = edge1.getDstInjectionX();
                
				edge1X2 = System.Math.Min(edge1X, edge1X1);
				edge1X  = System.Math.Max(edge1X, edge1X1);
				dummyX  = edge2.getInjectionX(direction);
            
				if (edge1X2 < dummyX && dummyX < edge1X)
					return true;
			}
			return false;
		}
        
		private static bool checkDummyCenter(Edge edge1, Edge edge2)
		{
			int         edge1X;
			int         edge1X1;
			int         edge2X;
			int         edge2X1;

			edge1X  = edge1.getSrcInjectionX();
			edge1X1 = edge1.getDstInjectionX();
			edge2X  = edge2.getSrcInjectionX();
			edge2X1 = edge2.getDstInjectionX();

			// Matching X at both ends defers to the Y order. A single shared X end goes to the
			// adjacent check, whose flags name the shared end of each edge. Otherwise the X spans
			// are compared.
			if (edge1X == edge2X)
			{
				if (edge1X1 == edge2X1)
					return checkSameEndsCross(edge1, edge2, true);
				return checkDummyAdjacentCross(edge1, true, edge2, true);
			}
			if (edge1X == edge2X1)
			{
				if (edge1X1 == edge2X)
					return checkSameEndsCross(edge1, edge2, false);
				return checkDummyAdjacentCross(edge1, true, edge2, false);
			}
			if (edge1X1 == edge2X)
				return checkDummyAdjacentCross(edge1, false, edge2, true);
			if (edge1X1 == edge2X1)
				return checkDummyAdjacentCross(edge1, false, edge2, false);
			return checkSame(edge1, edge2);
		}

		/// <summary>
		/// Same rule as checkSameStart, applied to Y.
		/// </summary>
		private static bool checkSameEndsCross(Edge edge1, Edge edge2, bool direction)
		{
			int           edge1Y;
			int         edge1Y1;
			int         edge2Y;
			int         edge2Y1;

			edge1Y  = edge1.getSrcInjectionY();
			edge1Y1 = edge1.getDstInjectionY();
			edge2Y  = edge2.getInjectionY(direction);
			edge2Y1 = edge2.getInjectionY(!direction);

			if (edge1Y < edge2Y)
			{
				return !(edge1Y1 < edge2Y1);
			}
			else
			{
				return !(edge1Y1 > edge2Y1);
			}
		}

		private static bool checkDummyAdjacentCross(Edge edge1, bool direction1, Edge edge2, bool direction2)
		{
			int           edge1Y;
			int         edge2Y;
			int         edge1X, edge1X1;
			int         edge2X, edge2X1;

			int way1 = edge1.way;
			int way2 = edge2.way;
			if (way1 != way2) return false;
            
			edge1Y  = edge1.getInjectionY(direction1);
			edge2Y  = edge2.getInjectionY(direction2);

			edge1X  = edge1.getInjectionX(direction1);
			edge1X1 = edge1.getInjectionX(!direction1);
			edge2X  = edge2.getInjectionX(direction2);
			edge2X1 = edge2.getInjectionX(!direction2);

			// For way 1 with edge1's Y smaller at the shared end, or way 2 with it larger, the
			// shorter edge1 span wins; otherwise the longer one does. Equal spans give false.
			if ((way1 == 1 && edge1Y < edge2Y) || (way1 == 2 && edge1Y > edge2Y))
			{
				return (System.Math.Abs(edge1X - edge1X1) < System.Math.Abs(edge2X - edge2X1));
			}
			else
			{
				return (System.Math.Abs(edge1X - edge1X1) > System.Math.Abs(edge2X - edge2X1));
			}
            
		}

		private static bool checkSame(Edge edge1, Edge edge2)
		{
			if (edge1.way != edge2.way)
				return false;
			int startEdge1X, finishEdge1X;
			int startEdge2X, finishEdge2X;

			startEdge1X = edge1.getSrcInjectionX();
			finishEdge1X = edge1.getDstInjectionX();
			startEdge2X = edge2.getSrcInjectionX();
			finishEdge2X = edge2.getDstInjectionX();

			int         edge1X, edge1X1;
			int         edge2X, edge2X1;

			edge1X = System.Math.Min(startEdge1X, finishEdge1X);
			edge1X1 = System.Math.Max(startEdge1X, finishEdge1X);
			edge2X = System.Math.Min(startEdge2X, finishEdge2X);
			edge2X1 = System.Math.Max(startEdge2X, finishEdge2X);
			// Permitted only when the normalised X intervals interleave. Example: [10,50] and
			// [30,70] give true, while nested [20,40] gives false.
			if ((edge1X < edge2X && edge2X < edge1X1))
				return (edge2X1 > edge1X1);
			if ((edge1X < edge2X1 && edge2X1 < edge1X1))
				return(edge2X < edge1X);
			return false;
		}
	}
}
