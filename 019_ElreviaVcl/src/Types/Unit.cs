/*
 * Static helpers over rectangles and points, each forwarding to a method of TRect, TPoint or
 * TSmallPoint, so callers can write a single function call instead of a method call. The static
 * constructor builds EmptyRect before any member of Unit is first used. The helpers hold no state,
 * and none depends on another being called first.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Types
{
	public class Unit
	{
		public const sbyte LessThanValue = -1;
		public const byte EqualsValue = 0;
		public const sbyte GreaterThanValue = 1;
		/// <summary>
		/// Rectangle whose four sides are all zero, assigned by the static constructor.
		/// </summary>
		public static TRect EmptyRect;
		static Unit() {
			TRect VarTRect1 = new TRect();
			VarTRect1.Left = 0;
			VarTRect1.Right = 0;
			VarTRect1.Top = 0;
			VarTRect1.Bottom = 0;
			EmptyRect = VarTRect1;
			agg();
		}
		public static bool EqualRect([In] TRect R1, [In] TRect R2) {
			return R1.Equals(R2);
		}

		public static TRect Rect(int ALeft, int ATop, int ARight, int ABottom) {
			return TRect.Create(ALeft, ATop, ARight, ABottom);
		}

		public static TRect Rect([In] TPoint ATopLeft, [In] TPoint ABottomRight) {
			return TRect.Create(ATopLeft, ABottomRight);
		}

		public static bool PtInRect([In] TRect ARect, [In] TPoint P) {
			return ARect.Contains(P);
		}

		public static bool PtInRect([In] TRect ARect, int ALeft, int ATop) {
			return ARect.Contains(ALeft, ATop);
		}

		public static bool RectInRect([In] TRect R1, [In] TRect R2) {
			return R1.Contains(R2);
		}

		/// <summary>
		/// ARect receives whatever GetIntersect writes, and the returned bool is GetIntersect's own
		/// result, passed through unchanged.
		/// </summary>
		public static bool IntersectRect(out TRect ARect, [In] TRect R1, [In] TRect R2) {
			return R1.GetIntersect(R2, out ARect);
		}

		public static bool UnionRect(out TRect ARect, [In] TRect R1, [In] TRect R2) {
			return R1.GetUnion(R2, out ARect);
		}

		public static bool IsRectEmpty([In] TRect ARect) {
			return ARect.IsEmpty();
		}

		/// <summary>
		/// Writes the rectangle that GetOffset returns back through ref and returns true whatever
		/// the input, so the result never signals failure.
		/// </summary>
		public static bool OffsetRect(ref TRect ARect, int DX, int DY) {
			ARect = ARect.GetOffset(DX, DY);
			return true;
		}

		/// <summary>
		/// Takes a width and a height rather than the right and bottom edges that Rect takes, and
		/// leaves the conversion to TRect.Bounds.
		/// </summary>
		public static TRect Bounds(int ALeft, int ATop, int AWidth, int AHeight) {
			return TRect.Bounds(ALeft, ATop, AWidth, AHeight);
		}

		public static TPoint CenterPoint([In] TRect ARect) {
			return ARect.GetCenterPoint();
		}

		public static TPoint Point(int AX, int AY) {
			return TPoint.Create(AX, AY);
		}

		public static TSmallPoint SmallPoint(short AX, short AY) {
			return TSmallPoint.Create(AX, AY);
		}

		public static bool PointsEqual([In] TPoint P1, [In] TPoint P2) {
			return P1.Equals(P2);
		}

		public static bool PointsEqual([In] TSmallPoint P1, [In] TSmallPoint P2) {
			return P1.Equals(P2);
		}

		/// <summary>
		/// Builds a TPoint from X and Y only to ask IsInvalid, so this form gives the same answer
		/// as the TPoint form for the same coordinates.
		/// </summary>
		public static bool InvalidPoint(int X, int Y) {
			return TPoint.Create(X, Y).IsInvalid();
		}

		public static bool InvalidPoint([In] TPoint At) {
			return At.IsInvalid();
		}

		public static bool InvalidPoint([In] TSmallPoint At) {
			return At.IsInvalid();
		}

		public static void agg() {
		}
	}
}
