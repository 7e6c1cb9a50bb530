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
	public partial class TInplaceEditList : TInplaceEdit
	{
		internal TCustomListBox GetPickList()
		{
			if (FPickList == null)
			{
				TPopupListbox listBox = new TPopupListbox(this);
				listBox.Visible = false;
				listBox.Parent = this;
				listBox.set_OnMouseUp(ListMouseUp);
				listBox.IntegralHeight = true;
				listBox.ItemHeight = 11;
				FPickList = listBox;
			}
			return FPickList;
		}
		
		[MessageMethodAttribute(45316)]
		public virtual void CMCancelMode(ref TCMCancelMode Message)
		{
			// Cancel-mode messages sent by this editor or by its own pop-up list must not close
			// the list.
			if ((!object.Equals(Message.Sender, this)) && (!object.Equals(Message.Sender, ActiveList))) 
				CloseUp(false);
		}
		
		[MessageMethodAttribute(TPreDefinedMessages.WM_CANCELMODE)]
		public virtual void WMCancelMode(ref TWMNoParams Message)
		{
			StopTracking();
			base.WMCancelMode(ref Message);
		}
		
		[MessageMethodAttribute(TPreDefinedMessages.WM_KILLFOCUS)]
		public virtual void WMKillFocus(ref TWMKillFocus Message)
		{
			if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast) 
			{
				ImeName = Elrevia.Vcl.Forms.Unit.Screen.DefaultIme;
				ImeMode = TImeMode.imDontCare;
				base.WMKillFocus(ref Message);
				// WParam carries the window that gains focus. When focus goes anywhere except the
				// owning grid, the default keyboard layout is restored.
				if (Message.OriginalMessage.WParam != (int) Grid.Handle) 
					Elrevia.Vcl.Windows.Unit.ActivateKeyboardLayout(Elrevia.Vcl.Forms.Unit.Screen.DefaultKbLayout, 1);
			}
			else
			{
				base.WMKillFocus(ref Message);
			}
			
			// Losing focus always closes the list without taking a selection.
			CloseUp(false);
		}
		
		[MessageMethodAttribute(TPreDefinedMessages.WM_LBUTTONDBLCLK)]
		public virtual void WMLButtonDblClk(ref TWMMouse Message)
		{
			if ((EditStyle == TEditStyle.esSimple) || (!OverButton(Elrevia.Vcl.Types.Unit.Point(Message.XPos, Message.YPos)))) 
				base.WMLButtonDblClk(ref Message);
		}
		
		[MessageMethodAttribute(TPreDefinedMessages.WM_PAINT)]
		public virtual void WMPaint(ref TWMPaint Message)
		{
			PaintHandler(ref  Message);
		}
		
		[MessageMethodAttribute(TPreDefinedMessages.WM_SETCURSOR)]
		public virtual void WMSetCursor(ref TWMSetCursor Message)
		{
			Elrevia.Vcl.Types.TPoint Pos;
			
			Elrevia.Vcl.Windows.Unit.GetCursorPos(out Pos);
			Pos = ScreenToClient(Pos);
			if ((EditStyle != TEditStyle.esSimple) && OverButton(Pos)) 
				Elrevia.Vcl.Windows.Unit.SetCursor(Elrevia.Vcl.Windows.Unit.LoadCursor(0, 32512));
			else
				base.WMSetCursor(ref Message);
		}
		
		[MessageMethodAttribute(TPreDefinedMessages.CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			base.CMMouseEnter(ref Message);
			if ((Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled) && (!FMouseInControl))
			{
				FMouseInControl = true;
				Invalidate();
			}
		}
		
		[MessageMethodAttribute(TPreDefinedMessages.CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
			if ((Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled) && FMouseInControl)
			{
				FMouseInControl = false;
				Invalidate();
			}
		}
		
		protected internal override unsafe void BoundsChanged()
		{
			Elrevia.Vcl.Types.TRect R;
			
			// The text area starts with a 2-pixel inset. When a button is shown, ButtonWidth is
			// removed from the button side, so the text never runs under the button.
			Elrevia.Vcl.Windows.Unit.SetRect(out R, 2, 2, Width - 2, Height);
			if (EditStyle != TEditStyle.esSimple) 
			{
				if (!Grid.UseRightToLeftAlignment()) 
					R.Right = R.Right - ButtonWidth;
				else 
					R.Left = R.Left + (ButtonWidth - 2);
			}
			
			// EM_SETRECTNP needs a pointer to a native RECT. The rectangle is copied to unmanaged
			// memory, and that memory is freed even if SendMessage throws.
			IntPtr TempP = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof (Elrevia.Vcl.Types.TRect));
			try
			{
				System.Runtime.InteropServices.Marshal.StructureToPtr(R, TempP, false);
				Elrevia.Vcl.Windows.Unit.SendMessage(Handle, TPreDefinedMessages.EM_SETRECTNP, 0, (int) TempP);
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(TempP);
			}
			Elrevia.Vcl.Windows.Unit.SendMessage(Handle, TPreDefinedMessages.EM_SCROLLCARET, 0, 0);
			if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast) 
				SetImeCompositionWindow(Font, R.Left, R.Top);
		}
		
		protected internal Elrevia.Vcl.Types.TRect ButtonRect()
		{
			Elrevia.Vcl.Types.TRect Result;
			
			if (!Grid.UseRightToLeftAlignment()) 
				Result = Elrevia.Vcl.Types.Unit.Rect(Width - ButtonWidth, 0, Width, Height);
			else 
				Result = Elrevia.Vcl.Types.Unit.Rect(0, 0, ButtonWidth, Height);
			
			return Result;
		}
		
		protected internal virtual void CloseUp(bool Accept)
		{
			// This has an effect only when the pick list is the active list and is currently
			// shown.
			if (ListVisible && object.Equals(ActiveList, FPickList))
			{
				// A list that still holds mouse capture is told to release it before it is hidden.
				if (Elrevia.Vcl.Windows.Unit.GetCapture() != 0) 
				{
					Elrevia.Vcl.Windows.Unit.SendMessage(Elrevia.Vcl.Windows.Unit.GetCapture(), TPreDefinedMessages.WM_CANCELMODE, 0, 0);
				}
				Object V;
				// The selection is read before the window is hidden. An ItemIndex of -1 gives
				// Unassigned, and that is never written back.
				if (PickList.ItemIndex != -1) 
					V = PickList.Items.get_Strings(PickList.ItemIndex);
				else 
					V = Elrevia.Vcl.Variants.Unit.Unassigned();
				
				Elrevia.Vcl.Windows.Unit.SetWindowPos(ActiveList.Handle, 0, 0, 0, 0, 0, 151);
				FListVisible = false;
				Invalidate();
				if (Accept)
				{
					// Text is written to both the editor and the grid cell only when it differs
					// from the current text. Modified is set so the grid treats the cell as
					// edited.
					if (!Elrevia.Vcl.Variants.Unit.VarIsEmpty(V) || Elrevia.Vcl.Variants.Unit.VarIsNull(V))
					{
						if (String.CompareOrdinal(Elrevia.Vcl.Variants.Unit.VarToStr(V) ?? "", Text ?? "") != 0)
						{
							Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, (uint)TPreDefinedMessages.WM_SETTEXT, 0, Elrevia.Vcl.Variants.Unit.VarToStr(V));
							Modified = true;
							TCustomGrid TempGrid = Grid;
							TempGrid.SetEditText(TempGrid.Col, TempGrid.Row, Elrevia.Vcl.Variants.Unit.VarToStr(V));
						}
					}
				}
			}
		}
		
		protected internal override void DblClick()
		{
			// When the grid has its own double-click handler, that handler wins over pick-list
			// cycling and the ellipsis action.
			if ((EditStyle == TEditStyle.esSimple) || (Grid.get_OnDblClick() != null)) 
				base.DblClick();
			else if ((EditStyle == TEditStyle.esPickList) && (object.Equals(ActiveList, PickList)))
			{
				DoGetPickListItems();
				if (PickList.Items.Count > 0)
				{
					// Double-click moves to the next item and wraps at the end. For example, with
					// 3 items the selection goes 0, 1, 2, 0. With no selection (-1) it starts at
					// item 0.
					int I = PickList.ItemIndex + 1;
					if (I >= PickList.Items.Count) 
						I = 0;
					
					PickList.ItemIndex = I;
					String Value = PickList.Items.get_Strings(PickList.ItemIndex);
					Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, (uint)TPreDefinedMessages.WM_SETTEXT, 0, Value);
					Modified = true;
					TCustomGrid TempGrid = Grid;
					TempGrid.SetEditText(TempGrid.Col, TempGrid.Row, Value);
					SelectAll();
				}
			}
			else if (EditStyle == TEditStyle.esEllipsis) 
				DoEditButtonClick();
		}
		
		protected internal virtual void DoDropDownKeys(ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift)
		{
			switch (Key)
			{
				// Up and Down open or close the list only when Alt is held. Without Alt they pass
				// through unchanged.
				case 38: 
				case 40:
					if ((Shift & Elrevia.Vcl.Classes.TShiftState.ssAlt) == 0)
						return ;
					if (ListVisible) 
						CloseUp(true);
					else 
						DropDown();
					
					// A handled key is set to 0, so later handling and the list ignore it.
					Key = 0;
					break;
				
				case 13: 
				case 27: 
					// Enter accepts the selection and Escape discards it. These keys are consumed
					// only while the list is open and Alt is not held.
					if (ListVisible && (Shift & Elrevia.Vcl.Classes.TShiftState.ssAlt) == 0)
					{
						CloseUp(Key == 13);
						Key = 0;
					}
					
					break;
				}
		}
		
		protected internal virtual void DoEditButtonClick()
		{
			if (FOnEditButtonClick != null) 
				FOnEditButtonClick(Grid);
		}
		
		protected internal virtual void DoGetPickListItems()
		{
			if (!PickListLoaded)
			{
				if (get_OnGetPickListitems() != null) 
					get_OnGetPickListitems()(Grid.Col, Grid.Row, PickList.Items);
				
				// The list counts as loaded only when it has items. An empty result means the
				// handler is asked again the next time.
				PickListLoaded = PickList.Items.Count > 0;
			}
		}
		
		protected internal virtual void DropDown()
		{
			if (!ListVisible)
			{
				ActiveList.Width = Width;
				int I;
				int J;
				int K;
				int W;
				if (object.Equals(ActiveList, FPickList))
				{
					DoGetPickListItems();
					TPopupListbox listBox = (TPopupListbox) PickList;
					listBox.Color = Color;
					listBox.Font = Font;
					// The list height is limited to DropDownRows items when DropDownRows is
					// positive. The extra 4 pixels allow for the border. For example, 8 rows with
					// an ItemHeight of 11 gives 92.
					if ((DropDownRows > 0) && (PickList.Items.Count >= DropDownRows)) 
						PickList.Height = (DropDownRows * PickList.ItemHeight) + 4;
					else 
						PickList.Height = (PickList.Items.Count * PickList.ItemHeight) + 4;
					
					if (String.IsNullOrEmpty(Text)) 
						PickList.ItemIndex = -1;
					else 
						PickList.ItemIndex = PickList.Items.IndexOf(Text);
					
					// The list is widened to fit its longest item, but never made narrower than
					// its current client width, which starts as the editor width.
					W = PickList.ClientWidth;
					for (J = 0, K = PickList.Items.Count - 1; J <= K; ++J)
					{
						I = PickList.Canvas.TextWidth(PickList.Items.get_Strings(J));
						if (I > W) 
							W = I;
					}
					PickList.ClientWidth = W;
				}
				
				Elrevia.Vcl.Types.TPoint P = Parent.ClientToScreen(Elrevia.Vcl.Types.Unit.Point(Left, Top));
				// The list opens below the editor. If it would run past the bottom of the screen,
				// it opens above the editor instead.
				I = P.Y + Height;
				if ((I + ActiveList.Height) > Elrevia.Vcl.Forms.Unit.Screen.Height) 
					I = P.Y - ActiveList.Height;
				
				Elrevia.Vcl.Windows.Unit.SetWindowPos(ActiveList.Handle, 0, P.X, I, 0, 0, 81);
				FListVisible = true;
				Invalidate();
				// Focus is kept on the editor so it keeps receiving keys. WndProc forwards those
				// keys to the list.
				Elrevia.Vcl.Windows.Unit.SetFocus(Handle);
			}
		}
		
		protected internal override void KeyDown(ref ushort Key, Elrevia.Vcl.Classes.TShiftState Shift)
		{
			// Ctrl+Enter triggers the ellipsis action. The WM_CHAR that follows (258) is removed
			// so the Enter character is not also typed.
			if (((EditStyle == TEditStyle.esEllipsis) && (Key == 13)) && (Shift == Elrevia.Vcl.Classes.TShiftState.ssCtrl))
			{
				DoEditButtonClick();
				Unit.KillMessage(Handle, 258);
			}
			else
			{
				base.KeyDown(ref Key, Shift);
			}
		}
		
		protected internal void ListMouseUp(Object Sender, TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			// Releasing the left button inside the list accepts the item under the cursor.
			// Releasing it outside the list cancels.
			if (Button == TMouseButton.mbLeft) 
				CloseUp(Elrevia.Vcl.Types.Unit.PtInRect(ActiveList.ClientRect, Elrevia.Vcl.Types.Unit.Point(X, Y)));
		}
		
		protected internal override void MouseDown(TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			if ((Button == TMouseButton.mbLeft) && (EditStyle != TEditStyle.esSimple) && OverButton(Elrevia.Vcl.Types.Unit.Point(X, Y)))
			{
				if (ListVisible) 
					CloseUp(false);
				else
				{
					// The mouse is captured so MouseMove keeps tracking the button press even
					// after the cursor leaves the editor.
					MouseCapture = true;
					FTracking = true;
					TrackButton(X, Y);
					if (ActiveList != null) 
						DropDown();
				}
			}
			
			base.MouseDown(Button, Shift, X, Y);
		}
		
		protected internal override void MouseMove(Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			if (FTracking)
			{
				TrackButton(X, Y);
				// Dragging from the button into the open list ends tracking. A button-down is then
				// forwarded to the list so it takes over selecting.
				if (ListVisible)
				{
					Elrevia.Vcl.Types.TPoint MousePos = ActiveList.ScreenToClient(ClientToScreen(Elrevia.Vcl.Types.Unit.Point(X, Y)));
					if (Elrevia.Vcl.Types.Unit.PtInRect(ActiveList.ClientRect, MousePos))
					{
						StopTracking();
						Elrevia.Vcl.Windows.Unit.SendMessage(ActiveList.Handle, TPreDefinedMessages.WM_LBUTTONDOWN, 0, Elrevia.Vcl.WinUtils.Unit.PointToLParam(MousePos));
						return ;
					}
				}
			}
			
			base.MouseMove(Shift, X, Y);
		}
		
		protected internal override void MouseUp(TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			bool CalClick;
			
			// The pressed state is read before StopTracking clears it. The ellipsis action fires
			// only if the button was still shown as pressed on release.
			CalClick = Pressed;
			StopTracking();
			if ((Button == TMouseButton.mbLeft) && (EditStyle == TEditStyle.esEllipsis))
			{
				if (CalClick) 
					DoEditButtonClick();
			}
			
			base.MouseUp(Button, Shift, X, Y);
		}
		
		protected internal bool OverButton([System.Runtime.InteropServices.In] Elrevia.Vcl.Types.TPoint P)
		{
			return Elrevia.Vcl.Types.Unit.PtInRect(ButtonRect(), P);
		}
		
		protected internal override void PaintWindow([Elrevia.Vcl.Windows.HDC] uint DC)
		{
			int id;
			int stateFlag;
			int width;
			int height;
			Elrevia.Vcl.Types.TRect BtnRect;
			
			if (EditStyle != TEditStyle.esSimple)
			{
				BtnRect = ButtonRect();
				stateFlag = 0;
				
				switch (EditStyle)
				{
					case TEditStyle.esEllipsis: 
						if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
						{
							if (Pressed) 
								Elrevia.Vcl.Themes.Unit.ThemeServices().DrawElement(DC, Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedButton.tbPushButtonPressed), BtnRect);
							else if (FMouseInControl) 
								Elrevia.Vcl.Themes.Unit.ThemeServices().DrawElement(DC, Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedButton.tbPushButtonHot), BtnRect);
							else
								Elrevia.Vcl.Themes.Unit.ThemeServices().DrawElement(DC, Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedButton.tbPushButtonNormal), BtnRect);
						}
						else
						{
							if (Pressed) 
								stateFlag = 16384;
							
							Elrevia.Vcl.Windows.Unit.DrawEdge(DC, ref BtnRect, 5, (uint) (2063 | stateFlag));
						}
						// This finds the centre of the button, shifted by 1 pixel when pressed,
						// and draws three dots there. The dots are id pixels square and spaced
						// 2*id apart. id is ButtonWidth/8, with a minimum of 1. For example, a
						// 16-pixel button gives 2-pixel dots.
						width = (BtnRect.Left + ((int) ((uint) (BtnRect.Right - BtnRect.Left) >> 1))) - 1 + (Pressed ? 1 : 0);
						height = (BtnRect.Top + ((int) ((uint) (BtnRect.Bottom - BtnRect.Top) >> 1))) - 1 + (Pressed ? 1 : 0);
						id = (int) ((uint) ButtonWidth >> 3);
						if (id == 0) 
							id = 1;
						
						Elrevia.Vcl.Windows.Unit.PatBlt(DC, width, height, id, id, 66);
						Elrevia.Vcl.Windows.Unit.PatBlt(DC, width - (id << 1), height, id, id, 66);
						Elrevia.Vcl.Windows.Unit.PatBlt(DC, width + (id << 1), height, id, id, 66);
						break;
					
					case TEditStyle.esPickList: 
						if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
						{
							if (ActiveList == null) 
								Elrevia.Vcl.Themes.Unit.ThemeServices().DrawElement(DC, Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedComboBox.tcDropDownButtonDisabled), BtnRect);
							else if (Pressed) 
								Elrevia.Vcl.Themes.Unit.ThemeServices().DrawElement(DC, Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedComboBox.tcDropDownButtonPressed), BtnRect);
							else if (FMouseInControl) 
								Elrevia.Vcl.Themes.Unit.ThemeServices().DrawElement(DC, Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedComboBox.tcDropDownButtonHot), BtnRect);
							else
								Elrevia.Vcl.Themes.Unit.ThemeServices().DrawElement(DC, Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedComboBox.tcDropDownButtonNormal), BtnRect);
						}
						else
						{
							// The drop-down button is drawn disabled when the cell has no active
							// list.
							if (ActiveList == null) 
								stateFlag = 256;
							else if (Pressed) 
								stateFlag = 16384 | 512;
							
							Elrevia.Vcl.Windows.Unit.DrawFrameControl(DC, ref BtnRect, 3, (uint) (stateFlag | 5));
						}
						break;
					}
				// The button area is clipped out so the base edit painting does not draw over the
				// button.
				Elrevia.Vcl.Windows.Unit.ExcludeClipRect(DC, BtnRect.Left, BtnRect.Top, BtnRect.Right, BtnRect.Bottom);
			}
			
			base.PaintWindow(DC);
		}
		
		protected internal void StopTracking()
		{
			if (FTracking)
			{
				// Tracking at (-1,-1) falls outside the button, so this returns the button to its
				// unpressed state and repaints it.
				TrackButton(-1, -1);
				FTracking = false;
				MouseCapture = false;
			}
		}
		
		protected internal void TrackButton(int X, int Y)
		{
			Elrevia.Vcl.Types.TRect R;
			bool NewState;
			
			R = ButtonRect();
			NewState = Elrevia.Vcl.Types.Unit.PtInRect(R, Elrevia.Vcl.Types.Unit.Point(X, Y));
			// The button area is repainted only when the pressed state actually changes.
			if (Pressed != NewState)
			{
				FPressed = NewState;
				Elrevia.Vcl.Windows.Unit.InvalidateRect(Handle, ref R, (Elrevia.Delphi.LongBool)0);
			}
		}
		
		protected internal override void UpdateContents()
		{
			// The style and list state are reset each time the editor moves to a cell. Each cell
			// then gets its own style and reloads its items when first dropped down.
			ActiveList = null;
			PickListLoaded = false;
			FEditStyle = Grid.GetEditStyle(Grid.Col, Grid.Row);
			if (EditStyle == TEditStyle.esPickList)
				ActiveList = PickList;
			
			base.UpdateContents();
		}
		
		protected internal override void WndProc(ref TMessage Message)
		{
			TWMKey Msg;
			ushort CharCode;
			
			switch (Message.Msg)
			{
				case TPreDefinedMessages.WM_KEYDOWN:
				case TPreDefinedMessages.WM_SYSKEYDOWN:
				case TPreDefinedMessages.WM_CHAR:
					if (EditStyle == TEditStyle.esPickList)
					{
						Msg = new TWMKey(Message);
						CharCode = Msg.CharCode;
						DoDropDownKeys(ref  CharCode, Elrevia.Vcl.Forms.Unit.KeyDataToShiftState(Msg.KeyData));
						Msg.CharCode = CharCode;
						// While the list is open, keys that DoDropDownKeys did not consume go to
						// the list instead of the edit control.
						if ((Msg.CharCode != 0) && ListVisible)
						{
							Elrevia.Vcl.Windows.Unit.SendMessage(ActiveList.Handle, (uint) Message.Msg, Message.WParam, Message.LParam);
							return ;
						}
					}
					
					break;
				}
			base.WndProc(ref Message);
		}
		
		public TInplaceEditList(Component Owner)
			: base(Owner)
		{
			FButtonWidth = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(2);
			FEditStyle = TEditStyle.esSimple;
		}
		
		public void RestoreContents()
		{
			Reset();
			Grid.Click();
		}
		
		[BrowsableAttribute(false)]
		public TWinControl ActiveList
		{
			[System.Diagnostics.DebuggerStepThrough]
			[System.Diagnostics.DebuggerNonUserCode]
			get { return FActiveList; }
			[System.Diagnostics.DebuggerStepThrough]
			[System.Diagnostics.DebuggerNonUserCode]
			set { FActiveList = value; }
		}

		[BrowsableAttribute(false)]
		public int ButtonWidth
		{
			[System.Diagnostics.DebuggerStepThrough]
			[System.Diagnostics.DebuggerNonUserCode]
			get { return FButtonWidth; }
			[System.Diagnostics.DebuggerStepThrough]
			[System.Diagnostics.DebuggerNonUserCode]
			set { FButtonWidth = value; }
		}

		[BrowsableAttribute(false)]
		public int DropDownRows
		{
			[System.Diagnostics.DebuggerStepThrough]
			[System.Diagnostics.DebuggerNonUserCode]
			get { return FDropDownRows; }
			[System.Diagnostics.DebuggerStepThrough]
			[System.Diagnostics.DebuggerNonUserCode]
			set { FDropDownRows = value; }
		}

		[BrowsableAttribute(false)]
		public TEditStyle EditStyle
		{
			[System.Diagnostics.DebuggerStepThrough]
			[System.Diagnostics.DebuggerNonUserCode]
			get { return FEditStyle; }
		}

		[BrowsableAttribute(false)]
		public bool ListVisible
		{
			[System.Diagnostics.DebuggerStepThrough]
			[System.Diagnostics.DebuggerNonUserCode]
			get { return FListVisible; }
			[System.Diagnostics.DebuggerStepThrough]
			[System.Diagnostics.DebuggerNonUserCode]
			set { FListVisible = value; }
		}

		[BrowsableAttribute(false)]
		public TCustomListBox PickList
		{
			[System.Diagnostics.DebuggerNonUserCode]
			[System.Diagnostics.DebuggerStepThrough]
			get { return GetPickList(); }
		}

		[BrowsableAttribute(false)]
		public bool PickListLoaded
		{
			[System.Diagnostics.DebuggerStepThrough]
			[System.Diagnostics.DebuggerNonUserCode]
			get { return FPickListLoaded; }
			[System.Diagnostics.DebuggerStepThrough]
			[System.Diagnostics.DebuggerNonUserCode]
			set { FPickListLoaded = value; }
		}

		[BrowsableAttribute(false)]
		public bool Pressed
		{
			[System.Diagnostics.DebuggerStepThrough]
			[System.Diagnostics.DebuggerNonUserCode]
			get { return FPressed; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEditButtonClick()
		{
			return FOnEditButtonClick;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEditButtonClick(TNotifyEvent Value)
		{
			FOnEditButtonClick = Value;
		}
		
		[BrowsableAttribute(false)]
		public event TNotifyEvent OnEditButtonClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnEditButtonClick(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(get_OnEditButtonClick(), value))
					set_OnEditButtonClick(null);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TOnGetPickListItems get_OnGetPickListitems()
		{
			return FOnGetPickListItems;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnGetPickListitems(TOnGetPickListItems Value)
		{
			FOnGetPickListItems = Value;
		}
		
		[BrowsableAttribute(false)]
		public event TOnGetPickListItems OnGetPickListitems
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetPickListitems(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(get_OnGetPickListitems(), value))
					set_OnGetPickListitems(null);
			}
		}
		
		static TInplaceEditList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliant(false)]
		public partial class ClassInfo : TInplaceEdit.rn
		{
			public ClassInfo()
			{
				FInstanceTypeHandle = typeof(TInplaceEditList).TypeHandle;
				FClassParent = TInplaceEdit.rn.cwf;
			}
			
			static ClassInfo()
			{
				Instance = new TInplaceEditList.ClassInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInplaceEditList).TypeHandle);
			}
			
			public override Object __n44d8890f883820620ec58307(Component Owner)
			{
				return new TInplaceEditList(Owner);
			}
		}
	}
}
