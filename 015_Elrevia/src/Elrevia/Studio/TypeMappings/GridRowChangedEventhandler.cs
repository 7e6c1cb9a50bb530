/*
 * BaseDesignerDataGrid extends the WinForms DataGrid with helpers that work on its first table
 * style. It commits or cancels the current edit, raises GridRowChanged, and moves the current cell
 * to one end of the grid on directed selection. GridRowChangedEventArgs carries no data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Elrevia.Studio.TypeMappings {
    internal class GridRowChangedEventArgs : EventArgs {

    }

    [ToolboxItem(false)]
    internal class BaseDesignerDataGrid : DataGrid {

        /// <summary>
        /// Holds the handlers that OnGridRowChanged calls; Dispose drops them so the grid no longer
        /// references its subscribers.
        /// </summary>
        GridRowChangedEventHandler GridRowChanged;

        protected override void
        Dispose(bool disposing) {
            if (disposing) {
                GridRowChanged = null;
            }
            base.Dispose(disposing);
        }

        virtual internal void 
        EndCurrentEdit() {
            
            int currentRow = CurrentCell.RowNumber;
            // Commits only when the current row lies inside the bound list. The cell's column
            // style ends its edit without aborting, and then ListManager pushes the row edit to
            // the data source.
            if (ListManager != null	&& currentRow >= 0 && currentRow < ListManager.Count) {
                if (ColumnStyles != null)
                    EndEdit(ColumnStyles[CurrentCell.ColumnNumber], currentRow, false);
                ListManager.EndCurrentEdit();
            }
        }

        internal void CancelEdit() {
            CancelEditing();
        }

        public virtual void 
        OnGridRowChanged(GridRowChangedEventArgs e) {
            // Handlers receive null as the sender.
            if (GridRowChanged != null)
                GridRowChanged(null, e);
        }

        protected override void 
        Select(bool directed, bool forward) {
            base.Select(directed, forward);
            if (directed
                    && ListManager != null
                    && RowCount >= 0 
                    && ColumnStyles != null
                    && ColumnStyles.Count > 0) {
                // Entering forward lands on the first cell; entering backward lands on the last
                // column of the last row.
                if (forward)
                    CurrentCell = new DataGridCell(0, 0);
                else 
                    CurrentCell = new DataGridCell(RowCount - 1, ColumnStyles.Count - 1);
            }
        }

        internal void
        OnColumnStartedEditing(Rectangle rect) {
            // Makes the protected ColumnStartedEditing callable from inside the assembly.
            base.ColumnStartedEditing(rect);
        }

        #region src/Elrevia/Studio/TypeMappings/BaseDesignerDataGrid.cs properties


        internal GridColumnStylesCollection 
        ColumnStyles {
            get {
                if (TableStyles.Count > 0)
                    return TableStyles[0].GridColumnStyles;
                return null;
            }
        }

        internal DataGridTableStyle
        DataGridTableStyle {
            get {
                if (TableStyles.Count > 0) {
                    return TableStyles[0];
                }
                // Without a table style, the DataGrid's default table style is returned, so this
                // property never yields null.
                return DataGridTableStyle.DefaultTableStyle;
            }
        }

        #endregion

        internal GridColumnStylesCollection GridDataColumnStyles {
			get { return ColumnStyles; }
        }
        internal int RowCount {
            get { return ListManager.Count; }
        }
    }

}
