using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Grids
{
    /// <summary>The grid's state, under the names its members use (no file declared them).</summary>
    public abstract partial class TCustomGrid
    {
        internal TGridCoord FAnchor;
        internal TGridCoord FCurrent;
        internal TGridCoord FTopLeft;
        internal TPoint FHitTest;
        internal TInplaceEdit FInplaceEdit;
        internal int FInplaceCol = -1;
        internal int FInplaceRow = -1;
        internal bool FCanEditModify;
        internal bool FEditorMode;
        internal int FColCount;
        internal int FRowCount;
        internal int FFixedCols;
        internal int FFixedRows;
        internal int FGridLineWidth;
        internal TGridOptions FOptions;
        /// <summary>Options a grid has on top of its own while a form designer shows it.</summary>
        internal TGridOptions DesignOptionsBoost;
        internal TColor FFixedColor;
        internal TScrollStyle FScrollBars;
        internal Elrevia.Vcl.Forms.TBorderStyle FBorderStyle;
        internal int FDefaultColWidth;
        internal int FDefaultRowHeight;
        internal bool FDefaultDrawing;
        internal bool FSaveCellExtents;
        /// <summary>Per column/row extents and tab stops: element 0 holds the count (the Grids unit's extent rules).</summary>
        internal int[] FColWidths;
        internal int[] FRowHeights;
        internal int[] FTabStops;
        internal TGridState FGridState;
        internal int FMoveIndex;
        internal int FMovePos;
        internal int FSizingIndex;
        internal int FSizingPos;
        internal int FSizingOfs;
        /// <summary>Pixels scrolled into the first non-fixed column (single-column pixel scrolling).</summary>
        internal int FColOffset;

        /// <summary>Draws one cell; the draw grid, string grid, outline and calendar each draw their own.</summary>
        protected internal abstract void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState);

        /// <summary>A grid whose cells show data held elsewhere repaints whole when its size changes; this one holds its own.</summary>
        internal bool VirtualView { get { return false; } }
    }
}
