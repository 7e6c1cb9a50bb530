/*
 * Drives a native status bar window from a collection of panels, and keeps that window in step as
 * text, fonts, colors, sizing and bidi mode change. Setters store values in fields and send them
 * to the window only when a handle exists, and CreateWnd replays the stored state onto each new
 * handle. Panel output runs in two passes: UpdatePanels with Apply false invalidates each panel's
 * rectangle, and the paint handler then calls it with Apply true to send text and flags.
 * Owner-drawn panels come back through CNDrawItem, which lends the item's device context to the
 * shared canvas for DrawPanel.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;



using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.Types;


using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls
{
	public partial class TCustomStatusBar : TWinControl
	{
	/// <summary>
	/// Prefixes tab characters so the native control aligns the text: two tabs right-align, one
	/// centers, and left needs none. Insert at position 1 puts them in front of the text. With
	/// RightToLeft, the alignment is first passed through ChangeBiDiModeAlignment, so the tabs
	/// follow the mirrored alignment.
	/// </summary>
	internal void AlignPanelText(ref String Text, TAlignment Alignment, bool RightToLeft)
	{
		if (RightToLeft)
		Elrevia.Vcl.Controls.Unit.ChangeBiDiModeAlignment(ref Alignment);
		if (Alignment == TAlignment.taRightJustify)
		Elrevia.Delphi.Units.System.Insert("\x0009\x0009", ref Text, 1);
		 else if (Alignment == TAlignment.taCenter)
		Elrevia.Delphi.Units.System.Insert("\x0009", ref Text, 1);
	}

	/// <summary>
	/// Copies the items through Assign, so the bar keeps its own collection instance rather than
	/// taking the caller's.
	/// </summary>
	internal void SetPanels(TStatusPanels Value)
	{
		bhw.Assign(Value);
	}

	internal void SetSimplePanel(bool Value)
	{
		if (bhz != Value)
		{
		bhz = Value;

		// Without a handle the new value only waits in the field; CreateWnd sends it when the
		// window is created.
		if (HandleAllocated())
		Elrevia.Vcl.ComCtrls.Unit.a(Handle, 1033, bhz ? 1 : 0, 0);
		}
	}

	/// <summary>
	/// The alignment is always left here, so tabs appear only when right-to-left mirroring changes
	/// it. The tabs are inserted into the stored simple text itself, not into a copy.
	/// </summary>
	internal void UpdateSimpleText()
	{
		AlignPanelText(ref bhy, TAlignment.taLeftJustify, UseRightToLeftAlignment());
		if (HandleAllocated())
		Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, (UInt32)(Elrevia.Vcl.ComCtrls.Unit.dbs), 255 | Elrevia.Vcl.ComCtrls.Unit.dca[UseRightToLeftReading() ? 1 : 0], bhy);
	}

	internal void SetSimpleText([In] String Value)
	{
		// CompareStr compares exactly, so a change in letter case alone still updates the window.
		if (Elrevia.Delphi.Units.System.CompareStr(bhy, Value) != 0)
		{
		bhy = Value;
		UpdateSimpleText();
		}
	}

	/// <summary>
	/// The grip comes from a creation style chosen in CreateParams, so a change needs a new window.
	/// ValidateSizeGrip runs without recreating because RecreateWnd follows anyway.
	/// </summary>
	internal void SetSizeGrip(bool Value)
	{
		if (bia != Value)
		{
		bia = Value;
		ValidateSizeGrip(false);
		RecreateWnd();
		}
	}

	internal void SyncToSystemFont()
	{
		// Only acts while the system-font flag is set. The color is reset because the hint font
		// may carry a different color.
		if (bic)
		{
		Font = Elrevia.Vcl.Forms.Unit.Screen.HintFont;
		Font.Color = TColor.clBtnText;
		}
	}

	/// <summary>
	/// Does nothing without a handle. With Apply false it asks the control for the panel's
	/// rectangle and invalidates it so a later paint redraws that area. With Apply true it builds
	/// the flag bits from bevel, reading order and owner draw, adds the alignment tabs, and sends
	/// the text with the panel index combined with the flags.
	/// </summary>
	internal void UpdatePanel(Int32 Index, bool Apply)
	{
		TStatusPanel panel;
		Int32 flags;
		String text;
		TRect rect;
		Object boxedRect;

		if (!HandleAllocated())
		return;
		panel = Panels[Index];
		if (!Apply)
		{
		panel.b = true;
		boxedRect = new TRect();
		Elrevia.Vcl.Messages.Unit.SendGetStructMessage(Handle, 1034, panel.Index, ref boxedRect, false);
		rect = (TRect)boxedRect;
		Elrevia.Vcl.Windows.Unit.InvalidateRect(Handle, ref rect, (LongBool)(-1));
		}
		 else if (panel.b)
		{
		panel.b = false;
		flags = 0;
		// pbNone and pbRaised each set one bit; any other bevel adds no bevel bit.
		switch (panel.Bevel)
		{
			case TStatusPanelBevel.pbNone: flags = 256;
			 break;
			case TStatusPanelBevel.pbRaised: flags = 512;
			 break;
			default: break;
		}
		if (panel.UseRightToLeftReading())
		flags |= 1024;
		if (panel.Style == TStatusPanelStyle.psOwnerDraw)
		flags |= 4096;
		text = panel.Text;
		// Panels with right-to-left alignment go through AlignPanelText so their alignment is
		// mirrored; otherwise the same tab rule is applied directly.
		if (panel.UseRightToLeftAlignment())
		AlignPanelText(ref text, panel.Alignment, panel.UseRightToLeftAlignment());
		 else
		switch (panel.Alignment)
		{
			case TAlignment.taRightJustify: Elrevia.Delphi.Units.System.Insert("\x0009\x0009", ref text, 1);
			 break;
			case TAlignment.taCenter: Elrevia.Delphi.Units.System.Insert("\x0009", ref text, 1);
			 break;
			default: break;
		}

		Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, (UInt32)(Elrevia.Vcl.ComCtrls.Unit.dbs), panel.Index | flags, text);
		}
	}

	/// <summary>
	/// With SetParts, rebuilds the part layout from cumulative panel widths before every panel is
	/// updated. The edges buffer holds 128 entries, so count is capped at 128. Example: widths 50,
	/// 80, 30 give edges 50, 130, -1. The final entry is always -1, so the last panel's own Width
	/// is not used.
	/// </summary>
	internal void UpdatePanels(bool SetParts, bool Apply)
	{
		Int32 i, count, first, last, edge;
		Int32[] edges = new Int32[128];

		if (!HandleAllocated())
		return;
		count = Panels.Count;
		if (SetParts)
		{
		if (count > 128)
		count = 128;
		// With no panels, a single part with edge -1 is set and its text is cleared.
		if (count == 0)
		{
		edges[0] = -1;
		Elrevia.Vcl.Messages.Unit.SendStructMessage(Handle, 1028, 1, (Object)edges[0]);
		Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, (UInt32)(Elrevia.Vcl.ComCtrls.Unit.dbs), 0, String.Empty);
		}
		 else
		{
		edge = 0;
		first = 0;
		last = count - 2;
		for (i = first; i != last + 1; i++)
		{
		edge = edge + Panels[i].Width;
		edges[i] = edge;
		}
		edges[count - 1] = -1;
		Elrevia.Vcl.CommCtrl.Unit.SendArrayMessage(Handle, 1028, count, edges);
		}
		}

		// count may have been capped above, so panels past the 128th are not updated here.
		first = 0;
		last = count - 1;
		for (i = first; i != last + 1; i++)
		UpdatePanel(i, Apply);
	}

	/// <summary>
	/// Panels that follow the parent's bidi mode re-read it before the layout and text are resent.
	/// In simple mode only the simple text is realigned.
	/// </summary>
	[MessageMethod(45116)]
	public virtual void CMBiDiModeChanged(ref TMessage Message)
	{
		Int32 first;
		Int32 last, i;

		base.CMBiDiModeChanged(ref Message);
		if (!HandleAllocated())
		return;
		if (!SimplePanel)
		{
		first = 0;
		last = this.Panels.Count - 1;
		for (i = first; i != last + 1; i++)
		if (Panels[i].ParentBiDiMode)
		Panels[i].ParentBiDiModeChanged();

		UpdatePanels(true, true);
		}
		 else
		UpdateSimpleText();
	}

	/// <summary>
	/// Recreating the window makes CreateWnd send the background color again.
	/// </summary>
	[MessageMethod(45069)]
	public virtual void CMColorChanged(ref Elrevia.Vcl.Messages.TMessage Message)
	{
		base.CMColorChanged(ref Message);
		RecreateWnd();
	}

	/// <summary>
	/// An explicit switch to ParentFont clears the system-font flag, so later system font notices
	/// no longer replace Font.
	/// </summary>
	[MessageMethod(45320)]
	public virtual void CMParentFontChanged(ref TCMParentFontChanged Message)
	{
		base.CMParentFontChanged(ref Message);
		if (bic && ParentFont)
		bic = false;
	}

	[MessageMethod(45092)]
	public virtual void CMSysColorChange(ref Elrevia.Vcl.Messages.TMessage Message)
	{
		base.CMSysColorChange(ref Message);
		RecreateWnd();
	}

	[MessageMethod(45093)]
	public virtual void CMWinIniChange(ref Elrevia.Vcl.Messages.TWMWinIniChange Message)
	{
		base.CMWinIniChange(ref Message);
		// Only two WParam values trigger a font resync; other values go to the base handler only.
		if (Message.WParam == 0 || Message.WParam == 42)
		SyncToSystemFont();
	}

	[MessageMethod(45109)]
	public virtual void CMSysFontChanged(ref Elrevia.Vcl.Messages.TMessage Message)
	{
		base.CMSysFontChanged(ref Message);
		SyncToSystemFont();
	}

	/// <summary>
	/// The shared canvas is locked and given the item's DC only for the duration of this call. The
	/// finally block detaches it and restores the DC state saved first, so changes made by
	/// DrawPanel don't persist. itemID indexes Panels directly, and Result 1 reports the item as
	/// drawn.
	/// </summary>
	[MessageMethod(48171)]
	public virtual void CNDrawItem(ref TWMDrawItem Message)
	{
		Int32 savedDC;
	tagDRAWITEMSTRUCT drawItem;

		drawItem = Message.DrawItemStruct;
		savedDC = Elrevia.Vcl.Windows.Unit.SaveDC(drawItem.hDC);
		bhx.Lock();
		try
		{
		bhx.Handle = drawItem.hDC;
		bhx.Font = Font;
		bhx.Brush.Color = TColor.clBtnFace;
		bhx.Brush.Style = TBrushStyle.bsSolid;
		DrawPanel(Panels[(Int32)(drawItem.itemID)], drawItem.rcItem);
		}
		finally
		{
		bhx.Handle = 0;
		bhx.Unlock();
		Elrevia.Vcl.Windows.Unit.RestoreDC(drawItem.hDC, savedDC);
		}

		Message.Result = 1;
	}

	[MessageMethod(0x0014)]
	public virtual void WMEraseBkGnd(ref TWMEraseBkgnd Message)
	{
		TThemedElementDetails details;

		// With themes, the themed status background fills the client area and Result 1 marks the
		// background as erased; otherwise the default erase runs.
		if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
		{
		details = Elrevia.Vcl.Themes.Unit.ThemeServices().GetElementDetails(TThemedStatus.tsStatusRoot);
		Elrevia.Vcl.Themes.Unit.ThemeServices().DrawElement(Message.DC, details, ClientRect);
		Message.Result = 1;
		}
		 else
		base.WMEraseBkgnd(ref Message);
	}

	[MessageMethod(0x000E)]
	public virtual void WMGetTextLength(ref TWMNoParams Message)
	{
		// Reports the length of the stored simple text, or 0 when it is null.
		Message.Result = bhy?.Length ?? 0;
	}

	[MessageMethod(0x000F)]
	public virtual void WMPaint(ref TWMPaint Message)
	{
		// Sends pending panel text and flags before the default painting.
		UpdatePanels(false, true);
		base.WMPaint(ref Message);
	}

	[MessageMethod(0x0005)]
	public virtual void WMSize(ref TWMSize Message)
	{
		// Resize is skipped while the component is loading, but a repaint always follows.
		if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
		Resize();
		this.Repaint();
	}

	/// <summary>
	/// Turning the flag on switches ParentFont off and copies the hint font right away; turning it
	/// off keeps the current font.
	/// </summary>
	internal void SetUseSystemFont([In] bool Value)
	{
		if (bic != Value)
		{
		bic = Value;
		if (Value)
		{
		if (ParentFont)
		ParentFont = false;
		SyncToSystemFont();
		}
		}
	}

	/// <summary>
	/// A grip is shown only when the parent form is sizeable and the bar's bottom-right corner is
	/// exactly at the form's client bottom-right corner, for example a bar ending at (400, 300) in
	/// a 400 by 300 client area. The window is recreated only when that result changes and Recreate
	/// is true.
	/// </summary>
	internal void ValidateSizeGrip(bool Recreate)
	{
		TCustomForm form;
		bool showGrip;
	TFormBorderStyle borderStyle;
		 TPoint corner;

		showGrip = false;
		form = Forms.Unit.GetParentForm(this, true);
		if (form != null)
		{
		borderStyle = form.BorderStyle;
		if (borderStyle == TFormBorderStyle.bsSizeable || borderStyle == TFormBorderStyle.bsSizeToolWin)
		{
		corner = ClientToParent(Elrevia.Vcl.Types.Unit.Point(Width, Height), form);
		showGrip = corner.X == form.ClientWidth && corner.Y == form.ClientHeight;
		}
		}

		if (showGrip != bib)
		{
		bib = showGrip;
		if (Recreate)
		RecreateWnd();
		}
	}

	protected internal override void ChangeScale(Int32 M, Int32 D)
	{
		// With the system font, scaling is limited to sfTop, so the font taken from the system is
		// not rescaled.
		if (UseSystemFont)
		ScalingFlags = TScalingFlags.sfTop;
		base.ChangeScale(M, D);
	}

	/// <summary>
	/// The OnCreatePanelClass handler may replace the class; the panel is then built through that
	/// class's factory with Panels as its collection.
	/// </summary>
	protected internal virtual TStatusPanel CreatePanel()
	{
		TStatusPanel.nn panelClass;

		panelClass = GetPanelClass();
		if (bif != null)
		bif(this, ref panelClass);
		return panelClass.__n44d8890f883820620ec58307(Panels) as TStatusPanel;
	}

	protected internal virtual TStatusPanels CreatePanels()
	{
		return new TStatusPanels(this);
	}

	/// <summary>
	/// The grip style is chosen from the SizeGrip setting together with the result of
	/// ValidateSizeGrip. With themes the two lowest class style bits are set; otherwise the mask
	/// 4294967292 clears them.
	/// </summary>
	protected internal override void CreateParams(ref TCreateParams Params)
	{
		Elrevia.Vcl.ComCtrls.Unit.InitCommonControl(4);
		base.CreateParams(ref Params);
		CreateSubClass(ref Params, "msctls_statusbar32");
		Params.Style = Params.Style | (UInt32)(Elrevia.Vcl.ComCtrls.Unit.dcb[bia && bib ? 1 : 0]);
		if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
		Params.WindowClass.style = Params.WindowClass.style | 2u | 1u;
		 else
		Params.WindowClass.style = Params.WindowClass.style & 4294967292u;
	}

	/// <summary>
	/// Replays stored state onto the new handle: grip validity is checked before creation so
	/// CreateParams sees it, then background color, panel parts, simple text when it is not empty,
	/// and simple mode.
	/// </summary>
	protected internal override void CreateWnd()
	{
		ValidateSizeGrip(false);
		base.CreateWnd();
		Elrevia.Vcl.ComCtrls.Unit.a(Handle, 8193, 0, Elrevia.Vcl.Graphics.Unit.ColorToRGB(Color));
		UpdatePanels(true, false);
		if (Elrevia.Delphi.Units.System.CompareStr(bhy, String.Empty) != 0)
		Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, (UInt32)(Elrevia.Vcl.ComCtrls.Unit.dbs), 255, bhy);
		if (bhz)
		Elrevia.Vcl.ComCtrls.Unit.a(Handle, 1033, 1, 0);
	}

	/// <summary>
	/// Returning true tells ExecuteAction that the OnHint handler took the hint.
	/// </summary>
	protected internal virtual bool DoHint()
	{
		if (bie != null)
		{
		bie(this);
		return true;
		}
		else
		return false;
	}

	/// <summary>
	/// Without a handler, the rectangle is filled with the button-face brush set up in CNDrawItem.
	/// </summary>
	protected internal virtual void DrawPanel(TStatusPanel Panel, [In] TRect Rect)
	{
		if (bid != null)
		bid(this, Panel, Rect);
		 else
		bhx.FillRect(Rect);
	}

	[return: TAliasType(typeof(TStatusPanelClass))]
	protected internal virtual TStatusPanel.nn GetPanelClass()
	{
		return TStatusPanel.nn.csj;
	}

	/// <summary>
	/// Font is stored only when it comes from none of the system, parent or desktop sources.
	/// </summary>
	protected internal bool IsFontStored()
	{
		return !bic && !ParentFont && !DesktopFont ? true : false;
	}

	protected internal override void SetParent(TWinControl AParent)
	{
		base.SetParent(AParent);
	}

	/// <summary>
	/// The system-font flag is set before SyncToSystemFont, so a new bar starts with the hint font.
	/// </summary>
	public TCustomStatusBar(Component AOwner) : base(AOwner)
	{
		ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csOpaque | TControlStyle.csDoubleClicks;
		Color = TColor.clBtnFace;
		Height = 19;
		Align = TAlign.alBottom;
		bhw = CreatePanels();
		bhx = new TControlCanvas();
	((TControlCanvas)(bhx as TControlCanvas)).Control = this;
		bia = true;
		ParentFont = false;
		bic = true;
		SyncToSystemFont();
	}

	public override void Dispose()
	{
		// The flag makes repeated Dispose calls free the canvas and panels only once.
		if (!(Disposed_))
		{
		bhx.Free();
		bhw.Free();
		base.Dispose();
		Disposed_ = true;
		}
	}

	/// <summary>
	/// A hint goes to the simple text in simple mode or when there are no panels, otherwise to the
	/// first panel. Returning true marks the action as handled.
	/// </summary>
	public override bool ExecuteAction(TBasicAction Action)
	{
		bool Result;

		if (AutoHint && Action is THintAction && !DoHint())
		{
		if (SimplePanel || Panels.Count == 0)
		SimpleText = ((THintAction)(Action as THintAction)).Hint;
		 else
		Panels[0].Text = ((THintAction)(Action as THintAction)).Hint;
		Result = true;
			return Result;
		}
		else
		return base.ExecuteAction(Action);
	}

	/// <summary>
	/// Reverses panel order, then swaps the end widths. The new first panel gets the width the old
	/// last panel effectively had, which is the client width minus all the other panels. Example:
	/// client width 300 and widths 100, 50, 80 give lastWidth 300 - 150 = 150, so the flipped
	/// widths are 150, 50, 100.
	/// </summary>
	public override void FlipChildren(bool AllLevels)
	{
		Int32 last, lastWidth;
		Int32 i, first, firstWidth;
		TStatusPanels flipped;
		TStatusPanel panel;

		if (!HandleAllocated() || SimplePanel || Panels.Count <= 0)
		return;

		lastWidth = ClientWidth;
		firstWidth = Panels[0].Width;
		first = 0;
		last = Panels.Count - 2;
		for (i = first; i != last + 1; i++)
		lastWidth = lastWidth - Panels[i].Width;
		// A temporary copy is needed because assigning in place would overwrite panels before they
		// are read.
		flipped = new TStatusPanels(this);
		try
		{
		first = 0;
		last = Panels.Count - 1;
		for (i = first; i != last + 1; i++)
		{
		panel = flipped.Add();
		panel.Assign(Panels[i]);
		}
		first = 0;
		last = Panels.Count - 1;
		for (i = first; i != last + 1; i++)
		Panels[i].Assign(flipped[Panels.Count - i - 1]);

		}
		finally
		{
		flipped.Free();
		}
		if (Panels.Count > 1)
		{
		Panels[Panels.Count - 1].Width = firstWidth;
		Panels[0].Width = lastWidth;
		}
		UpdatePanels(true, true);
	}

	public override void SetBounds(Int32 ALeft, Int32 ATop, Int32 AWidth, Int32 AHeight)
	{
		base.SetBounds(ALeft, ATop, AWidth, AHeight);
		// The grip is rechecked after every move or resize because it depends on reaching the
		// form's corner.
		ValidateSizeGrip(true);
	}

		// Properties

	/// <summary>Represents the image of the status bar, including any graphics that are part of the control's background.</summary>
	[System.ComponentModel.Browsable(false)]
	public TCanvas Canvas
	{
		get { return this.bhx; }
	}
	

	/// <summary>Indicates whether to automatically display a panel's hint text in the status bar.</summary>
	[System.ComponentModel.Browsable(false)]
	public bool AutoHint
	{
		get { return e; }
		set { e = value; }
	}
	

	/// <summary>Reference to a list of panels that indicate what is displayed on the status bar.</summary>
	[System.ComponentModel.Browsable(false)]
	public TStatusPanels Panels
	{
		get { return bhw; }
		set { SetPanels(value); }
	}

	/// <summary>Indicates whether the status bar is in simple mode.</summary>
	[System.ComponentModel.Browsable(false)]
	public bool SimplePanel
	{
		get { return bhz; }
		set { SetSimplePanel(value); }
	}

	/// <summary>Specifies the text to display in simple mode.</summary>
	[System.ComponentModel.Browsable(false)]
	public String SimpleText
	{
		get { return bhy; }
		[param: In]
		set { SetSimpleText(value); }
	}

	/// <summary>Indicates whether the status bar should display a sizing grip.</summary>
	[System.ComponentModel.Browsable(false)]
	public bool SizeGrip
	{
		get { return bia; }
		set { SetSizeGrip(value); }
	}

	/// <summary>Specifies whether the status bar uses the system font.</summary>
	[System.ComponentModel.Browsable(false)]
	public bool UseSystemFont
	{
		get { return bic; }
		[param: In]
		set { SetUseSystemFont(value); }
	}

	/// <summary>Occurs when a panel is created, to let the handler choose the panel class.</summary>
	[System.ComponentModel.Browsable(false)]
	public event TSBCreatePanelClassEvent OnCreatePanelClass
	{
		// Only one handler is held: adding replaces it, and removing clears it only when the same
		// handler is passed.
		[MethodImpl(MethodImplOptions.Synchronized)] add { set_OnCreatePanelClass(value); }
		[MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnCreatePanelClass() == value) set_OnCreatePanelClass(null); }
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TSBCreatePanelClassEvent get_OnCreatePanelClass() { return bif; }

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnCreatePanelClass(TSBCreatePanelClassEvent Value) { bif = Value; }
	
	/// <summary>Occurs when it is time to display a hint.</summary>
	[System.ComponentModel.Browsable(false)]
	public event TNotifyEvent OnHint
	{
		[MethodImpl(MethodImplOptions.Synchronized)] add { set_OnHint(value); }
		[MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnHint() == value) set_OnHint(null); }
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnHint() { return bie; }

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnHint(TNotifyEvent Value) { bie = Value; }
	
	/// <summary>Called to draw panels that have the Style property as psOwnerDraw.</summary>
	[System.ComponentModel.Browsable(false)]
	public event TCustomDrawPanelEvent OnDrawPanel
	{
		[MethodImpl(MethodImplOptions.Synchronized)] add { set_OnDrawPanel(value); }
		[MethodImpl(MethodImplOptions.Synchronized)] remove { if (get_OnDrawPanel() == value) set_OnDrawPanel(null); }
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public TCustomDrawPanelEvent get_OnDrawPanel() { return bid; }

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnDrawPanel(TCustomDrawPanelEvent Value) { bid = Value; }
	

	/// <summary>
	/// Ensures the unit's static setup runs before this class is used.
	/// </summary>
	static TCustomStatusBar() { RuntimeHelpers.RunClassConstructor(typeof(ComCtrls.Unit).TypeHandle); }

	/// <summary>
	/// Class reference object whose factory method creates a TCustomStatusBar for a given owner.
	/// </summary>
	[CLSCompliant(false)]
	[ComVisible(false)]
	public class np : TWinControl.ga
	{
		public static np csl;

		public np()
		{
			FInstanceTypeHandle = typeof(TCustomStatusBar).TypeHandle;
			FClassParent = cla;
		}
		
		static np() { csl = new np(); RuntimeHelpers.RunClassConstructor(typeof(TCustomStatusBar).TypeHandle); }
		
		public override Object __n44d8890f883820620ec58307(Component AOwner)
		{
			return new TCustomStatusBar(AOwner);
		}
	}

	}
}
