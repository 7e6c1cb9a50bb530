using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Together.Refactoring.Plugins.UI.Util
{
	/// <summary>
	/// Column widths of the dialogs' data grids (in no file of the first commit, written from its
	/// callers).
	/// </summary>
	internal class GridUtil
	{
		private GridUtil() {}

		/// <summary>
		/// The columns share the grid's client width in proportion to the widths they need (their
		/// header and the table's values in their mapped column).
		/// </summary>
		public static void spreadColumns(DataGridColumnStyle[] columns, DataTable table, DataGrid grid)
		{
			int[] needed = new int[columns.Length];
			int total = 0;
			for (int i = 0; i < columns.Length; i++)
			{
				needed[i] = getMaxWidth(columns[i], table, grid, columns[i].Width > 0 ? columns[i].Width : 20);
				total += needed[i];
			}
			int available = grid.ClientSize.Width - grid.RowHeaderWidth - SystemInformation.VerticalScrollBarWidth - 4;
			for (int i = 0; i < columns.Length; i++)
				columns[i].Width = available > total ? needed[i] * available / total : needed[i];
		}

		/// <summary>The width the column's header and values need, at least min.</summary>
		public static int getMaxWidth(DataGridColumnStyle column, DataTable table, DataGrid grid, int min)
		{
			int width = min;
			using (Graphics g = grid.CreateGraphics())
			{
				if (column.HeaderText != null)
					width = Math.Max(width, (int)g.MeasureString(column.HeaderText, grid.HeaderFont).Width + 8);
				if (table != null && column.MappingName != null && table.Columns.Contains(column.MappingName))
					foreach (DataRow row in table.Rows)
						width = Math.Max(width, (int)g.MeasureString(Convert.ToString(row[column.MappingName]), grid.Font).Width + 8);
			}
			return width;
		}
	}
}
