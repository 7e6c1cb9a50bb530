// Disable missing XML comment warnings.

#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ValEdit
{
	public partial class TValueListEditor : Elrevia.Vcl.Grids.TCustomDrawGrid
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class TValueListEditorMeta : Elrevia.Vcl.Grids.TCustomDrawGrid.rp
		{
			public TValueListEditorMeta()
			{
				base.FInstanceTypeHandle = typeof(TValueListEditor).TypeHandle;
				base.FClassParent = cwh;
			}

			static TValueListEditorMeta()
			{
				cwr = new TValueListEditor.TValueListEditorMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TValueListEditor).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TValueListEditor(AOwner);
			}
		}

		/// <summary>
		/// Captions shown in row 0 while doColumnTitles is set: index 0 heads the key column and
		/// index 1 the value column. GetCell returns "" for any column past the end of this list.
		/// The constructor fills it with two resource strings, and Dispose frees it.
		/// </summary>
		internal Elrevia.Vcl.Classes.TStrings FTitleCaptions;
		internal TValueListStrings FStrings;
		internal TKeyOptions FKeyOptions;
		internal TDisplayOptions FDisplayOptions;
		internal int FDropDownRows;
		/// <summary>
		/// Remembers a key in column 0 that KeyIsValid rejected, so that SetEditText writes that
		/// same key only when it is set a second time in a row.
		/// </summary>
		internal string FLastValue;
		/// <summary>
		/// Set while DeleteRow runs. SelectCell checks it so that a row change caused by a delete
		/// does not start another delete.
		/// </summary>
		internal bool FDeleting;
		/// <summary>
		/// Guards against re-entry, because writing a column width calls ColWidthsChanged, which
		/// calls AdjustColWidths again.
		/// </summary>
		internal bool FColAdjust;
		/// <summary>
		/// Nesting depth of BeginRowUpdate/EndRowUpdate. FOldCount keeps Strings.Count from when
		/// the outermost Begin was called.
		/// </summary>
		internal int FUpdateCount;
		internal int FOldCount;
		/// <summary>
		/// Created lazily in CreateEditor and null until then, which is why the setters test
		/// EditList before they forward values to it.
		/// </summary>
		internal Elrevia.Vcl.Grids.TInplaceEditList FEditList;
		internal TGetPickListEvent FOnGetPickList;
		internal Elrevia.Vcl.Classes.TNotifyEvent FOnEditButtonClick;
		internal TOnValidateEvent FOnValidate;

		/// <summary>
		/// Only the outermost call records the line count; nested calls only raise the depth. Each
		/// call must be paired with EndRowUpdate in a finally, as SetEditText does.
		/// </summary>
		internal void BeginRowUpdate()
		{
			if (FUpdateCount == 0)
				FOldCount = Strings.Count;
			FUpdateCount = FUpdateCount + 1;
		}
		/// <summary>
		/// Refreshes only when the depth is back to zero and the line count changed. For example, a
		/// count of 3 at Begin and 4 at End refreshes, while an edit that leaves 3 lines skips the
		/// refresh. Refresh itself also does nothing while FUpdateCount is not zero.
		/// </summary>
		internal void EndRowUpdate()
		{
			--FUpdateCount;
			if (FUpdateCount == 0 && FOldCount != Strings.Count)
				Refresh();
		}
		internal TItemProp GetItemProp(object KeyOrIndex)
		{
			return FStrings.GetItemProp(KeyOrIndex);
		}
		internal string GetKey(int Index)
		{
			return GetCell(0, Index);
		}
		/// <summary>
		/// Returns "" both for a missing key and for a key with an empty value, so callers cannot
		/// tell the two apart from this result alone.
		/// </summary>
		internal string GetValue(string Key)
		{
			string result;
			int Row = default;
			if (FindRow(Key, ref Row))
				result = this[1, Row];
			else
				result = "";
			return result;
		}
		internal Elrevia.Vcl.Classes.TNotifyEvent GetOnStringsChange()
		{
			return FStrings.OnChange;
		}
		internal Elrevia.Vcl.Classes.TNotifyEvent GetOnStringsChanging()
		{
			return FStrings.OnChanging;
		}
		internal Elrevia.Vcl.Classes.TStrings GetStrings()
		{
			return FStrings;
		}
		internal void SetItemProp(object KeyOrIndex, TItemProp Value)
		{
			FStrings.SetItemProp(KeyOrIndex, Value);
		}
		/// <summary>
		/// Compares against the current FDisplayOptions before overwriting it, so the fixed title
		/// row is added or removed only when doColumnTitles actually flips. Column widths and the
		/// row count are then recomputed for the new flags.
		/// </summary>
		internal void SetDisplayOptions(TDisplayOptions Value)
		{
			if (((DisplayOptions & TDisplayOptions.doColumnTitles) != 0) != ((Value & TDisplayOptions.doColumnTitles) != 0))
				SetColumnTitles(this, (Value & TDisplayOptions.doColumnTitles) != 0);
			FDisplayOptions = Value;
			AdjustColWidths();
			Refresh();
		}
		/// <summary>
		/// The field is stored even with no editor yet, so that CreateEditor can apply it later; a
		/// live editor is updated at once.
		/// </summary>
		internal void SetDropDownRows(int Value)
		{
			FDropDownRows = Value;
			if (EditList != null)
				EditList.DropDownRows = Value;
		}
		internal void SetKey(int Index, string Value)
		{
			SetCell(0, Index, Value);
		}
		/// <summary>
		/// Keeps keyAdd from holding without keyEdit. From {keyEdit,keyAdd}, setting {keyAdd} drops
		/// keyEdit, so the first test also strips keyAdd and leaves {}. From {}, setting {keyAdd}
		/// newly adds keyAdd, so keyEdit is forced on. When keys end up not editable, the cursor
		/// leaves column 0.
		/// </summary>
		internal void SetKeyOptions(TKeyOptions Value)
		{
			if ((Value & TKeyOptions.keyEdit) == 0 && (FKeyOptions & TKeyOptions.keyEdit) != 0)
				Value = Value & ~TKeyOptions.keyAdd;
			if ((Value & TKeyOptions.keyAdd) != 0 && (FKeyOptions & TKeyOptions.keyAdd) == 0)
				Value = Value | TKeyOptions.keyEdit;
			if ((Value & TKeyOptions.keyEdit) == 0 && Col == 0)
				Col = 1;
			FKeyOptions = Value;
		}
		/// <summary>
		/// Copies the lines into the editor's own list; the caller keeps ownership of Value.
		/// </summary>
		internal void SetTitleCaptions(Elrevia.Vcl.Classes.TStrings Value)
		{
			FTitleCaptions.Assign(Value);
			Refresh();
		}
		/// <summary>
		/// An existing key has its value cell overwritten. Otherwise InsertRow either fills the
		/// current row, when that row is an empty data row, or appends a "Key=Value" line.
		/// </summary>
		internal void SetValue(string Key, string Value)
		{
			int Row = default;
			if (FindRow(Key, ref Row))
				this[1, Row] = Value;
			else
				InsertRow(Key, Value, true);
		}
		internal void SetOnStringsChange(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			FStrings.OnChange = Value;
		}
		internal void SetOnStringsChanging(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			FStrings.OnChanging = Value;
		}
		/// <summary>
		/// Stored for editors created later and forwarded to the current in-place editor when one
		/// exists.
		/// </summary>
		internal void SetOnEditButtonClick(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			FOnEditButtonClick = Value;
			if (EditList != null)
				EditList.set_OnEditButtonClick(FOnEditButtonClick);
		}
		internal Elrevia.Vcl.Grids.TGridOptions GetOptions()
		{
			return base.Options;
		}
		/// <summary>
		/// Throws on goColMoving, because GetCell and SetCell treat column 0 as the key and every
		/// other column as the value. When it throws, Options are left unchanged.
		/// </summary>
		internal void SetOptions(Elrevia.Vcl.Grids.TGridOptions Value)
		{
			if ((Value & TGridOptions.goColMoving) != 0)
				throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SNoColumnMoving"));
			base.Options = Value;
		}
		/// <summary>
		/// AdjustColWidths does nothing while the control is hidden, so the widths are recomputed
		/// once it becomes visible.
		/// </summary>
		[Elrevia.Delphi.MessageMethodAttribute(45081)]
		public virtual void CMShowingChanged(ref TMessage Message)
		{
			base.CMShowingChanged(ref Message);
			if (Showing)
				AdjustColWidths();
		}
		/// <summary>
		/// A title row needs at least two rows so that one row stays below the fixed row.
		/// </summary>
		private static void SetColumnTitles(TValueListEditor Sender, bool Value)
		{
			if (Value)
			{
				if (Sender.RowCount < 2)
					((Elrevia.Vcl.Grids.TCustomGrid)Sender).RowCount = 2;
				Sender.FixedRows = 1;
			}
			else
				Sender.FixedRows = 0;
		}
		/// <summary>
		/// Returns true only when RestoreContents actually changed the editor text, and then
		/// selects all the text. It returns false when there is no editor or nothing was modified,
		/// which lets RestoreCurrentRow go on to delete an empty row.
		/// </summary>
		private static bool RestoreEditText(TValueListEditor Grid)
		{
			bool result = false;
			if (Grid.EditList != null && Grid.EditList.Modified)
			{
				string S = Grid.EditList.EditText;
				Grid.EditList.RestoreContents();
				result = !string.Equals(S ?? "", Grid.EditList.EditText ?? "");
				if (result)
					Grid.EditList.SelectAll();
			}
			return result;
		}
		/// <summary>
		/// A new row is allowed only when the current row already has a key and keyAdd is set, so
		/// blank rows cannot pile up.
		/// </summary>
		private static bool CanAddRow(TValueListEditor Grid)
		{
			bool result = default;
			if (!string.IsNullOrEmpty(Grid[0, Grid.Row]) && (Grid.KeyOptions & TKeyOptions.keyAdd) != 0)
				result = true;
			else
				result = false;
			return result;
		}
		/// <summary>
		/// Zeroing Key makes the base.KeyDown call at the end of KeyDown see 0 instead of also
		/// handling the key.
		/// </summary>
		private static void MoveToRow(ref ushort Key, TValueListEditor Grid, int Row)
		{
			Grid.Row = Row;
			Key = 0;
		}
		/// <summary>
		/// Splits ClientWidth - 2 between the two columns. With doKeyColFixed, column 0 keeps its
		/// width and column 1 takes the rest. Otherwise the split is even and column 1 gets the odd
		/// pixel: ClientWidth 301 gives 299, so 149 and 150. Nothing happens before a handle exists
		/// or while hidden.
		/// </summary>
		protected internal virtual void AdjustColWidths()
		{
			if (!FColAdjust && HandleAllocated() && Showing && ((DisplayOptions & TDisplayOptions.doAutoColResize) != 0))
			{
				// Set before writing widths so the nested ColWidthsChanged call returns at once.
				// The finally clears it even if a width setter throws.
				FColAdjust = true;
				try
				{
					if (this[0] + this[1] != ClientWidth - 2)
					{
						if ((DisplayOptions & TDisplayOptions.doKeyColFixed) != 0)
							this[1] = ClientWidth - this[0] - 2;
						else
						{
							this[0] = (ClientWidth - 2) / 2;
							this[1] = this[0] + (ClientWidth - 2) % 2;
						}
					}
				}
				finally
				{
					FColAdjust = false;
				}
			}
		}
		/// <summary>
		/// Target count is one row per line plus the fixed rows, or FixedRows + 1 when the list is
		/// empty, so a blank row remains to type into. For example, 3 lines with titles gives 4,
		/// and 0 lines with titles gives 2. Row is pulled back when it is past the new count, and
		/// off the title row, before RowCount shrinks.
		/// </summary>
		protected internal virtual void AdjustRowCount()
		{
			int RC;
			if (Strings.Count > 0)
				RC = Strings.Count + FixedRows;
			else
				RC = FixedRows + 1;
			if (RC != RowCount)
			{
				if (RC < Row)
					Row = RC - 1;
				if ((DisplayOptions & TDisplayOptions.doColumnTitles) != 0 && Row == 0)
					Row = 1;
				base.RowCount = RC;
			}
		}
		/// <summary>
		/// Widths are re-fitted before the base class is notified.
		/// </summary>
		protected internal override void ColWidthsChanged()
		{
			AdjustColWidths();
			base.ColWidthsChanged();
		}
		/// <summary>
		/// A per-row ReadOnly item prop can only narrow what the base allows; rows without an item
		/// prop keep the base result.
		/// </summary>
		protected internal override bool CanEditModify()
		{
			bool result;
			TItemProp IP;
			result = base.CanEditModify();
			if (result)
			{
				IP = FStrings.FindItemProp(Row - FixedRows, false);
				if (IP != null)
					result = !IP.ReadOnly;
			}
			return result;
		}
		/// <summary>
		/// Applies the settings stored while no editor existed and routes pick-list requests to
		/// EditListGetItems.
		/// </summary>
		protected internal override Elrevia.Vcl.Grids.TInplaceEdit CreateEditor()
		{
			FEditList = new Elrevia.Vcl.Grids.TInplaceEditList(this);
			EditList.DropDownRows = FDropDownRows;
			EditList.set_OnEditButtonClick(FOnEditButtonClick);
			EditList.set_OnGetPickListitems(new Elrevia.Vcl.Grids.TOnGetPickListItems(EditListGetItems));
			return FEditList;
		}
		/// <summary>
		/// Runs after the base window is created, because it needs Handle; it sets the vertical
		/// scroll range to 0..0.
		/// </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			Elrevia.Vcl.Windows.Unit.SetScrollRange(Handle, Elrevia.Vcl.Windows.Unit.SB_VERT, 0, 0, (Elrevia.Delphi.LongBool)0);
		}
		/// <summary>
		/// Validation runs before leaving. If OnValidate throws, focus is put back and the
		/// exception propagates, so base.DoExit and HideEdit are skipped.
		/// </summary>
		protected internal override void DoExit()
		{
			try
			{
				DoOnValidate();
			}
			catch (System.Exception)
			{
				SetFocus();
				throw;
			}
			base.DoExit();
			HideEdit();
		}
		/// <summary>
		/// In data rows of the key column, a non-empty KeyDesc is drawn in place of the key text.
		/// The test ARow &gt; FixedRows - 1 skips the title row. Text is inset 2 pixels, and
		/// base.DrawCell runs whether or not DefaultDrawing is set.
		/// </summary>
		protected internal override void DrawCell(int ACol, int ARow, Elrevia.Vcl.Types.TRect ARect, TGridDrawState AState)
		{
			if (DefaultDrawing)
			{
				string S;
				TItemProp IP;
				if (ACol == 0 && ARow > FixedRows - 1)
					IP = FStrings.FindItemProp(ARow - FixedRows, false);
				else
					IP = null;
				if (IP != null && !string.IsNullOrEmpty(IP.KeyDesc))
					S = IP.KeyDesc;
				else
					S = this[ACol, ARow];
				Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 2, S);
			}
			base.DrawCell(ACol, ARow, ARect, AState);
		}
		/// <summary>
		/// Fires only when a handler and an editor exist and the editor was modified. It passes the
		/// cursor position and the row's current key and value as read through GetCell.
		/// </summary>
		protected internal virtual void DoOnValidate()
		{
			if (FOnValidate != null && InplaceEditor != null && InplaceEditor.Modified)
				FOnValidate(this, Col, Row, GetCell(0, Row), GetCell(1, Row));
		}
		/// <summary>
		/// Only the value column gets a list. The item prop's pick list seeds it, and GetPickList
		/// runs with ClearFirst false so the OnGetPickList handler can append to that seed.
		/// </summary>
		protected internal void EditListGetItems(int ACol, int ARow, Elrevia.Vcl.Classes.TStrings Items)
		{
			if (ACol != 0)
			{
				TItemProp IP = FStrings.FindItemProp(ARow - FixedRows, false);
				if (IP != null && IP.HasPickList())
					Items.Assign(IP.PickList);
				else
					Items.Clear();
				GetPickList(Items, false);
			}
		}
		/// <summary>
		/// Row 0 shows a caption when titles are on. Every other cell is "" while the list is
		/// empty. Otherwise the row is shifted by FixedRows: column 0 reads the name, and any other
		/// column reads the text after the first "=". Pos is 1-based, so for "a=b" Pos returns 2
		/// and Substring(2) gives "b". A line with no "=" is returned whole as its value.
		/// </summary>
		protected internal virtual string GetCell(int ACol, int ARow)
		{
			string result;
			int E;
			if ((ARow == 0) && ((DisplayOptions & TDisplayOptions.doColumnTitles) != 0))
			{
				if (ACol < FTitleCaptions.Count)
					result = FTitleCaptions.get_Strings(ACol);
				else
					result = "";
			}
			else if (Strings.Count == 0)
				result = "";
			else
			{
				ARow = ARow - FixedRows;
				if (ACol == 0)
					result = Strings.get_Names(ARow);
				else
				{
					result = Strings.get_Strings(ARow);
					E = Elrevia.Delphi.Units.System.Pos("=", result);
					if (E > 0)
						result = result.Substring(E);
				}
			}
			return result;
		}
		protected internal int GetColCount()
		{
			return base.ColCount;
		}
		/// <summary>
		/// An item prop for the cursor row supplies MaxLength in either column; without one, the
		/// base limit applies.
		/// </summary>
		protected internal override int GetEditLimit()
		{
			int result;
			TItemProp IP = FStrings.FindItemProp(Row - FixedRows, false);
			if (IP != null)
			{
				result = IP.MaxLength;
			}
			else
			{
				result = base.GetEditLimit();
			}
			return result;
		}
		/// <summary>
		/// The mask from the item prop, or "", is the starting value, and an OnGetEditMask handler
		/// may replace it through the ref argument.
		/// </summary>
		protected internal override string GetEditMask(int ACol, int ARow)
		{
			string result;
			TItemProp IP = default;
			IP = FStrings.FindItemProp(ARow - FixedRows, false);
			if (IP != null)
			{
				result = IP.EditMask;
			}
			else
			{
				result = "";
			}
			if (get_OnGetEditMask() != null)
			{
				get_OnGetEditMask()(this, ACol, ARow, ref result);
			}
			return result;
		}
		/// <summary>
		/// The key column is always esSimple. In the value column, a non-simple style on the item
		/// prop wins. Otherwise the cell becomes a pick list when OnGetPickList fills the editor's
		/// items; this branch reads EditList, so it relies on the editor having been created.
		/// </summary>
		protected internal override Elrevia.Vcl.Grids.TEditStyle GetEditStyle(int ACol, int ARow)
		{
			Elrevia.Vcl.Grids.TEditStyle result;
			TItemProp IP = default;
			result = Elrevia.Vcl.Grids.TEditStyle.esSimple;
			if (ACol != 0)
			{
				IP = FStrings.FindItemProp(ARow - FixedRows, false);
				if (IP != null && IP.EditStyle != Elrevia.Vcl.Grids.TEditStyle.esSimple)
				{
					result = IP.EditStyle;
				}
				else
					if (GetPickList(EditList.PickList.Items, true))
						result = Elrevia.Vcl.Grids.TEditStyle.esPickList;
			}
			return result;
		}
		/// <summary>
		/// Reads the cell through the Cells indexer, so an OnGetEditText handler sees the value
		/// part and can change it through ref.
		/// </summary>
		protected internal override string GetEditText(int ACol, int ARow)
		{
			string result;
			result = this[ACol, ARow];
			if (get_OnGetEditText() != null)
				get_OnGetEditText()(this, ACol, ARow, ref result);
			return result;
		}
		/// <summary>
		/// Works on the cursor row, not on a passed row. It needs a handler and a non-empty key for
		/// that row. Updates are batched between BeginUpdate and EndUpdate, and the result, which
		/// is true when any item was returned, is also stored in EditList.PickListLoaded.
		/// </summary>
		protected internal bool GetPickList(Elrevia.Vcl.Classes.TStrings Values, bool ClearFirst = true)
		{
			bool result;
			if (FOnGetPickList != null && !string.IsNullOrEmpty(get_Keys(Row)))
			{
				Values.BeginUpdate();
				try
				{
					if (ClearFirst)
						Values.Clear();
					FOnGetPickList(this, get_Keys(Row), Values);
					result = Values.Count > 0;
					EditList.PickListLoaded = result;
				}
				finally
				{
					Values.EndUpdate();
				}
			}
			else
				result = false;
			return result;
		}
		protected internal int GetRowCount()
		{
			return base.RowCount;
		}
		/// <summary>
		/// True only when the cursor row has a line in Strings and both its key and value are
		/// empty. The blank row past the last line counts as not empty.
		/// </summary>
		protected internal bool IsEmptyRow()
		{
			bool result;
			if (Row - FixedRows >= Strings.Count || !string.IsNullOrEmpty(this[0, Row]) || !string.IsNullOrEmpty(this[1, Row]))
				result = false;
			else
				result = true;
			return result;
		}
		/// <summary>
		/// Code 40 with exactly Ctrl jumps to the last row; with no modifier on the last row it
		/// appends a row when CanAddRow allows. Code 38 with Ctrl jumps to the first data row. Code
		/// 45 inserts at the cursor. Code 46 with Ctrl deletes when keyDelete is set. Code 27
		/// restores the row. Handled keys are zeroed before base.KeyDown runs.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift)
		{
			int RR;
			switch (Key)
			{
				case 40:
					if (Shift == TShiftState.ssCtrl)
					{
						MoveToRow(ref Key, this, RowCount - 1);
					}
					else if (Shift == 0 && (Row == RowCount - 1) && CanAddRow(this))
					{
						RR = InsertRow("", "", true);
						MoveToRow(ref Key, this, RR);
					}
					break;
				case 38:
					if (Shift == TShiftState.ssCtrl)
					{
						MoveToRow(ref Key, this, FixedRows);
					}
					break;
				case 45:
					if (CanAddRow(this))
					{
						RR = InsertRow("", "", false);
						MoveToRow(ref Key, this, RR);
					}
					break;
				case 46:
					if (Shift == TShiftState.ssCtrl && ((KeyOptions & TKeyOptions.keyDelete) != 0))
					{
						DeleteRow(Row);
						Key = 0;
					}
					break;
				case 27:
					RestoreCurrentRow();
					break;
			}
			base.KeyDown(ref Key, Shift);
		}
		/// <summary>
		/// Column widths are re-fitted after the base resize, once ClientWidth holds its new value.
		/// </summary>
		protected internal override void Resize()
		{
			base.Resize();
			AdjustColWidths();
		}
		/// <summary>
		/// The lines are moved before the base handler runs, so the data follows the moved row;
		/// grid rows are shifted by FixedRows into line indexes.
		/// </summary>
		protected internal override void RowMoved(int FromIndex, int ToIndex)
		{
			Strings.Move(FromIndex - FixedRows, ToIndex - FixedRows);
			base.RowMoved(FromIndex, ToIndex);
		}
		/// <summary>
		/// Leaving an empty data row deletes it. Moving up returns true. Moving down returns false
		/// and focuses ARow - 1, because rows below the deleted one shift up: from empty row 2 to
		/// row 4, the old row 4 is now row 3. Otherwise the row is validated and the key column is
		/// refused when neither goRowSelect nor keyEdit is set.
		/// </summary>
		protected internal override bool SelectCell(int ACol, int ARow)
		{
			bool result;
			if (ARow != Row && Strings.Count > 0 && IsEmptyRow() && !FDeleting)
			{
				result = ARow < Row;
				DeleteRow(Row);
				if (!result)
					FocusCell(ACol, ARow - 1, true);
			}
			else
			{
				DoOnValidate();
				if (!base.SelectCell(ACol, ARow) || (Options & TGridOptions.goRowSelect) == 0 && (KeyOptions & TKeyOptions.keyEdit) == 0 && ACol <= 0)
					result = false;
				else
					result = true;
			}
			return result;
		}
		/// <summary>
		/// Rebuilds the whole line from the new text and the other cell's current text through
		/// FormatLine. A row at or past the end of the list appends a line instead of replacing
		/// one.
		/// </summary>
		protected internal virtual void SetCell(int ACol, int ARow, string Value)
		{
			int Index;
			string s;
			Index = ARow - FixedRows;
			if (ACol == 0)
				s = Unit.FormatLine(Value, this[1, ARow]);
			else
				s = Unit.FormatLine(this[0, ARow], Value);
			if (Index >= Strings.Count)
				Strings.Add(s);
			else
				Strings.set_Strings(Index, s);
		}
		/// <summary>
		/// A non-empty value typed into the blank row past the end first appends an empty line, and
		/// FOldCount is reset so that this append alone does not refresh. An invalid key in column
		/// 0 is only remembered: setting "x" stores nothing, and setting "x" again writes it and
		/// clears FLastValue.
		/// </summary>
		protected internal override void SetEditText(int ACol, int ARow, string Value)
		{
			base.SetEditText(ACol, ARow, Value);
			BeginRowUpdate();
			try
			{
				if ((ARow - FixedRows) >= Strings.Count && !string.IsNullOrEmpty(Value))
				{
					Strings.Append("");
					FOldCount = Strings.Count;
				}
				if (!string.Equals(Value ?? "", this[ACol, ARow] ?? ""))
				{
					if (ACol == 0 && !FStrings.KeyIsValid(Value, false) && !string.Equals(FLastValue ?? "", Value ?? ""))
						FLastValue = Value;
					else
					{
						FLastValue = string.Empty;
						this[ACol, ARow] = Value;
					}
				}
			}
			finally
			{
				EndRowUpdate();
			}
		}
		/// <summary>
		/// Copies the lines from Value; the editor keeps its own TValueListStrings instance.
		/// </summary>
		protected internal virtual void SetStrings(Elrevia.Vcl.Classes.TStrings Value)
		{
			FStrings.Assign(Value);
		}
		/// <summary>
		/// Hides the in-place editor.
		/// </summary>
		protected internal virtual void StringsChanging()
		{
			HideEdit();
		}
		/// <summary>
		/// Reports the captions as worth storing only when their text differs from the two default
		/// resource captions, each followed by CRLF, which is what the constructor sets.
		/// </summary>
		protected internal bool TitleCaptionsStored()
		{
			bool result;
			result = !string.Equals(get_TitleCaptions().Text ?? "", string.Concat(
				Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SKeyCaption"), "\r\n",
				Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SValueCaption"), "\r\n"));
			return result;
		}

		protected internal Elrevia.Vcl.Grids.TInplaceEditList EditList
		{ get { return FEditList; } }

		/// <summary>
		/// FStrings is created first because later property setters can read Strings. The defaults
		/// set here match the DefaultValue attributes below (150, 18, 8), and Col = 1 starts the
		/// cursor in the value column.
		/// </summary>
		public TValueListEditor(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FStrings = new TValueListStrings(this);
			FTitleCaptions = new Elrevia.Vcl.Classes.TStringList();
			FTitleCaptions.Add(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SKeyCaption"));
			FTitleCaptions.Add(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SValueCaption"));
			ColCount = 2;
			base.RowCount = 2;
			FixedCols = 0;
			DefaultColWidth = 150;
			DefaultRowHeight = 18;
			Width = 300;
			Height = 120;
			Options = TGridOptions.goFixedVertLine | TGridOptions.goFixedHorzLine | TGridOptions.goVertLine | TGridOptions.goHorzLine | TGridOptions.goColSizing | TGridOptions.goEditing | TGridOptions.goAlwaysShowEditor | TGridOptions.goThumbTracking;
			FDisplayOptions = TDisplayOptions.doColumnTitles | TDisplayOptions.doAutoColResize | TDisplayOptions.doKeyColFixed;
			Col = 1;
			FDropDownRows = 8;
		}

		/// <summary>
		/// Disposed_ makes repeat calls do nothing. The base is disposed first, then both owned
		/// lists are freed and their fields set from FreeAndNil's result.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				object TitleCaptionsObj = FTitleCaptions;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TitleCaptionsObj);
				FTitleCaptions = TitleCaptionsObj as Elrevia.Vcl.Classes.TStrings;
				object StringsObj = FStrings;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref StringsObj);
				FStrings = StringsObj as TValueListStrings;
				Disposed_ = true;
			}
		}

		/// <summary>
		/// FDeleting is set while Row may move, so that SelectCell does not delete again. On the
		/// last row, with more than one line, the cursor steps up first. The deleted line is ARow -
		/// FixedRows.
		/// </summary>
		protected internal override void DeleteRow(int ARow)
		{
			if (!FDeleting)
			{
				FDeleting = true;
				try
				{
					if (Row >= RowCount - 1 && Strings.Count > 1)
						Row = Row - 1;
					Strings.Delete(ARow - FixedRows);
				}
				finally
				{
					FDeleting = false;
				}
			}
		}

		public bool FindRow(string KeyName, ref int Row)
		{
			bool result;
			Row = Strings.IndexOfName(KeyName);
			result = Row != -1;
			if (result)
				Row = Row + FixedRows;
			return result;
		}
		/// <summary>
		/// Reuses the cursor row when it is an empty data row. Otherwise Append adds the line at
		/// the end and returns its grid row, while an insert puts it before the cursor line and
		/// returns Row, which the new line now occupies. The change is batched between BeginUpdate
		/// and EndUpdate.
		/// </summary>
		public int InsertRow(string KeyName, string Value, bool Append)
		{
			int result;
			result = Row;
			if (Row > Strings.Count || !IsEmptyRow())
			{
				Strings.BeginUpdate();
				try
				{
					if (Append)
						result = Strings.Add(Unit.FormatLine(KeyName, Value)) + FixedRows;
					else
						Strings.Insert(Row - FixedRows, Unit.FormatLine(KeyName, Value));
				}
				finally
				{
					Strings.EndUpdate();
				}
			}
			else
			{
				this[0, result] = KeyName;
				this[1, result] = Value;
			}
			return result;
		}
		/// <summary>
		/// Skipped while a row update is open; EndRowUpdate calls it again once the depth returns
		/// to zero.
		/// </summary>
		public void Refresh()
		{
			if (FUpdateCount == 0)
			{
				AdjustRowCount();
				((Elrevia.Vcl.Controls.TWinControl)this).Invalidate();
				InvalidateEditor();
			}
		}
		/// <summary>
		/// First tries to undo the editor text. Only if that changed nothing and the row is empty
		/// is the row deleted. Returns whether either step happened.
		/// </summary>
		public bool RestoreCurrentRow()
		{
			bool result;
			result = RestoreEditText(this);
			if (!result && IsEmptyRow())
			{
				DeleteRow(Row);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// All cell text goes through GetCell and SetCell, so the grid holds no text of its own and
		/// Strings is the only store.
		/// </summary>
		[IndexerName("Cells")]
		[Browsable(false)]
		public string this[int ACol, int ARow]
		{ get { return GetCell(ACol, ARow); } set { SetCell(ACol, ARow, value); } }
		[Browsable(false)]
		public int ColCount
		{ get { return GetColCount(); } set { base.ColCount = value; } }

		[SpecialName]
		public TItemProp get_ItemProps(object KeyOrIndex)
		{return GetItemProp(KeyOrIndex);}
		[SpecialName]
		public void set_ItemProps(object KeyOrIndex, TItemProp Value)
		{SetItemProp(KeyOrIndex, Value);}

		[SpecialName]
		public string get_Keys(int Index)
		{return GetKey(Index);}
		[SpecialName]
		public void set_Keys(int Index, string Value)
		{SetKey(Index, Value);}
		/// <summary>
		/// Read-only here; the count follows Strings through AdjustRowCount, which writes
		/// base.RowCount.
		/// </summary>
		[Browsable(false)]
		public int RowCount
		{ get { return GetRowCount(); } }

		[SpecialName]
		public string get_Values(string Key)
		{return GetValue(Key);}
		[SpecialName]
		public void set_Values(string Key, string Value)
		{SetValue(Key, Value);}
		[Browsable(false)]
		public int VisibleColCount
		{ get { return base.VisibleColCount; } }

		[Browsable(false)]
		public int VisibleRowCount
		{ get { return base.VisibleRowCount; } }

		/// <summary>
		/// Re-published base properties. Each only forwards to the base member, and the
		/// DefaultValue attribute records the designer default.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TAlign Align
		{ get { return base.Align; } set { base.Align = value; } }

		[SpecialName]
		public new TAnchors get_Anchors()
		{return base.Anchors;}
		[SpecialName]
		public new void set_Anchors(TAnchors Value)
		{base.Anchors = Value;}
		public new bool stored_Anchors()
		{return base.stored_Anchors();}

		[SpecialName]
		public new Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode()
		{return base.BiDiMode;}
		[SpecialName]
		public new void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value)
		{base.BiDiMode = Value;}
		public new bool stored_BiDiMode()
		{return base.stored_BiDiMode();}

		[DefaultValue((short)1)]
		[Browsable(true)]
		public new Elrevia.Vcl.Forms.TBorderStyle BorderStyle
		{ get { return base.BorderStyle; } set { base.BorderStyle = value; } }

		[SpecialName]
		public new TColor get_Color()
		{return base.Color;}
		[SpecialName]
		public new void set_Color(TColor Value)
		{base.Color = Value;}
		public new bool stored_Color()
		{return base.stored_Color();}

		[Browsable(true)]
		public new TSizeConstraints Constraints
		{ get { return base.Constraints; } set { base.Constraints = value; } }

		[SpecialName]
		public new bool get_Ctl3D()
		{return base.Ctl3D;}
		[SpecialName]
		public new void set_Ctl3D(bool Value)
		{base.Ctl3D = Value;}
		public new bool stored_Ctl3D()
		{return base.stored_Ctl3D();}

		[DefaultValue((int)150)]
		[Browsable(true)]
		public new int DefaultColWidth
		{ get { return base.DefaultColWidth; } set { base.DefaultColWidth = value; } }
		[DefaultValue((short)-1)]
		[Browsable(true)]
		public new bool DefaultDrawing
		{ get { return base.DefaultDrawing; } set { base.DefaultDrawing = value; } }

		[DefaultValue((int)18)]
		[Browsable(true)]
		public new int DefaultRowHeight
		{ get { return base.DefaultRowHeight; } set { base.DefaultRowHeight = value; } }
		/// <summary>
		/// Writes go through SetDisplayOptions, which adjusts the title row, widths and row count.
		/// </summary>
		[DefaultValue((short)7)]
		[Browsable(true)]
		public TDisplayOptions DisplayOptions
		{ get { return FDisplayOptions; } set { SetDisplayOptions(value); } }

		[DefaultValue((short)-12)]
		[Browsable(true)]
		public new TCursor DragCursor
		{ get { return base.DragCursor; } set { base.DragCursor = value; } }

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TDragKind DragKind
		{ get { return base.DragKind; } set { base.DragKind = value; } }

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new TDragMode DragMode
		{ get { return base.DragMode; } set { base.DragMode = value; } }
		/// <summary>
		/// Writes go through SetDropDownRows, so an existing editor follows the new value.
		/// </summary>
		[DefaultValue((int)8)]
		[Browsable(true)]
		public int DropDownRows
		{ get { return FDropDownRows; } set { SetDropDownRows(value); } }

		[SpecialName]
		public new bool get_Enabled()
		{return base.Enabled;}
		[SpecialName]
		public new void set_Enabled(bool Value)
		{base.Enabled = Value;}
		public new bool stored_Enabled()
		{return base.stored_Enabled();}

		[DefaultValue((int)-16777201)]
		[Browsable(true)]
		public new TColor FixedColor
		{ get { return base.FixedColor; } set { base.FixedColor = value; } }
		[DefaultValue((int)0)]
		[Browsable(true)]
		public new int FixedCols
		{ get { return base.FixedCols; } set { base.FixedCols = value; } }

		[SpecialName]
		public new TFont get_Font()
		{return base.Font;}
		[SpecialName]
		public new void set_Font(TFont Value)
		{base.Font = Value;}
		public new bool stored_Font()
		{return base.stored_Font();}
		[DefaultValue((int)1)]
		[Browsable(true)]
		public new int GridLineWidth
		{ get { return base.GridLineWidth; } set { base.GridLineWidth = value; } }
		/// <summary>
		/// Writes go through SetKeyOptions, which keeps keyAdd and keyEdit consistent.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		public TKeyOptions KeyOptions
		{ get { return FKeyOptions; } set { SetKeyOptions(value); } }
		/// <summary>
		/// Writes go through SetOptions, which refuses goColMoving.
		/// </summary>
		[DefaultValue((short)25743)]
		[Browsable(true)]
		public new TGridOptions Options
		{ get { return GetOptions(); } set { SetOptions(value); } }
		[DefaultValue((short)-1)]
		[Browsable(true)]
		public new bool ParentBiDiMode
		{ get { return base.ParentBiDiMode; } set { base.ParentBiDiMode = value; } }
		[DefaultValue((short)0)]
		[Browsable(true)]
		public new bool ParentColor
		{ get { return base.ParentColor; } set { base.ParentColor = value; } }
		[DefaultValue((short)-1)]
		[Browsable(true)]
		public new bool ParentCtl3D
		{ get { return base.ParentCtl3D; } set { base.ParentCtl3D = value; } }
		[DefaultValue((short)-1)]
		[Browsable(true)]
		public new bool ParentFont
		{ get { return base.ParentFont; } set { base.ParentFont = value; } }
		[DefaultValue((short)-1)]
		[Browsable(true)]
		public new bool ParentShowHint
		{ get { return base.ParentShowHint; } set { base.ParentShowHint = value; } }

		[Browsable(true)]
		public new TPopupMenu PopupMenu
		{ get { return base.PopupMenu; } set { base.PopupMenu = value; } }

		[DefaultValue((short)3)]
		[Browsable(true)]
		public new TScrollStyle ScrollBars
		{ get { return base.ScrollBars; } set { base.ScrollBars = value; } }

		[SpecialName]
		public new bool get_ShowHint()
		{return base.ShowHint;}
		[SpecialName]
		public new void set_ShowHint(bool Value)
		{base.ShowHint = Value;}
		public new bool stored_ShowHint()
		{return base.stored_ShowHint();}

		/// <summary>
		/// Reading returns the live list, while writing copies Value into it.
		/// </summary>
		[Browsable(true)]
		public TStrings Strings
		{ get { return GetStrings(); } set { SetStrings(value); } }
		[DefaultValue((short)-1)]
		[Browsable(true)]
		public new TTabOrder TabOrder
		{ get { return base.TabOrder; } set { base.TabOrder = value; } }

		/// <summary>
		/// Returns the live caption list; writing goes through SetTitleCaptions, which copies and
		/// refreshes.
		/// </summary>
		[SpecialName]
		public TStrings get_TitleCaptions()
		{return FTitleCaptions;}
		[SpecialName]
		public void set_TitleCaptions(TStrings Value)
		{SetTitleCaptions(Value);}
		/// <summary>
		/// Used with the TitleCaptions accessors to decide whether the captions need saving.
		/// </summary>
		public bool stored_TitleCaptions()
		{return TitleCaptionsStored();}

		[SpecialName]
		public new bool get_Visible()
		{return base.Visible;}
		[SpecialName]
		public new void set_Visible(bool Value)
		{base.Visible = Value;}
		public new bool stored_Visible()
		{return base.stored_Visible();}

		/// <summary>
		/// Synchronized pass-throughs to the base OnClick handler, in the same get/set/stored/event
		/// pattern used for the other inherited events below.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnClick()
		{return base.get_OnClick();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(TNotifyEvent Value)
		{base.set_OnClick(Value);}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{return base.stored_OnClick();}
		public new event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnClick += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnClick -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TContextPopupEvent get_OnContextPopup()
		{return base.get_OnContextPopup();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(TContextPopupEvent Value)
		{base.set_OnContextPopup(Value);}
		public new event TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnContextPopup += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnContextPopup -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnDblClick()
		{return base.get_OnDblClick();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(TNotifyEvent Value)
		{base.set_OnDblClick(Value);}
		public new event TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDblClick += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDblClick -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragDropEvent get_OnDragDrop()
		{return base.get_OnDragDrop();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(TDragDropEvent Value)
		{base.set_OnDragDrop(Value);}
		public new event TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDragDrop += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDragDrop -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDragOverEvent get_OnDragOver()
		{return base.get_OnDragOver();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(TDragOverEvent Value)
		{base.set_OnDragOver(Value);}
		public new event TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDragOver += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDragOver -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TDrawCellEvent get_OnDrawCell()
		{return base.get_OnDrawCell();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDrawCell(TDrawCellEvent Value)
		{base.set_OnDrawCell(Value);}
		public new event TDrawCellEvent OnDrawCell
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnDrawCell += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnDrawCell -= value; }
		}

		/// <summary>
		/// Single-slot handler kept in FOnEditButtonClick: add replaces any current handler, and
		/// remove clears it only when the same delegate is passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEditButtonClick()
		{return FOnEditButtonClick;}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEditButtonClick(TNotifyEvent Value)
		{SetOnEditButtonClick(Value);}
		/// <summary>
		/// The accessors call set_OnEditButtonClick, so the in-place editor is updated as well.
		/// </summary>
		public event TNotifyEvent OnEditButtonClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { set_OnEditButtonClick(value); }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { if ((object)get_OnEditButtonClick() == (object)value) set_OnEditButtonClick(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDock()
		{return base.get_OnEndDock();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(TEndDragEvent Value)
		{base.set_OnEndDock(Value);}
		public new event TEndDragEvent OnEndDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnEndDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnEndDock -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDrag()
		{return base.get_OnEndDrag();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(TEndDragEvent Value)
		{base.set_OnEndDrag(Value);}
		public new event TEndDragEvent OnEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnEndDrag += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnEndDrag -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnEnter()
		{return base.get_OnEnter();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEnter(TNotifyEvent Value)
		{base.set_OnEnter(Value);}
		public new event TNotifyEvent OnEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnEnter += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnEnter -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnExit()
		{return base.get_OnExit();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnExit(TNotifyEvent Value)
		{base.set_OnExit(Value);}
		public new event TNotifyEvent OnExit
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnExit += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnExit -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TGetEditEvent get_OnGetEditMask()
		{return base.get_OnGetEditMask();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetEditMask(TGetEditEvent Value)
		{base.set_OnGetEditMask(Value);}
		public new event TGetEditEvent OnGetEditMask
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnGetEditMask += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnGetEditMask -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TGetEditEvent get_OnGetEditText()
		{return base.get_OnGetEditText();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetEditText(TGetEditEvent Value)
		{base.set_OnGetEditText(Value);}
		public new event TGetEditEvent OnGetEditText
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnGetEditText += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnGetEditText -= value; }
		}

		/// <summary>
		/// Single-slot like OnEditButtonClick; GetPickList calls this handler with the cursor row's
		/// key.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TGetPickListEvent get_OnGetPickList()
		{return FOnGetPickList;}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetPickList(TGetPickListEvent Value)
		{FOnGetPickList = Value;}
		public event TGetPickListEvent OnGetPickList
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { set_OnGetPickList(value); }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { if ((object)get_OnGetPickList() == (object)value) set_OnGetPickList(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TKeyEvent get_OnKeyDown()
		{return base.get_OnKeyDown();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyDown(TKeyEvent Value)
		{base.set_OnKeyDown(Value);}
		public new event TKeyEvent OnKeyDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnKeyDown += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnKeyDown -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TKeyPressEvent get_OnKeyPress()
		{return base.get_OnKeyPress();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyPress(TKeyPressEvent Value)
		{base.set_OnKeyPress(Value);}
		public new event TKeyPressEvent OnKeyPress
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnKeyPress += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnKeyPress -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TKeyEvent get_OnKeyUp()
		{return base.get_OnKeyUp();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyUp(TKeyEvent Value)
		{base.set_OnKeyUp(Value);}
		public new event TKeyEvent OnKeyUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnKeyUp += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnKeyUp -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseDown()
		{return base.get_OnMouseDown();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(TMouseEvent Value)
		{base.set_OnMouseDown(Value);}
		public new event TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseDown += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseDown -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseMoveEvent get_OnMouseMove()
		{return base.get_OnMouseMove();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(TMouseMoveEvent Value)
		{base.set_OnMouseMove(Value);}
		public new event TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseMove += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseMove -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseUp()
		{return base.get_OnMouseUp();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(TMouseEvent Value)
		{base.set_OnMouseUp(Value);}
		public new event TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseUp += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseUp -= value; }
		}

		/// <summary>
		/// The wheel events go through the base properties rather than through get_/set_ methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseWheelUpDownEvent get_OnMouseWheelDown()
		{return base.OnMouseWheelDown;}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
		{base.OnMouseWheelDown = Value;}
		public new event TMouseWheelUpDownEvent OnMouseWheelDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseWheelDown += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseWheelDown -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseWheelUpDownEvent get_OnMouseWheelUp()
		{return base.OnMouseWheelUp;}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
		{base.OnMouseWheelUp = Value;}
		public new event TMouseWheelUpDownEvent OnMouseWheelUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnMouseWheelUp += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnMouseWheelUp -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMovedEvent get_OnRowMoved()
		{return base.get_OnRowMoved();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnRowMoved(TMovedEvent Value)
		{base.set_OnRowMoved(Value);}
		public new event TMovedEvent OnRowMoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnRowMoved += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnRowMoved -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TSelectCellEvent get_OnSelectCell()
		{return base.get_OnSelectCell();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnSelectCell(TSelectCellEvent Value)
		{base.set_OnSelectCell(Value);}
		public new event TSelectCellEvent OnSelectCell
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnSelectCell += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnSelectCell -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TSetEditEvent get_OnSetEditText()
		{return base.get_OnSetEditText();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnSetEditText(TSetEditEvent Value)
		{base.set_OnSetEditText(Value);}
		public new event TSetEditEvent OnSetEditText
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnSetEditText += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnSetEditText -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDockEvent get_OnStartDock()
		{return base.get_OnStartDock();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(TStartDockEvent Value)
		{base.set_OnStartDock(Value);}
		public new event TStartDockEvent OnStartDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnStartDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnStartDock -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStartDragEvent get_OnStartDrag()
		{return base.get_OnStartDrag();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(TStartDragEvent Value)
		{base.set_OnStartDrag(Value);}
		public new event TStartDragEvent OnStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnStartDrag += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnStartDrag -= value; }
		}

		/// <summary>
		/// The handler is stored on FStrings rather than on the editor, so it belongs to the list's
		/// own change notification.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnStringsChange()
		{return GetOnStringsChange();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStringsChange(TNotifyEvent Value)
		{SetOnStringsChange(Value);}
		/// <summary>
		/// Single-slot: add overwrites the handler on FStrings, and remove clears it only when the
		/// same delegate is passed.
		/// </summary>
		public event TNotifyEvent OnStringsChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { set_OnStringsChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { if ((object)get_OnStringsChange() == (object)value) set_OnStringsChange(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnStringsChanging()
		{return GetOnStringsChanging();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStringsChanging(TNotifyEvent Value)
		{SetOnStringsChanging(Value);}
		/// <summary>
		/// Same single-slot pattern as OnStringsChange, stored on FStrings.OnChanging.
		/// </summary>
		public event TNotifyEvent OnStringsChanging
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { set_OnStringsChanging(value); }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { if ((object)get_OnStringsChanging() == (object)value) set_OnStringsChanging(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnTopLeftChanged()
		{return base.get_OnTopLeftChanged();}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnTopLeftChanged(TNotifyEvent Value)
		{base.set_OnTopLeftChanged(Value);}
		public new event TNotifyEvent OnTopLeftChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { base.OnTopLeftChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { base.OnTopLeftChanged -= value; }
		}

		/// <summary>
		/// Read by DoOnValidate, which runs on SelectCell and DoExit.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TOnValidateEvent get_OnValidate()
		{return FOnValidate;}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnValidate(TOnValidateEvent Value)
		{FOnValidate = Value;}
		/// <summary>
		/// Single-slot: add replaces the handler, and remove clears it only when the same delegate
		/// is passed.
		/// </summary>
		public event TOnValidateEvent OnValidate
		{
			[MethodImpl(MethodImplOptions.Synchronized)] add { set_OnValidate(value); }
			[MethodImpl(MethodImplOptions.Synchronized)] remove { if ((object)get_OnValidate() == (object)value) set_OnValidate(null); }
		}
	}
}
#pragma warning restore 1591
