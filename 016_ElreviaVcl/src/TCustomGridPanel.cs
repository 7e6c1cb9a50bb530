/*
 * Lays child controls out in a table of rows and columns whose sizes come from each row and column
 * item's size style (absolute, percent or auto). RecalcCellDimensions turns a client rectangle
 * into pixel Size values for every column and row. AlignControls then uses AlignGridControls to
 * walk the grid, build each occupied cell's rectangle (widened by spans and shrunk by padding) and
 * place the control by its Align or anchors. The FRecalcCellSizes flag is shared state: the
 * constructor and window-position changes set it, RecalcCellDimensions clears it, and
 * AlignControls and UpdateControlOriginalParentSize recompute sizes only while it is set. Controls
 * inserted after loading are added to the control collection, and Loaded re-places the items that
 * were streamed in.
 */
namespace Elrevia.Vcl.ExtCtrls
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Microsoft.Win32;

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ExtCtrls")]
	public partial class TCustomGridPanel : TCustomPanel
	{
		/// <summary>
		/// After base handling, marks cell sizes stale so the next alignment pass recomputes them
		/// for the new bounds.
		/// </summary>
		[MessageMethod(71), /* message WM_WINDOWPOSCHANGED */]
		public virtual void WMWindowPosChanged(ref TWMWindowPosMsg  Message)
		{
			base.WMWindowPosChanged(ref Message);
			FRecalcCellSizes = true;
		}
		internal int GetCellCount()
		{
			int Result = default(int);
			// Counts grid positions, not controls or spans; the constructor's default 2 by 2 grid
			// gives 4.
			Result = FRowCollection.Count*FColumnCollection.Count;
			return Result;
		}
		internal TPoint GetCellSizes(int AColumn, int ARow)
		{
			TPoint Result = default(TPoint);
			// X is the column width and Y the row height, both taken from the last computed Size
			// values, so they are only current after RecalcCellDimensions has run.
			Result = Types.Point(FColumnCollection[AColumn].Size, FRowCollection[ARow].Size);
			return Result;
		}
		internal TRect GetCellRect(int AColumn, int ARow)
		{
			TRect Result = default(TRect);
			int I = 0;
			int J = 0;
			Result.Left = 0;
			Result.Top = 0;
			{ int _stop = AColumn - 1; for (I = 0; I <= _stop; I++)
			{
				// Left is the sum of the widths of all earlier columns; widths 50, 80, 70 with
				// AColumn 2 give Left 130.
				Result.Left = Result.Left + FColumnCollection[I].Size;
			} }
			{ int _stop = ARow - 1; for (J = 0; J <= _stop; J++)
			{
				Result.Top = Result.Top + FRowCollection[J].Size;
			} }
			// BottomRight first holds the cell's width and height, and the next two lines add the
			// origin to turn them into edges (Left 130, width 70 gives Right 200). The rectangle
			// is measured from 0,0, not from the padded client area.
			Result.BottomRight = get_CellSize(AColumn, ARow);
			Result.Bottom = Result.Bottom + Result.Top;
			Result.Right = Result.Right + Result.Left;
			return Result;
		}
		internal int GetColumnSpanIndex(int AColumn, int ARow)
		{
			int Result = default(int);
			// Row-major numbering: with 3 columns, column 1 of row 2 gives 1 + 2*3 = 7.
			Result = AColumn + ARow*FColumnCollection.Count;
			return Result;
		}
		internal int GetRowSpanIndex(int AColumn, int ARow)
		{
			int Result = default(int);
			// Column-major numbering: with 2 rows, column 1 of row 1 gives 1 + 1*2 = 3.
			Result = ARow + AColumn*FRowCollection.Count;
			return Result;
		}
		internal void SetColumnCollection([In] TColumnCollection  Value)
		{
			// Copies the given items into the existing collection with Assign, so the panel keeps
			// its own collection object.
			FColumnCollection.Assign((System.MarshalByRefObject)Value);
		}
		internal void SetControlCollection([In] TControlCollection  Value)
		{
			FControlCollection.Assign((System.MarshalByRefObject)Value);
		}
		internal void SetRowCollection([In] TRowCollection  Value)
		{
			FRowCollection.Assign((System.MarshalByRefObject)Value);
		}
		internal void RecalcCellDimensions([In] TRect  Rect)
		{
			int I = 0;
			int AutoSize;
			// W and H start as the full rectangle size and shrink by every absolute and auto cell,
			// leaving the space that percent cells share.
			int W = Rect.Right - Rect.Left;
			int H = Rect.Bottom - Rect.Top;
			TControlItem CI = default(TControlItem);
			TCellItem Cell = default(TCellItem);
			int X = default(int);
			int Y = default(int);
			int C = default(int);
			double TotalPercentSizeX = 0.0;
			double TotalPercentSizeY = 0.0;
			int CountPercentX = 0;
			int CountPercentY = 0;
			{ int _stop = FColumnCollection.Count - 1; for (I = 0; I <= _stop; I++)
			{
				Cell = FColumnCollection[I];
				switch (Cell.SizeStyle)
				{
					case TSizeStyle.ssAbsolute: 
						// An absolute column takes its rounded Value out of the remaining width.
						W -= (int)Elrevia.Delphi.Units.System.Round(Cell.Value);
						break;
					case TSizeStyle.ssPercent: 
						// Percent columns only add up their values here; their sizes wait until
						// all absolute and auto widths are known.
						TotalPercentSizeX = checked(TotalPercentSizeX + Cell.Value);
						CountPercentX++;
						break;
					default: 
						// An auto column is as wide as its widest control, counting the control's
						// margins plus the panel's left and right padding. Only items whose origin
						// is this column count, so a control spanning in from an earlier column is
						// ignored. A column with no such control gets Size 0.
						AutoSize = 0;
						{ int _stop2 = FRowCollection.Count - 1; for (C = 0; C <= _stop2; C++)
						{
							CI = FControlCollection.get_ControlItems(I, C);
							if (CI != null && CI.Control != null && CI.Column == I && CI.Row == C)
							{
								X = CI.Control.Margins.ControlWidth + (int)Padding.Left + (int)Padding.Right;
								if (X > AutoSize)
								{
									AutoSize = X;
								}
							}
						} }
						W -= AutoSize;
						Cell.Size = AutoSize;
						break;
				}
			} }
			{ int _stop = FRowCollection.Count - 1; for (I = 0; I <= _stop; I++)
			{
				// Rows repeat the column pass, using control heights and top and bottom padding.
				Cell = FRowCollection[I];
				switch (Cell.SizeStyle)
				{
					case TSizeStyle.ssAbsolute: 
						H -= (int)Elrevia.Delphi.Units.System.Round(Cell.Value);
						break;
					case TSizeStyle.ssPercent: 
						TotalPercentSizeY = checked(TotalPercentSizeY + Cell.Value);
						CountPercentY++;
						break;
					default: 
						AutoSize = 0;
						{ int _stop2 = FColumnCollection.Count - 1; for (C = 0; C <= _stop2; C++)
						{
							CI = FControlCollection.get_ControlItems(C, I);
							if (CI != null && CI.Control != null && CI.Column == C && CI.Row == I)
							{
								X = CI.Control.Margins.ControlHeight + (int)Padding.Top + (int)Padding.Bottom;
								if (X > AutoSize)
								{
									AutoSize = X;
								}
							}
						} }
						H -= AutoSize;
						Cell.Size = AutoSize;
						break;
				}
			} }
			// X and Y track the space not yet handed out, so the last percent cell can take what
			// rounding leaves over.
			X = W;
			Y = H;
			{ int _stop = FColumnCollection.Count - 1; for (I = 0; I <= _stop; I++)
			{
				Cell = FColumnCollection[I];
				if (Cell.SizeStyle == TSizeStyle.ssPercent)
				{
					// Percent values are rewritten in place so they total 100. If every percent
					// value is zero, each gets an equal share, so three such columns become 33.33
					// each.
					if (Elrevia.Vcl.Units.Math.IsZero(TotalPercentSizeX, 0.0))
					{
						Cell.Value = checked(100d/(double)CountPercentX);
					}
					else
					{
						Cell.Value = checked(Cell.Value/TotalPercentSizeX*100);
					}
					// With W 100 and three 33.33 columns, each rounds to 33, X ends at 1, and the
					// last column becomes 34. That top-up applies only when the final column is
					// itself a percent column, and only when the remainder is positive.
					Cell.Size = (int)Elrevia.Delphi.Units.System.Round((double)W*(Cell.Value/100d));
					X -= Cell.Size;
					if (X > 0 && I == FColumnCollection.Count - 1)
					{
						Cell.Size = Cell.Size + X;
					}
				}
			} }
			{ int _stop = FRowCollection.Count - 1; for (I = 0; I <= _stop; I++)
			{
				Cell = FRowCollection[I];
				if (Cell.SizeStyle == TSizeStyle.ssPercent)
				{
					if (Elrevia.Vcl.Units.Math.IsZero(TotalPercentSizeY, 0.0))
					{
						Cell.Value = checked(100d/(double)CountPercentY);
					}
					else
					{
						Cell.Value = checked(Cell.Value/TotalPercentSizeY*100);
					}
					Cell.Size = (int)Elrevia.Delphi.Units.System.Round((double)H*(Cell.Value/100d));
					Y -= Cell.Size;
					if (Y > 0 && I == FRowCollection.Count - 1)
					{
						Cell.Size = Cell.Size + Y;
					}
				}
			} }
			// Cleared so AlignControls and UpdateControlOriginalParentSize skip recomputing until
			// the next change marks sizes stale again.
			FRecalcCellSizes = false;
		}
		protected internal TColumnItem AutoAddColumn()
		{
			TColumnItem Result = default(TColumnItem);
			// Added as auto-sized and flagged AutoAdded, which RemoveEmptyAutoAddColumns checks
			// before deleting it.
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
		protected internal int CellToCellIndex(int AColumn, int ARow)
		{
			int Result = default(int);
			// emAddColumns and emFixedSize use row-major numbering, and every other style uses
			// column-major numbering. CellIndexToCell below is the inverse.
			switch (FExpandStyle)
			{
				case TExpandStyle.emAddColumns: 
				case TExpandStyle.emFixedSize: 
					Result = this[AColumn, ARow];
					break;
				default: 
					Result = get_RowSpanIndex(AColumn, ARow);
					break;
			}
			return Result;
		}
		protected internal void CellIndexToCell(int AIndex, ref int AColumn, ref int ARow)
		{
			switch (FExpandStyle)
			{
				case TExpandStyle.emAddColumns: 
				case TExpandStyle.emFixedSize: 
					// With 3 columns, index 7 maps back to column 1, row 2.
					AColumn = AIndex%FColumnCollection.Count;
					ARow = AIndex/FColumnCollection.Count;
					break;
				default: 
					ARow = AIndex%FRowCollection.Count;
					AColumn = AIndex/FRowCollection.Count;
					break;
			}
		}
		protected internal override void AlignControls(TControl AControl, ref TRect Rect)
		{
			// Padding is applied first, sizes are recomputed only if stale, and controls are
			// placed only when the panel has children.
			AdjustClientRect(ref Rect);
			if (FRecalcCellSizes)
			{
				RecalcCellDimensions(Rect);
			}
			if (ControlCount > 0)
			{
				AlignGridControls(this, ref Rect);
			}
		}
		protected internal override void Loaded()
		{
			TControlItem Item = default(TControlItem);
			base.Loaded();
			foreach (TControlItem Item_enumerator in ControlCollection)
			{
				Item = Item_enumerator;
				// Applies each stored item's column and row once loading has finished, since
				// ControlChange does nothing while loading.
				Item.InternalSetLocation(Item.Column, Item.Row, false, true);
			}
		}
		protected internal override void Paint()
		{
			int J = 0;
			int X = 0;
			int Y = 0;
			int W = 0;
			TRect Rect = default(TRect);
			base.Paint();
			// Dotted guide lines appear only at design time. The loops stop at Count-2, so lines
			// are drawn between cells but not after the last column or row.
			if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0)
			{
				X = 0;
				Canvas.Pen.Style = TPenStyle.psDot;
				Canvas.Pen.Color = TColor.clBlack;
				Rect = GetClientRect();
				{ int _stop = FColumnCollection.Count - 2; for (J = 0; J <= _stop; J++)
				{
					W = FColumnCollection[J].Size;
					Canvas.MoveTo(X + W, Rect.Top);
					Canvas.LineTo(X + W, Rect.Bottom);
					X = X + W;
				} }
				Y = 0;
				{ int _stop = FRowCollection.Count - 2; for (J = 0; J <= _stop; J++)
				{
					W = FRowCollection[J].Size;
					Canvas.MoveTo(Rect.Left, Y + W);
					Canvas.LineTo(Rect.Right, Y + W);
					Y = Y + W;
				} }
			}
		}
		protected internal void RemoveEmptyAutoAddColumns()
		{
			// Scans from the last column backwards and stops at the first one that is not
			// auto-added or not empty, so emptied auto columns before that point stay.
			int I = FColumnCollection.Count - 1;
			if (I >= 0)
			{
				do
				{
					if (FColumnCollection[I].AutoAdded && IsColumnEmpty(I))
					{
						FColumnCollection.Delete(I);
					}
					else
					{
						break;
					}
					I--;
				}
				while (I != -1);
			}
		}
		protected internal void RemoveEmptyAutoAddRows()
		{
			int I = FRowCollection.Count - 1;
			if (I >= 0)
			{
				do
				{
					if (FRowCollection[I].AutoAdded && IsRowEmpty(I))
					{
						FRowCollection.Delete(I);
					}
					else
					{
						break;
					}
					I--;
				}
				while (I != -1);
			}
		}
		protected internal override void UpdateControlOriginalParentSize(TControl AControl, ref TPoint AOriginalParentSize)
		{
			int Index = 0;
			TControlItem Item = default(TControlItem);
			TRect R = default(TRect);
			// Stale sizes are recomputed first, but only once a window handle exists. A control in
			// the collection reports its cell size as its parent size, and any other control falls
			// back to the base behaviour.
			if (FRecalcCellSizes && HandleAllocated())
			{
				R = GetClientRect();
				AdjustClientRect(ref R);
				RecalcCellDimensions(R);
			}
			Index = FControlCollection.IndexOf(AControl);
			if (Index > -1)
			{
				Item = FControlCollection.get_Items(Index);
				AOriginalParentSize = get_CellSize(Item.Column, Item.Row);
			}
			else
			{
				base.UpdateControlOriginalParentSize(AControl, ref AOriginalParentSize);
			}
		}
		protected internal override void ControlChange(bool Inserting, TControl Child)
		{
			base.ControlChange(Inserting, Child);
			// Nothing changes while loading. An inserted child parented here has its anchors
			// cleared and is added at -1,-1. DisableAlign defers realignment until the finally
			// block. Any other change, including removal, takes the child out of the collection.
			if (((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csLoading) == 0)
			{
				if (Inserting && object.Equals(Child.Parent, this))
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
		public TCustomGridPanel(Component AOwner) : base(AOwner)
		{
			// Starts as a 2 by 2 grid with default items, and sets the flag so the first alignment
			// computes sizes.
			FRowCollection = new TRowCollection(this);
			FColumnCollection = new TColumnCollection(this);
			FControlCollection = new TControlCollection(this);
			FRecalcCellSizes = true;
			FRowCollection.Add();
			FRowCollection.Add();
			FColumnCollection.Add();
			FColumnCollection.Add();
		}
		public override void Dispose()
		{
			// Disposed_ makes repeat calls do nothing. Each collection goes through an object
			// local because FreeAndNil takes an object reference, and the cast back writes the nil
			// result into the field.
			if (!Disposed_)
			{
				object Rows = FRowCollection;
				SysUtils.FreeAndNil(ref Rows);
				FRowCollection = Rows as TRowCollection;
				object Columns = FColumnCollection;
				SysUtils.FreeAndNil(ref Columns);
				FColumnCollection = Columns as TColumnCollection;
				object Controls = FControlCollection;
				SysUtils.FreeAndNil(ref Controls);
				FControlCollection = Controls as TControlCollection;
				base.Dispose();
				Disposed_ = true;
			}
		}
		[System.Security.Permissions.UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
		public override void GetChildren(TGetChildProc Proc, Component Root)
		{
			int I = 0;
			TControlItem Item = default(TControlItem);
			{ int _stop = FControlCollection.Count - 1; for (I = 0; I <= _stop; I++)
			{
				Item = FControlCollection.get_Items(I);
				// Reports only controls whose owner is Root, in collection order.
				if (Item.Control != null && object.Equals(TComponentHelper.get_Owner(Item.Control), Root))
				{
					Proc(Item.Control);
				}
			} }
		}
		public bool IsColumnEmpty(int AColumn)
		{
			bool Result = default(bool);
			int J = 0;
			// An out-of-range index throws EGridPanelException instead of returning. Otherwise the
			// column is empty only if no row holds an item in it.
			if (AColumn > -1 && AColumn < FColumnCollection.Count)
			{
				Result = true;
				{ int _stop = FRowCollection.Count - 1; for (J = 0; J <= _stop; J++)
				{
					if ((object)ControlCollection[AColumn, J] != null)
					{
						Result = false;
						break;
					}
				} }
			}
			else
			{
				throw EGridPanelException.CreateFmt(EGridPanelException.TErrorType.etInvalidIndex, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:sInvalidColumnIndex"), new object[]{AColumn});
			}
			return Result;
		}
		public bool IsRowEmpty(int ARow)
		{
			bool Result = default(bool);
			int J = 0;
			// The same contract as IsColumnEmpty, checking every column of the given row.
			if (ARow > -1 && ARow < FRowCollection.Count)
			{
				Result = true;
				{ int _stop = FColumnCollection.Count - 1; for (J = 0; J <= _stop; J++)
				{
					if ((object)ControlCollection[J, ARow] != null)
					{
						Result = false;
						break;
					}
				} }
			}
			else
			{
				throw EGridPanelException.CreateFmt(EGridPanelException.TErrorType.etInvalidIndex, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:sInvalidRowIndex"), new object[]{ARow});
			}
			return Result;
		}
		[System.Runtime.CompilerServices.IndexerName("ColumnSpanIndex"), Browsable(false)]
		public int this[int AColumn, int ARow]
		{
			get
			{
				return GetColumnSpanIndex(AColumn, ARow);
			}
		}
		[Browsable(false)]
		public int CellCount
		{
			get
			{
				return GetCellCount();
			}
		}
		public TPoint get_CellSize(int AColumn, int ARow)
		{
			TPoint result = default(TPoint);
			result = GetCellSizes(AColumn, ARow);
			return result;
		}
		public TRect get_CellRect(int AColumn, int ARow)
		{
			TRect result = default(TRect);
			result = GetCellRect(AColumn, ARow);
			return result;
		}
		[Browsable(false)]
		public TColumnCollection ColumnCollection
		{
			get
			{
				return FColumnCollection;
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
				return FControlCollection;
			}
			[param: In]
			set
			{
				SetControlCollection(value);
			}
		}
		[Browsable(false)]
		public TExpandStyle ExpandStyle
		{
			get
			{
				return FExpandStyle;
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
				return FRowCollection;
			}
			[param: In]
			set
			{
				SetRowCollection(value);
			}
		}
		public int get_RowSpanIndex(int AColumn, int ARow)
		{
			int result = default(int);
			result = GetRowSpanIndex(AColumn, ARow);
			return result;
		}
		[ComVisible(false), CLSCompliant(false)]
		public partial class GridPanelFactory : TCustomPanel.PanelFactoryBase
		{
			public GridPanelFactory() : base()
			{
				// Records TCustomGridPanel as the created type and chains to the panel factory's
				// instance. The static constructor creates the shared Instance.
				FInstanceTypeHandle = typeof(TCustomGridPanel).TypeHandle;
				FClassParent = TCustomPanel.PanelFactoryBase.Instance;
			}
			static GridPanelFactory()
			{
				Instance = new GridPanelFactory();
			}
			public override object CreateComponent(Component AOwner)
			{
				object result = default(object);
				result = new TCustomGridPanel(AOwner);
				return result;
			}
		}
		private static void AlignGridControl([In] TCustomGridPanel Self, TControl AControl, TRect CellRect, [In] TAlignInfo AlignInfo)
		{
			TAnchors Anchors = default(TAnchors);
			TRect ControlBounds = default(TRect);
			TRect bb = default(TRect);
			if (AControl.Align != TAlign.alNone)
			{
				// A control with Align set is arranged inside the whole cell rectangle by
				// ArrangeControl. Otherwise anchors position it within the cell.
				Self.ArrangeControl(AControl, Types.Point(CellRect.Right - CellRect.Left, CellRect.Bottom - CellRect.Top), AControl.Align, AlignInfo, ref CellRect, true);
			}
			else
			{
				// Left anchor only puts the control flush left. Right anchor only puts it at the
				// right edge minus its width. Both or neither centre it: a cell from 0 to 100 with
				// a control 40 wide gives Left 30. The right and centred cases never go left of
				// the cell, and the width is capped at the cell width.
				Anchors = (TAnchors)(AControl.Anchors & (TAnchors.akLeft | TAnchors.akRight));
				if (Anchors == TAnchors.akLeft)
				{
					ControlBounds.Left = CellRect.Left;
				}
				else
				{
					if (Anchors == TAnchors.akRight)
					{
						bb.Left = CellRect.Left;
						bb.Right = CellRect.Right - AControl.Margins.ExplicitWidth;
						ControlBounds.Left = System.Math.Max(bb.Left, bb.Right);
					}
					else
					{
						bb.Left = CellRect.Left;
						bb.Right = CellRect.Left + (CellRect.Right - CellRect.Left - AControl.Margins.ControlWidth)/2;
						ControlBounds.Left = System.Math.Max(bb.Left, bb.Right);
					}
				}
				ControlBounds.Right = ControlBounds.Left + System.Math.Min(CellRect.Right - CellRect.Left, AControl.Margins.ExplicitWidth);
				// The vertical placement follows the same rules using the top and bottom anchors.
				Anchors = (TAnchors)(AControl.Anchors & (TAnchors.akTop | TAnchors.akBottom));
				if (Anchors == TAnchors.akTop)
				{
					ControlBounds.Top = CellRect.Top;
				}
				else
				{
					if (Anchors == TAnchors.akBottom)
					{
						bb.Top = CellRect.Top;
						bb.Bottom = CellRect.Bottom - AControl.Margins.ExplicitHeight;
						ControlBounds.Top = System.Math.Max(bb.Top, bb.Bottom);
					}
					else
					{
						bb.Top = CellRect.Top;
						bb.Bottom = CellRect.Top + (CellRect.Bottom - CellRect.Top - AControl.Margins.ControlHeight)/2;
						ControlBounds.Top = System.Math.Max(bb.Top, bb.Bottom);
					}
				}
				ControlBounds.Bottom = ControlBounds.Top + System.Math.Min(CellRect.Bottom - CellRect.Top, AControl.Margins.ExplicitHeight);
				AControl.Margins.SetControlBounds(ControlBounds, true);
			}
		}
		private static void AdjustClientRectForAlign([In] TCustomGridPanel Self, ref TRect Rect)
		{
			// Shrinks the rectangle by the panel's padding on each side; it is applied to every
			// control's cell rectangle.
			Rect.Left = Rect.Left + (int)Self.Padding.Left;
			Rect.Top = Rect.Top + (int)Self.Padding.Top;
			Rect.Right = Rect.Right - (int)Self.Padding.Right;
			Rect.Bottom = Rect.Bottom - (int)Self.Padding.Bottom;
		}
		private static void AlignGridControls([In] TCustomGridPanel Self, [In] ref TRect Rect)
		{
			int Row = 0;
			int Column = 0;
			TRect CellRect = default(TRect);
			TRect ControlRect = default(TRect);
			TControlItem Item = default(TControlItem);
			TAlignInfo AlignInfo = default(TAlignInfo);
			int C = 0;
			int I = 0;
			// One AlignList is reused for every control, cleared each time so ArrangeControl sees
			// only the current control, and freed in finally.
			AlignInfo.ControlIndex = 0;
			AlignInfo.AlignList = new TList();
			try
			{
				CellRect.Top = Rect.Top;
				{ int _stop = Self.FRowCollection.Count - 1; for (Row = 0; Row <= _stop; Row++)
				{
					CellRect.Left = Rect.Left;
					CellRect.Bottom = CellRect.Top + Self.FRowCollection[Row].Size;
					{ int _stop2 = Self.FColumnCollection.Count - 1; for (Column = 0; Column <= _stop2; Column++)
					{
						Item = Self.FControlCollection.get_ControlItems(Column, Row);
						CellRect.Right = CellRect.Left + Self.FColumnCollection[Column].Size;
						// Only an item's origin cell places it; cells it covers by spanning return
						// the same item with a different Column or Row and are skipped.
						if (Item != null && Item.Control != null && Item.Column == Column && Item.Row == Row)
						{
							AlignInfo.AlignList.Clear();
							AlignInfo.AlignList.Add(Item.Control);
							AlignInfo.Align = Item.Control.Align;
							ControlRect = CellRect;
							if (Item.ColumnSpan > 1)
							{
								I = Column + 1;
								{ int _stop3 = System.Math.Min(Column + Item.ColumnSpan - 1, Self.FColumnCollection.Count - 1); for (C = I; C <= _stop3; C++)
								{
									ControlRect.Right = ControlRect.Right + Self.FColumnCollection[C].Size;
								} }
							}
							if (Item.RowSpan > 1)
							{
								I = Row + 1;
								{ int _stop3 = System.Math.Min(Row + Item.RowSpan - 1, Self.FRowCollection.Count - 1); for (C = I; C <= _stop3; C++)
								{
									ControlRect.Bottom = ControlRect.Bottom + Self.FRowCollection[C].Size;
								} }
							}
							AdjustClientRectForAlign(Self, ref ControlRect);
							AlignGridControl(Self, Item.Control, ControlRect, AlignInfo);
						}
						// Left advances for empty cells too, so later columns keep their
						// positions.
						CellRect.Left = CellRect.Right;
					} }
					CellRect.Top = CellRect.Bottom;
				} }
			}
			finally
			{
				AlignInfo.AlignList.Free();
			}
		}
	}
}
