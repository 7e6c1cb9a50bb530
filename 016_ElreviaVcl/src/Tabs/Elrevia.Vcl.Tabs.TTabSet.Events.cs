/*
 * Handles the tab set's window and control messages and the virtual hooks it raises: hints for
 * clipped captions under ShrinkToFit, resizing, system color and font changes, keyboard
 * accelerators and left clicks. Selection changes from accelerators, clicks, SelectNext and the
 * TabIndex property all go through SetTabIndex. SetTabIndex asks CanChange, and so the OnChange
 * handler, for a veto before it stores the new index. Paint rebuilds the tab positions with
 * DoCalcTabRecs, draws the chosen style into the off-screen FTabsBitmap, and then copies that
 * bitmap onto the control canvas in one call.
 */
namespace Elrevia.Vcl.Tabs
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System;
	
	public partial class TTabSet : Elrevia.Vcl.Controls.TCustomControl
	{
		[Elrevia.Delphi.MessageMethodAttribute(45360)]
		public virtual void CMHintShow(ref Elrevia.Vcl.Controls.TCMHintInfo Message)
		{
			// Result 1 suppresses the hint by default. It is set to 0 only when the hovered tab's
			// caption is wider than its shrunk rectangle, so tabs whose text fits show no hint.
			Message.Result = 1;
			if (FShrinkToFit)
			{
				if (object.Equals(Message.HintInfo.HintControl, this))
				{
					Elrevia.Vcl.Controls.THintInfo HintInfo = Message.HintInfo;
					int Index = ItemAtPos(HintInfo.CursorPos, false);
					if (Index != -1)
					{
						Elrevia.Vcl.Types.TRect TabRect = ItemRect(Index);
						// ItemWidth adds the image width plus 2 for a tab that has an image, so
						// the same amount is removed here and only the text area is compared.
						if (FImages != null && GetImageIndex(Index) != -1)
							TabRect.Left += (FImages.Width + 2);
						Elrevia.Vcl.Types.TRect CalcRect = TabRect;
						string Text = FTabs.get_Strings(Index);
						// tfCalcRect measures without drawing and moves CalcRect.Right to where
						// the full caption would end. For example, a 40-pixel text area whose
						// caption needs 55 pixels ends 15 pixels past TabRect.Right, which enables
						// the hint.
						Canvas.TextRect(ref CalcRect, ref Text, Elrevia.Vcl.Graphics.TTextFormat.tfCalcRect);
						if (TabRect.Right < CalcRect.Right)
						{
							Message.Result = 0;
							// Limiting CursorRect to this tab ties the hint to that tab alone, and
							// the caption becomes the hint text.
							HintInfo.CursorRect = TabRect;
							HintInfo.HintStr = FTabs.get_Strings(Index);
							Message.HintInfo = HintInfo;
						}
					}
				}
			}
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(5)]
		public virtual void WMSize(ref Elrevia.Vcl.Messages.TWMSize Message)
		{
			base.WMSize(ref Message);
			// Without ShrinkToFit a resize can leave empty space after the last tab or push tabs
			// off the strip, so FirstIndex may be moved back. FNeedAdjustment then makes the next
			// DoCalcTabRecs call _AdjustTabPosition.
			if (!FShrinkToFit && Tabs.Count > 1)
			{
				int LastTab, EndX;
				// tpTop and tpBottom order before tpLeft, so this picks the horizontal length.
				// Side positions lay tabs out along the height.
				if (FTabPosition < Elrevia.Vcl.ComCtrls.TTabPosition.tpLeft)
					EndX = Width - EndMargin;
				else
					EndX = Height - EndMargin;
				// Counts how many tabs, starting at tab 0, fit between the start margin plus one
				// overlap and EndX.
				LastTab = LastFittableTab(this, StartMargin + FTabOverlap, EndX, Canvas, 0);
				// FirstIndex becomes Tabs.Count minus that count, so the last tabs fill the strip.
				// For example, with 10 tabs of which 6 fit, FirstIndex is 4. When every tab fits,
				// FirstIndex is 0.
				if (FTabIndex == Tabs.Count || LastTab > FVisibleTabs || LastTab == Tabs.Count)
					FirstIndex = Tabs.Count - LastTab;
				FNeedAdjustment = true;
			}
			Invalidate();
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(45092)]
		public virtual void CMSysColorChange(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			base.CMSysColorChange(ref Message);
			// The edge images and the background tile are drawn with system colors, so both are
			// rebuilt.
			_GetCurrentTheme();
			_GetTabsBitmap(FTabsBitmapAlt);
			FTabsBitmap.Canvas.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsSolid;
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(45070)]
		public virtual void CMFontChanged(ref Elrevia.Vcl.Messages.TMessage Message)
		{
			base.CMFontChanged(ref Message);
			// ItemWidth measures on Canvas, and _GetCurrentTheme derives FTabHeight from the new
			// font's text height.
			Canvas.Font = Font;
			_GetCurrentTheme();
			Invalidate();
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(135)]
		public virtual void WMGetDlgCode(ref Elrevia.Vcl.Messages.TWMNoParams Message)
		{
			// Asks dialog navigation to pass every key to the control instead of using it for
			// focus movement.
			Message.Result = /*DLGC_WANTALLKEYS*/4;
		}
		
		[Elrevia.Delphi.MessageMethodAttribute(45062)]
		public virtual void CMDialogChar(ref Elrevia.Vcl.Messages.TWMKey Message)
		{
			int I;
			// The first tab whose caption has an accelerator matching the character wins. Result 1
			// marks the message handled even when that tab is already selected.
			for (I = 0; I <= FTabs.Count - 1; I++)
			{
				if (Elrevia.Vcl.Forms.Unit.IsAccel(Message.CharCode, FTabs.get_Strings(I)))
				{
					Message.Result = 1;
					if (FTabIndex != I)
						SetTabIndex(I);
					return;
				}
			}
			// No caption matched, so the character goes on to the inherited handler.
			base.CMDialogChar(ref Message);
		}
		
		protected internal bool CanChange(int NewIndex)
		{
			// Starts true so that every change is allowed when no OnChange handler is set. A
			// handler vetoes the change by setting it to false.
			bool Result = true;
			if (FTabChange != null)
				FTabChange(this, NewIndex, ref Result);
			return Result;
		}
		
		protected internal override void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// Removes the class styles that repaint the whole window on every vertical or
			// horizontal resize. WMSize invalidates on its own.
			Params.WindowClass.style &= ~(uint)(/*CS_VREDRAW*/0x0001 | /*CS_HREDRAW*/0x0002);
		}
		
		protected internal virtual Elrevia.Vcl.Classes.TStrings CreateTabs()
		{
			// The constructor casts the result to TTabList to set its owner, so an override must
			// return a TTabList or a descendant.
			return new TTabList();
		}
		
		protected internal virtual void DrawTab(Elrevia.Vcl.Graphics.TCanvas TabCanvas, Elrevia.Vcl.Types.TRect R, int Index, bool Selected)
		{
			if (FOnDrawTab != null)
				FOnDrawTab(this, TabCanvas, R, Index, Selected);
		}
		
		/// <summary>
		/// Defaults to the tab's own index, so tab N uses image N unless OnGetImageIndex changes
		/// it. Callers treat -1, or any value outside the image list, as no image.
		/// </summary>
		protected internal virtual int GetImageIndex(int TabIndex)
		{
			int Result = TabIndex;
			if (FOnGetImageIndex != null)
				FOnGetImageIndex(this, TabIndex, ref Result);
			return Result;
		}
		
		/// <summary>
		/// ItemWidth calls this only in tsOwnerDraw style. The handler may replace the measured
		/// width.
		/// </summary>
		protected internal virtual void MeasureTab(int Index, ref int TabWidth)
		{
			if (FOnMeasureTab != null)
				FOnMeasureTab(this, Index, ref TabWidth);
		}
		
		protected internal override void MouseDown(Elrevia.Vcl.Controls.TMouseButton Button, Elrevia.Vcl.Classes.TShiftState Shift, int X, int Y)
		{
			int I;
			base.MouseDown(Button, Shift, X, Y);
			if (Button == Elrevia.Vcl.Controls.TMouseButton.mbLeft)
			{
				// Passing false for IgnoreTabHeight means clicks outside the tab band select
				// nothing.
				I = ItemAtPos(Elrevia.Vcl.Types.Unit.Point(X, Y), false);
				if (I != -1)
					SetTabIndex(I);
			}
		}
		
		protected internal override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Drops the image list when it is freed. _SetImages registers FreeNotification so that
			// this notification arrives.
			if (Operation == Elrevia.Vcl.Classes.TOperation.opRemove && object.Equals(AComponent, Images))
				Images = null;
		}
		
		protected internal override void Paint()
		{
			// Positions are rebuilt on every paint. The flag is cleared afterwards so an
			// adjustment requested by WMSize runs at most once.
			DoCalcTabRecs();
			FNeedAdjustment = false;
			switch (FStyle)
			{
				case TTabStyle.tsStandard:
				case TTabStyle.tsSoftTabs:
				case TTabStyle.tsOwnerDraw:
					_DrawStandardTabs();
					break;
				
				case TTabStyle.tsModernTabs:
					_DrawModernTabs();
					break;
				
				// Any style not listed above, tsModernPopout among them, is drawn as popout tabs.
				default:
					_DrawModernPopoutTabs();
					break;
			}
			// Every style draws into FTabsBitmap first, so the visible canvas is updated in one
			// copy.
			Canvas.Draw(0, 0, FTabsBitmap);
		}
		
		protected internal TScroller Scroller
		{
			get
			{
				return FScroller;
			}
		}
		
		protected internal virtual void SetTabIndex(int Value)
		{
			if (Value != FTabIndex)
			{
				// -1, meaning no selection, is accepted. Any other value outside 0..Count-1 raises
				// an exception carrying the SInvalidTabIndex resource string.
				if (Value < -1 || Value >= Tabs.Count)
					throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidTabIndex"));
				if (CanChange(Value))
				{
					if (Visible)
					{
						// Cancel mode goes through the parent form, or to the control itself when
						// there is no form, before the index changes.
						Elrevia.Vcl.Forms.TCustomForm ParentForm = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
						if (ParentForm != null)
							ParentForm.SendCancelMode(this);
						else
							SendCancelMode(this);
					}
					FTabIndex = Value;
					// _AdjustTabPosition moves FirstIndex so that the new tab is in view. It
					// depends on a window handle because the layout comes from DoCalcTabRecs.
					if (HandleAllocated())
						_AdjustTabPosition();
					// Click runs after the index is stored, so OnClick handlers read the new
					// TabIndex.
					Click();
					Invalidate();
				}
			}
		}
	}
}
