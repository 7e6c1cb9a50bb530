/*
 * Stores a grid's cell text and attached objects in sparse lists. FData holds one string list per
 * row, indexed by column, and FCols and FRows hold column and row views that are created only when
 * first needed. SetCells and SetObjects create the row list when it is missing and make sure the
 * column and row views exist. They then repaint the cell, or, while updates are suspended, mark
 * the grid for one full repaint. Column and row moves shift the stored data before the base grid
 * handles the move, and disposal frees every list entry and then the lists themselves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Printers;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.WinUtils;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Themes;
namespace Elrevia.Vcl.Grids
{
	public partial class TStringGrid : TDrawGrid
	{
		/// <summary>
		/// Raises a nesting counter. While the counter is above zero, UpdateCell does not
		/// invalidate the in-place editor, so text written back from the editor does not refresh
		/// that same editor.
		/// </summary>
		internal void DisableEditUpdate()
		{
			FEditUpdate = FEditUpdate + 1;
		}
		
		/// <summary>
		/// Must be paired with DisableEditUpdate. SetEditText makes the pair inside try/finally, so
		/// the counter returns to its old value even if the write throws.
		/// </summary>
		internal void EnableEditUpdate()
		{
			FEditUpdate = FEditUpdate - 1;
		}
		
		/// <summary>
		/// Creates only the lists that are still null. The large quantum is chosen above 512
		/// columns or above 256 rows. For example, ColCount 600 with RowCount 100 gives FCols the
		/// large quantum and gives FRows and FData the small one.
		/// </summary>
		internal void CreateSparseLists()
		{
			TSPAQuantum Quantum;
			
			if (FCols == null)
			{
				if (base.ColCount > 512) 
					Quantum = TSPAQuantum.SPALarge;
				else
					Quantum = TSPAQuantum.SPASmall;
				
				FCols = new TSparseList(Quantum);
			}
			
			if (base.RowCount > 256) 
				Quantum = TSPAQuantum.SPALarge;
			else
				Quantum = TSPAQuantum.SPASmall;
			
			if (FRows == null) 
				FRows = new TSparseList(Quantum);
			
			if (FData == null) 
				FData = new TSparseList(Quantum);
		}
		
		/// <summary>
		/// Repaints the cell now. While updates are suspended, it only sets a flag, and
		/// SetUpdateState(false) acts on that flag later.
		/// </summary>
		internal void UpdateCell(int ACol, int ARow)
		{
			if (!FUpdating) 
				InvalidateCell(ACol, ARow);
			else 
				FNeedsUpdating = true;
			
			if ((ACol == base.Col) && (ARow == base.Row) && (FEditUpdate == 0)) 
				base.InvalidateEditor();
		}
		
		/// <summary>
		/// Ending an update batch repaints the whole grid once if any cell changed during the
		/// batch, then clears the flag.
		/// </summary>
		internal void SetUpdateState(bool Updating)
		{
			FUpdating = Updating;
			if ((!Updating) && FNeedsUpdating)
			{
				InvalidateGrid();
				FNeedsUpdating = false;
			}
		}
		
		/// <summary>
		/// A row that has no data reads as an empty string, and the read creates no storage.
		/// </summary>
		internal String GetCells(int ACol, int ARow)
		{
			TStringSparseList RowList = (TStringSparseList)((TSparseList) FData)[ARow];
			if (RowList == null) 
				return "";
			else 
				return RowList.get_Strings(ACol);
		}
		
		internal Elrevia.Vcl.Classes.TStrings GetCols(int Index)
		{
			return EnsureColRow(Index, true);
		}
		
		internal Object GetObjects(int ACol, int ARow)
		{
			TStringSparseList RowList = (TStringSparseList)((TSparseList) FData)[ARow];
			if (RowList == null) 
				return null;
			else 
				return RowList.get_Objects(ACol);
		}
		
		internal Elrevia.Vcl.Classes.TStrings GetRows(int Index)
		{
			return EnsureColRow(Index, false);
		}
		
		/// <summary>
		/// The value is stored first. The column and row views for these indices are then made to
		/// exist, and only after that is the cell repainted.
		/// </summary>
		internal void SetCells(int ACol, int ARow, [System.Runtime.InteropServices.In] String Value)
		{
			((TStringSparseList) EnsureDataRow(ARow)).set_Strings(ACol, Value);
			EnsureColRow(ACol, true);
			EnsureColRow(ARow, false);
			UpdateCell(ACol, ARow);
		}
		
		internal void SetCols(int Index, Elrevia.Vcl.Classes.TStrings Value)
		{
			EnsureColRow(Index, true).Assign(Value);
		}
		
		internal void SetObjects(int ACol, int ARow, Object Value)
		{
			((TStringSparseList) EnsureDataRow(ARow)).set_Objects(ACol, Value);
			EnsureColRow(ACol, true);
			EnsureColRow(ARow, false);
			UpdateCell(ACol, ARow);
		}
		
		internal void SetRows(int Index, Elrevia.Vcl.Classes.TStrings Value)
		{
			EnsureColRow(Index, false).Assign(Value);
		}
		
		/// <summary>
		/// Returns the cached view, creating it on first use. The view's index carries both the
		/// kind and the position: column 0 becomes -1, column 3 becomes -4, row 0 becomes 1 and row
		/// 3 becomes 4. The value zero never occurs, and the sign tells a column from a row.
		/// </summary>
		internal TStringGridStrings EnsureColRow(int Index, bool IsCol)
		{
			TStringGridStrings Strings;
			TSparseList List;
			
			if (IsCol) 
				List = (TSparseList) FCols;
			else
				List = (TSparseList) FRows;
			
			Strings = (TStringGridStrings) List[Index];
			if (Strings == null)
			{
				int StringsIndex;
				if (IsCol) 
					StringsIndex = -Index - 1;
				else 
					StringsIndex = Index + 1;
				
				Strings = new TStringGridStrings(this, StringsIndex);
				List[Index] = Strings;
			}
			return Strings;
		}
		
		/// <summary>
		/// The row list is indexed by column, so its quantum follows ColCount rather than RowCount.
		/// </summary>
		internal Object EnsureDataRow(int ARow)
		{
			Object RowList = ((TSparseList) FData)[ARow];
			if (RowList == null)
			{
				TSPAQuantum Quantum;
				if (base.ColCount > 512) 
					Quantum = TSPAQuantum.SPALarge;
				else
					Quantum = TSPAQuantum.SPASmall;
				
				RowList = new TStringSparseList(Quantum);
				((TSparseList) FData)[ARow] = RowList;
			}
			return RowList;
		}
		
		/// <summary>
		/// Called by ForAll for each row list in FData. It moves one entry from FTempFrom to
		/// FTempTo and always returns 0.
		/// </summary>
		protected internal int MoveColData(int Index, Object ARow)
		{
			int Result = 0;
			((TStringSparseList) ARow).Move(FTempFrom, FTempTo);
			return Result;
		}
		
		/// <summary>
		/// The move indices are kept in fields before ForAll runs, because MoveColData receives
		/// only the index and the row list.
		/// </summary>
		protected internal override void ColumnMoved(int FromIndex, int ToIndex)
		{
			FTempFrom = FromIndex;
			FTempTo = ToIndex;
			((TSparseList) FData).ForAll(MoveColData);
			Invalidate();
			base.ColumnMoved(FromIndex, ToIndex);
		}
		
		/// <summary>
		/// When DefaultDrawing is on, the cell text is drawn 2 pixels in from the cell's top-left
		/// corner before the base drawing runs.
		/// </summary>
		protected internal override void DrawCell(int ACol, int ARow, Elrevia.Vcl.Types.TRect ARect, TGridDrawState AState)
		{
			if (base.DefaultDrawing) 
				Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 2, ((TStringGrid) this)[ACol, ARow]);
			
			base.DrawCell(ACol, ARow, ARect, AState);
		}
		
		/// <summary>
		/// Starts from the stored text, and an OnGetEditText handler may replace it through the ref
		/// parameter.
		/// </summary>
		protected internal override String GetEditText(int ACol, int ARow)
		{
			String Result;
			Result = ((TStringGrid) this)[ACol, ARow];
			if (base.FOnGetEditText != null) 
				base.FOnGetEditText(this, ACol, ARow, ref  Result);
			
			return Result;
		}
		
		protected internal override void SetEditText(int ACol, int ARow, [System.Runtime.InteropServices.In] String Value)
		{
			DisableEditUpdate();
			try
			{
				// Writes only when the text differs by ordinal comparison, with null treated as
				// empty. An unchanged edit therefore causes no repaint and allocates no storage.
				if (String.CompareOrdinal(Value ?? "", ((TStringGrid) this)[ACol, ARow] ?? "") != 0) 
					((TStringGrid) this)[ACol, ARow] = Value;
			}
			finally
			{
				EnableEditUpdate();
			}
			
			base.SetEditText(ACol, ARow, Value);
		}
		
		/// <summary>
		/// Each row is a single entry in FData, so one move shifts all of that row's cells.
		/// </summary>
		protected internal override void RowMoved(int FromIndex, int ToIndex)
		{
			((TSparseList) FData).Move(FromIndex, ToIndex);
			Invalidate();
			base.RowMoved(FromIndex, ToIndex);
		}
		
		public TStringGrid(Component AOwner)
			: base(AOwner)
		{
			CreateSparseLists();
		}
		
		/// <summary>
		/// The Disposed_ flag makes any later call do nothing. The temporaries let FreeAndNil clear
		/// each field.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				if (FRows != null)
				{
					((TSparseList) FRows).ForAll(Unit.FreeObject);
					Object TempRows = FRows;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempRows);
					FRows = TempRows;
				}
				
				if (FCols != null)
				{
					((TSparseList) FCols).ForAll(Unit.FreeObject);
					Object TempCols = FCols;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempCols);
					FCols = TempCols;
				}
				
				if (FData != null)
				{
					((TSparseList) FData).ForAll(Unit.FreeObject);
					Object TempData = FData;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempData);
					FData = TempData;
				}
				
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Exposed under the indexer name Cells. Reads go through GetCells and writes go through
		/// SetCells.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Cells")]
		[BrowsableAttribute(false)]
		public String this[int ACol, int ARow]
		{
			[System.Diagnostics.DebuggerNonUserCode]
			[System.Diagnostics.DebuggerStepThrough]
			get { return GetCells(ACol, ARow); }
			[System.Diagnostics.DebuggerNonUserCode]
			[System.Diagnostics.DebuggerStepThrough]
			[param: System.Runtime.InteropServices.In]
			set { SetCells(ACol, ARow, value); }
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public Elrevia.Vcl.Classes.TStrings get_Cols(int Index)
		{
			return GetCols(Index);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Cols(int Index, Elrevia.Vcl.Classes.TStrings Value)
		{
			SetCols(Index, Value);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public Object get_Objects(int ACol, int ARow)
		{
			return GetObjects(ACol, ARow);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Objects(int ACol, int ARow, Object Value)
		{
			SetObjects(ACol, ARow, Value);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public Elrevia.Vcl.Classes.TStrings get_Rows(int Index)
		{
			return GetRows(Index);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Rows(int Index, Elrevia.Vcl.Classes.TStrings Value)
		{
			SetRows(Index, Value);
		}
		
		/// <summary>
		/// Makes sure Unit's static constructor has run before the grid is used.
		/// </summary>
		static TStringGrid()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliant(false)]
		public partial class ClassInfo : TDrawGrid.rq
		{
			public ClassInfo()
			{
				FInstanceTypeHandle = typeof(TStringGrid).TypeHandle;
				FClassParent = TDrawGrid.rq.cwi;
			}
			
			/// <summary>
			/// Creates the shared Instance, then makes sure TStringGrid's static constructor has
			/// run.
			/// </summary>
			static ClassInfo()
			{
				Instance = new TStringGrid.ClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStringGrid).TypeHandle);
			}
			
			public override Object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TStringGrid(AOwner);
			}
		}
	}
}
