/*
 * Lays out child controls in a grid of rows and columns, where each row and column is sized as
 * absolute, percent or auto. A window-position change or construction sets FRecalcCellSizes.
 * AlignControls then calls RecalcCellDimensions, which turns each row and column's style and value
 * into a pixel Size. GridPanelSizeChanged then walks the cells in the same order, adds span sizes
 * and padding, and places each control that starts in a cell. Cell indexes map to column and row
 * either row-major or column-major, depending on ExpandStyle.
 */
namespace Elrevia.Vcl.ExtCtrls
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using System.Security.Permissions;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.Drawing;
	using Elrevia.Delphi.Marshallers;
	using Elrevia.Delphi.Marshallers.System.Drawing;
	
	[TUnitNameAttribute("Elrevia.Vcl.ExtCtrls")]
	public partial class TCustomGridPanel : TCustomPanel
	{
		/// <summary>
		/// After the base handler runs, marks cell sizes stale so that the next AlignControls or
		/// UpdateControlOriginalParentSize recomputes them.
		/// </summary>
		[MessageMethodAttribute(71)]
		public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
		{
			base.WMWindowPosChanged(ref Message);
			FRecalcCellSizes = true;
		}
		
		/// <summary>
		/// Rows times columns, so this is 0 when either collection is empty.
		/// </summary>
		internal int GetCellCount()
		{
			int Result = default(int);
			Result = ((TCollection)FRowCollection).Count * ((TCollection)FColumnCollection).Count;
			return Result;
		}
		
		/// <summary>
		/// Reads the Size fields as they stand and never recomputes them, so the result can lag
		/// while FRecalcCellSizes is set.
		/// </summary>
		internal TPoint GetCellSizes(int AColumn, int ARow)
		{
			TPoint Result = default(TPoint);
			Result = Units.Types.Point(FColumnCollection[AColumn].Size, FRowCollection[ARow].Size);
			return Result;
		}
		
		/// <summary>
		/// Offsets run from 0, not from the client rectangle or padding. For example, with column
		/// sizes 50, 60 and 70 and row sizes 20 and 30, cell (2,1) gets Left 110 and Top 20.
		/// BottomRight first holds the size (70,30) and then gets the offsets added, giving Right
		/// 180 and Bottom 50.
		/// </summary>
		internal TRect GetCellRect(int AColumn, int ARow)
		{
			int I = default(int);
			TRect Result = default(TRect);
			Result.Left = 0;
			Result.Top = 0;
			for (I = 0; I <= AColumn - 1; I++)
			{
				Result.Left = Result.Left + FColumnCollection[I].Size;
			}
			for (I = 0; I <= ARow - 1; I++)
			{
				Result.Top = Result.Top + FRowCollection[I].Size;
			}
			Result.BottomRight = get_CellSize(AColumn, ARow);
			Result.Bottom = Result.Bottom + Result.Top;
			Result.Right = Result.Right + Result.Left;
			return Result;
		}
		
		/// <summary>
		/// Row-major index. With 3 columns, cell (1,2) is 1 + 2*3 = 7.
		/// </summary>
		internal int GetColumnSpanIndex(int AColumn, int ARow)
		{
			int Result = default(int);
			Result = AColumn + ARow * ((TCollection)FColumnCollection).Count;
			return Result;
		}
		
		/// <summary>
		/// Column-major index. With 4 rows, cell (1,2) is 2 + 1*4 = 6.
		/// </summary>
		internal int GetRowSpanIndex(int AColumn, int ARow)
		{
			int Result = default(int);
			Result = ARow + AColumn * ((TCollection)FRowCollection).Count;
			return Result;
		}
		
		/// <summary>
		/// Assign copies the items into the existing collection, so the field keeps its own
		/// instance and the caller keeps Value.
		/// </summary>
		internal void SetColumnCollection([In] TColumnCollection Value)
		{
			((TCollection)FColumnCollection).Assign(Value);
		}
		
		internal void SetControlCollection([In] TControlCollection Value)
		{
			((TCollection)FControlCollection).Assign(Value);
		}
		
		internal void SetRowCollection([In] TRowCollection Value)
		{
			((TCollection)FRowCollection).Assign(Value);
		}
		
		/// <summary>
		/// First pass: absolute items take away their rounded Value, and auto items take away the
		/// largest control size found in them. Percent items are only totaled and counted. Second
		/// pass: the remaining pixels are shared among the percent items.
		/// </summary>
		internal void RecalcCellDimensions([In] TRect Rect)
		{
			int I = default(int);
			TControlItem ControlItem = default(TControlItem);
			int J = default(int);
			TCellItem CellItem = default(TCellItem);
			int W = default(int);
			int H = default(int);
			int MinHeight = default(int);
			// These start as the full rectangle and end as the pixels left over for percent items.
			int TotalWidth = Rect.Right - Rect.Left;
			int TotalHeight = Rect.Bottom - Rect.Top;
			double PercentageWidth = default(double);
			double PercentageHeight = default(double);
			double UnsizedWidth = default(double);
			double UnsizedHeight = default(double);
			UnsizedWidth = 0;
			for (I = 0; I < ((TCollection)FColumnCollection).Count; I++)
			{
				CellItem = FColumnCollection[I];
				if (CellItem.SizeStyle == TSizeStyle.ssAbsolute)
				{
					TotalWidth = TotalWidth - (int)System.Math.Round(CellItem.Value);
				}
				else if (CellItem.SizeStyle == TSizeStyle.ssPercent)
				{
					PercentageWidth = PercentageWidth + CellItem.Value;
					UnsizedWidth = UnsizedWidth + 1;
				}
				else
				{
					// An auto column takes the widest control whose own item starts in this
					// column, plus left and right padding. If no control starts there, its Size
					// becomes 0.
					MinHeight = 0;
					for (J = 0; J < ((TCollection)FRowCollection).Count; J++)
					{
						ControlItem = FControlCollection.get_ControlItems(I, J);
						if ((ControlItem != null) && (ControlItem.Control != null) && ControlItem.Column == I && ControlItem.Row == J)
						{
							H = ControlItem.Control.Margins.ControlWidth + (int)Padding.Left + (int)Padding.Right;
							if (H > MinHeight)
							{
								MinHeight = H;
							}
						}
					}
					TotalWidth = TotalWidth - MinHeight;
					CellItem.Size = MinHeight;
				}
			}
			UnsizedHeight = 0;
			for (I = 0; I < ((TCollection)FRowCollection).Count; I++)
			{
				CellItem = FRowCollection[I];
				if (CellItem.SizeStyle == TSizeStyle.ssAbsolute)
				{
					TotalHeight = TotalHeight - (int)System.Math.Round(CellItem.Value);
				}
				else if (CellItem.SizeStyle == TSizeStyle.ssPercent)
				{
					PercentageHeight = PercentageHeight + CellItem.Value;
					UnsizedHeight = UnsizedHeight + 1;
				}
				else
				{
					MinHeight = 0;
					for (J = 0; J < ((TCollection)FColumnCollection).Count; J++)
					{
						ControlItem = FControlCollection.get_ControlItems(J, I);
						if ((ControlItem != null) && (ControlItem.Control != null) && ControlItem.Column == J && ControlItem.Row == I)
						{
							H = ControlItem.Control.Margins.ControlHeight + (int)Padding.Top + (int)Padding.Bottom;
							if (H > MinHeight)
							{
								MinHeight = H;
							}
						}
					}
					TotalHeight = TotalHeight - MinHeight;
					CellItem.Size = MinHeight;
				}
			}
			W = TotalWidth;
			H = TotalHeight;
			for (I = 0; I < ((TCollection)FColumnCollection).Count; I++)
			{
				CellItem = FColumnCollection[I];
				if (CellItem.SizeStyle == TSizeStyle.ssPercent)
				{
					// When all percent values are zero, they are shared equally. UnsizedWidth is
					// at least 1 here, because this branch only runs for percent items.
					if (Units.Math.IsZero(PercentageWidth, 0))
					{
						CellItem.Value = 100.0 / UnsizedWidth;
					}
					else
					{
						// Values are rescaled in place so that they add up to 100. For example, 30
						// and 50 become 37.5 and 62.5, so the stored percentages change.
						CellItem.Value = CellItem.Value / PercentageWidth * 100.0;
					}
					CellItem.Size = (int)System.Math.Round(TotalWidth * (CellItem.Value / 100.0));
					W = W - CellItem.Size;
					// Rounding can leave pixels unused. Three percent columns at 33.33 each of 100
					// pixels get 33 each, and the 1 left over goes to the last column. It only
					// does so if that last column is itself a percent column.
					if (W > 0 && I == ((TCollection)FColumnCollection).Count - 1)
					{
						CellItem.Size = CellItem.Size + W;
					}
				}
			}
			for (I = 0; I < ((TCollection)FRowCollection).Count; I++)
			{
				CellItem = FRowCollection[I];
				if (CellItem.SizeStyle == TSizeStyle.ssPercent)
				{
					if (Units.Math.IsZero(PercentageHeight, 0))
					{
						CellItem.Value = 100.0 / UnsizedHeight;
					}
					else
					{
						CellItem.Value = CellItem.Value / PercentageHeight * 100.0;
					}
					CellItem.Size = (int)System.Math.Round(TotalHeight * (CellItem.Value / 100.0));
					H = H - CellItem.Size;
					if (H > 0 && I == ((TCollection)FRowCollection).Count - 1)
					{
						CellItem.Size = CellItem.Size + H;
					}
				}
			}
			// Cleared so that later AlignControls calls reuse these sizes until something sets the
			// flag again.
			FRecalcCellSizes = false;
		}
		
		/// <summary>
		/// Appended columns are marked AutoAdded so that RemoveEmptyAutoAddColumns may later remove
		/// them again.
		/// </summary>
		protected internal TColumnItem AutoAddColumn()
		{
			TColumnItem Result = default(TColumnItem);
			Result = FColumnCollection.Add();
			Result.SizeStyle = TSizeStyle.ssAuto;
			Result.AutoAdded = true;
			return Result;
		}
		
		protected internal TRowItem AutoAddRow()
		{
			TRowItem Result = default(TRowItem);
			Result = FRowCollection.Add();
			Result.SizeStyle = TSizeStyle.ssAuto;
			Result.AutoAdded = true;
			return Result;
		}
		
		/// <summary>
		/// ExpandStyle picks the order. emAddColumns and emFixedSize use the row-major
		/// ColumnSpanIndex, and any other style uses the column-major RowSpanIndex. CellIndexToCell
		/// reverses this.
		/// </summary>
		protected internal int CellToCellIndex(int AColumn, int ARow)
		{
			int Result = default(int);
			TExpandStyle Style = FExpandStyle;
			if (Style == TExpandStyle.emAddColumns || Style == TExpandStyle.emFixedSize)
			{
				Result = this[AColumn, ARow];
			}
			else
			{
				Result = get_RowSpanIndex(AColumn, ARow);
			}
			return Result;
		}
		
		/// <summary>
		/// Turns a linear index back into the cell CellToCellIndex gave it. For example, with
		/// emAddColumns or emFixedSize and 3 columns, index 7 gives column 1, row 2.
		/// </summary>
		protected internal void CellIndexToCell(int AIndex, ref int AColumn, ref int ARow)
		{
			TExpandStyle Style = FExpandStyle;
			if (Style == TExpandStyle.emAddColumns || Style == TExpandStyle.emFixedSize)
			{
				AColumn = AIndex % ((TCollection)FColumnCollection).Count;
				ARow = AIndex / ((TCollection)FColumnCollection).Count;
			}
			else
			{
				ARow = AIndex % ((TCollection)FRowCollection).Count;
				AColumn = AIndex / ((TCollection)FRowCollection).Count;
			}
		}
		
		/// <summary>
		/// Only recomputes sizes when they are stale. Controls are placed only when there is at
		/// least one child.
		/// </summary>
		protected internal override void AlignControls(TControl AControl, ref TRect Rect)
		{
			AdjustClientRect(ref Rect);
			if (FRecalcCellSizes)
			{
				RecalcCellDimensions(Rect);
			}
			if (ControlCount > 0)
			{
				GridPanelSizeChanged(this, ref Rect);
			}
		}
		
		/// <summary>
		/// Once streaming ends, each control item is placed at its stored Column and Row.
		/// ControlChange skips that work while csLoading is set.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			foreach (TCollectionItem Item in (TCollection)ControlCollection)
			{
				((TControlItem)Item).InternalSetLocation(((TControlItem)Item).Column, ((TControlItem)Item).Row, false, true);
			}
		}
		
		protected internal override void Paint()
		{
			int I = default(int);
			int Size = default(int);
			int OldPosition = default(int);
			TRect Rect = default(TRect);
			base.Paint();
			// Only at design time: dotted lines between columns and between rows. The loops stop
			// at Count - 2, so no line is drawn after the last track.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
			{
				OldPosition = 0;
				Canvas.Pen.Style = TPenStyle.psDot;
				Canvas.Pen.Color = TColor.clBlack;
				Rect = ((TWinControl)this).GetClientRect();
				for (I = 0; I <= ((TCollection)FColumnCollection).Count - 2; I++)
				{
					Size = FColumnCollection[I].Size;
					// X is the running sum of column Sizes counted from 0, and each line spans the
					// full client height.
					Canvas.MoveTo(OldPosition + Size, Rect.Top);
					Canvas.LineTo(OldPosition + Size, Rect.Bottom);
					OldPosition += Size;
				}
				OldPosition = 0;
				for (I = 0; I <= ((TCollection)FRowCollection).Count - 2; I++)
				{
					Size = FRowCollection[I].Size;
					Canvas.MoveTo(Rect.Left, OldPosition + Size);
					Canvas.LineTo(Rect.Right, OldPosition + Size);
					OldPosition += Size;
				}
			}
		}
		
		/// <summary>
		/// Walks from the last column backward and stops at the first one that is not both
		/// auto-added and empty. Only trailing columns are removed, and empty auto-added columns in
		/// the middle stay.
		/// </summary>
		protected internal void RemoveEmptyAutoAddColumns()
		{
			int I = default(int);
			for (I = ((TCollection)FColumnCollection).Count - 1; I >= 0; I--)
			{
				if ((FColumnCollection[I].AutoAdded) && IsColumnEmpty(I))
				{
					((TCollection)FColumnCollection).Delete(I);
				}
				else
				{
					break;
				}
			}
		}
		
		protected internal void RemoveEmptyAutoAddRows()
		{
			int I = default(int);
			for (I = ((TCollection)FRowCollection).Count - 1; I >= 0; I--)
			{
				if ((FRowCollection[I].AutoAdded) && IsRowEmpty(I))
				{
					((TCollection)FRowCollection).Delete(I);
				}
				else
				{
					break;
				}
			}
		}
		
		/// <summary>
		/// For a control in the grid, its original parent size is the Size of its origin cell, not
		/// of its spanned area. Other controls go to the base behavior.
		/// </summary>
		protected internal override void UpdateControlOriginalParentSize(TControl AControl, ref TPoint AOriginalParentSize)
		{
			int I = default(int);
			TControlItem ControlItem = default(TControlItem);
			TRect CRect = default(TRect);
			// Sizes are refreshed first, using the padded client rectangle, but only when they are
			// stale and a window handle exists.
			if ((FRecalcCellSizes) && (((TWinControl)this).HandleAllocated()))
			{
				CRect = ((TWinControl)this).GetClientRect();
				AdjustClientRect(ref CRect);
				RecalcCellDimensions(CRect);
			}
			I = FControlCollection.IndexOf(AControl);
			if (I > -1)
			{
				ControlItem = FControlCollection.get_Items(I);
				AOriginalParentSize = get_CellSize(ControlItem.Column, ControlItem.Row);
			}
			else
			{
				base.UpdateControlOriginalParentSize(AControl, ref AOriginalParentSize);
			}
		}
		
		/// <summary>
		/// While loading, the collection is left alone and Loaded places items afterward.
		/// </summary>
		protected internal override void ControlChange(bool Inserting, TControl Child)
		{
			base.ControlChange(Inserting, Child);
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
			{
				// A child whose parent is this panel gets its anchors cleared and is added to the
				// control collection. Alignment stays disabled until the finally block, so any
				// realignment happens after the add. Any other change, including an insert for
				// another parent, removes the child.
				if ((Inserting) && Child.Parent == this)
				{
					DisableAlign();
					try
					{
						Child.Anchors = default(TAnchors);
						FControlCollection.AddControl(Child, -1, -1);
					}
					finally
					{
						EnableAlign();
					}
				}
				else
				{
					FControlCollection.RemoveControl(Child);
				}
			}
		}
		
		/// <summary>
		/// Starts as a 2x2 grid with sizes marked stale.
		/// </summary>
		public TCustomGridPanel(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FRowCollection = new TRowCollection(this);
			FColumnCollection = new TColumnCollection(this);
			FControlCollection = new TControlCollection(this);
			FRecalcCellSizes = true;
			{
				FRowCollection.Add();
				FRowCollection.Add();
				FColumnCollection.Add();
				FColumnCollection.Add();
			}
		}
		
		#region Dispose
		
		/// <summary>
		/// Disposed_ makes repeated calls do nothing. The three collections are freed and set to
		/// null before the base is disposed.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				object FRowCollection_ = FRowCollection;
				Units.SysUtils.FreeAndNil(ref FRowCollection_);
				FRowCollection = FRowCollection_ as TRowCollection;
				object FColumnCollection_ = FColumnCollection;
				Units.SysUtils.FreeAndNil(ref FColumnCollection_);
				FColumnCollection = FColumnCollection_ as TColumnCollection;
				object FControlCollection_ = FControlCollection;
				Units.SysUtils.FreeAndNil(ref FControlCollection_);
				FControlCollection = FControlCollection_ as TControlCollection;
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		#endregion
		
		/// <summary>
		/// Reports only controls held in the control collection whose owner is Root, in collection
		/// order.
		/// </summary>
		[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		public override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			int I = default(int);
			TControlItem ControlItem = default(TControlItem);
			for (I = 0; I < ((TCollection)FControlCollection).Count; I++)
			{
				ControlItem = FControlCollection.get_Items(I);
				if ((ControlItem.Control != null) && (TComponentHelper.get_Owner(ControlItem.Control) == Root))
				{
					Proc(ControlItem.Control);
				}
			}
		}
		
		/// <summary>
		/// Throws for an index outside the column range. Returns false as soon as any row in the
		/// column has a control, and true if none do.
		/// </summary>
		public bool IsColumnEmpty(int AColumn)
		{
			int I = default(int);
			bool Result = default(bool);
			Result = false;
			if (AColumn > -1 && AColumn < ((TCollection)FColumnCollection).Count)
			{
				for (I = 0; I < ((TCollection)FRowCollection).Count; I++)
				{
					if (ControlCollection[AColumn, I] != null)
					{
						return Result;
					}
				}
				Result = true;
			}
			else
			{
				throw EGridPanelException.CreateFmt(EGridPanelException.GridPanelErrorKind.Default, Units.Consts.sInvalidColumnIndex, new object[]{AColumn});
			}
			return Result;
		}
		
		/// <summary>
		/// Same as IsColumnEmpty, but for a row across all columns.
		/// </summary>
		public bool IsRowEmpty(int ARow)
		{
			int I = default(int);
			bool Result = default(bool);
			Result = false;
			if (ARow > -1 && ARow < ((TCollection)FRowCollection).Count)
			{
				for (I = 0; I < ((TCollection)FColumnCollection).Count; I++)
				{
					if (ControlCollection[I, ARow] != null)
					{
						return Result;
					}
				}
				Result = true;
			}
			else
			{
				throw EGridPanelException.CreateFmt(EGridPanelException.GridPanelErrorKind.Default, Units.Consts.sInvalidRowIndex, new object[]{ARow});
			}
			return Result;
		}
		
		/// <summary>
		/// Same value as GetColumnSpanIndex: row-major order over the column count.
		/// </summary>
		[IndexerName("ColumnSpanIndex")]
		[Browsable(false)]
		public int this[int AColumn, int ARow]
		{
			get
			{
				int Result = default(int);
				Result = GetColumnSpanIndex(AColumn, ARow);
				return Result;
			}
		}
		
		[Browsable(false)]
		public int CellCount
		{
			get
			{
				int Result = default(int);
				Result = GetCellCount();
				return Result;
			}
		}
		
		public TPoint get_CellSize(int AColumn, int ARow)
		{
			TPoint Result = default(TPoint);
			Result = GetCellSizes(AColumn, ARow);
			return Result;
		}
		
		public TRect get_CellRect(int AColumn, int ARow)
		{
			TRect Result = default(TRect);
			Result = GetCellRect(AColumn, ARow);
			return Result;
		}
		
		[Browsable(false)]
		public TColumnCollection ColumnCollection
		{
			get
			{
				TColumnCollection Result = default(TColumnCollection);
				Result = FColumnCollection;
				return Result;
			}
			[param: In]
			set
			{
				SetColumnCollection(value);
			}
		}
		
		[Browsable(false)]
		public TControlCollection ControlCollection
		{
			get
			{
				TControlCollection Result = default(TControlCollection);
				Result = FControlCollection;
				return Result;
			}
			[param: In]
			set
			{
				SetControlCollection(value);
			}
		}
		
		/// <summary>
		/// Stores the value only. CellToCellIndex and CellIndexToCell read it on each call.
		/// </summary>
		[Browsable(false)]
		public TExpandStyle ExpandStyle
		{
			get
			{
				TExpandStyle Result = default(TExpandStyle);
				Result = FExpandStyle;
				return Result;
			}
			set
			{
				FExpandStyle = value;
			}
		}
		
		[Browsable(false)]
		public TRowCollection RowCollection
		{
			get
			{
				TRowCollection Result = default(TRowCollection);
				Result = FRowCollection;
				return Result;
			}
			[param: In]
			set
			{
				SetRowCollection(value);
			}
		}
		
		public int get_RowSpanIndex(int AColumn, int ARow)
		{
			int Result = default(int);
			Result = GetRowSpanIndex(AColumn, ARow);
			return Result;
		}
		
		/// <summary>
		/// Runs the Elrevia.Vcl.Units.ExtCtrls class constructor before this class is used.
		/// </summary>
		static TCustomGridPanel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
		}
		
		/// <summary>
		/// Controls with an Align value go through ArrangeControl at the size of their cell.
		/// Otherwise anchors choose the position: left only sticks to the left edge, right only
		/// sticks to the right, and both or neither centers. Width and height are clamped to the
		/// cell.
		/// </summary>
		static private void GridControlSizeChanged([In] TCustomGridPanel Self, TControl AControl, TRect CellRect, [In] TAlignInfo AlignInfo)
		{
			TAnchors DesiredWidthMask = default(TAnchors);
			TRect ControlRect = default(TRect);
			if (AControl.Align != TAlign.alNone)
			{
				Self.ArrangeControl(AControl, Units.Types.Point(CellRect.Right - CellRect.Left, CellRect.Bottom - CellRect.Top), AControl.Align, AlignInfo, ref CellRect, true);
			}
			else
			{
				DesiredWidthMask = TAnchors.akLeft | TAnchors.akRight;
				if ((AControl.Anchors & DesiredWidthMask) == TAnchors.akLeft)
				{
					ControlRect.Left = CellRect.Left;
				}
				else if ((AControl.Anchors & DesiredWidthMask) == TAnchors.akRight)
				{
					ControlRect.Left = Units.Math.Max(CellRect.Left, CellRect.Right - AControl.Margins.ExplicitWidth);
				}
				else
				{
					// Centering example: for a cell from 10 to 110 and ControlWidth 40, Left = 10
					// + (100 - 40) / 2 = 40. Max keeps Left inside the cell when the control is
					// wider.
					ControlRect.Left = Units.Math.Max(CellRect.Left, CellRect.Left + (CellRect.Right - CellRect.Left - AControl.Margins.ControlWidth) / 2);
				}
				ControlRect.Right = ControlRect.Left + Units.Math.Min(CellRect.Right - CellRect.Left, AControl.Margins.ExplicitWidth);
				// The same mask variable is reused for the vertical anchors.
				DesiredWidthMask = TAnchors.akTop | TAnchors.akBottom;
				if ((AControl.Anchors & DesiredWidthMask) == TAnchors.akTop)
				{
					ControlRect.Top = CellRect.Top;
				}
				else if ((AControl.Anchors & DesiredWidthMask) == TAnchors.akBottom)
				{
					ControlRect.Top = Units.Math.Max(CellRect.Top, CellRect.Bottom - AControl.Margins.ExplicitHeight);
				}
				else
				{
					ControlRect.Top = Units.Math.Max(CellRect.Top, CellRect.Top + (CellRect.Bottom - CellRect.Top - AControl.Margins.ControlHeight) / 2);
				}
				ControlRect.Bottom = ControlRect.Top + Units.Math.Min(CellRect.Bottom - CellRect.Top, AControl.Margins.ExplicitHeight);
				AControl.Margins.SetControlBounds(ControlRect, true);
			}
		}
		
		/// <summary>
		/// Shrinks the rectangle by the panel's padding on each side.
		/// </summary>
		static private void AdjustRectWithPadding([In] TCustomGridPanel Self, ref TRect Rect)
		{
			Rect.Left = Rect.Left + (int)Self.Padding.Left;
			Rect.Top = Rect.Top + (int)Self.Padding.Top;
			Rect.Right = Rect.Right - (int)Self.Padding.Right;
			Rect.Bottom = Rect.Bottom - (int)Self.Padding.Bottom;
		}
		
		/// <summary>
		/// Walks rows in the outer loop and columns in the inner loop, so CellRect advances in
		/// pixels from the top-left of Rect. A control is placed only in its origin cell, which
		/// means a spanning control is placed once.
		/// </summary>
		static private void GridPanelSizeChanged([In] TCustomGridPanel Self, [In] ref TRect Rect)
		{
			TControlItem ControlItem = default(TControlItem);
			int I = default(int);
			int J = default(int);
			int K = default(int);
			TRect CellRect = default(TRect);
			TRect SpanRect = default(TRect);
			TAlignInfo AlignInfo = default(TAlignInfo);
			AlignInfo.ControlIndex = 0;
			AlignInfo.AlignList = new TList();
			// One reusable align list holds just the current control. The finally block frees it
			// even when placement throws.
			try
			{
				CellRect.Top = Rect.Top;
				for (J = 0; J < ((TCollection)Self.FRowCollection).Count; J++)
				{
					CellRect.Left = Rect.Left;
					CellRect.Bottom = CellRect.Top + Self.FRowCollection[J].Size;
					for (I = 0; I < ((TCollection)Self.FColumnCollection).Count; I++)
					{
						ControlItem = Self.FControlCollection.get_ControlItems(I, J);
						CellRect.Right = CellRect.Left + Self.FColumnCollection[I].Size;
						if ((ControlItem != null) && (ControlItem.Control != null) && ControlItem.Column == I && ControlItem.Row == J)
						{
							AlignInfo.AlignList.Clear();
							AlignInfo.AlignList.Add(ControlItem.Control);
							AlignInfo.Align = ControlItem.Control.Align;
							SpanRect = CellRect;
							// The span is grown by the following columns' sizes but clamped to the
							// grid. A span of 3 that starts at column 2 of 4 adds only column 3.
							// The cast to uint means only values above 1 cause growth.
							if ((uint)ControlItem.ColumnSpan > 1)
							{
								int LastColumn = Units.Math.Min(I + (int)ControlItem.ColumnSpan - 1, ((TCollection)Self.FColumnCollection).Count - 1);
								for (K = I + 1; K <= LastColumn; K++)
								{
									SpanRect.Right = SpanRect.Right + Self.FColumnCollection[K].Size;
								}
							}
							if ((uint)ControlItem.RowSpan > 1)
							{
								int LastRow = Units.Math.Min(J + (int)ControlItem.RowSpan - 1, ((TCollection)Self.FRowCollection).Count - 1);
								for (K = J + 1; K <= LastRow; K++)
								{
									SpanRect.Bottom = SpanRect.Bottom + Self.FRowCollection[K].Size;
								}
							}
							AdjustRectWithPadding(Self, ref SpanRect);
							GridControlSizeChanged(Self, ControlItem.Control, SpanRect, AlignInfo);
						}
						CellRect.Left = CellRect.Right;
					}
					CellRect.Top = CellRect.Bottom;
				}
			}
			finally
			{
				AlignInfo.AlignList.Free();
			}
		}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class GridPanelFactory : TCustomPanel.PanelClassFactory
		{
			
			/// <summary>
			/// Sets up a factory whose instance type is TCustomGridPanel.
			/// </summary>
			public GridPanelFactory() : base()
			{
				FInstanceTypeHandle = typeof(TCustomGridPanel).TypeHandle;
				FClassParent = TCustomPanel.PanelClassFactory.awv;
			}
			
			static GridPanelFactory()
			{
				axe = new TCustomGridPanel.GridPanelFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomGridPanel).TypeHandle);
			}
			
			/// <summary>
			/// Returns a new TCustomGridPanel owned by AOwner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object Result = default(object);
				Result = new TCustomGridPanel(AOwner);
				return Result;
			}
		}
	}
}
