/*
 * Static helpers for a form designer: shifting and growing rectangles, comparing IItem references,
 * pulling the persistent object or component out of an IItem, measuring the gap between two
 * ranges, testing for a zero point and ordering guide entries. ExtractComponent builds on
 * ExtractPersistent, which in turn depends on the item supporting IPersistentItem. The static
 * constructor runs the class constructors of the units these helpers use, then calls
 * InitializeDesigner.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Type = System.Type;

namespace Elrevia.Vcl.Design.Units
{
	public sealed class Designer
	{
		/// <summary>
		/// Every edge moves by the same amount, so size is kept; (0,0,10,5) with DX=3, DY=-2 gives
		/// (3,-2,13,3).
		/// </summary>
		internal static TRect OffsetRect([In] TRect Rect, int DX, int DY)
		{
			TRect result;
			result = Rect;
			result.Left = result.Left + DX;
			result.Right = result.Right + DX;
			result.Top = result.Top + DY;
			result.Bottom = result.Bottom + DY;
			return result;
		}

		/// <summary>
		/// Compares two IItem interfaces to see if they are actually the same interface
		/// </summary>
		public static bool SameItem([In] IItem Item1, [In] IItem Item2)
		{
			int same;
			// Two nulls match through the reference test; a null against a non-null never reaches
			// Equals and yields false.
			if (Item1 == Item2 || !(Item1 == null || Item2 == null) && Item1.Equals(Item2))
			{
				same = 1;
			}
			else
			{
				same = 0;
			}
			bool result = same != 0;
			return result;
		}

		/// <summary>
		/// Returns the actual persistent object contained by an IItem interface
		/// If the item doesn't support IPersistentItem then nil is returned.
		/// </summary>
		public static MarshalByRefObject ExtractPersistent([In] IItem Item)
		{
			bool supported;
			MarshalByRefObject persistent = null;
			if (Item != null)
			{
				IItem item = Item;
				IPersistentItem persistentItem;
				object found;
				// GetItem is called only when the query succeeds; otherwise, or for a null Item,
				// the result stays null.
				supported = SysUtils.Supports(item, typeof(IPersistentItem).TypeHandle, out found);
				persistentItem = found as IPersistentItem;
				if (supported)
				{
					persistent = persistentItem.GetItem();
				}
			}
			return persistent;
		}

		/// <summary>
		/// Extracts the component from a IItem interface
		///  Returns nil if it is not a component.
		/// </summary>
		public static Component ExtractComponent([In] IItem Item)
		{
			MarshalByRefObject persistent = ExtractPersistent(Item);
			Component component;
			// A null result or a persistent object that is not a Component both give null.
			if (persistent is Component)
			{
				component = persistent as Component;
			}
			else
			{
				component = null;
			}
			return component;
		}

		/// <summary>
		/// Returns the gap between two ranges, or 0 when they overlap or touch; [10,20] with [2,5]
		/// gives 10-5=5, with [25,30] gives 25-20=5, with [15,30] gives 0.
		/// </summary>
		internal static int Spacing(int Low1, int High1, int Low2, int High2)
		{
			int spacing;
			if (High2 < Low1)
			{
				spacing = Low1 - High2;
			}
			else
			{
				if (Low2 > High1)
				{
					spacing = Low2 - High1;
				}
				else
				{
					spacing = 0;
				}
			}
			return spacing;
		}

		internal static bool PointZero([In] TPoint P)
		{
			int zero;
			// True only when both coordinates are zero.
			if (P.X != 0 || P.Y != 0)
			{
				zero = 0;
			}
			else
			{
				zero = 1;
			}
			bool result = zero != 0;
			return result;
		}

		internal static int GuideSort(object Item1, object Item2)
		{
			// Sorts by ascending Guide; both items must be GuideEntry instances.
			int result = (Item1 as GuideEntry).Guide - (Item2 as GuideEntry).Guide;
			return result;
		}

		/// <summary>
		/// Only the right and bottom edges move, so the top-left corner stays put; (0,0,10,5) with
		/// DX=2, DY=3 gives (0,0,12,8).
		/// </summary>
		internal static TRect ExpandRect([In] TRect Rect, int DX, int DY)
		{
			TRect result;
			result = Rect;
			result.Right = result.Right + DX;
			result.Bottom = result.Bottom + DY;
			return result;
		}

		[TResourceKeyString()]
		public const string sCannotDeletePersistent = "Elrevia.Vcl.Design.Designer:sCannotDeletePersistent";

		static Designer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Designer).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
			InitializeDesigner();
		}

		public static void InitializeDesigner()
		{
		}
	}
}
