/*
 * Implements a two-column grid control that shows and edits a list of name=value strings, one pair
 * per row, with an optional title row above the pairs. Every cell read and write goes through
 * GetCell and SetCell, which turn a grid row into a string index by subtracting FixedRows and
 * split or rebuild the line with ValEdit.FormatLine, while AdjustRowCount derives the row count
 * from the number of strings. Per-row TItemProp entries from the owned TValueListStrings supply
 * read-only flags, masks, length limits, edit styles and pick lists, and the nested class object
 * and static constructors force this type's and the ValEdit unit's class constructors to run.
 * Keyboard, mouse, exit and cell-selection overrides insert, delete and validate rows, and the
 * FEditUpdate counter holds Refresh back while edited text is written into the list. Most of the
 * remaining members republish base-grid properties and events unchanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ValEdit")]
	public partial class TValueListEditor : TCustomDrawGrid
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class TValueListEditorClass : Elrevia.Vcl.TCustomDrawGrid.aan
		{
			/// <summary>
			/// Builds a new TValueListEditor for AOwner and hands it back typed as object; the
			/// owner goes straight to the control's constructor.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				object result = new TValueListEditor(AOwner);
				return result;
			}

			/// <summary>
			/// Stores the type handle of TValueListEditor in FInstanceTypeHandle and sets
			/// FClassParent from a static field of the base grid's nested class.
			/// </summary>
			public TValueListEditorClass()
			{
				FInstanceTypeHandle = typeof(TValueListEditor).TypeHandle;
				FClassParent = Elrevia.Vcl.TCustomDrawGrid.aan.bhi;
			}

			/// <summary>
			/// Runs once for the type: creates the instance kept in bhs, then forces the
			/// TValueListEditor class constructor so the outer type's static setup has run as well.
			/// </summary>
			static TValueListEditorClass()
			{
				bhs = new Elrevia.Vcl.TValueListEditor.TValueListEditorClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TValueListEditor).TypeHandle);
			}
		}

		/// <summary>
		/// Forces the ValEdit unit's class constructor before any editor is used; FormatLine from
		/// that unit is called by SetCell and InsertRow.
		/// </summary>
		static TValueListEditor()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ValEdit).TypeHandle);
		}

		/// <summary>
		/// Shows or hides the title row. Showing it first raises the row count to at least 2, so
		/// one fixed row still leaves a data row below it; the cast is needed because this class
		/// hides RowCount behind a read-only property.
		/// </summary>
		private static void UpdateTitleRow([In] TValueListEditor Self, bool Visible)
		{
			if (Visible)
			{
				if (Self.RowCount < 2)
				{
					((TCustomGrid)Self).RowCount = 2;
				}
				Self.FixedRows = 1;
			}
			else
			{
				Self.FixedRows = 0;
			}
		}

		/// <summary>
		/// Undoes unsaved typing in the in-place editor. The result is false unless the editor
		/// exists and reports Modified; then the text before and after RestoreContents is compared.
		/// </summary>
		private static bool RestoreEditorContents([In] TValueListEditor Self)
		{
			bool result = false;
			if (Self.EditList != null && Self.EditList.Modified)
			{
				string text = Self.EditList.EditText;
				Self.EditList.RestoreContents();
				// CompareStr gives non-zero when the texts differ, so the result is true only if
				// restoring actually changed the text, and only then is the restored text
				// selected. Example: the user typed "abc" over "ab"; restore yields "ab", the
				// texts differ, result true.
				result = System.Convert.ToBoolean(Elrevia.Delphi.Units.System.CompareStr(text, Self.EditList.EditText));
				if (result)
				{
					Self.EditList.SelectAll();
				}
			}
			return result;
		}

		/// <summary>
		/// True when the current row's key cell holds at least one character and KeyOptions
		/// contains keyAdd; a null or empty key blocks insertion, so a blank row cannot be followed
		/// by another blank one from the keyboard.
		/// </summary>
		private static bool CanInsertRow([In] TValueListEditor Self)
		{
			bool result = System.Convert.ToBoolean((((Self[0, Self.Row] != null) ? Self[0, Self.Row].Length : 0) > 0 && (Self.KeyOptions & TKeyOptions.keyAdd) != 0) ? 1 : 0);
			return result;
		}

		/// <summary>
		/// Moves to NewRow and sets Key to 0, so the base KeyDown that KeyDown calls afterwards
		/// receives no key to act on.
		/// </summary>
		private static void MoveToRow([In][Out] ref ushort Key, [In] TValueListEditor Self, [In] int NewRow)
		{
			Self.Row = NewRow;
			Key = 0;
		}

		/// <summary>
		/// Opens a nested batch. Only the outermost call records the string count in FCountSave;
		/// every call must be matched by EnableEditUpdate, or Refresh stays suppressed.
		/// </summary>
		internal void DisableEditUpdate()
		{
			if (FEditUpdate == 0)
			{
				FCountSave = Strings.Count;
			}
			FEditUpdate++;
		}

		/// <summary>
		/// Closes one nesting level. When the last level closes and the string count differs from
		/// FCountSave, Refresh runs, and since FEditUpdate is 0 by then it is not skipped; an
		/// unchanged count means no refresh.
		/// </summary>
		internal void EnableEditUpdate()
		{
			FEditUpdate--;
			if (FEditUpdate == 0 && FCountSave != Strings.Count)
			{
				Refresh();
			}
		}

		/// <summary>
		/// Forwards to the owned string list; KeyOrIndex is passed through as given, so whether it
		/// is read as a key or an index is decided there.
		/// </summary>
		internal TItemProp GetItemProp([In][Variant] object KeyOrIndex)
		{
			TItemProp result = FStrings.GetItemProp(KeyOrIndex);
			return result;
		}

		/// <summary>
		/// Index is a grid row, not a string index: GetCell subtracts FixedRows, so with a title
		/// row Keys[1] is the first pair's key and Keys[0] is the key column's caption.
		/// </summary>
		internal string GetKey(int Index)
		{
			string result = GetCell(0, Index);
			return result;
		}

		/// <summary>
		/// Looks the key up with FindRow and reads the value column of that grid row. A missing key
		/// gives "", the same result as a key whose value is empty.
		/// </summary>
		internal string GetValue([In] string Key)
		{
			string result;
			int Row = 0;
			if (FindRow(Key, ref Row))
			{
				result = this[1, Row];
			}
			else
			{
				result = "";
			}
			return result;
		}

		internal Elrevia.Vcl.TNotifyEvent GetOnStringsChange()
		{
			Elrevia.Vcl.TNotifyEvent result = FStrings.OnChange;
			return result;
		}

		internal Elrevia.Vcl.TNotifyEvent GetOnStringsChanging()
		{
			Elrevia.Vcl.TNotifyEvent result = FStrings.OnChanging;
			return result;
		}

		/// <summary>
		/// Returns the owned list object itself, not a copy.
		/// </summary>
		internal Elrevia.Vcl.TStrings GetStrings()
		{
			Elrevia.Vcl.TStrings result = FStrings;
			return result;
		}

		internal void PutItemProp([In][Variant] object KeyOrIndex, [In] TItemProp Value)
		{
			FStrings.PutItemProp(KeyOrIndex, Value);
		}

		/// <summary>
		/// Toggles the title row only when doColumnTitles actually flips. UpdateTitleRow runs
		/// before FDisplayOptions is stored, so during that call DisplayOptions still reports the
		/// old set; widths and rows are recomputed after any change.
		/// </summary>
		internal void SetDisplayOptions([In] TDisplayOptions Value)
		{
			if ((DisplayOptions & TDisplayOptions.doColumnTitles) != 0 != ((Value & TDisplayOptions.doColumnTitles) != 0))
			{
				UpdateTitleRow(this, (Value & TDisplayOptions.doColumnTitles) != 0);
			}
			FDisplayOptions = Value;
			AdjustColWidths();
			Refresh();
		}

		/// <summary>
		/// The value is kept in the grid because CreateEditor copies FDropDownRows into each new
		/// editor; an existing editor is updated here.
		/// </summary>
		internal void SetDropDownRows([In] int Value)
		{
			FDropDownRows = Value;
			if (EditList != null)
			{
				EditList.DropDownRows = Value;
			}
		}

		/// <summary>
		/// Index is a grid row; SetCell rebuilds the whole line around the row's current value.
		/// </summary>
		internal void SetKey(int Index, [In] string Value)
		{
			SetCell(0, Index, Value);
		}

		/// <summary>
		/// Normalises the new option set against the current one before storing it.
		/// </summary>
		internal void SetKeyOptions(TKeyOptions Value)
		{
			if ((Value & TKeyOptions.keyEdit) == 0 && (FKeyOptions & TKeyOptions.keyEdit) != 0)
			{
				// When keyEdit goes from on to off, the member whose bit value is 2 is cleared
				// from the new set as well.
				Value = (TKeyOptions)((byte)Value & 0xFFFDu);
			}
			// Turning keyAdd on forces keyEdit on. Example: old set without keyAdd, new set
			// {keyAdd}, stored set {keyAdd, keyEdit}.
			if ((Value & TKeyOptions.keyAdd) != 0 && (FKeyOptions & TKeyOptions.keyAdd) == 0)
			{
				Value |= TKeyOptions.keyEdit;
			}
			// Uses the normalised Value, so if key editing ends up off while the key column has
			// focus, focus moves to the value column.
			if ((Value & TKeyOptions.keyEdit) == 0 && Col == 0)
			{
				Col = 1;
			}
			FKeyOptions = Value;
		}

		/// <summary>
		/// Copies the captions into the owned list instead of keeping Value, then redraws.
		/// </summary>
		internal void SetTitleCaptions([In] Elrevia.Vcl.TStrings Value)
		{
			FTitleCaptions.Assign(Value);
			Refresh();
		}

		/// <summary>
		/// Updates the value of an existing key in place. A missing key goes to InsertRow with
		/// Append, which writes into the current row when that row is an empty pair and otherwise
		/// adds a line at the end.
		/// </summary>
		internal void SetValue([In] string Key, [In] string Value)
		{
			int Row = 0;
			if (FindRow(Key, ref Row))
			{
				this[1, Row] = Value;
			}
			else
			{
				InsertRow(Key, Value, Append: true);
			}
		}

		/// <summary>
		/// The change handlers live on the string list, not on the grid.
		/// </summary>
		internal void SetOnStringsChange([In] Elrevia.Vcl.TNotifyEvent Value)
		{
			FStrings.OnChange = Value;
		}

		internal void SetOnStringsChanging([In] Elrevia.Vcl.TNotifyEvent Value)
		{
			FStrings.OnChanging = Value;
		}

		/// <summary>
		/// Stores the handler and passes it to the editor if one already exists; CreateEditor hands
		/// FOnEditButtonClick to editors created later.
		/// </summary>
		internal void SetOnEditButtonClick([In] Elrevia.Vcl.TNotifyEvent Value)
		{
			FOnEditButtonClick = Value;
			if (EditList != null)
			{
				EditList.set_OnEditButtonClick(FOnEditButtonClick);
			}
		}

		internal Elrevia.Vcl.TGridOptions GetOptions()
		{
			Elrevia.Vcl.TGridOptions result = base.Options;
			return result;
		}

		/// <summary>
		/// Column moving is refused with an exception because GetCell and SetCell tie column 0 to
		/// keys and column 1 to values; any other set goes to the base grid unchanged.
		/// </summary>
		internal void SetOptions([In] Elrevia.Vcl.TGridOptions Value)
		{
			if ((Value & TGridOptions.goColMoving) != 0)
			{
				throw ExceptionHelper.CreateRes(Elrevia.Delphi.Units.System.GetClassReference(typeof(Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SNoColumnMoving"));
			}
			base.Options = Value;
		}

		/// <summary>
		/// After the base handler, widths are fitted once the control is showing; AdjustColWidths
		/// does nothing while hidden, so this catches up on changes made before.
		/// </summary>
		[MessageMethod(45081)]
		public virtual void CMShowingChanged(ref Elrevia.Vcl.TMessage Message)
		{
			base.CMShowingChanged(ref Message);
			if (Showing)
			{
				AdjustColWidths();
			}
		}

		/// <summary>
		/// Fits the two columns to the client area, but only with a window handle, while showing
		/// and with doAutoColResize set. Two pixels of ClientWidth are left out of the total.
		/// FAdjustingColWidths makes any nested call during the pass, such as one through
		/// ColWidthsChanged, return at once.
		/// </summary>
		protected internal virtual void AdjustColWidths()
		{
			if (!FAdjustingColWidths && HandleAllocated() && Showing && (DisplayOptions & TDisplayOptions.doAutoColResize) != 0)
			{
				FAdjustingColWidths = true;
				try
				{
					// The single-index entries are the column widths here; nothing changes when
					// they already sum to the target.
					if (this[0] + this[1] != ClientWidth - 2)
					{
						if ((DisplayOptions & TDisplayOptions.doKeyColFixed) != 0)
						{
							// With doKeyColFixed the key column keeps its width and the value
							// column takes the rest.
							this[1] = ClientWidth - this[0] - 2;
						}
						else
						{
							// Integer halves, with the odd pixel going to the value column.
							// Example: ClientWidth 305 leaves 303, giving key 151 and value 152.
							this[0] = (ClientWidth - 2) / 2;
							this[1] = this[0] + (ClientWidth - 2) % 2;
						}
					}
				}
				finally
				{
					FAdjustingColWidths = false;
				}
			}
		}

		/// <summary>
		/// Derives the row count from the pairs: one row per string plus the fixed rows, or one
		/// blank row plus the fixed rows when the list is empty. Example: 3 pairs with a title row
		/// give 4 rows; no pairs give 2.
		/// </summary>
		protected internal virtual void AdjustRowCount()
		{
			int num;
			if (Strings.Count > 0)
			{
				num = Strings.Count + FixedRows;
			}
			else
			{
				num = FixedRows + 1;
			}
			if (num != RowCount)
			{
				// Row is pulled back inside the new range and, with titles shown, off the title
				// row before base.RowCount changes.
				if (num < Row)
				{
					Row = num - 1;
				}
				if ((DisplayOptions & TDisplayOptions.doColumnTitles) != 0 && Row == 0)
				{
					Row = 1;
				}
				base.RowCount = num;
			}
		}

		/// <summary>
		/// Re-applies the auto-resize rules before the base notification runs, so a width the user
		/// drags is recomputed while doAutoColResize is set.
		/// </summary>
		protected internal override void ColWidthsChanged()
		{
			AdjustColWidths();
			base.ColWidthsChanged();
		}

		/// <summary>
		/// Per-row ReadOnly can only veto what the base grid allows; rows without item properties
		/// keep the base answer.
		/// </summary>
		protected internal override bool CanEditModify()
		{
			bool result = base.CanEditModify();
			if (result)
			{
				// Item lookup takes a string index, so the grid row is offset by FixedRows.
				TItemProp tItemProp = FStrings.FindItemProp(Row - FixedRows, false);
				if (tItemProp != null)
				{
					result = !tItemProp.ReadOnly;
				}
			}
			return result;
		}

		/// <summary>
		/// Creates the list editor and copies the grid's stored settings into it. FEditList must be
		/// assigned first because the EditList property reads that field; pick lists are later
		/// requested through EditListGetItems.
		/// </summary>
		protected internal override TInplaceEdit CreateEditor()
		{
			FEditList = new TInplaceEditList(this);
			EditList.DropDownRows = FDropDownRows;
			EditList.set_OnEditButtonClick(FOnEditButtonClick);
			EditList.set_OnGetPickListitems(new TOnGetPickListItems(EditListGetItems));
			TInplaceEdit result = FEditList;
			return result;
		}

		/// <summary>
		/// After the window exists, sets the vertical scroll bar's range to 0..0 without redrawing.
		/// </summary>
		[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			Windows.SetScrollRange(Handle, 1, 0, 0, (LongBool)0);
		}

		/// <summary>
		/// Validation runs before focus may leave. If OnValidate throws, the thrown object becomes
		/// CurrentException, focus returns to the grid and the exception propagates, so base.DoExit
		/// and HideEdit are skipped.
		/// </summary>
		protected internal override void DoExit()
		{
			try
			{
				DoOnValidate();
			}
			catch (Exception ex)
			{
				// An object thrown that is not an Exception arrives wrapped in
				// RuntimeWrappedException; the inner object is what gets stored.
				object obj = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex);
				Elrevia.Delphi.Units.System.CurrentException = obj;
				SetFocus();
				throw;
			}
			base.DoExit();
			HideEdit();
		}

		/// <summary>
		/// With default drawing, a key cell in a data row shows its item's KeyDesc when that text
		/// is non-empty, else the cell text, drawn 2 pixels in from the cell's top-left corner.
		/// base.DrawCell is called in both modes.
		/// </summary>
		protected internal override void DrawCell(int ACol, int ARow, Elrevia.Vcl.TRect ARect, Elrevia.Vcl.TGridDrawState AState)
		{
			if (DefaultDrawing)
			{
				TItemProp tItemProp = null;
				// ARow > FixedRows - 1 means ARow >= FixedRows, so title cells never look up item
				// properties.
				if (ACol == 0 && ARow > FixedRows - 1)
				{
					tItemProp = FStrings.FindItemProp(ARow - FixedRows, false);
				}
				string KeyDesc;
				if (tItemProp != null && Elrevia.Delphi.Units.System.CompareStr(tItemProp.KeyDesc, "") != 0)
				{
					KeyDesc = tItemProp.KeyDesc;
				}
				else
				{
					KeyDesc = this[ACol, ARow];
				}
				Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 2, KeyDesc);
			}
			base.DrawCell(ACol, ARow, ARect, AState);
		}

		/// <summary>
		/// Raises OnValidate only when a handler is set and the in-place editor exists and reports
		/// Modified; it passes the current Col and Row with that row's key and value.
		/// </summary>
		protected internal virtual void DoOnValidate()
		{
			if (FOnValidate != null && InplaceEditor != null && InplaceEditor.Modified)
			{
				FOnValidate(this, Col, Row, GetCell(0, Row), GetCell(1, Row));
			}
		}

		/// <summary>
		/// Fills the value-column drop-down for ARow: the item's own PickList when it has one,
		/// otherwise an empty list, then adds whatever OnGetPickList supplies without clearing.
		/// Key-column requests leave Items untouched. GetPickList looks up the key of the current
		/// Row.
		/// </summary>
		protected internal void EditListGetItems(int ACol, int ARow, Elrevia.Vcl.TStrings Items)
		{
			if (ACol == 0)
			{
				return;
			}
			TItemProp tItemProp = FStrings.FindItemProp(ARow - FixedRows, false);
			if (tItemProp != null && tItemProp.HasPickList())
			{
				Items.Assign(tItemProp.PickList);
			}
			else
			{
				Items.Clear();
			}
			GetPickList(Items, ClearFirst: false);
		}

		/// <summary>
		/// Maps a grid cell to text. The title row yields the caption at index ACol, or "" past the
		/// last caption; with no pairs every other cell is "".
		/// </summary>
		protected internal virtual string GetCell(int ACol, int ARow)
		{
			string result;
			if (ARow == 0 && (DisplayOptions & TDisplayOptions.doColumnTitles) != 0)
			{
				if (ACol < FTitleCaptions.Count)
				{
					result = FTitleCaptions.get_Strings(ACol);
				}
				else
				{
					result = "";
				}
			}
			else if (Strings.Count == 0)
			{
				result = "";
			}
			else
			{
				// String index of the row. Example: with one title row, grid row 1 is string 0.
				// Column 0 gives the name part; any other column gives the line with everything
				// through the first '=' removed.
				int num = ARow - FixedRows;
				if (ACol == 0)
				{
					result = Strings.get_Names(num);
				}
				else
				{
					result = Strings.get_Strings(num);
					// Pos is 1-based. Example: "Color=Red" gives 6, and deleting 6 characters
					// leaves "Red"; a line without '=' is returned whole as its value.
					int num2 = Elrevia.Delphi.Units.System.Pos("=", result);
					if (num2 > 0)
					{
						Elrevia.Delphi.Units.System.Delete(ref result, 1, num2);
					}
				}
			}
			return result;
		}

		protected internal int GetColCount()
		{
			int result = base.ColCount;
			return result;
		}

		/// <summary>
		/// Uses the item's MaxLength whenever the current row has item properties, whatever that
		/// number is; otherwise the base limit applies.
		/// </summary>
		protected internal override int GetEditLimit()
		{
			TItemProp tItemProp = FStrings.FindItemProp(Row - FixedRows, false);
			int result;
			if (tItemProp != null)
			{
				result = tItemProp.MaxLength;
			}
			else
			{
				result = base.GetEditLimit();
			}
			return result;
		}

		/// <summary>
		/// Starts from the item's EditMask, or "" without item properties, then lets OnGetEditMask
		/// replace it through its ref parameter.
		/// </summary>
		protected internal override string GetEditMask(int ACol, int ARow)
		{
			TItemProp tItemProp = FStrings.FindItemProp(ARow - FixedRows, false);
			string result;
			if (tItemProp != null)
			{
				result = tItemProp.EditMask;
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
		/// Key cells always get esSimple. For a value cell, a non-zero item EditStyle wins;
		/// otherwise the cell becomes a pick list when OnGetPickList returns entries, which are
		/// loaded into the editor's list at this point, so EditList must exist on that branch.
		/// </summary>
		protected internal override Elrevia.Vcl.TEditStyle GetEditStyle(int ACol, int ARow)
		{
			Elrevia.Vcl.TEditStyle result = Elrevia.Vcl.TEditStyle.esSimple;
			if (ACol != 0)
			{
				TItemProp tItemProp = FStrings.FindItemProp(ARow - FixedRows, false);
				if (tItemProp != null && tItemProp.EditStyle != 0)
				{
					result = tItemProp.EditStyle;
				}
				else if (GetPickList(EditList.PickList.Items, true))
				{
					result = Elrevia.Vcl.TEditStyle.esPickList;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the cell text, possibly replaced by OnGetEditText through its ref parameter.
		/// </summary>
		protected internal override string GetEditText(int ACol, int ARow)
		{
			string result = this[ACol, ARow];
			if (get_OnGetEditText() != null)
			{
				get_OnGetEditText()(this, ACol, ARow, ref result);
			}
			return result;
		}

		/// <summary>
		/// Asks OnGetPickList for the entries of the current row's key and reports whether any came
		/// back. With no handler, or an empty key, the result is false and Values is not touched.
		/// </summary>
		protected internal bool GetPickList(Elrevia.Vcl.TStrings Values, [DefaultParameterValue(true)] bool ClearFirst)
		{
			bool result;
			if (FOnGetPickList != null && Elrevia.Delphi.Units.System.CompareStr(get_Keys(Row), "") != 0)
			{
				Values.BeginUpdate();
				try
				{
					// Clearing is optional so EditListGetItems can keep the item's own pick list
					// and append the handler's entries after it.
					if (ClearFirst)
					{
						Values.Clear();
					}
					FOnGetPickList(this, get_Keys(Row), Values);
					result = Values.Count > 0;
					// Whether the handler returned entries is also recorded on the editor;
					// EndUpdate runs in finally so the list leaves update mode even if the handler
					// throws.
					EditList.PickListLoaded = result;
				}
				finally
				{
					Values.EndUpdate();
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		protected internal int GetRowCount()
		{
			int result = base.RowCount;
			return result;
		}

		/// <summary>
		/// True when the current row is backed by a string (Row - FixedRows &lt; Count) and both
		/// its key and value are empty. Example: 3 pairs with a title row: rows 1 to 3 can qualify,
		/// row 4 cannot.
		/// </summary>
		protected internal bool IsEmptyRow()
		{
			int result = ((Row - FixedRows < Strings.Count && Elrevia.Delphi.Units.System.CompareStr(this[0, Row], "") == 0 && Elrevia.Delphi.Units.System.CompareStr(this[1, Row], "") == 0) ? 1 : 0);
			return System.Convert.ToBoolean(result);
		}

		/// <summary>
		/// Handles keys by virtual-key code before the base grid sees them: Down (40), Up (38),
		/// Insert (45), Delete (46) and Escape (27). Shift must equal exactly ssCtrl for the Ctrl
		/// shortcuts, so Ctrl combined with another modifier does nothing here.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, Elrevia.Vcl.TShiftState Shift)
		{
			switch (Key)
			{
			// Ctrl+Down jumps to the last row; plain Down on the last row appends a blank pair and
			// moves to it when CanInsertRow allows.
			case 40:
				if (Shift == TShiftState.ssCtrl)
				{
					MoveToRow(ref Key, this, RowCount - 1);
				}
				else if (Shift == 0 && Row == RowCount - 1 && CanInsertRow(this))
				{
					MoveToRow(ref Key, this, InsertRow("", "", Append: true));
				}
				break;
			// Ctrl+Up jumps to the first data row, below any title row.
			case 38:
				if (Shift == TShiftState.ssCtrl)
				{
					MoveToRow(ref Key, this, FixedRows);
				}
				break;
			// Insert puts a blank pair at the current row, or reuses the current row if it is
			// already empty, and stays on that row.
			case 45:
				if (CanInsertRow(this))
				{
					MoveToRow(ref Key, this, InsertRow("", "", Append: false));
				}
				break;
			// Ctrl+Delete removes the current pair when keyDelete is set and consumes the key.
			case 46:
				if (Shift == TShiftState.ssCtrl && (KeyOptions & TKeyOptions.keyDelete) != 0)
				{
					DeleteRow(Row);
					Key = 0;
				}
				break;
			// Escape first tries to undo editor typing, else drops an empty row; the key itself
			// still reaches the base grid.
			case 27:
				RestoreCurrentRow();
				break;
			}
			base.KeyDown(ref Key, Shift);
		}

		/// <summary>
		/// Same guard as DoExit: a throwing OnValidate keeps focus on the grid and stops the click
		/// before base.MouseDown and HideEdit run.
		/// </summary>
		protected internal override void MouseDown(Elrevia.Vcl.TMouseButton Button, Elrevia.Vcl.TShiftState Shift, int X, int Y)
		{
			try
			{
				DoOnValidate();
			}
			catch (Exception ex)
			{
				object obj = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex);
				Elrevia.Delphi.Units.System.CurrentException = obj;
				SetFocus();
				throw;
			}
			base.MouseDown(Button, Shift, X, Y);
			HideEdit();
		}

		/// <summary>
		/// Refits columns after every resize, since their target width comes from ClientWidth.
		/// </summary>
		protected internal override void Resize()
		{
			base.Resize();
			AdjustColWidths();
		}

		/// <summary>
		/// Moves the backing string by the same offsets first, keeping the list order in step with
		/// the moved grid row.
		/// </summary>
		protected internal override void RowMoved(int FromIndex, int ToIndex)
		{
			Strings.Move(FromIndex - FixedRows, ToIndex - FixedRows);
			base.RowMoved(FromIndex, ToIndex);
		}

		/// <summary>
		/// Leaving an empty pair deletes it, unless a deletion is already in progress.
		/// </summary>
		protected internal override bool SelectCell(int ACol, int ARow)
		{
			bool result;
			if (ARow != Row && Strings.Count > 0 && IsEmptyRow() && !FDeleting)
			{
				// Moving up, the rows above the deleted one keep their indexes, so the requested
				// cell is still valid and the selection is allowed.
				result = ARow < Row;
				DeleteRow(Row);
				if (!result)
				{
					// Moving down, every row below shifts up by one, so the method focuses ARow -
					// 1 itself and refuses the original target. Example: empty row 3, click on row
					// 5: row 3 is deleted and row 4 is focused.
					FocusCell(ACol, ARow - 1, true);
				}
			}
			else
			{
				// Validation runs first; an exception from OnValidate aborts the move.
				DoOnValidate();
				// The key column is selectable only with goRowSelect or keyEdit; the value column
				// passes whenever the base grid allows.
				result = System.Convert.ToBoolean(base.SelectCell(ACol, ARow) && ((Options & TGridOptions.goRowSelect) != 0 || (KeyOptions & TKeyOptions.keyEdit) != 0 || ACol > 0) ? 1 : 0);
			}
			return result;
		}

		/// <summary>
		/// Rebuilds the whole line from the new text and the other column's current text via
		/// FormatLine.
		/// </summary>
		protected internal virtual void SetCell(int ACol, int ARow, [In] string Value)
		{
			int num = ARow - FixedRows;
			string text;
			if (ACol == 0)
			{
				text = Elrevia.Vcl.Units.ValEdit.FormatLine(Value, this[1, ARow]);
			}
			else
			{
				text = Elrevia.Vcl.Units.ValEdit.FormatLine(this[0, ARow], Value);
			}
			// A string index at or past Count appends a new line, which is how writing into the
			// trailing blank row creates a pair; otherwise the line is replaced.
			if (num >= Strings.Count)
			{
				Strings.Add(text);
			}
			else
			{
				Strings.set_Strings(num, text);
			}
		}

		/// <summary>
		/// Applies editor text to the string list inside an edit-update batch; text equal to the
		/// current cell is not written.
		/// </summary>
		protected internal override void SetEditText(int ACol, int ARow, [In] string Value)
		{
			base.SetEditText(ACol, ARow, Value);
			DisableEditUpdate();
			try
			{
				// A non-empty value typed on the blank row past the last pair first appends an
				// empty line to hold it.
				if (ARow - FixedRows >= Strings.Count && Elrevia.Delphi.Units.System.CompareStr(Value, "") != 0)
				{
					Strings.Append("");
					// Saving the new count here means EnableEditUpdate sees no change from this
					// append alone and does not refresh for it.
					FCountSave = ((Elrevia.Vcl.TStrings)FStrings).Count;
				}
				if (Elrevia.Delphi.Units.System.CompareStr(Value, this[ACol, ARow]) != 0)
				{
					// A key that KeyIsValid rejects is held in FDupKeySave and not written; when
					// the same text arrives again, the else branch clears FDupKeySave and writes
					// it. Any accepted write clears FDupKeySave.
					if (ACol == 0 && !FStrings.KeyIsValid(Value, false) && Elrevia.Delphi.Units.System.CompareStr(FDupKeySave, Value) != 0)
					{
						FDupKeySave = Value;
					}
					else
					{
						FDupKeySave = "";
						this[ACol, ARow] = Value;
					}
				}
			}
			finally
			{
				EnableEditUpdate();
			}
		}

		/// <summary>
		/// Copies the content of Value into the owned list; the grid keeps its own list object.
		/// </summary>
		protected internal virtual void SetStrings([In] Elrevia.Vcl.TStrings Value)
		{
			FStrings.Assign(Value);
		}

		/// <summary>
		/// Hides the in-place editor before the pair list changes.
		/// </summary>
		protected internal virtual void StringsChanging()
		{
			HideEdit();
		}

		/// <summary>
		/// True only when the captions differ from the two default resource captions set by the
		/// constructor, each followed by CRLF as in the list's Text; captions equal to the defaults
		/// are not stored.
		/// </summary>
		protected internal bool TitleCaptionsStored()
		{
			bool result = System.Convert.ToBoolean(Elrevia.Delphi.Units.System.CompareStr(get_TitleCaptions().Text, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SKeyCaption") + "\r\n" + Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SValueCaption") + "\r\n") != 0 ? 1 : 0);
			return result;
		}

		/// <summary>
		/// Null until CreateEditor has run; SetDropDownRows and SetOnEditButtonClick check for
		/// that.
		/// </summary>
		protected internal TInplaceEditList EditList
		{
			get
			{
				TInplaceEditList result = FEditList;
				return result;
			}
		}

		/// <summary>
		/// Sets up two columns and two rows with captions from resources; widths, heights and
		/// drop-down rows match the DefaultValue attributes below.
		/// </summary>
		public TValueListEditor(Component AOwner)
			: base(AOwner)
		{
			ControlStyle |= TControlStyle.csPannable;
			FStrings = new Elrevia.Vcl.TValueListStrings(this);
			FTitleCaptions = new Elrevia.Vcl.TStringList();
			FTitleCaptions.Add(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SKeyCaption"));
			FTitleCaptions.Add(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SValueCaption"));
			ColCount = 2;
			base.RowCount = 2;
			FixedCols = 0;
			DefaultColWidth = 150;
			DefaultRowHeight = 18;
			Width = 306;
			Height = 300;
			// This option set leaves out goColMoving, which SetOptions would reject.
			Options = Elrevia.Vcl.TGridOptions.goFixedVertLine | Elrevia.Vcl.TGridOptions.goFixedHorzLine | Elrevia.Vcl.TGridOptions.goVertLine | Elrevia.Vcl.TGridOptions.goHorzLine | Elrevia.Vcl.TGridOptions.goColSizing | Elrevia.Vcl.TGridOptions.goEditing | Elrevia.Vcl.TGridOptions.goAlwaysShowEditor | Elrevia.Vcl.TGridOptions.goThumbTracking;
			// Assigned to the field directly, so the setter's title-row and width work does not
			// run here; Col 1 then starts focus on the value column.
			FDisplayOptions = TDisplayOptions.doColumnTitles | TDisplayOptions.doAutoColResize | TDisplayOptions.doKeyColFixed;
			Col = 1;
			FDropDownRows = 8;
		}

		/// <summary>
		/// Runs once: frees the owned caption and pair lists, disposes the base grid and marks the
		/// object disposed; later calls do nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				FTitleCaptions.Free();
				((Elrevia.Vcl.TStrings)FStrings).Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Deletes the string behind grid row ARow. FDeleting makes nested calls return at once,
		/// and SelectCell checks it too.
		/// </summary>
		public override void DeleteRow(int ARow)
		{
			if (FDeleting)
			{
				return;
			}
			FDeleting = true;
			try
			{
				// Row here is the grid's current row, not ARow: when it is the last grid row and
				// more than one pair exists, it moves up first so it is not left past the end once
				// the list shrinks.
				if (Row >= RowCount - 1 && Strings.Count > 1)
				{
					Row--;
				}
				Strings.Delete(ARow - FixedRows);
			}
			finally
			{
				FDeleting = false;
			}
		}

		/// <summary>
		/// Returns the grid row of the first line named KeyName by adding FixedRows to the string
		/// index. Example: with a title row, the pair at index 2 is row 3. When not found, Row is
		/// left at -1 and the result is false.
		/// </summary>
		public bool FindRow([In] string KeyName, ref int Row)
		{
			Row = Strings.IndexOfName(KeyName);
			bool result = Row != -1;
			if (result)
			{
				Row += FixedRows;
			}
			return result;
		}

		/// <summary>
		/// Starts from the current row. If that row is an empty pair, KeyName and Value are written
		/// into it and that row is returned.
		/// </summary>
		public int InsertRow([In] string KeyName, [In] string Value, bool Append)
		{
			int row = Row;
			if (row <= Strings.Count && IsEmptyRow())
			{
				this[0, row] = KeyName;
				this[1, row] = Value;
			}
			else
			{
				// Otherwise a line is added at the end (Append) or inserted at the current row's
				// string index, inside BeginUpdate/EndUpdate. Example: title row, Row 2, Append
				// false: the line goes to index 1, shows on row 2, and 2 is returned.
				Strings.BeginUpdate();
				try
				{
					if (Append)
					{
						// Add returns the new string index; adding FixedRows turns it into a grid
						// row.
						row = Strings.Add(Elrevia.Vcl.Units.ValEdit.FormatLine(KeyName, Value)) + FixedRows;
					}
					else
					{
						Strings.Insert(row - FixedRows, Elrevia.Vcl.Units.ValEdit.FormatLine(KeyName, Value));
					}
				}
				finally
				{
					Strings.EndUpdate();
				}
			}
			return row;
		}

		/// <summary>
		/// Skipped while an edit-update batch is open; otherwise recomputes the row count from the
		/// pairs and invalidates the grid and its editor.
		/// </summary>
		public void Refresh()
		{
			if (FEditUpdate == 0)
			{
				AdjustRowCount();
				((TWinControl)this).Invalidate();
				InvalidateEditor();
			}
		}

		/// <summary>
		/// Escape handling: true if the editor's typing was undone, or else if the current row was
		/// an empty pair and has been deleted; false means nothing changed.
		/// </summary>
		public bool RestoreCurrentRow()
		{
			bool flag = RestoreEditorContents(this);
			if (!flag && IsEmptyRow())
			{
				DeleteRow(Row);
				flag = true;
			}
			return flag;
		}

		/// <summary>
		/// Cell access in grid coordinates, title row included; reads and writes go through GetCell
		/// and SetCell.
		/// </summary>
		[IndexerName("Cells")]
		[Browsable(false)]
		public string this[int ACol, int ARow]
		{
			get
			{
				string result = GetCell(ACol, ARow);
				return result;
			}
			[param: In]
			set
			{
				SetCell(ACol, ARow, value);
			}
		}

		/// <summary>
		/// Republished hidden from the browser; the setter goes straight to the base grid.
		/// </summary>
		[Browsable(false)]
		public new int ColCount
		{
			get
			{
				int result = GetColCount();
				return result;
			}
			set
			{
				base.ColCount = value;
			}
		}

		/// <summary>
		/// Array-style accessors: ItemProps by key or index, Keys by grid row and Values by key
		/// name.
		/// </summary>
		[SpecialName]
		public TItemProp get_ItemProps([In][Variant] object KeyOrIndex)
		{
			TItemProp result = GetItemProp(KeyOrIndex);
			return result;
		}

		[SpecialName]
		public void set_ItemProps([In][Variant] object KeyOrIndex, [In] TItemProp Value)
		{
			PutItemProp(KeyOrIndex, Value);
		}

		[SpecialName]
		public string get_Keys(int Index)
		{
			string result = GetKey(Index);
			return result;
		}

		[SpecialName]
		public void set_Keys(int Index, [In] string Value)
		{
			SetKey(Index, Value);
		}

		/// <summary>
		/// Read-only because the row count follows the pairs through AdjustRowCount; internal code
		/// sets base.RowCount.
		/// </summary>
		[Browsable(false)]
		public new int RowCount
		{
			get
			{
				int result = GetRowCount();
				return result;
			}
		}

		[SpecialName]
		public string get_Values([In] string Key)
		{
			string result = GetValue(Key);
			return result;
		}

		[SpecialName]
		public void set_Values([In] string Key, [In] string Value)
		{
			SetValue(Key, Value);
		}

		[Browsable(false)]
		public int VisibleColCount
		{
			get
			{
				int result = base.VisibleColCount;
				return result;
			}
		}

		[Browsable(false)]
		public int VisibleRowCount
		{
			get
			{
				int result = base.VisibleRowCount;
				return result;
			}
		}

		/// <summary>
		/// The properties and accessors from here on republish base-grid members; DefaultValue
		/// attributes and stored_ methods decide which values are persisted.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		public new Elrevia.Vcl.TAlign Align
		{
			get
			{
				Elrevia.Vcl.TAlign result = base.Align;
				return result;
			}
			set
			{
				base.Align = value;
			}
		}

		[SpecialName]
		public Elrevia.Vcl.TAnchors get_Anchors()
		{
			Elrevia.Vcl.TAnchors result = base.Anchors;
			return result;
		}

		[SpecialName]
		public void set_Anchors(Elrevia.Vcl.TAnchors Value)
		{
			base.Anchors = Value;
		}

		public new bool stored_Anchors()
		{
			bool result = base.stored_Anchors();
			return result;
		}

		[SpecialName]
		public Elrevia.Vcl.TBiDiMode get_BiDiMode()
		{
			Elrevia.Vcl.TBiDiMode result = base.BiDiMode;
			return result;
		}

		[SpecialName]
		public void set_BiDiMode(Elrevia.Vcl.TBiDiMode Value)
		{
			base.BiDiMode = Value;
		}

		public new bool stored_BiDiMode()
		{
			bool result = base.stored_BiDiMode();
			return result;
		}

		[DefaultValue((short)1)]
		[Browsable(true)]
		public new Elrevia.Vcl.TBorderStyle BorderStyle
		{
			get
			{
				Elrevia.Vcl.TBorderStyle result = base.BorderStyle;
				return result;
			}
			set
			{
				base.BorderStyle = value;
			}
		}

		[SpecialName]
		public Elrevia.Vcl.TColor get_Color()
		{
			Elrevia.Vcl.TColor result = base.Color;
			return result;
		}

		[SpecialName]
		public void set_Color(Elrevia.Vcl.TColor Value)
		{
			base.Color = Value;
		}

		public new bool stored_Color()
		{
			bool result = base.stored_Color();
			return result;
		}

		[Browsable(true)]
		public new Elrevia.Vcl.TSizeConstraints Constraints
		{
			get
			{
				Elrevia.Vcl.TSizeConstraints result = base.Constraints;
				return result;
			}
			[param: In]
			set
			{
				base.Constraints = value;
			}
		}

		[SpecialName]
		public new bool get_Ctl3D()
		{
			bool result = base.Ctl3D;
			return result;
		}

		[SpecialName]
		public new void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}

		public new bool stored_Ctl3D()
		{
			bool result = base.stored_Ctl3D();
			return result;
		}

		/// <summary>
		/// Matches the 150 set in the constructor.
		/// </summary>
		[DefaultValue(150)]
		[Browsable(true)]
		public new int DefaultColWidth
		{
			get
			{
				int result = base.DefaultColWidth;
				return result;
			}
			set
			{
				base.DefaultColWidth = value;
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool DefaultDrawing
		{
			get
			{
				bool result = base.DefaultDrawing;
				return result;
			}
			set
			{
				base.DefaultDrawing = value;
			}
		}

		/// <summary>
		/// Matches the 18 set in the constructor.
		/// </summary>
		[DefaultValue(18)]
		[Browsable(true)]
		public new int DefaultRowHeight
		{
			get
			{
				int result = base.DefaultRowHeight;
				return result;
			}
			set
			{
				base.DefaultRowHeight = value;
			}
		}

		/// <summary>
		/// Setting goes through SetDisplayOptions, which may add or remove the title row and refits
		/// the columns.
		/// </summary>
		[DefaultValue((short)7)]
		[Browsable(true)]
		public TDisplayOptions DisplayOptions
		{
			get
			{
				TDisplayOptions result = FDisplayOptions;
				return result;
			}
			[param: In]
			set
			{
				SetDisplayOptions(value);
			}
		}

		[SpecialName]
		public new bool get_DoubleBuffered()
		{
			bool result = base.DoubleBuffered;
			return result;
		}

		[SpecialName]
		public new void set_DoubleBuffered(bool Value)
		{
			base.DoubleBuffered = Value;
		}

		public new bool stored_DoubleBuffered()
		{
			bool result = base.stored_DoubleBuffered();
			return result;
		}

		[DefaultValue((short)(-12))]
		[Browsable(true)]
		public new Elrevia.Vcl.TCursor DragCursor
		{
			get
			{
				Elrevia.Vcl.TCursor result = base.DragCursor;
				return result;
			}
			set
			{
				base.DragCursor = value;
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new Elrevia.Vcl.TDragKind DragKind
		{
			get
			{
				Elrevia.Vcl.TDragKind result = base.DragKind;
				return result;
			}
			set
			{
				base.DragKind = value;
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new Elrevia.Vcl.TDragMode DragMode
		{
			get
			{
				Elrevia.Vcl.TDragMode result = base.DragMode;
				return result;
			}
			set
			{
				base.DragMode = value;
			}
		}

		/// <summary>
		/// Kept in the grid and copied to each list editor CreateEditor builds.
		/// </summary>
		[DefaultValue(8)]
		[Browsable(true)]
		public int DropDownRows
		{
			get
			{
				int result = FDropDownRows;
				return result;
			}
			[param: In]
			set
			{
				SetDropDownRows(value);
			}
		}

		[SpecialName]
		public new bool get_Enabled()
		{
			bool result = base.Enabled;
			return result;
		}

		[SpecialName]
		public new void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public new bool stored_Enabled()
		{
			bool result = base.stored_Enabled();
			return result;
		}

		[DefaultValue(-16777201)]
		[Browsable(true)]
		public new Elrevia.Vcl.TColor FixedColor
		{
			get
			{
				Elrevia.Vcl.TColor result = base.FixedColor;
				return result;
			}
			set
			{
				base.FixedColor = value;
			}
		}

		/// <summary>
		/// The constructor sets 0, matching this default.
		/// </summary>
		[DefaultValue(0)]
		[Browsable(true)]
		public new int FixedCols
		{
			get
			{
				int result = base.FixedCols;
				return result;
			}
			set
			{
				base.FixedCols = value;
			}
		}

		[SpecialName]
		public new Elrevia.Vcl.TFont get_Font()
		{
			Elrevia.Vcl.TFont result = base.Font;
			return result;
		}

		[SpecialName]
		public new void set_Font(Elrevia.Vcl.TFont Value)
		{
			base.Font = Value;
		}

		public new bool stored_Font()
		{
			bool result = base.stored_Font();
			return result;
		}

		[DefaultValue(1)]
		[Browsable(true)]
		public new int GridLineWidth
		{
			get
			{
				int result = base.GridLineWidth;
				return result;
			}
			set
			{
				base.GridLineWidth = value;
			}
		}

		/// <summary>
		/// Setting goes through SetKeyOptions, which makes keyAdd imply keyEdit and may move focus
		/// off the key column.
		/// </summary>
		[DefaultValue((short)0)]
		[Browsable(true)]
		public TKeyOptions KeyOptions
		{
			get
			{
				TKeyOptions result = FKeyOptions;
				return result;
			}
			set
			{
				SetKeyOptions(value);
			}
		}

		/// <summary>
		/// Setting goes through SetOptions, which throws when goColMoving is included.
		/// </summary>
		[DefaultValue((short)25743)]
		[Browsable(true)]
		public new Elrevia.Vcl.TGridOptions Options
		{
			get
			{
				Elrevia.Vcl.TGridOptions result = GetOptions();
				return result;
			}
			[param: In]
			set
			{
				SetOptions(value);
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool ParentBiDiMode
		{
			get
			{
				bool result = base.ParentBiDiMode;
				return result;
			}
			set
			{
				base.ParentBiDiMode = value;
			}
		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public new bool ParentColor
		{
			get
			{
				bool result = base.ParentColor;
				return result;
			}
			set
			{
				base.ParentColor = value;
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool ParentCtl3D
		{
			get
			{
				bool result = base.ParentCtl3D;
				return result;
			}
			set
			{
				base.ParentCtl3D = value;
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool ParentDoubleBuffered
		{
			get
			{
				bool result = base.ParentDoubleBuffered;
				return result;
			}
			set
			{
				base.ParentDoubleBuffered = value;
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool ParentFont
		{
			get
			{
				bool result = base.ParentFont;
				return result;
			}
			set
			{
				base.ParentFont = value;
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new bool ParentShowHint
		{
			get
			{
				bool result = base.ParentShowHint;
				return result;
			}
			set
			{
				base.ParentShowHint = value;
			}
		}

		[Browsable(true)]
		public new Elrevia.Vcl.TPopupMenu PopupMenu
		{
			get
			{
				Elrevia.Vcl.TPopupMenu result = base.PopupMenu;
				return result;
			}
			set
			{
				base.PopupMenu = value;
			}
		}

		[DefaultValue((short)3)]
		[Browsable(true)]
		public new Elrevia.Vcl.TScrollStyle ScrollBars
		{
			get
			{
				Elrevia.Vcl.TScrollStyle result = base.ScrollBars;
				return result;
			}
			set
			{
				base.ScrollBars = value;
			}
		}

		[SpecialName]
		public new bool get_ShowHint()
		{
			bool result = base.ShowHint;
			return result;
		}

		[SpecialName]
		public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public new bool stored_ShowHint()
		{
			bool result = base.stored_ShowHint();
			return result;
		}

		/// <summary>
		/// Setting copies the pairs into the owned list rather than replacing it.
		/// </summary>
		[Browsable(true)]
		public Elrevia.Vcl.TStrings Strings
		{
			get
			{
				Elrevia.Vcl.TStrings result = GetStrings();
				return result;
			}
			[param: In]
			set
			{
				SetStrings(value);
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public new TTabOrder TabOrder
		{
			get
			{
				TTabOrder result = base.TabOrder;
				return result;
			}
			set
			{
				base.TabOrder = value;
			}
		}

		/// <summary>
		/// Returns the owned caption list; setting copies into it and redraws.
		/// </summary>
		[SpecialName]
		public Elrevia.Vcl.TStrings get_TitleCaptions()
		{
			Elrevia.Vcl.TStrings result = FTitleCaptions;
			return result;
		}

		[SpecialName]
		public void set_TitleCaptions([In] Elrevia.Vcl.TStrings Value)
		{
			SetTitleCaptions(Value);
		}

		/// <summary>
		/// Captions are persisted only when they differ from the resource defaults.
		/// </summary>
		public bool stored_TitleCaptions()
		{
			bool result = TitleCaptionsStored();
			return result;
		}

		[SpecialName]
		public new bool get_Visible()
		{
			bool result = base.Visible;
			return result;
		}

		[SpecialName]
		public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public new bool stored_Visible()
		{
			bool result = base.stored_Visible();
			return result;
		}

		/// <summary>
		/// The event accessors below are synchronized on the instance and, unless noted, forward to
		/// the base grid.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TNotifyEvent get_OnClick()
		{
			Elrevia.Vcl.TNotifyEvent result = base.get_OnClick();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(Elrevia.Vcl.TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			bool result = base.stored_OnClick();
			return result;
		}

		public new event Elrevia.Vcl.TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnClick -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TContextPopupEvent get_OnContextPopup()
		{
			Elrevia.Vcl.TContextPopupEvent result = base.get_OnContextPopup();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(Elrevia.Vcl.TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}

		public new event Elrevia.Vcl.TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnContextPopup += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnContextPopup -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TNotifyEvent get_OnDblClick()
		{
			Elrevia.Vcl.TNotifyEvent result = base.get_OnDblClick();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(Elrevia.Vcl.TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}

		public new event Elrevia.Vcl.TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDblClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDblClick -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TDragDropEvent get_OnDragDrop()
		{
			Elrevia.Vcl.TDragDropEvent result = base.get_OnDragDrop();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(Elrevia.Vcl.TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}

		public new event Elrevia.Vcl.TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragDrop += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragDrop -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TDragOverEvent get_OnDragOver()
		{
			Elrevia.Vcl.TDragOverEvent result = base.get_OnDragOver();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(Elrevia.Vcl.TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}

		public new event Elrevia.Vcl.TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragOver += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragOver -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TDrawCellEvent get_OnDrawCell()
		{
			Elrevia.Vcl.TDrawCellEvent result = base.get_OnDrawCell();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDrawCell(Elrevia.Vcl.TDrawCellEvent Value)
		{
			base.set_OnDrawCell(Value);
		}

		public new event Elrevia.Vcl.TDrawCellEvent OnDrawCell
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDrawCell += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDrawCell -= value;
			}
		}

		/// <summary>
		/// Reads the grid's own field, the value handed to each editor.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnEditButtonClick()
		{
			Elrevia.Vcl.TNotifyEvent result = FOnEditButtonClick;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEditButtonClick([In] Elrevia.Vcl.TNotifyEvent Value)
		{
			SetOnEditButtonClick(Value);
		}

		/// <summary>
		/// Holds one handler: add replaces any previous one, and remove clears it only when the
		/// given handler is the current one.
		/// </summary>
		public event Elrevia.Vcl.TNotifyEvent OnEditButtonClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnEditButtonClick(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnEditButtonClick() == value)
				{
					set_OnEditButtonClick(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TEndDragEvent get_OnEndDock()
		{
			Elrevia.Vcl.TEndDragEvent result = base.get_OnEndDock();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(Elrevia.Vcl.TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}

		public new event Elrevia.Vcl.TEndDragEvent OnEndDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDock -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TEndDragEvent get_OnEndDrag()
		{
			Elrevia.Vcl.TEndDragEvent result = base.get_OnEndDrag();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(Elrevia.Vcl.TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}

		public new event Elrevia.Vcl.TEndDragEvent OnEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDrag += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDrag -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TNotifyEvent get_OnEnter()
		{
			Elrevia.Vcl.TNotifyEvent result = base.get_OnEnter();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnEnter(Elrevia.Vcl.TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}

		public new event Elrevia.Vcl.TNotifyEvent OnEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnEnter += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEnter -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TNotifyEvent get_OnExit()
		{
			Elrevia.Vcl.TNotifyEvent result = base.get_OnExit();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnExit(Elrevia.Vcl.TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}

		public new event Elrevia.Vcl.TNotifyEvent OnExit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnExit += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnExit -= value;
			}
		}

		/// <summary>
		/// Read by GetEditMask after the item's mask has been chosen.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TGetEditEvent get_OnGetEditMask()
		{
			Elrevia.Vcl.TGetEditEvent result = base.get_OnGetEditMask();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetEditMask(Elrevia.Vcl.TGetEditEvent Value)
		{
			base.set_OnGetEditMask(Value);
		}

		public event Elrevia.Vcl.TGetEditEvent OnGetEditMask
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetEditMask += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetEditMask -= value;
			}
		}

		/// <summary>
		/// Read by GetEditText after the cell text has been read.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TGetEditEvent get_OnGetEditText()
		{
			Elrevia.Vcl.TGetEditEvent result = base.get_OnGetEditText();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetEditText(Elrevia.Vcl.TGetEditEvent Value)
		{
			base.set_OnGetEditText(Value);
		}

		public event Elrevia.Vcl.TGetEditEvent OnGetEditText
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnGetEditText += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnGetEditText -= value;
			}
		}

		/// <summary>
		/// GetPickList calls FOnGetPickList directly rather than this getter.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TGetPickListEvent get_OnGetPickList()
		{
			Elrevia.Vcl.TGetPickListEvent result = FOnGetPickList;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetPickList(Elrevia.Vcl.TGetPickListEvent Value)
		{
			FOnGetPickList = Value;
		}

		/// <summary>
		/// Holds one handler: add replaces, remove clears only on a match.
		/// </summary>
		public event Elrevia.Vcl.TGetPickListEvent OnGetPickList
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetPickList(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnGetPickList() == value)
				{
					set_OnGetPickList(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TKeyEvent get_OnKeyDown()
		{
			Elrevia.Vcl.TKeyEvent result = base.get_OnKeyDown();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyDown(Elrevia.Vcl.TKeyEvent Value)
		{
			base.set_OnKeyDown(Value);
		}

		public new event Elrevia.Vcl.TKeyEvent OnKeyDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyDown -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TKeyPressEvent get_OnKeyPress()
		{
			Elrevia.Vcl.TKeyPressEvent result = base.get_OnKeyPress();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyPress(Elrevia.Vcl.TKeyPressEvent Value)
		{
			base.set_OnKeyPress(Value);
		}

		public new event Elrevia.Vcl.TKeyPressEvent OnKeyPress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyPress += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyPress -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TKeyEvent get_OnKeyUp()
		{
			Elrevia.Vcl.TKeyEvent result = base.get_OnKeyUp();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyUp(Elrevia.Vcl.TKeyEvent Value)
		{
			base.set_OnKeyUp(Value);
		}

		public new event Elrevia.Vcl.TKeyEvent OnKeyUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyUp -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TMouseActivateEvent get_OnMouseActivate()
		{
			Elrevia.Vcl.TMouseActivateEvent result = base.get_OnMouseActivate();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseActivate(Elrevia.Vcl.TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		}

		public new event Elrevia.Vcl.TMouseActivateEvent OnMouseActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseActivate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseActivate -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TMouseEvent get_OnMouseDown()
		{
			Elrevia.Vcl.TMouseEvent result = base.get_OnMouseDown();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(Elrevia.Vcl.TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}

		public new event Elrevia.Vcl.TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TNotifyEvent get_OnMouseEnter()
		{
			Elrevia.Vcl.TNotifyEvent result = base.get_OnMouseEnter();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseEnter(Elrevia.Vcl.TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		}

		public new event Elrevia.Vcl.TNotifyEvent OnMouseEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseEnter += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseEnter -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TNotifyEvent get_OnMouseLeave()
		{
			Elrevia.Vcl.TNotifyEvent result = base.get_OnMouseLeave();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseLeave(Elrevia.Vcl.TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		}

		public new event Elrevia.Vcl.TNotifyEvent OnMouseLeave
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseLeave += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseLeave -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TMouseMoveEvent get_OnMouseMove()
		{
			Elrevia.Vcl.TMouseMoveEvent result = base.get_OnMouseMove();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(Elrevia.Vcl.TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}

		public new event Elrevia.Vcl.TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TMouseEvent get_OnMouseUp()
		{
			Elrevia.Vcl.TMouseEvent result = base.get_OnMouseUp();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(Elrevia.Vcl.TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}

		public new event Elrevia.Vcl.TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TMouseWheelUpDownEvent get_OnMouseWheelDown()
		{
			Elrevia.Vcl.TMouseWheelUpDownEvent result = base.get_OnMouseWheelDown();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseWheelDown(Elrevia.Vcl.TMouseWheelUpDownEvent Value)
		{
			base.set_OnMouseWheelDown(Value);
		}

		public new event Elrevia.Vcl.TMouseWheelUpDownEvent OnMouseWheelDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheelDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheelDown -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TMouseWheelUpDownEvent get_OnMouseWheelUp()
		{
			Elrevia.Vcl.TMouseWheelUpDownEvent result = base.get_OnMouseWheelUp();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseWheelUp(Elrevia.Vcl.TMouseWheelUpDownEvent Value)
		{
			base.set_OnMouseWheelUp(Value);
		}

		public new event Elrevia.Vcl.TMouseWheelUpDownEvent OnMouseWheelUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseWheelUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseWheelUp -= value;
			}
		}

		/// <summary>
		/// Base-grid event; RowMoved here moves the backing string before the base call.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TMovedEvent get_OnRowMoved()
		{
			Elrevia.Vcl.TMovedEvent result = base.get_OnRowMoved();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnRowMoved(Elrevia.Vcl.TMovedEvent Value)
		{
			base.set_OnRowMoved(Value);
		}

		public event Elrevia.Vcl.TMovedEvent OnRowMoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnRowMoved += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnRowMoved -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TSelectCellEvent get_OnSelectCell()
		{
			Elrevia.Vcl.TSelectCellEvent result = base.get_OnSelectCell();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnSelectCell(Elrevia.Vcl.TSelectCellEvent Value)
		{
			base.set_OnSelectCell(Value);
		}

		public new event Elrevia.Vcl.TSelectCellEvent OnSelectCell
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnSelectCell += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnSelectCell -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TSetEditEvent get_OnSetEditText()
		{
			Elrevia.Vcl.TSetEditEvent result = base.get_OnSetEditText();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnSetEditText(Elrevia.Vcl.TSetEditEvent Value)
		{
			base.set_OnSetEditText(Value);
		}

		public new event Elrevia.Vcl.TSetEditEvent OnSetEditText
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnSetEditText += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnSetEditText -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TStartDockEvent get_OnStartDock()
		{
			Elrevia.Vcl.TStartDockEvent result = base.get_OnStartDock();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(Elrevia.Vcl.TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}

		public new event Elrevia.Vcl.TStartDockEvent OnStartDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDock += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDock -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TStartDragEvent get_OnStartDrag()
		{
			Elrevia.Vcl.TStartDragEvent result = base.get_OnStartDrag();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(Elrevia.Vcl.TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}

		public new event Elrevia.Vcl.TStartDragEvent OnStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDrag += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDrag -= value;
			}
		}

		/// <summary>
		/// Stored on the string list, not on the grid.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnStringsChange()
		{
			Elrevia.Vcl.TNotifyEvent result = GetOnStringsChange();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStringsChange([In] Elrevia.Vcl.TNotifyEvent Value)
		{
			SetOnStringsChange(Value);
		}

		/// <summary>
		/// Holds one handler on the string list: add replaces, remove clears only on a match.
		/// </summary>
		public event Elrevia.Vcl.TNotifyEvent OnStringsChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnStringsChange(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnStringsChange() == value)
				{
					set_OnStringsChange(null);
				}
			}
		}

		/// <summary>
		/// Stored on the string list, like OnStringsChange.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TNotifyEvent get_OnStringsChanging()
		{
			Elrevia.Vcl.TNotifyEvent result = GetOnStringsChanging();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStringsChanging([In] Elrevia.Vcl.TNotifyEvent Value)
		{
			SetOnStringsChanging(Value);
		}

		/// <summary>
		/// Holds one handler: add replaces, remove clears only on a match.
		/// </summary>
		public event Elrevia.Vcl.TNotifyEvent OnStringsChanging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnStringsChanging(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnStringsChanging() == value)
				{
					set_OnStringsChanging(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new Elrevia.Vcl.TNotifyEvent get_OnTopLeftChanged()
		{
			Elrevia.Vcl.TNotifyEvent result = base.get_OnTopLeftChanged();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnTopLeftChanged(Elrevia.Vcl.TNotifyEvent Value)
		{
			base.set_OnTopLeftChanged(Value);
		}

		public new event Elrevia.Vcl.TNotifyEvent OnTopLeftChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnTopLeftChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnTopLeftChanged -= value;
			}
		}

		/// <summary>
		/// FOnValidate is what DoOnValidate calls from DoExit, MouseDown and SelectCell.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TOnValidateEvent get_OnValidate()
		{
			TOnValidateEvent result = FOnValidate;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnValidate(TOnValidateEvent Value)
		{
			FOnValidate = Value;
		}

		/// <summary>
		/// Holds one handler: add replaces, remove clears only on a match.
		/// </summary>
		public event TOnValidateEvent OnValidate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnValidate(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnValidate() == value)
				{
					set_OnValidate(null);
				}
			}
		}
	}
}
