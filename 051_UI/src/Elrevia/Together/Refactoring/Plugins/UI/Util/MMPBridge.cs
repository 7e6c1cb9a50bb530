/*
 * Binds the members held by a MoveMemParametersBase to a DataGrid so the user can pick members and
 * toggle their abstract flag. setupGrid builds a DataTable with one row per member and a display
 * name, a selected flag, an abstract flag and the signature. It shows the rows through a DataView
 * sorted by name and installs a table style whose custom columns look up the member's MSInfo by
 * that signature. Cell edits raise the table's ColumnChanged event, and OnColumnChange copies the
 * new value into the MSInfo and then calls any handlers added to OnColumnChanged. setupGrid must
 * run before spreadColumns, because it sets the grid, table and column fields that spreadColumns
 * reads.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using com.elrevia.refactoring.plugins.movemem;
using Elrevia.Together.Refactoring.Platform.UI;

namespace Elrevia.Together.Refactoring.Plugins.UI.Util
{
    internal delegate void ChangesNotifier();

    public class MMPBridge
    {
        /// <summary>
        /// Column names double as grid mapping names. TABLE_NAME must match both the table's name
        /// and the table style's MappingName, or the grid ignores the style, and OnMouseDown finds
        /// the style by it. COL_SIGNATURE gets no column style, so it is not shown and serves only
        /// as the key for getMemberInfo.
        /// </summary>
        private class DataConstants
        {
            public const string COL_NAME = "$name";
            public const string COL_SELECTED = "$check";
            public const string COL_ABSTRACT = "$abstract";
            public const string COL_SIGNATURE = "$signature";
            public const string TABLE_NAME = "$table_name";
        }
        /**
         * Grid member column.
         */
        private class DataGridMemberColumn: DataGridColumnEx
        {
            private MoveMemParametersBase parameters;
            
            /// <summary>
            /// Read-only column that draws the member's icon and signature itself, not the mapped
            /// name text.
            /// </summary>
            public DataGridMemberColumn(MoveMemParametersBase parameters)
            {
                this.parameters = parameters;
                ReadOnly = true;
            }
            
            override protected int GetMinimumHeight()
            {
                return DGrid.Font.Height + 4;
            }
            
            override protected Size GetPreferredSize(Graphics g, Object value)
            {
                return new Size(DGrid.Font.Height + 4, 128);
            }

            override protected void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
                Brush backBrush, Brush foreBrush, bool alignToRight)
            {
                // The current row uses the selection brushes, so the highlight matches the rest of
                // the row.
                if (isCurrent(source, rowNum))
                {
                    backBrush = SelectedBackBrush;
                    foreBrush = SelectedForeBrush;
                }
                MSInfo info = GetInfo(rowNum);
                // A member the parameters want selected but that is unchecked is drawn in red,
                // flagging the mismatch to the user.
                if (parameters.shouldBeSelected(info.getSignature())
                    && !info.isSelected())
                {
                    foreBrush = Brushes.Red;
                }
                g.FillRectangle(backBrush, bounds);

                Image img = RefactoringImages.Instance.getElementImage(info.getMemberKind(),
                    info.getVisibility().getSciProperty());
                g.DrawImage(img, bounds.Left + 1, bounds.Top + 1);

                // Text starts 5 pixels right of the icon; for example, a 16-pixel icon in a cell
                // at x = 100 puts the text at x = 121.
                bounds = new Rectangle(bounds.Left + img.Width + 5, bounds.Top, bounds.Width - img.Width - 5,
                    bounds.Height);
                g.DrawString(info.getSignature(), DataGridTableStyle.DataGrid.Font, foreBrush, bounds);
            }

            /// <summary>
            /// rowNum is a position in the sorted view, so the row is reached through DView and not
            /// through the table, then its signature selects the MSInfo.
            /// </summary>
            private MSInfo GetInfo(int rowNum)
            {
                DataRow row = DView[rowNum].Row;
                String signature = (String) row[DataConstants.COL_SIGNATURE];
                return parameters.getMemberInfo(signature);
            }
        }

        /**
         * Grid abstract column.
         */
        private class DataGridAbstractColumn: DataGridBoolColumnEx
        {
            private MoveMemParametersBase parameters;

            /// <summary>
            /// Check-box column for the abstract flag that is editable and painted only for members
            /// whose flag can change or is already set.
            /// </summary>
            public DataGridAbstractColumn(MoveMemParametersBase parameters)
            {
                this.parameters = parameters;
            }
            
            /// <summary>
            /// Editing starts only for members whose abstract flag can change; for the rest the
            /// click is ignored and the value stays as is.
            /// </summary>
            override protected void startEditing(CurrencyManager source, int rowNum, Rectangle bounds,
                bool readOnly, String instantText, bool cellIsVisible)
            {
                DataRow row = DView[rowNum].Row;
                String signature = (String) row[DataConstants.COL_SIGNATURE];
                MSInfo info = parameters.getMemberInfo(signature);
                if (info.canChangeAbstract())
                {
                    base.startEditing(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
                }
            }
            
            /// <summary>
            /// A row that is neither changeable nor abstract gets a plain filled cell with no check
            /// box. If that cell is the grid's current cell, it is filled with SelectedForeBrush so
            /// the focus is still visible.
            /// </summary>
            override protected void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
                Brush backBrush, Brush foreBrush, bool alignToRight)
            {
                if (IsAbstract(rowNum))
                {
                    base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
                }
                else
                {
                    Brush br = backBrush;
                    if (source.Position == rowNum)
                    {
                        if (this == DataGridTableStyle.GridColumnStyles[DataGridTableStyle.DataGrid.CurrentCell.ColumnNumber])
                        {
                            br = SelectedForeBrush;
                        }
                    }
                    g.FillRectangle(br, bounds);
                }
            }

            /// <summary>
            /// True when the flag can be changed or the member is already abstract, so a fixed
            /// abstract member shows a check box that cannot be edited.
            /// </summary>
            private bool IsAbstract(int rowNum)
            {
                DataRow row = DView[rowNum].Row;
                String signature = (String) row[DataConstants.COL_SIGNATURE];
                MSInfo info = parameters.getMemberInfo(signature);
                return info.canChangeAbstract() || info.isAbstract();
            }
        }



        public MMPBridge(MoveMemParametersBase parameters)
        {
            this.parameters = parameters;
        }
        
        /// <summary>
        /// Order matters: the grid is stored first and the table filled before MakeTableStyle,
        /// because the name column's width is measured from both. SetupRowHeight then needs the
        /// finished style. The ColumnChanged handler is added only after InitTable, so filling the
        /// rows writes nothing back into the MSInfo objects.
        /// </summary>
        public void setupGrid(DataGrid grid)
        {
            this.grid = grid;
            table = MakeTable();
            view = MakeView(table);
            InitTable(table);
            DataGridTableStyle tabel_style = MakeTableStyle();
            SetupRowHeight(tabel_style);
            grid.TableStyles.Add(tabel_style);
            grid.DataSource = view;
            table.ColumnChanged += new DataColumnChangeEventHandler(OnColumnChange);
            grid.BackgroundColor = grid.BackColor;
            grid.CaptionVisible = false;
            grid.SizeChanged += new EventHandler(OnGridChanged);
            grid.MouseDown += new MouseEventHandler(OnMouseDown);
        }
        
        /// <summary>
        /// Row height is the tallest name text measured word-wrapped at the name column's width,
        /// plus 3 pixels. For example, texts measuring 15 and 30 pixels give 33; an empty table
        /// gives 3.
        /// </summary>
        private void SetupRowHeight(DataGridTableStyle tblStyle)
        {
            int height = 0;
            Graphics g = grid.CreateGraphics();
            int width = tblStyle.GridColumnStyles[DataConstants.COL_NAME].Width;
            for (int i = 0; i < table.Rows.Count; ++i)
            {
                DataRow currentRow;
                currentRow = table.Rows[i];
                String text = currentRow[DataConstants.COL_NAME] as String;
                if (text != null)
                {
                    int rowHeight = (int) g.MeasureString(text, grid.Font, width).Height;
                    if (rowHeight > height)
                    {
                        height = rowHeight;
                    }
                }
            }
            tblStyle.PreferredRowHeight = height + 3;
        }

        /// <summary>
        /// Re-spreads the columns each time the grid is resized, so they keep filling its width.
        /// </summary>
        private void OnGridChanged(Object sender, EventArgs e)
        {
            spreadColumns();
        }

        /**
         * Clicking on a cell of a boolean column lets it change its value as editing starts.
         */
        private void OnMouseDown(Object sender, MouseEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            if (grid != null)
            {
                DataGrid.HitTestInfo hit = grid.HitTest(e.X, e.Y);
                switch (hit.Type)
                {
                    // Only hits on a cell act. Both the check column and the abstract column
                    // qualify, since the abstract column derives from DataGridBoolColumnEx.
                    case DataGrid.HitTestType.Cell:
                        DataGridColumnStyle column = grid.TableStyles[DataConstants.TABLE_NAME].GridColumnStyles[hit.Column];
                        if (column is DataGridBoolColumnEx)
                        {
                            ((DataGridBoolColumnEx) column).ChangeOnStartEditing();
                        }
                        break;
                }
            }
        }
        
        /**
         * Spreads columns to fill the whole grid's width.
         */
        public void spreadColumns()
        {
            // The abstract column exists only when the parameters asked to show it, so it is left
            // out of the list when null.
            DataGridColumnStyle[] columns;
            if (abstractColumn == null)
            {
                columns = new DataGridColumnStyle[] {checkColumn, nameColumn};
            }
            else
            {
                columns = new DataGridColumnStyle[] {checkColumn, nameColumn, abstractColumn};
            }
            GridUtil.spreadColumns(columns, table, grid);
        }
        
        /**
         * When a columm value changes, corresponding MSInfo will be changed too.
         */
        private void OnColumnChange(object sender, DataColumnChangeEventArgs e)
        {
            // The hidden signature identifies the member; rows without one are skipped.
            String signature = (String) e.Row[DataConstants.COL_SIGNATURE];
            
            if (signature != null)
            {
                MSInfo info = parameters.getMemberInfo(signature);
                
                if (info != null)
                {
                    // Only the abstract and selected columns copy values into the MSInfo, but an
                    // edit to any column of a known member still reaches the notifier.
                    if (e.Column.ColumnName == DataConstants.COL_ABSTRACT)
                    {
                        Object isAbstract = e.Row[DataConstants.COL_ABSTRACT];
                        if (isAbstract != null)
                        {
                            info.setAbstract((bool) isAbstract);
                        }
                    }
                    else if (e.Column.ColumnName == DataConstants.COL_SELECTED)
                    {
                        info.setSelected((bool) e.Row[DataConstants.COL_SELECTED]);
                    }
                    
                    // Handlers run before the repaint, so the red "should be selected" marks are
                    // redrawn from the updated state. Without a subscriber neither the
                    // notification nor the Invalidate happens.
                    if (changesNotifier != null)
                    {
                        changesNotifier();
                        grid.Invalidate();
                    }
                }
            }
        }

        private void InitTable(DataTable table)
        {
            // Members are read by index from 0 to getMembersCount() - 1, one row each, in the
            // parameters' own order; the view applies the sort afterwards.
            for (int i = 0; i < parameters.getMembersCount(); i++)
            {
                MSInfo info = parameters.getMemberInfo(i);
                DataRow row = table.NewRow();
                row[DataConstants.COL_NAME] = parameters.getPresentableSignature(info);
                row[DataConstants.COL_SELECTED] = info.isSelected();
                // Members whose abstract flag cannot change store DBNull, so the cell holds no
                // true or false value.
                if (info.canChangeAbstract())
                {
                    row[DataConstants.COL_ABSTRACT] = info.isAbstract();
                }
                else
                {
                    row[DataConstants.COL_ABSTRACT] = DBNull.Value;
                }
                row[DataConstants.COL_SIGNATURE] = info.getSignature();
                table.Rows.Add(row);
                // infoMap links each MSInfo to its row; Hashtable.Add throws if the same MSInfo
                // comes twice.
                infoMap.Add(info, row);
            }
        }

        private DataView MakeView(DataTable table)
        {
            // Rows are shown sorted by name ascending, which is why the column classes resolve row
            // numbers through the view. With new rows and deletions disallowed, the grid shows no
            // append row and cannot remove members.
            DataView view = new DataView(table, null, DataConstants.COL_NAME + " ASC", DataViewRowState.CurrentRows);
            view.AllowNew = false;
            view.AllowDelete = false;
            return view;
        }

        private DataTable MakeTable()
        {
            DataTable table = new DataTable(DataConstants.TABLE_NAME);
            table.Columns.Add(new DataColumn(DataConstants.COL_NAME, typeof (string)));
            table.Columns.Add(new DataColumn(DataConstants.COL_SELECTED, typeof (bool)));
            // Typed bool, but InitTable puts DBNull here for members whose abstract flag is fixed.
            table.Columns.Add(new DataColumn(DataConstants.COL_ABSTRACT, typeof (bool)));
            table.Columns.Add(new DataColumn(DataConstants.COL_SIGNATURE, typeof (string)));
            return table;
        }

        private DataGridTableStyle MakeTableStyle()
        {
            ResourceManager resManager = new ResourceManager(typeof (MMPBridge));
            DataGridTableStyle tableStyle = new DataGridTableStyle();
            // The check column is editable and 24 pixels wide; its instance is kept in a field for
            // spreadColumns.
            checkColumn = new DataGridBoolColumnEx();
            checkColumn.MappingName = DataConstants.COL_SELECTED;
            checkColumn.HeaderText = resManager.GetString("checkColumn.HeaderText");
            checkColumn.ReadOnly = false;
            checkColumn.Width = 24;
            tableStyle.GridColumnStyles.Add(checkColumn);

            nameColumn = new DataGridMemberColumn(parameters);
            nameColumn.MappingName = DataConstants.COL_NAME;
            nameColumn.HeaderText = resManager.GetString("nameColumn.HeaderText");
            nameColumn.ReadOnly = true;
            // Width is measured by GridUtil from the table's rows and the grid, with 80 passed as
            // the last argument.
            nameColumn.Width = GridUtil.getMaxWidth(nameColumn, table, grid, 80);
            tableStyle.GridColumnStyles.Add(nameColumn);

            if (parameters.getShowAbstract())
            {
                abstractColumn = new DataGridAbstractColumn(parameters);
                abstractColumn.MappingName = DataConstants.COL_ABSTRACT;
                abstractColumn.HeaderText = resManager.GetString("abstractColumn.HeaderText");
                abstractColumn.ReadOnly = false;
                abstractColumn.Width = 96;
                tableStyle.GridColumnStyles.Add(abstractColumn);
            }
            
            tableStyle.HeaderForeColor = SystemColors.ControlText;
            tableStyle.RowHeadersVisible = false;
            tableStyle.AllowSorting = true;
            // Ties this style to the table named TABLE_NAME; without the match the grid would show
            // its default columns.
            tableStyle.MappingName = DataConstants.TABLE_NAME;
            return tableStyle;
        }

        /// <summary>
        /// Backing multicast delegate for OnColumnChanged; null while nothing is subscribed, which
        /// OnColumnChange checks before calling it.
        /// </summary>
        private ChangesNotifier changesNotifier;
        private DataGridColumnStyle checkColumn;
        private DataGridColumnStyle nameColumn;
        /// <summary>
        /// Null unless getShowAbstract was true when MakeTableStyle ran.
        /// </summary>
        private DataGridColumnStyle abstractColumn;
        private DataGrid grid;
        private DataTable table;
        private DataView view;
        private MoveMemParametersBase parameters;
        /// <summary>
        /// Maps each MSInfo to its DataRow; filled by InitTable.
        /// </summary>
        private Hashtable infoMap = new Hashtable();

        /// <summary>
        /// Explicit add and remove store handlers in changesNotifier, so OnColumnChange can test
        /// for null and invoke it directly.
        /// </summary>
        internal event ChangesNotifier OnColumnChanged
        {
            add
            {
                changesNotifier += value;
            }
            remove
            {
                changesNotifier -= value;
            }
        }
    }
}
