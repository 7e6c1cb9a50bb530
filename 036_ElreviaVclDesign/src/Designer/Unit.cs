/*
 * Static geometry and item helpers for the designer. They move and grow rectangles, measure the
 * gap between integer ranges and test for a zero point. They also compare items and pull the
 * persistent object or component out of an item through IPersistentItem. The static constructor
 * runs the class constructors of the units it depends on, then its own empty initializer.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
namespace Elrevia.Vcl.Design.Designer
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
	public class Unit
	{
        [TResourceKeyStringAttribute]
		public const string sCannotDeletePersistent = "Elrevia.Vcl.Design.Designer:sCannotDeletePersistent";
        static Unit()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            InitializeUnit();
        }
        /// <summary>
        /// Shifts all four edges by the same deltas. For example, Left 10, Top 20, Right 30, Bottom
        /// 40 moved by (5, -5) gives 15, 15, 35, 35.
        /// </summary>
        internal static TRect MoveRect([In] TRect ARect, int ADeltaX, int ADeltaY)
		{
			TRect result = ARect;
			result.Left = (int)(result.Left + ADeltaX);
			result.Right = (int)(result.Right + ADeltaX);
			result.Top = (int)(result.Top + ADeltaY);
			result.Bottom = (int)(result.Bottom + ADeltaY);
			return result;
		}
		public static bool SameItem([In] IItem Item1, [In] IItem Item2)
		{
			bool same;
            // True for the same reference, including both null, or for two non-null items that
            // Equals reports as equal.
            if (((object)Item1 == (object)Item2) || (Item1 != null && Item2 != null && Item1.Equals(Item2)))
            {
                same = true;
            }
            else 
            {
                same = false;
            }
            return same;
		}
		public static MarshalByRefObject ExtractPersistent([In] IItem Item)
		{
            MarshalByRefObject persistent = null;
            // Returns null for a null item or for one that doesn't support IPersistentItem.
            if (Item != null)
			{
                bool supported = false;
                object source = (object)Item;
                IPersistentItem persistentItem;
                object persistentObject;
                supported = Elrevia.Vcl.Units.SysUtils.Supports(source, typeof(IPersistentItem).TypeHandle, out persistentObject);
                persistentItem = persistentObject as IPersistentItem;
                if (supported)
                {
                    persistent = persistentItem.GetItem();
                }
			}
            return persistent;
		}
		public static Component ExtractComponent([In] IItem Item)
		{
			global::System.MarshalByRefObject persistent = ExtractPersistent(Item);
            // Returns null when there is no persistent object or when it isn't a Component.
            if ((object)persistent is Component)
            {
                return (object)persistent as Component;
            }
            else 
            {
                return null;
            }
		}
		/// <summary>
		/// Gap between ranges A and B, or 0 when they overlap or touch. With A = 10..20: B = 25..30
		/// gives 5, B = 0..4 gives 6, B = 15..40 gives 0.
		/// </summary>
		internal static int RangeDistance(int ALow, int AHigh, int BLow, int BHigh)
		{
            if (BHigh < ALow)
            {
                return ALow - BHigh;
            }
            else 
            {
                if (BLow > AHigh)
                {
                    return BLow - AHigh;
                }
                else 
                {
                    return (int)0;
                }
            }
		}
		internal static bool IsNullPoint([In] TPoint APoint)
		{
			bool isNull;
            // A point counts as null only when both X and Y are zero.
            if (((int)APoint.X != 0) || ((int)APoint.Y != 0))
            {
                isNull = false;
            }
            else 
            {
                isNull = true;
            }
            return isNull;
		}
		/// <summary>
		/// Moves only the right and bottom edges, so left and top stay fixed. Negative deltas
		/// shrink the rectangle.
		/// </summary>
		internal static TRect GrowRect([In] TRect ARect, int ADeltaX, int ADeltaY)
		{
			TRect result = ARect;
			result.Right = (int)(result.Right + ADeltaX);
			result.Bottom = (int)(result.Bottom + ADeltaY);
			return result;
		}
        public static void InitializeUnit()
        {
        }
    }
}
