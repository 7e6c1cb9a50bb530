namespace Elrevia.Vcl.Grids
{
    /// <summary>The string grid's state under the names its members use (no file declared them).</summary>
    public partial class TStringGrid
    {
        /// <summary>The sparse lists of column lines, row lines and the rows' cells (each a TSparseList).</summary>
        internal object FCols;
        internal object FRows;
        internal object FData;
        /// <summary>The move ForAll hands each row's cells, which its callback has no room for.</summary>
        internal int FTempFrom;
        internal int FTempTo;
        /// <summary>Above zero while the editor's text is written into a cell, so the editor is not reloaded from it.</summary>
        internal int FEditUpdate;
        internal bool FUpdating;
        internal bool FNeedsUpdating;

        public partial class ClassInfo
        {
            /// <summary>The string grid's class reference's one instance, which its static constructor makes.</summary>
            public static ClassInfo Instance;
        }
    }

    public partial class TStringGridStrings
    {
        /// <summary>The grid whose row or column this list stands for.</summary>
        internal TStringGrid bvq;
    }
}
