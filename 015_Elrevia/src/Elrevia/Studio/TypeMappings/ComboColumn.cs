/*
 * Turns a DataGrid text column into a drop-down cell: a button bitmap drawn at the cell's right
 * edge opens a borderless list window under the cell, and picking an item writes it into the bound
 * row. The grid mouse handlers track presses on that button and move a private state field from
 * Closed to PendingOpen. The next Paint of the current cell then creates the ComboDropDownWindow
 * and marks it Open. Closing passes through PendingClose, so the mouse-up that ends a closing
 * click does not reopen the list. While the list is open, a thread keyboard hook routes keystrokes
 * to it, and AllowTextEditing decides whether the base text box is used alongside the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elrevia.Studio.TypeMappings
{
	/// <summary>
	/// Identifies, by row and column number, the grid cell whose edit raises the CellEdit event.
	/// </summary>
	public class ComboColumnCellEventArgs : EventArgs
	{
		private int column;

		private int row;

		public int Column
		{
			get
			{
				return this.column;
			}
		}

		public int Row
		{
			get
			{
				return this.row;
			}
		}

		/// <summary>
		/// Takes the row before the column, the reverse of the field order.
		/// </summary>
		public ComboColumnCellEventArgs(int row, int column)
		{
			this.column = column;
			this.row = row;
		}
	}
	
	[DesignerCategoryAttribute("")]
	public class ComboColumn : DataGridTextBoxColumn
	{
		/// <summary>
		/// Shared button faces loaded once by the static constructor; any of them stays null if its
		/// resource failed to load.
		/// </summary>
		private static Bitmap PushButtonNormalBitmap;

		private static Bitmap PushButtonPressedBitmap;

		private static Bitmap PushButtonFocusBitmap;

		/// <summary>
		/// Index of this column in the grid, compared with hit-test and current-cell column
		/// numbers.
		/// </summary>
		private int columnNumber;

		/// <summary>
		/// Values offered in the drop-down; while this is null, ShowDropDown does nothing.
		/// </summary>
		private ArrayList items;

		/// <summary>
		/// Currency manager and row of the cell last passed to Edit, reused when a pick from the
		/// list is written back.
		/// </summary>
		private CurrencyManager source;

		private ComboColumn.DropDownState dropDownState = ComboColumn.DropDownState.Closed;

		private ComboDropDownWindow dropDownWindow;

		/// <summary>
		/// True between Edit and Commit or Abort; Paint draws the button and opens the list only
		/// while this is set.
		/// </summary>
		private bool userIsEditing;

		private bool allowTextEditing;

		private bool boldWhenMatching;

		private bool errorRaised;

		private DataGrid grid;

		private EventHandler itemSelected;

		/// <summary>
		/// Row whose button is held down, or -1; Paint shows the pressed face for that row, and
		/// MouseMove skips hover drawing unless this is -1.
		/// </summary>
		private int mouseDownRow;

		private int rowNumber;

		/// <summary>
		/// Keyboard hook installed while the list is Open and uninstalled by either close method.
		/// </summary>
		private ThreadHook hook;

		private ComboColumnCellEventDelegate cellEditHandler;
		
		[DllImport("user32.dll")]
		private static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
		
		public event EventHandler ItemSelected
		{
			add
			{
				this.itemSelected = (EventHandler)System.Delegate.Combine(this.itemSelected, value);
			}
			remove
			{
				this.itemSelected = (EventHandler)System.Delegate.Remove(this.itemSelected, value);
			}
		}

		static ComboColumn()
		{
			// An exception on any load stops the remaining loads and is swallowed, leaving those
			// fields null; the instance constructor reports this.
			try
			{
				Stream manifestResourceStream = typeof(ComboColumn).Assembly.GetManifestResourceStream("buttonFace.bmp");
				ComboColumn.PushButtonNormalBitmap = new Bitmap(manifestResourceStream);
                manifestResourceStream = typeof(ComboColumn).Assembly.GetManifestResourceStream("buttonFaceFocus.bmp");
                ComboColumn.PushButtonFocusBitmap = new Bitmap(manifestResourceStream);
                manifestResourceStream = typeof(ComboColumn).Assembly.GetManifestResourceStream("buttonFacePressed.bmp");
                ComboColumn.PushButtonPressedBitmap = new Bitmap(manifestResourceStream);
			}
			catch
			{
			}
		}
		
		public ComboColumn(DataGrid grid, int colNum)
		{
			// Reports missing bitmaps but still builds the column; Paint skips a null button
			// bitmap.
			if (ComboColumn.PushButtonNormalBitmap == null || ComboColumn.PushButtonFocusBitmap == null || ComboColumn.PushButtonPressedBitmap == null)
			{
				DesignerUtil.ShowError(null, RM.GetString("CMBCL_BitmapsNotLoaded"));
			}
			this.grid = grid;
			this.columnNumber = colNum;
			this.mouseDownRow = -1;
			// Each column wires itself to the grid's events, and Dispose must remove them again,
			// or the grid keeps calling into this column.
			grid.MouseDown += this.DataGrid_MouseDown;
			grid.MouseMove += this.DataGrid_MouseMove;
			grid.MouseUp += this.DataGrid_MouseUp;
			grid.Scroll += this.DataGrid_Scroll;
		}
		
		public ComboColumn(DataGrid grid, int colNum, ArrayList columnValues) : this(grid, colNum)
		{
			this.items = columnValues;
		}

		public bool AllowTextEditing
		{
			get
			{
				return this.allowTextEditing;
			}
			set
			{
				this.allowTextEditing = value;
			}
		}

		public bool BoldWhenMatching
		{
			get
			{
				return this.boldWhenMatching;
			}
			set
			{
				this.boldWhenMatching = value;
			}
		}

		public int Column
		{
			get
			{
				return this.columnNumber;
			}
		}

		public ArrayList ColumnValues
		{
			get
			{
				return this.items;
			}
			set
			{
				this.items = value;
			}
		}

		public int Row
		{
			get
			{
				return this.rowNumber;
			}
		}

		/// <summary>
		/// Null when no list window exists, which includes every time after the list has closed.
		/// </summary>
		public object SelectedItem
		{
			get
			{
				if (this.dropDownWindow != null)
				{
					return this.dropDownWindow.SelectedItem;
				}
				return null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.grid.MouseDown -= this.DataGrid_MouseDown;
				this.grid.MouseMove -= this.DataGrid_MouseMove;
				this.grid.MouseUp -= this.DataGrid_MouseUp;
				this.grid.Scroll -= this.DataGrid_Scroll;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Cancels editing by clearing the edit flag and closing the list; the base text box is
		/// involved only when text editing is allowed.
		/// </summary>
		protected override void Abort(int rowNum)
		{
			this.userIsEditing = false;
			this.CloseDropDown();
			if (this.allowTextEditing)
			{
				base.Abort(rowNum);
			}
		}

		/// <summary>
		/// Acts only when a mouse-up has set PendingOpen, so the repeated Paint calls made while
		/// editing create at most one window per click.
		/// </summary>
		protected void ShowDropDown(DataGrid parent, Rectangle bounds)
		{
			if (this.items == null)
			{
				return;
			}
			if (this.dropDownState == ComboColumn.DropDownState.PendingOpen)
			{
				// The window opens at the cell's bottom-left corner, sized from the cell, with the
				// cell's current value preselected.
				this.dropDownWindow = new ComboDropDownWindow(parent, this.items, base.GetColumnValueAtRow(this.source, this.rowNumber), new Point(bounds.Left, bounds.Bottom), bounds.Size);
				this.dropDownWindow.Closed += this.DropDownClosed;
				this.dropDownWindow.ItemSelected += this.DropDownItemSelected;
				this.dropDownState = ComboColumn.DropDownState.Open;
				// 4 matches SW_SHOWNOACTIVE in ComboDropDownWindow, so the window appears without
				// taking focus from the grid; the keyboard hook installed next is how keys reach
				// the list.
				ComboDropDownWindow.ShowWindow(this.dropDownWindow.Handle, 4);
				this.hook = new ThreadHook(HookType.WH_KEYBOARD);
				this.hook.HookInvoked += new HookEventHandler(this.KeySink_EatKeystrokes);
				this.hook.Install();
				// Without a text box, repaint so the cell drops its selection highlight while the
				// list is showing.
				if (!this.allowTextEditing)
				{
					base.Invalidate();
				}
			}
		}

		/// <summary>
		/// Unhooks Closed before closing, so this method is not re-entered through DropDownClosed.
		/// It leaves PendingClose rather than Closed: a click on the button while the list is open
		/// closes it here on mouse-down, and DataGrid_MouseUp then only resets to Closed instead of
		/// reopening.
		/// </summary>
		protected void CloseDropDown()
		{
			if (this.dropDownState == ComboColumn.DropDownState.Open)
			{
				this.hook.Uninstall();
				this.dropDownWindow.Closed -= this.DropDownClosed;
				this.dropDownWindow.Close();
				this.dropDownWindow.Dispose();
				this.dropDownWindow = null;
				this.dropDownState = ComboColumn.DropDownState.PendingClose;
				base.Invalidate();
			}
		}

		/// <summary>
		/// Same teardown as CloseDropDown, but goes straight to Closed, so the next mouse-up on the
		/// button opens the list again without a reset step.
		/// </summary>
		public void CloseDDown()
		{
			if (this.dropDownState == ComboColumn.DropDownState.Open)
			{
				this.hook.Uninstall();
				this.dropDownWindow.Closed -= this.DropDownClosed;
				this.dropDownWindow.Close();
				this.dropDownWindow.Dispose();
				this.dropDownWindow = null;
				this.dropDownState = ComboColumn.DropDownState.Closed;
				base.Invalidate();
			}
		}

		/// <summary>
		/// Writes the list's selection only if the user was editing and the list is still open
		/// (SetValue checks this); it returns true in every case.
		/// </summary>
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if (this.userIsEditing)
			{
				this.userIsEditing = false;
				this.SetValue(dataSource, rowNum);
				if (this.allowTextEditing)
				{
					base.Commit(dataSource, rowNum);
				}
				base.Invalidate();
			}
			return true;
		}

		/// <summary>
		/// Edits on cells that are not visible are ignored. Otherwise it records the row and
		/// currency manager for later writes and raises CellEdit before any base editing.
		/// </summary>
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			if (cellIsVisible)
			{
				this.userIsEditing = true;
				this.rowNumber = rowNum;
				this.source = source;
				if (this.cellEditHandler != null)
				{
					ComboColumnCellEventArgs e = new ComboColumnCellEventArgs(rowNum, this.columnNumber);
					this.cellEditHandler(this, e);
				}
				if (this.allowTextEditing)
				{
					base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
					// Narrows the text box by the button width so the drawn button stays visible
					// at the right edge.
					this.TextBox.Width -= ComboColumn.PushButtonNormalBitmap.Width;
					return;
				}
				// Without a text box, repaint so Paint draws the highlight, the focus frame and
				// the button.
				base.Invalidate();
			}
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			DataGrid dataGrid = base.DataGridTableStyle.DataGrid;
			if (dataGrid == null)
			{
				if (!this.errorRaised)
				{
					DesignerUtil.ShowError(null, RM.GetString("CMBCL_NoParentGrid"));
					this.errorRaised = true;
				}
				return;
			}
			// flag: this row and column are the grid's current cell.
			bool flag = dataGrid.CurrentRowIndex == rowNum && dataGrid.CurrentCell.ColumnNumber == this.columnNumber;
			// flag2: use selection colors only while editing without a text box, in the current
			// cell, and while no list is showing (no window, or PendingClose).
			bool flag2 = this.userIsEditing && (!this.allowTextEditing && flag != false) && (this.dropDownWindow == null || this.dropDownState == ComboColumn.DropDownState.PendingClose);
			SolidBrush backBrush2 = new SolidBrush((flag2 != false) ? dataGrid.SelectionBackColor : dataGrid.BackColor);
			SolidBrush foreBrush2 = new SolidBrush((flag2 != false) ? dataGrid.SelectionForeColor : dataGrid.ForeColor);
			object columnValueAtRow = base.GetColumnValueAtRow(source, rowNum);
			// An empty value gets a plain background fill instead of text.
			if (DesignerUtil.NotEmpty(columnValueAtRow))
			{
				this.PaintText(g, bounds, columnValueAtRow.ToString(), backBrush2, foreBrush2, alignToRight);
			}
			else
			{
				g.FillRectangle(backBrush2, bounds);
			}
			if (this.userIsEditing)
			{
				if (flag)
				{
					if (!this.allowTextEditing)
					{
						// A dotted frame in the grid's back color marks the focused cell when no
						// text box is shown.
						Pen pen = new Pen(dataGrid.BackColor, 1f);
						pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
						Rectangle rect = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height - 1);
						g.DrawRectangle(pen, rect);
					}

					// Shows the pressed face while the mouse is held on this row's button, and the
					// normal face otherwise.
					Bitmap bitmap = (this.mouseDownRow == rowNum) ? ComboColumn.PushButtonPressedBitmap : ComboColumn.PushButtonNormalBitmap;
					if (bitmap != null)
					{
						g.DrawImage(bitmap, bounds.Right - bitmap.Width, bounds.Y);
					}
					// Paint is also what opens the list: a PendingOpen state set by a mouse-up
					// becomes an open window here.
					this.ShowDropDown(dataGrid, bounds);
				}
			}
		}

		/// <summary>
		/// Fills the background, then draws the text one pixel lower and one pixel shorter, without
		/// wrapping, aligned by the column's Alignment, and in bold when ShouldPaintBolded allows
		/// it.
		/// </summary>
		protected void PaintText(Graphics g, Rectangle textBounds, string text, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			StringFormat stringFormat = new StringFormat();
			if (alignToRight)
			{
				stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			}
			// Left maps to Near, Right to Far, and any other alignment to Center.
			stringFormat.Alignment = ((base.Alignment == HorizontalAlignment.Left) ? StringAlignment.Near : ((base.Alignment == HorizontalAlignment.Right) ? StringAlignment.Far : StringAlignment.Center));
			stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
			g.FillRectangle(backBrush, textBounds);
			textBounds.Offset(0, 1);
			textBounds.Height--;
			g.DrawString(text, new Font(base.DataGridTableStyle.DataGrid.Font, (!this.ShouldPaintBolded(text)) ? FontStyle.Regular : FontStyle.Bold), foreBrush, textBounds, stringFormat);
			stringFormat.Dispose();
		}

		/// <summary>
		/// Copies the list's current selection into the row; it does nothing once the list is
		/// closed or closing, or when nothing is selected.
		/// </summary>
		protected void SetValue(CurrencyManager source, int rowNum)
		{
			if (this.dropDownWindow != null && this.dropDownState != ComboColumn.DropDownState.PendingClose)
			{
				object selectedItem = this.dropDownWindow.SelectedItem;
				if (selectedItem != null)
				{
					// An item whose text is empty is stored as DBNull rather than as an empty
					// string.
					if (selectedItem.ToString().Length == 0)
					{
						selectedItem = Convert.DBNull;
					}
					if (this.allowTextEditing)
					{
						this.TextBox.Text = selectedItem.ToString();
					}
					base.SetColumnValueAtRow(source, rowNum, selectedItem);
				}
			}
		}

		/// <summary>
		/// Bold only when enabled and the text equals one of the column values, since
		/// ArrayList.IndexOf compares with Equals.
		/// </summary>
		protected bool ShouldPaintBolded(string Text)
		{
			return this.boldWhenMatching && this.items.IndexOf(Text) != -1;
		}

		public event ComboColumnCellEventDelegate CellEdit
		{
			add
			{
				this.cellEditHandler = (ComboColumnCellEventDelegate)System.Delegate.Combine(this.cellEditHandler, value);
			}
			remove
			{
				this.cellEditHandler = (ComboColumnCellEventDelegate)System.Delegate.Remove(this.cellEditHandler, value);
			}
		}

		protected void DropDownClosed(object sender, EventArgs e)
		{
			this.CloseDropDown();
		}

		/// <summary>
		/// SetValue must run before CloseDropDown, because CloseDropDown nulls the window whose
		/// selection SetValue reads.
		/// </summary>
		protected void DropDownItemSelected(object sender, EventArgs e)
		{
			this.SetValue(this.source, this.rowNumber);
			if (!this.allowTextEditing)
			{
				// With no text box, ColumnStartedEditing tells the grid that the cell changed,
				// passing the list control as the sender.
				base.ColumnStartedEditing((Control)sender);
			}
			this.CloseDropDown();
			if (this.itemSelected != null)
			{
				this.itemSelected(this, new EventArgs());
			}
		}

		/// <summary>
		/// Closed becomes PendingOpen on a mouse-up over the button, then Open when Paint creates
		/// the window, then PendingClose when CloseDropDown tears it down, and Closed on the next
		/// grid mouse-up; CloseDDown skips PendingClose.
		/// </summary>
		private enum DropDownState
		{
			Closed,
			PendingOpen,
			Open,
			PendingClose
		}

		/// <summary>
		/// Keyboard hook callback that acts only while the list is Open. It returns -1 for keys it
		/// handles itself and 0 to leave a key alone. Key 27 closes the list and returns -1, key 9
		/// closes it and returns 0, and key 13 commits the list's selection as if it had been
		/// clicked. Any other key is reposted to the list window.
		/// </summary>
		private int KeySink_EatKeystrokes(object sender, HookEventArgs e)
		{
			if (this.dropDownState == ComboColumn.DropDownState.Open && e.HookCode == 0)
			{
                var key = ((IntPtr)e.WParam).ToInt32();
				if (key == 27 || key == 9)
				{
					this.CloseDropDown();
					if (key == 27)
					{
						return -1;
					}
					return 0;
				}
				else if (key == 13)
				{
					this.DropDownItemSelected(this.dropDownWindow.list, new EventArgs());
					return -1;
				}
				else
				{
                    uint msg;
                    // A positive lParam posts message 256 and any other value posts 257, both
                    // carrying the original wParam and lParam.
                    if (((IntPtr)e.LParam).ToInt32() > 0)
                    {
                        msg = 256U;
                    }
                    else
                    {
                        msg = 257U;
                    }
					ComboColumn.PostMessage(this.dropDownWindow.list.Handle, msg, ((IntPtr)e.WParam).ToInt32(), ((IntPtr)e.LParam).ToInt32());
					return -1;
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Only the rightmost strip of a data row in this column, as wide as the bitmap, counts as
		/// the button: for a cell whose right edge is at 200 and a bitmap 16 wide, X must exceed
		/// 184. A press there while the list is open closes the list. Otherwise the pressed face is
		/// drawn at once, and the row is remembered for Paint and MouseUp.
		/// </summary>
		private void DataGrid_MouseDown(object sender, MouseEventArgs e)
		{
			DataGrid dataGridTableStyle = base.DataGridTableStyle.DataGrid;
			DataGrid.HitTestInfo hitTestInfo = dataGridTableStyle.HitTest(new Point(e.X, e.Y));
			bool flag = hitTestInfo.Column == this.columnNumber && hitTestInfo.Row > -1;
			Rectangle cellBounds = new Rectangle(0, 0, 0, 0);
			if (flag)
			{
				cellBounds = dataGridTableStyle.GetCellBounds(hitTestInfo.Row, hitTestInfo.Column);
				flag = (e.X > cellBounds.Right - ComboColumn.PushButtonNormalBitmap.Width);
				if (flag)
				{
					if (this.dropDownState == ComboColumn.DropDownState.Open)
					{
						this.CloseDropDown();
						return;
					}
					Graphics graphics = Graphics.FromHwnd(dataGridTableStyle.Handle);
					graphics.DrawImage(ComboColumn.PushButtonPressedBitmap, cellBounds.Right - ComboColumn.PushButtonPressedBitmap.Width, cellBounds.Y);
					graphics.Dispose();
					this.mouseDownRow = hitTestInfo.Row;
				}
			}
		}

		/// <summary>
		/// Hover feedback for the cell being edited, skipped while a button is held. It draws the
		/// focus face when the pointer is over that cell's button and the normal face otherwise,
		/// painting directly on the grid without invalidating.
		/// </summary>
		private void DataGrid_MouseMove(object sender, MouseEventArgs e)
		{
			DataGrid dataGridTableStyle = base.DataGridTableStyle.DataGrid;
			if (dataGridTableStyle.CurrentCell.ColumnNumber == this.columnNumber && this.userIsEditing && this.mouseDownRow == -1)
			{
				DataGrid.HitTestInfo hitTestInfo = dataGridTableStyle.HitTest(new Point(e.X, e.Y));
				Rectangle cellBounds = new Rectangle(0, 0, 0, 0);
				bool flag = hitTestInfo.Column == this.columnNumber && hitTestInfo.Row == this.rowNumber;
				Graphics graphics = Graphics.FromHwnd(dataGridTableStyle.Handle);
				if (flag)
				{
					cellBounds = dataGridTableStyle.GetCellBounds(hitTestInfo.Row, hitTestInfo.Column);
					flag = (e.X > cellBounds.Right - ComboColumn.PushButtonNormalBitmap.Width);
					if (flag)
					{
						graphics.DrawImage(ComboColumn.PushButtonFocusBitmap, cellBounds.Right - ComboColumn.PushButtonPressedBitmap.Width, cellBounds.Y);
					}
					else
					{
						graphics.DrawImage(ComboColumn.PushButtonNormalBitmap, cellBounds.Right - ComboColumn.PushButtonNormalBitmap.Width, cellBounds.Y);
					}
				}
				else
				{
					cellBounds = dataGridTableStyle.GetCellBounds(this.rowNumber, this.columnNumber);
					graphics.DrawImage(ComboColumn.PushButtonNormalBitmap, cellBounds.Right - ComboColumn.PushButtonNormalBitmap.Width, cellBounds.Y);
				}
				graphics.Dispose();
			}
		}

		/// <summary>
		/// Releasing the mouse always clears the held row. If this click has just closed the list,
		/// the handler only completes the move to Closed. Otherwise a release over the button
		/// restores the normal face and, from Closed, requests opening; Invalidate then lets Paint
		/// do the opening.
		/// </summary>
		private void DataGrid_MouseUp(object sender, MouseEventArgs e)
		{
			this.mouseDownRow = -1;
			if (this.dropDownState == ComboColumn.DropDownState.PendingClose)
			{
				this.dropDownState = ComboColumn.DropDownState.Closed;
				return;
			}
			DataGrid dataGridTableStyle = base.DataGridTableStyle.DataGrid;
			DataGrid.HitTestInfo hitTestInfo = dataGridTableStyle.HitTest(new Point(e.X, e.Y));
			bool flag = hitTestInfo.Column == this.columnNumber && hitTestInfo.Row > -1;
			if (flag)
			{
				Rectangle cellBounds = dataGridTableStyle.GetCellBounds(hitTestInfo.Row, hitTestInfo.Column);
				flag = (e.X > cellBounds.Right - ComboColumn.PushButtonNormalBitmap.Width);
				if (flag)
				{
					Graphics graphics = Graphics.FromHwnd(dataGridTableStyle.Handle);
					graphics.DrawImage(ComboColumn.PushButtonNormalBitmap, cellBounds.Right - ComboColumn.PushButtonNormalBitmap.Width, cellBounds.Y);
					graphics.Dispose();
					if (this.dropDownState == ComboColumn.DropDownState.Closed)
					{
						this.dropDownState = ComboColumn.DropDownState.PendingOpen;
					}
					base.Invalidate();
				}
			}
		}

		/// <summary>
		/// Scrolling moves cells, so repaint to redraw the button faces at their new positions.
		/// </summary>
		private void DataGrid_Scroll(object sender, EventArgs e)
		{
			base.Invalidate();
		}
	}
}
