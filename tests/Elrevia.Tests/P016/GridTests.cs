using System;
using System.Reflection;
using Elrevia.Vcl.Grids;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// A grid's cell layout (a grid made by its constructor: five by five, one fixed column and
    /// row, 64 by 24 cells, lines 1 wide) and a string grid's cell store.
    /// </summary>
    public class GridTests
    {
        static TDrawGrid Grid(int Width, int Height)
        {
            TDrawGrid G = new TDrawGrid(null);
            G.Width = Width;
            G.Height = Height;
            return G;
        }

        [Fact]
        public void APointFallsInTheCellUnderItCountingGridLinesAndMissesPastTheLastCell()
        {
            TDrawGrid G = Grid(400, 200);
            TGridCoord C = G.MouseCoord(10, 10);                          // the fixed corner cell
            Assert.Equal((0, 0), (C.X, C.Y));
            C = G.MouseCoord(64 + 1 + 64 + 1 + 5, 24 + 1 + 3);            // past one fixed and one scrolled column
            Assert.Equal((2, 1), (C.X, C.Y));
            C = G.MouseCoord(5 * 65 + 10, 10);                            // right of the fifth column
            Assert.Equal((-1, -1), (C.X, C.Y));
        }

        [Fact]
        public void AColumnWiderThanTheDefaultMovesTheCellsRightOfIt()
        {
            TDrawGrid G = Grid(600, 200);
            G[1] = 200;                                                   // ColWidths[1]
            Assert.Equal(1, G.MouseCoord(65 + 150, 30).X);
            Assert.Equal(2, G.MouseCoord(65 + 201 + 10, 30).X);
        }

        static object Call(object Self, string Name, params object[] Args)
        {
            return Self.GetType().GetMethod(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Self, Args);
        }

        [Fact]
        public void AStringGridCellStoreKeepsTextAndObjectsAndDropsEmptyCells()
        {
            Type T = typeof(TStringGrid).Assembly.GetType("Elrevia.Vcl.Grids.TStringSparseList");
            object L = Activator.CreateInstance(T, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { Enum.ToObject(typeof(TStringGrid).Assembly.GetType("Elrevia.Vcl.Grids.TSPAQuantum"), 0) }, null);
            Call(L, "Put", 3, "Alpha");
            Call(L, "PutObject", 7, (object)"tag");
            Assert.Equal("Alpha", Call(L, "Get", 3));
            Assert.Equal("", Call(L, "Get", 7));
            Assert.Equal("tag", Call(L, "GetObject", 7));
            Call(L, "Insert", 0, "Head");                                // cells after it move down one
            Assert.Equal("Alpha", Call(L, "Get", 4));
            Assert.Equal("tag", Call(L, "GetObject", 8));
            Assert.Equal(9, Call(L, "GetCount"));
            Call(L, "Clear");
            Call(L, "Put", 2, "X");
            Assert.Equal(3, Call(L, "GetCount"));
            Call(L, "Put", 2, "");                                       // an empty cell holds nothing
            Assert.Equal(0, Call(L, "GetCount"));
        }
    }
}
