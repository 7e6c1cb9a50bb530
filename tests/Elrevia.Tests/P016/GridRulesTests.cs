/*
 * Calls the Grids unit's non-public static helpers by reflection: the rectangle spanned by two
 * corner cells, the test for a cell inside that rectangle, and the size tables kept for columns
 * and rows. A size table is an int array whose entry 0 holds the count and whose later entries
 * hold the sizes.
 */
using System;
using System.Reflection;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Types;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>The Grids unit's rules that a grid's selection and column/row sizes rest on (internal to the unit).</summary>
    public class GridRulesTests
    {
        /// <summary>
        /// Finds the helper by name among the unit's non-public static methods and rethrows the
        /// inner exception, so Assert.Throws sees the grid's own error rather than
        /// TargetInvocationException.
        /// </summary>
        static object Call(string Name, params object[] Args)
        {
            MethodInfo M = typeof(Elrevia.Vcl.Grids.Unit).GetMethod(Name, BindingFlags.Static | BindingFlags.NonPublic);
            try { return M.Invoke(null, Args); }
            catch (TargetInvocationException E) { throw E.InnerException; }
        }

        static TGridCoord Cell(int X, int Y) { return new TGridCoord { X = X, Y = Y }; }

        [Fact]
        public void ASelectionIsTheRectangleOfItsTwoCornerCellsInAnyOrder()
        {
            TRect R = (TRect)Call("GridRect", Cell(5, 2), Cell(1, 7));
            Assert.Equal(new[] { 1, 2, 5, 7 }, new[] { R.Left, R.Top, R.Right, R.Bottom });
            R = (TRect)Call("GridRect", Cell(1, 7), Cell(5, 2));
            Assert.Equal(new[] { 1, 2, 5, 7 }, new[] { R.Left, R.Top, R.Right, R.Bottom });
            Assert.True((bool)Call("PointInGridRect", 5, 7, R));      // its last column and row are in it
            // Column 6 lies one past the right edge at 5.
            Assert.False((bool)Call("PointInGridRect", 6, 7, R));
        }

        [Fact]
        public void ASizeTableKeepsItsCountFirstAndRefusesToLoseMoreThanItHas()
        {
            int[] Sizes = null;
            // Reflection writes the ref array argument back into Args, so each call's result is
            // read from Args[0] and passed on to the next call.
            object[] Args = { Sizes, 0, 3, 24 };
            Call("ModifyExtents", Args);                                 // three columns of the default width
            Assert.Equal(new[] { 3, 24, 24, 24 }, (int[])Args[0]);
            Args = new object[] { Args[0], 1, 0 };
            Call("UpdateExtents", Args);                                 // down to one
            Assert.Equal(new[] { 1, 24 }, (int[])Args[0]);
            Args = new object[] { Args[0], 0, -2, 0 };
            // A table of one entry can't lose two, so the change raises EInvalidGridOperation.
            Assert.Throws<EInvalidGridOperation>(() => Call("ModifyExtents", Args));
            Args = new object[] { Args[0], 0, 0 };
            Call("UpdateExtents", Args);                                 // none left: an empty table
            Assert.Empty((int[])Args[0]);
        }
    }
}
