using System;
using System.Reflection;
using System.Runtime.Serialization;
using Elrevia.Vcl.Grids;
using Xunit;

namespace Elrevia.Tests.P016
{
    /// <summary>
    /// A grid's cell layout and a string grid's cell store. A grid is made without its constructor:
    /// making a control runs the Graphics unit's start (GetDC, Win32); its size fields are set as
    /// the constructor sets them.
    /// </summary>
    public class GridTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static object Call(object Self, string Name, params object[] Args)
        {
            MethodInfo M = Self.GetType().GetMethod(Name, Any);
            try { return M.Invoke(Self, Args); }
            catch (TargetInvocationException E) { throw E.InnerException; }
        }

        static TDrawGrid Grid(int Cols, int Rows)
        {
            TDrawGrid G = (TDrawGrid)FormatterServices.GetUninitializedObject(typeof(TDrawGrid));
            Type T = typeof(TCustomGrid);
            void Set(string F, object V) { T.GetField(F, Any).SetValue(G, V); }
            Set("FColCount", Cols); Set("FRowCount", Rows); Set("FFixedCols", 1); Set("FFixedRows", 1);
            Set("FDefaultColWidth", 64); Set("FDefaultRowHeight", 24); Set("FGridLineWidth", 1);
            Set("FOptions", TGridOptions.goFixedVertLine | TGridOptions.goFixedHorzLine | TGridOptions.goVertLine | TGridOptions.goHorzLine);
            Set("FTopLeft", new TGridCoord { X = 1, Y = 1 });
            return G;
        }

        static TGridCoord CellAt(TDrawGrid G, int X, int Y, int Width, int Height)
        {
            object[] Args = { default(TGridDrawInfo), Width, Height };
            Call(G, "CalcDrawInfoXY", Args);
            return (TGridCoord)Call(G, "CalcCoordFromPoint", X, Y, Args[0]);
        }

        [Fact]
        public void APointFallsInTheCellUnderItCountingGridLinesAndMissesPastTheLastCell()
        {
            TDrawGrid G = Grid(5, 5);
            TGridCoord C = CellAt(G, 10, 10, 400, 200);                    // the fixed corner cell
            Assert.Equal((0, 0), (C.X, C.Y));
            C = CellAt(G, 64 + 1 + 64 + 1 + 5, 24 + 1 + 3, 400, 200);   // past one fixed and one scrolled column
            Assert.Equal((2, 1), (C.X, C.Y));
            C = CellAt(G, 5 * 65 + 10, 10, 400, 200);                  // right of the fifth column
            Assert.Equal(-1, C.X);
        }

        [Fact]
        public void AColumnWiderThanTheDefaultMovesTheCellsRightOfIt()
        {
            TDrawGrid G = Grid(5, 5);
            int[] Widths = { 5, 64, 200, 64, 64, 64 };                  // column 1 is 200 wide
            typeof(TCustomGrid).GetField("FColWidths", Any).SetValue(G, Widths);
            Assert.Equal(1, CellAt(G, 65 + 150, 30, 600, 200).X);
            Assert.Equal(2, CellAt(G, 65 + 201 + 10, 30, 600, 200).X);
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
