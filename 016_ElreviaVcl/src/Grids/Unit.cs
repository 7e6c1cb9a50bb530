/*
 * Supplies grid helpers for cell rectangles, per-column or per-row size arrays, message removal
 * and item lifetime. GridRect, PointInGridRect and XorRects treat rectangles as inclusive cell
 * ranges, and XorRects uses BuildRect and Includes to split the parts of two rectangles outside
 * their overlap into up to four strips. Size arrays keep the count in element 0 and the sizes in
 * elements 1 to count. ModifyExtents grows or shrinks them, UpdateExtents sets an absolute count
 * through it, MoveExtent reorders entries and CompareExtents tests equality. Invalid requests go
 * through InvalidOp, which throws EInvalidGridOperation.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Grids
{
	public class Unit
	{
		public const sbyte MaxShortInt = 127;

		internal static readonly byte[] BitMasks = { 0xF, 0xFF };

		internal static readonly byte[] BitWidths = { 0x4, 0x8 };

		static Unit()
		{
			dho();
		}

		internal static void InvalidOp([In] string message)
		{
			throw new EInvalidGridOperation(message);
		}

		/// <summary>
		/// Orders two corners into a normalized rectangle: first (5,2) and second (3,7) give Left
		/// 3, Right 5, Top 2, Bottom 7.
		/// </summary>
		internal static TRect GridRect(TGridCoord first, TGridCoord second)
		{
			TRect rect = default(TRect);
			rect.Left = second.X;
			if (first.X < second.X) rect.Left = first.X;
			rect.Right = first.X;
			if (first.X < second.X) rect.Right = second.X;
			rect.Top = second.Y;
			if (first.Y < second.Y) rect.Top = first.Y;
			rect.Bottom = first.Y;
			if (first.Y < second.Y) rect.Bottom = second.Y;
			return rect;
		}

		internal static bool PointInGridRect(int col, int row, [In] TRect rect)
		{
			return (col >= rect.Left && col <= rect.Right && row >= rect.Top && row <= rect.Bottom);
		}

		internal static bool PointInRect(int x, int y, [In] TRect rect)
		{
			return (x >= rect.Left && x <= rect.Right && y >= rect.Top && y <= rect.Bottom);
		}

		internal static bool Includes([In] ref di rects, [In] TPoint point, TPoint corner)
		{
			return (PointInRect(point.X, point.Y, rects.R1) || PointInRect(point.X, point.Y, rects.R2));
		}

		/// <summary>
		/// Sets target's top-left to start if start lies in either rectangle, and otherwise to
		/// middle. The bottom-right becomes end, or becomes middle when start is used and end lies
		/// outside both. If neither start nor middle is inside, target is left unchanged and false
		/// is returned.
		/// </summary>
		internal static bool BuildRect([In] ref di rects, ref TRect target, [In] TPoint start, [In] TPoint middle, [In] TPoint end)
		{
			bool result;
			if (Includes(ref rects, start, target.TopLeft))
			{
				target.Left = start.X;
				target.Top = start.Y;
				if (Includes(ref rects, end, target.BottomRight))
				{
					target.Right = end.X;
					target.Bottom = end.Y;
				}
				else
				{
					target.Right = middle.X;
					target.Bottom = middle.Y;
				}
				result = true;
			}
			else
			{
				if (Includes(ref rects, middle, target.TopLeft))
				{
					target.Left = middle.X;
					target.Top = middle.Y;
					target.Bottom = end.Y;
					target.Right = end.X;
					result = true;
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		internal static void XorRects([In] TRect first, [In] TRect second, ref TRect[] result)
		{
			di rects = default(di);
			rects.R2 = second;
			rects.R1 = first;
			TRect overlap = default(TRect);
			// Disjoint rectangles come back whole in the first two slots. Otherwise up to four
			// strips are written, so result needs four slots, and any slot whose BuildRect call
			// fails keeps its earlier contents.
			if (!Types.Unit.IntersectRect(out overlap, rects.R1, rects.R2))
			{
				result[0] = rects.R1;
				result[1] = rects.R2;
			}
			else
			{
				TRect union = default(TRect);
				Types.Unit.UnionRect(out union, rects.R1, rects.R2);
				if (BuildRect(ref rects, ref result[0], Types.Unit.Point(union.Left, union.Top), Types.Unit.Point(union.Left, overlap.Top), Types.Unit.Point(union.Left, overlap.Bottom)))
				{
					// Each strip is then trimmed to stop at an edge of the overlap: left, top,
					// right and bottom in turn.
					result[0].Right = overlap.Left;
				}
				if (BuildRect(ref rects, ref result[1], Types.Unit.Point(overlap.Left, union.Top), Types.Unit.Point(overlap.Right, union.Top), Types.Unit.Point(union.Right, union.Top)))
				{
					result[1].Bottom = overlap.Top;
				}
				if (BuildRect(ref rects, ref result[2], Types.Unit.Point(union.Right, overlap.Top), Types.Unit.Point(union.Right, overlap.Bottom), Types.Unit.Point(union.Right, union.Bottom)))
				{
					result[2].Left = overlap.Right;
				}
				if (BuildRect(ref rects, ref result[3], Types.Unit.Point(union.Left, union.Bottom), Types.Unit.Point(overlap.Left, union.Bottom), Types.Unit.Point(overlap.Right, union.Bottom)))
				{
					result[3].Top = overlap.Bottom;
				}
			}
		}

		internal static void ModifyExtents(ref int[] extents, int index, int amount, int defaultValue)
		{
			// A zero change returns before the index check runs.
			if (amount == 0)
			{
				return;
			}
			int oldSize = 0;
			if (extents != null && extents.Length != 0)
			{
				oldSize = extents[0];
			}
			if (index < 0 || oldSize < index)
			{
				InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SIndexOutOfRange"));
			}
			int newSize = oldSize + amount;
			if (newSize < 0)
			{
				InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:STooManyDeleted"));
			}
			else if (newSize >= 134217726)
			{
				InvalidOp(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:SGridTooLarge"));
			}
			// Storage is one longer than the count so it can hold element 0, and a count of zero
			// gives an empty array. Example: [3,a,b,c] with index 3 and amount 2 becomes
			// [5,a,b,c,d,d], where d is the default.
			int length = newSize;
			if (length > 0)
			{
				length++;
			}
			int[] resized = new int[length];
			if (length > 0 && extents != null)
			{
				int copied = extents.Length;
				if (copied > length) copied = length;
				if (copied > 0) System.Array.Copy(extents, resized, copied);
			}
			extents = resized;
			if (extents.Length != 0)
			{
				// Every slot after index is reset to defaultValue, not only the new ones;
				// UpdateExtents passes the old count as index, so it keeps all existing sizes.
				for (int i = index + 1; i < length; i++)
				{
					extents[i] = defaultValue;
				}
				extents[0] = length - 1;
			}
		}

		internal static void UpdateExtents(ref int[] extents, int newSize, int defaultValue)
		{
			int oldSize = 0;
			if (extents != null && extents.Length != 0)
			{
				oldSize = extents[0];
			}
			// Shrinking works the same way: [3,a,b,c] with newSize 1 becomes [1,a].
			ModifyExtents(ref extents, oldSize, newSize - oldSize, defaultValue);
		}

		internal static void MoveExtent(ref int[] extents, int fromIndex, int toIndex)
		{
			if (extents == null || extents.Length == 0)
			{
				return;
			}
			// Entries between the two indices shift by one to fill the gap: [3,a,b,c] moving 1 to
			// 3 gives [3,b,c,a]. Indices are not checked against the count.
			int moved = extents[fromIndex];
			if (fromIndex < toIndex)
			{
				for (int i = fromIndex + 1; i <= toIndex; i++)
				{
					extents[i - 1] = extents[i];
				}
			}
			else if (fromIndex > toIndex)
			{
				for (int i = fromIndex - 1; i >= toIndex; i--)
				{
					extents[i + 1] = extents[i];
				}
			}
			extents[toIndex] = moved;
		}

		internal static bool CompareExtents(int[] first, int[] second)
		{
			if (first == null || first.Length == 0)
			{
				return second == null || second.Length == 0;
			}
			if (second == null || second.Length == 0)
			{
				return false;
			}
			// Element 0 is compared first, so arrays with different counts differ before the loop
			// reaches the end of second.
			for (int i = 0; i <= first[0]; i++)
			{
				if (first[i] != second[i])
				{
					return false;
				}
			}
			return true;
		}

		internal static void KillMessage([HWND] uint wnd, int msgId)
		{
			const uint PM_REMOVE = 1u;
			const uint WM_QUIT = 0x12u;
			tagMSG msg = default(tagMSG);
			msg.message = 0;
			// Removes one pending msgId message from wnd's queue. If the message taken is WM_QUIT,
			// it is posted again with its exit code so the quit request is not lost.
			if (Windows.Unit.PeekMessage(out msg, wnd, (uint)msgId, (uint)msgId, PM_REMOVE) != 0 && msg.message == WM_QUIT)
			{
				Windows.Unit.PostQuitMessage(msg.wParam);
			}
		}

		internal static TStrItem NewStrItem([In] string text, object item)
		{
			TStrItem result = new TStrItem();
			result.FObject = item;
			result.FString = text;
			return result;
		}

		internal static void DisposeStrItem(ref TStrItem item)
		{
			TObjectHelper.Free(item);
			item = null;
		}

		internal static object[][] ResizeRows(object[][] rows, ref ushort rowCount, ushort newCount)
		{
			// Keeps the first min(old length, newCount) row references, leaves added rows null and
			// sets rowCount to newCount.
			object[][] resized = new object[newCount][];
			if (newCount > 0 && rows != null)
			{
				int copied = rows.Length;
				if (copied > newCount) copied = newCount;
				if (copied > 0) System.Array.Copy(rows, resized, copied);
			}
			rowCount = newCount;
			return resized;
		}

		internal static int FreeObject(int index, object item)
		{
			TObjectHelper.Free(item);
			return 0;
		}

		internal static int FreeCellObject(int index, object item)
		{
			TObjectHelper.Free(item);
			return 0;
		}

		public static void dho()
		{
		}

		/// <summary>The two rectangles XorRects combines, as Includes and BuildRect read them.</summary>
		internal struct di
		{
			public TRect R1;
			public TRect R2;
		}
	}
}
