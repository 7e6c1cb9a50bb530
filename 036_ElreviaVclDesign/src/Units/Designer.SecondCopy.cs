/*
 * Static geometry and item helpers for the designer: moving and growing rectangles, measuring the
 * gap between two ranges on one axis, testing for a zero point, ordering guides, and getting the
 * persistent object or component behind an IItem. ExtractComponent builds on ExtractPersistent,
 * and the other methods stand alone. The static constructor calls InitializeDesigner, whose body
 * is empty.
 */
namespace Elrevia.Vcl.Design.Units
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using Elrevia.VCLActnBand.Units;
    using System.Runtime.InteropServices;

    public sealed class Designer
    {
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sCannotDeletePersistent = "Elrevia.Vcl.Design.Designer:sCannotDeletePersistent";

        static Designer()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Designer).TypeHandle);
            InitializeDesigner();
        }

        /// <summary>
        /// Moves the rectangle by dx horizontally and dy vertically and keeps its size; e.g.
        /// (10,20)-(30,40) moved by 5,-5 becomes (15,15)-(35,35).
        /// </summary>
        internal static TRect OffsetRect([System.Runtime.InteropServices.In] TRect rect, int dx, int dy)
        {
            TRect result = rect;
            result.Left = result.Left + dx;
            result.Right = result.Right + dx;
            result.Top = result.Top + dy;
            result.Bottom = result.Bottom + dy;

            return result;
        }

        /// <summary>
        /// Both being the same reference, including both null, gives true; otherwise the result is
        /// true only when both are non-null and Item1.Equals(Item2) agrees, so one null and one
        /// non-null gives false.
        /// </summary>
        public static bool SameItem([System.Runtime.InteropServices.In] IItem Item1, [System.Runtime.InteropServices.In] IItem Item2)
        {
            return Item1 == Item2 || (Item1 != null && Item2 != null && Item1.Equals(Item2));
        }

        /// <summary>
        /// Returns null for a null item or for one that does not support IPersistentItem; otherwise
        /// returns the object from its GetItem.
        /// </summary>
        public static System.MarshalByRefObject ExtractPersistent([System.Runtime.InteropServices.In] IItem Item)
        {
            System.MarshalByRefObject result = null;
            if (Item != null)
            {
                object supported;
                bool isPersistent = SysUtils.Supports((object)Item, typeof(IPersistentItem).TypeHandle, out supported);
                IPersistentItem item = supported as IPersistentItem;
                if (isPersistent)
                {
                    result = item.GetItem();
                }
            }

            return result;
        }

        /// <summary>
        /// Narrows the ExtractPersistent result to a Component, giving null when there is no
        /// persistent object or it is not a Component.
        /// </summary>
        public static System.ComponentModel.Component ExtractComponent([System.Runtime.InteropServices.In] IItem Item)
        {
            System.MarshalByRefObject persistent = ExtractPersistent(Item);
            System.ComponentModel.Component result;
            if ((object)persistent is System.ComponentModel.Component)
            {
                result = ((object)persistent as System.ComponentModel.Component);
            }
            else
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Gives the distance between two ranges on one axis, or zero when they touch or overlap.
        /// E.g. first 10..20 and second 25..30 give 25-20 = 5; second 0..4 lies before first and
        /// gives 10-4 = 6; second 15..30 overlaps and gives 0.
        /// </summary>
        internal static int GetGapBetween(int firstStart, int firstEnd, int secondStart, int secondEnd)
        {
            int result;
            if (secondEnd < firstStart)
            {
                result = firstStart - secondEnd;
            }
            else
            {
                if (secondStart > firstEnd)
                {
                    result = secondStart - firstEnd;
                }
                else
                {
                    result = 0;
                }
            }

            return result;
        }

        internal static bool IsZeroPoint([System.Runtime.InteropServices.In] TPoint point)
        {
            return point.X == 0 && point.Y == 0;
        }

        /// <summary>
        /// Sort comparer over GuideEntry objects that is negative, zero or positive as first's
        /// Guide is smaller, equal or larger; e.g. Guides 4 and 10 give -6.
        /// </summary>
        internal static int CompareGuides(object first, object second)
        {
            int result = ((first as GuideEntry).Guide - (second as GuideEntry).Guide);

            return result;
        }

        /// <summary>
        /// Grows the rectangle by dx to the right and by dy downward while Left and Top stay fixed;
        /// negative values shrink it.
        /// </summary>
        internal static TRect ExpandRect([System.Runtime.InteropServices.In] TRect rect, int dx, int dy)
        {
            TRect result = rect;
            result.Right = result.Right + dx;
            result.Bottom = result.Bottom + dy;

            return result;
        }

        public static void InitializeDesigner()
        {
        }
    }
}
