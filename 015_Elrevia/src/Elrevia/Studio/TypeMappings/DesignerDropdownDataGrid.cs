/*
 * Shows a DataTable in a WinForms DataGrid through a single table style. Editable columns get a
 * ComboColumn whose item list SetItems fills, and read-only columns get a plain text box column.
 * UpdateGridView raises a flag and forces a layout. OnLayout then uses the flag once, sharing the
 * available width among the columns whose width is above zero. OnLeave remembers the focused row,
 * so LastRowWithFocus can still report it after focus has moved away, until
 * ClearLastRowWithFocusIndex resets it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Elrevia.Studio.TypeMappings {
    /// <summary>
    /// ToolboxItem(false) keeps this control out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    class DesignerDropdownDataGrid : BaseDesignerDataGrid {
        /// <summary>
        /// Puts the record back to the -2 sentinel, so LastRowWithFocus reports the live current
        /// row again until the next OnLeave.
        /// </summary>
        public void ClearLastRowWithFocusIndex() {
            m_lastRowWithFocusIndex = DefaultRowWithFocusIndex;
        }

        /// <summary>
        /// Adds nothing to the base column creation; the column styles this grid shows come from
        /// SetDataTable.
        /// </summary>
        protected override DataGridColumnStyle
        CreateGridColumn(System.ComponentModel.PropertyDescriptor prop ) {
            return base.CreateGridColumn(prop);
        }

        /// <summary>
        /// columnNum indexes the first table style's column-style collection, which can differ from
        /// the data column number when SetDataTable skipped entries. A missing table style or an
        /// out-of-range index throws inside the try and yields null, and so does a style that is
        /// not a ComboColumn.
        /// </summary>
        internal ComboColumn GetGridColumn(int columnNum) {
            try {
                return (ColumnStyles[columnNum] as ComboColumn);
            } catch {
            }
            return null;
        }

        /// <summary>
        /// A width of zero marks a column that the width-sharing code leaves hidden, so only wider
        /// columns are counted.
        /// </summary>
        protected int GetVisibleColumnCount() {
            int visCount = 0;
            for (int i = 0; i < ColumnStyles.Count; i++) {
                if (ColumnStyles[i].Width > 0)
                    visCount++;
            }
            return visCount;
        }

        /// <summary>
        /// Shows every data column in table order; for a three-column table the order array is {0,
        /// 1, 2}.
        /// </summary>
        internal void SetDataTable(DataTable dataTable) {
            int[] columnOrder = new int[dataTable.Columns.Count];
            for (int i = 0; i < columnOrder.Length; i++)
                columnOrder[i] = i;
            SetDataTable(dataTable, columnOrder);
        }

        /// <summary>
        /// columnOrder[i] gives the data column shown at grid position i; entries outside
        /// 0..dataTable.Columns.Count-1 are skipped, so that grid position gets no column style.
        /// </summary>
        internal void SetDataTable(DataTable dataTable, int[] columnOrder) {
            // A table style is matched to its table through MappingName, so a table without a name
            // is given a fixed one first.
            if (dataTable.TableName == String.Empty) {
                dataTable.TableName = "DesignerDropdownGridTable";
            }
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            tableStyle.MappingName = dataTable.TableName;
            
            DataGridColumnStyle[] columnStyles = new DataGridColumnStyle[columnOrder.Length];
            // Example: columnOrder {2, 0, 5} on a three-column table adds styles for data column
            // 2, then data column 0; 5 is out of range and gets no style.
            for (int i = 0; i < columnOrder.Length; ++i) {
                int columnNum = columnOrder[i];
                if (columnNum >= 0 && columnNum < dataTable.Columns.Count) {
                    DataColumn dataColumn = dataTable.Columns[columnNum];
					// A read-only column gets a text box column; any other column gets a
					// ComboColumn that holds this grid and the data column index.
					if ( dataColumn.ReadOnly ) {
						columnStyles[i] = new DataGridTextBoxColumn();
					} else {
												columnStyles[i] = new ComboColumn(this, columnNum);
					}
					columnStyles[i].MappingName = dataColumn.ColumnName;
					columnStyles[i].HeaderText = dataColumn.ColumnName;
					columnStyles[i].ReadOnly = dataColumn.ReadOnly;
                    tableStyle.GridColumnStyles.Add(columnStyles[i]);
                }
            }

            // Each call adds one more table style, while ColumnStyles and the width code read only
            // the first one.
            base.TableStyles.Add(tableStyle);
        }
        /// <summary>
        /// Shows rows the dialog has just put in the grid's table: the column widths are shared
        /// out again on the next layout, which runs now.
        /// </summary>
        internal void UpdateGridView() {
            PerformAdjustColumnWidths = true;
            PerformLayout();
        }

        /// <summary>
        /// Shares out the width at once, without the flag or the scroll bar loop that OnLayout
        /// uses. Four pixels are kept back from the client width, and the row header and a visible
        /// vertical scroll bar are subtracted.
        /// </summary>
        internal void AdjustColumnWidths() {
            try {
                SuspendLayout();
                {
                    int visCount = GetVisibleColumnCount();
                    if (ColumnStyles == null || ColumnStyles.Count == 0 || visCount == 0)
                        return;

                    int totalWidth = ClientRectangle.Width - 4;
                    if (TableStyles[0].RowHeadersVisible)
                        totalWidth -= TableStyles[0].RowHeaderWidth;
                    if (VertScrollBar.Visible)
                        totalWidth -= VertScrollBar.Width;

                    // Integer division leaves a remainder, which goes to the last column: with 301
                    // pixels and three visible columns, two columns get 100 and the last gets 301
                    // - 2 * 100 = 101.
                    int avgWidth = totalWidth / visCount;

                    int i;
                    for (i = 0; i < ColumnStyles.Count - 1; i++) {
                        if (ColumnStyles[i].Width > 0)
                            ColumnStyles[i].Width = avgWidth;
                    }
                    ColumnStyles[ColumnStyles.Count - 1].Width = totalWidth - ((visCount - 1) * avgWidth);
                }
            } catch // Theoretically these adjustments can fail occasionally, but only with cosmetic effect
            {
            } finally {
                // Also runs on the early return inside the try, so every SuspendLayout is matched
                // by a ResumeLayout.
                ResumeLayout(true);
            }
        }
        protected override void OnLayout(LayoutEventArgs e) {
            base.OnLayout(e);

            // Nothing happens unless UpdateGridView or PerformAdjustColumnWidths has set the flag,
            // so ordinary layouts keep the user's column widths.
            if (GridDataColumnStyles == null || !m_performAdjustColumnWidths)
                return;

            // The flag is cleared before the work so that the base.OnLayout calls inside the loop,
            // and later layouts, do not share the widths out again.
            m_performAdjustColumnWidths = false;
            int visCount = 0;
            foreach (DataGridColumnStyle gridColumn in GridDataColumnStyles) {
                if (gridColumn.Width > 0)
                    ++visCount;
            }
            if (visCount == 0)
                return;
            {
                bool stabilized = false;
                {
                    {
                        {
                            {
                                // New widths can show or hide the vertical scroll bar, which
                                // changes the width available. The loop lays out again until the
                                // bar's visibility matches what it was when the widths were
                                // computed, and gives up after five cycles.
                                for (int cycle = 0; !stabilized && cycle < 5; cycle++) {
                                    bool vertScrollBarVisible = VertScrollBar.Visible;
                                    int totalWidth = ClientRectangle.Width - 4;
                                    // The row header is subtracted only when exactly one table
                                    // style exists.
                                    if (TableStyles.Count == 1 && TableStyles[0].RowHeadersVisible)
                                        totalWidth -= TableStyles[0].RowHeaderWidth;
                                    if (vertScrollBarVisible)
                                        totalWidth -= VertScrollBar.Width;
                                    int avgWidth = totalWidth / visCount;

                                    for (int i = 0; i < GridDataColumnStyles.Count - 1; i++) {
                                        if (GridDataColumnStyles[i].Width > 0)
                                            GridDataColumnStyles[i].Width = avgWidth;
                                    }
                                    GridDataColumnStyles[GridDataColumnStyles.Count - 1].Width = totalWidth - ((visCount - 1) * avgWidth);
                                    base.OnLayout(e);
                                    stabilized = (vertScrollBarVisible == VertScrollBar.Visible);
                                }
                            }
                        }
                    }
                }
            }
        }
        protected override void OnLeave(EventArgs e) {
            // Stored so that LastRowWithFocus still reports this row after the grid has lost
            // focus.
            m_lastRowWithFocusIndex = this.CurrentCell.RowNumber;
            base.OnLeave(e);
        }
        protected override bool ProcessKeyPreview(ref Message m) {
            // For the two message codes tested, the key comes from WParam combined with the
            // current modifier keys and masked to the key code. Tab returns true, so the message
            // counts as handled and the base preview never sees it.
            if (m.Msg == 0x0101 || m.Msg == 0x0105) {
                Keys key = (Keys)((m.WParam.ToInt32() | (int)Control.ModifierKeys) & (int)Keys.KeyCode);
                if (key == Keys.Tab) {
                    return true;
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// colNum selects a column style the same way GetGridColumn does. When that style is a
        /// ComboColumn, its item list is replaced by items; otherwise nothing changes.
        /// </summary>
        public void SetItems(int colNum, string[] items) {
            ComboColumn cCombo = GetGridColumn(colNum);

            if (cCombo != null) {
                cCombo.ColumnValues.Clear();
                cCombo.ColumnValues.AddRange(items);
            }
        }

        #region src/Elrevia/Studio/TypeMappings/DesignerDropdownDataGrid.cs properties

        /// <summary>
        /// Uses the same first-table-style lookup as the base class property, and returns null
        /// until SetDataTable has added a table style.
        /// </summary>
        protected GridColumnStylesCollection ColumnStyles {
            get {
                if (TableStyles.Count > 0)
                    return TableStyles[0].GridColumnStyles;
                return null;
            }
        }
        internal bool PerformAdjustColumnWidths {
            set { m_performAdjustColumnWidths = value; }
        }
        /// <summary>
        /// -2 means no row has been recorded since construction or since the last
        /// ClearLastRowWithFocusIndex.
        /// </summary>
        const int DefaultRowWithFocusIndex = -2;
        bool m_performAdjustColumnWidths = false;
        int m_lastRowWithFocusIndex = DefaultRowWithFocusIndex;
        public int LastRowWithFocus {
            get {
                if (m_lastRowWithFocusIndex == DefaultRowWithFocusIndex)
                    return this.CurrentCell.RowNumber;
                else
                    return m_lastRowWithFocusIndex;
            }
        }
        #endregion
    }
}
