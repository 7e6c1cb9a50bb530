using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Together.Refactoring.Plugins.UI.Util
{
	/// <summary>
	/// The members grid's text column base (MMPBridge's columns derive from it, in no part): the
	/// grid, the view of its rows and the selection's brushes, which the columns paint with.
	/// </summary>
	internal class DataGridColumnEx : DataGridTextBoxColumn
	{
		protected DataGrid DGrid
		{
			get { return DataGridTableStyle.DataGrid; }
		}

		/// <summary>The rows as the grid shows them (sorted), by row number.</summary>
		protected DataView DView
		{
			get { return ColumnEx.View(DGrid); }
		}

		protected bool isCurrent(CurrencyManager source, int rowNum)
		{
			return source.Position == rowNum;
		}

		protected Brush SelectedBackBrush
		{
			get { return new SolidBrush(DataGridTableStyle.SelectionBackColor); }
		}

		protected Brush SelectedForeBrush
		{
			get { return new SolidBrush(DataGridTableStyle.SelectionForeColor); }
		}
	}

	/// <summary>
	/// The members grid's check box column base: its editing starts through startEditing, which a
	/// column may refuse; after ChangeOnStartEditing (a click on the cell) the edit that starts
	/// flips the value at once.
	/// </summary>
	internal class DataGridBoolColumnEx : DataGridBoolColumn
	{
		private bool changeOnStart;

		protected DataView DView
		{
			get { return ColumnEx.View(DataGridTableStyle.DataGrid); }
		}

		protected Brush SelectedForeBrush
		{
			get { return new SolidBrush(DataGridTableStyle.SelectionForeColor); }
		}

		public void ChangeOnStartEditing()
		{
			changeOnStart = true;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			startEditing(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
			changeOnStart = false;
		}

		protected virtual void startEditing(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
			if (changeOnStart && !readOnly && !ReadOnly)
			{
				object value = GetColumnValueAtRow(source, rowNum);
				SetColumnValueAtRow(source, rowNum, !(value is bool && (bool)value));
			}
		}
	}

	internal static class ColumnEx
	{
		internal static DataView View(DataGrid grid)
		{
			return ((CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember]).List as DataView;
		}
	}
}
