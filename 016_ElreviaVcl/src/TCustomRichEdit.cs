/*
 * Wraps a Win32 rich edit control as a memo subclass, turning property setters and control
 * messages into SendMessage calls on the window handle. CreateParams loads the rich edit library
 * and picks the ANSI or wide window class, and CreateWnd then sets the event mask and background
 * colour. When the window is recreated, DestroyWnd writes a plain-text flag byte, the text as
 * UTF-16, the selection and the modified state into FMemStream, and the next CreateWnd reads them
 * back in that order. Painting and class setup share static state in ComCtrls, whose class
 * constructor is forced to run first.
 */
namespace Elrevia.Vcl {
using Elrevia.Delphi;
using System;
using System.Text;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using System.Runtime.InteropServices;


[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ComCtrls")]
public partial class TCustomRichEdit : TCustomMemo {
  /// <summary>
  /// Win32 message numbers, notification mask bits, format flags and device-capability indexes sent
  /// to the rich edit window or to GDI by the methods below.
  /// </summary>
  private const int CM_COLORCHANGED = 45069;
  private const int CM_FONTCHANGED = 45070;
  private const int CM_BIDIMODECHANGED = 45116;
  private const int CM_PARENTBIDIMODECHANGED = 45117;
  private const int WM_PAINT = 15;
  private const int WM_SETFONT = 48;
  private const int WM_CONTEXTMENU = 123;
  private const int WM_NCDESTROY = 130;
  private const int WM_RBUTTONUP = 517;
  private const int EM_SCROLLCARET = 183;
  private const int EM_EXGETSEL = 1076;
  private const int EM_EXLIMITTEXT = 1077;
  private const int EM_EXSETSEL = 1079;
  private const int EM_FORMATRANGE = 1081;
  private const int EM_HIDESELECTION = 1087;
  private const int EM_SETBKGNDCOLOR = 1091;
  private const int EM_SETEVENTMASK = 1093;
  private const int EM_GETTEXTEX = 1118;
  private const int EM_GETTEXTLENGTHEX = 1119;
  private const int ENM_CHANGE = 0x00000001;
  private const int ENM_REQUESTRESIZE = 0x00040000;
  private const int ENM_SELCHANGE = 0x00080000;
  private const int ENM_PROTECTED = 0x00200000;
  private const int PFM_ALIGNMENT = 8;
  private const int GT_SELECTION = 2;
  private const int GTL_NUMCHARS = 8;
  private const int CP_ACP = 0;
  private const int CP_UNICODE = 1200;
  private const int LOGPIXELSX = 88;
  private const int LOGPIXELSY = 90;
  private const int LOGTWIPS = 1440;
  private const int MM_TEXT = 1;
  private const int LANG_JAPANESE = 17;
  private const uint CS_VREDRAW = 1;
  private const uint CS_HREDRAW = 2;

  [Elrevia.Delphi.MessageMethod(CM_BIDIMODECHANGED)]
  public virtual void CMBiDiModeChanged(ref TMessage Message)
{
  PARAFORMAT2 Para = default(PARAFORMAT2);
  
  Para.__Initialize__();
  
  // Forces the window to exist so the paragraph attributes read below come from the live control
  // rather than an empty record.
  HandleNeeded();
  base.CMBiDiModeChanged(ref Message);
  Paragraph.GetAttributes(ref Para);
  // dwMask limits SetAttributes to the alignment field, which is the Alignment ordinal plus one,
  // so ordinal 0 is sent as 1 and ordinal 2 as 3.
  Para.dwMask = PFM_ALIGNMENT;
  Para.wAlignment = (ushort)((int)Alignment + 1);
  Paragraph.SetAttributes(ref Para);
  
  
}

  [Elrevia.Delphi.MessageMethod(CM_COLORCHANGED)]
  public virtual void CMColorChanged(ref TMessage Message)
{
  base.CMColorChanged(ref Message);
  
  // A wParam of zero makes the control use the lParam colour; ColorToRGB turns the VCL Color,
  // system colours included, into a plain RGB value.
  Windows.SendMessage(Handle, EM_SETBKGNDCOLOR, IntPtr.Zero, (IntPtr)Graphics.ColorToRGB(Color));
}

  [Elrevia.Delphi.MessageMethod(CM_FONTCHANGED)]
  public virtual void CMFontChanged(ref TMessage Message)
{
  // Copies the control Font into the default character attributes; WMSetFont does the same when
  // the font arrives by message.
  FDefAttributes.Assign(Font);
}

  internal bool GetPlainText()
{
  bool Result = default(bool);
  
  
  // Lines is the hf instance built in the constructor, and SetRichEditStrings copies content into
  // it rather than replacing it, so this cast holds.
  Result = ((hf)Lines).PlainText;
  return Result;
}

  internal bool ProtectChange(int StartPos, int EndPos)
{
  bool Result = default(bool);
  
  
  // Returns false unless an OnProtectChange handler sets its ref argument to true.
  Result = false;
  if (get_OnProtectChange() != null) get_OnProtectChange()(this, StartPos, EndPos, ref Result);
  return Result;
}

  internal bool SaveClipboard(int NumObj, int NumChars)
{
  bool Result = default(bool);
  
  
  // Starts as true; only an OnSaveClipboard handler, through its ref argument, can turn it to
  // false.
  Result = true;
  if (get_OnSaveClipboard() != null) get_OnSaveClipboard()(this, NumObj, NumChars, ref Result);
  return Result;
}

  internal void SetHideScrollBars(bool Value)
{
  
  // The scroll-bar style bit is only applied in CreateParams, so a change needs the window
  // recreated; an unchanged value skips that recreation.
  if (FHideScrollBars != Value) {
    FHideScrollBars = Value;
    RecreateWnd();
  } 
}

  internal void SetHideSelection(bool Value)
{
  
  // Selection hiding, unlike the scroll-bar style, is switched on the live window by message with
  // no recreation; HideSelection already reads the new field value.
  if (FHideSelection != Value) {
    FHideSelection = Value;
    Windows.SendMessage(Handle, EM_HIDESELECTION, (IntPtr)(HideSelection ? 1 : 0), (IntPtr)1);
  } 
}

  internal void SetPlainText(bool Value)
{
  
  ((hf)Lines).PlainText = Value;
}

  internal void SetRichEditStrings(TStrings Value)
{
  
  // Copies the strings into the existing rich edit strings object instead of replacing it, keeping
  // its link back to this control.
  FRichEditStrings.Assign(Value);
}

  internal void SetDefAttributes(TTextAttributes Value)
{
  
  DefAttributes.Assign(Value);
}

  internal void SetSelAttributes(TTextAttributes Value)
{
  
  SelAttributes.Assign(Value);
}

  [Elrevia.Delphi.MessageMethod(WM_NCDESTROY)]
  public virtual void WMNCDestroy(ref TWMNoParams Message)
{
  base.WMNCDestroy(ref Message);
}

  [Elrevia.Delphi.MessageMethod(WM_PAINT)]
  public virtual void WMPaint(ref TWMPaint Message)
{
  int R = default(int);
  int ClientRect1 = default(int);

  TRect RightRect = default(TRect), rect1 ;

// GetUpdateRect also returns the pending update area in rect1; if it touches the three-pixel strip
// at the right edge, that whole strip is invalidated too. Example: a client right of 185 gives a
// strip from x 182 to 185 over the full height.
if (Windows.GetUpdateRect(Handle, out rect1, (Elrevia.Delphi.LongBool)(-1)) != (Elrevia.Delphi.LongBool)0) {
  R = ClientRect.Right - 3;
    ClientRect1 = ClientRect.Top;
  RightRect = Types.Rect(R, ClientRect1, ClientRect.Right, ClientRect.Bottom);
  if ((Types.IntersectRect(out rect1, rect1, RightRect))) 
    Windows.InvalidateRect(Handle, ref RightRect, (Elrevia.Delphi.LongBool)(-1));
} 
// ComCtrls.Painting is a static flag shared by every rich edit; a paint arriving while another is
// in progress is deferred by invalidating, and the finally block clears the flag even if the base
// paint throws.
if (ComCtrls.Painting) Invalidate();
else {
  ComCtrls.Painting = true;
  try {
    base.WMPaint(ref Message);
  } finally {
    ComCtrls.Painting = false;
  } 
} 
}

  [Elrevia.Delphi.MessageMethod(WM_SETFONT)]
  public virtual void WMSetFont(ref TWMSetFont Message)
{
  FDefAttributes.Assign(Font);
}

  [Elrevia.Delphi.MessageMethod(WM_RBUTTONUP)]
  public virtual void WMRButtonUp(ref TWMMouse Message)
{
  TPoint Pos = default(TPoint);

  // On Windows major versions below 5 the right-button release is also turned into a
  // WM_CONTEXTMENU here, with the click point converted to screen coordinates, before the base
  // handler runs.
  if (SysUtils.Win32MajorVersion < 5) {
    Pos.X = Message.Pos.X;
    Pos.Y = Message.Pos.Y;
    Perform(WM_CONTEXTMENU, Handle, WinUtils.PointToLParam(ClientToScreen(Pos)));
  }
  base.WMRButtonUp(ref Message);
}

  protected internal override void CreateParams(ref TCreateParams Params)
{
  string RichEditClass = default(string);

  
  // The wrapper is created once and shared; InitializeRichEd20 runs before the base CreateParams
  // and CreateSubClass so the rich edit class exists when subclassing.
  if (ComCtrls.HandleWrapper == null)
    ComCtrls.HandleWrapper = new hg();
  ComCtrls.HandleWrapper.InitializeRichEd20();
  // A one-byte system character size selects the ANSI class, anything else the wide class.
  if (Marshal.SystemDefaultCharSize == 1) RichEditClass = "RICHEDIT20A";
  else RichEditClass = "RICHEDIT20W";
  base.CreateParams(ref Params);
  CreateSubClass(ref Params, RichEditClass);
  // Each table is indexed 0 or 1 by its flag, OR-ing the matching style bits into the window
  // style.
  Params.Style |= hh.HideScrollBars[FHideScrollBars ? 1 : 0] | hh.HideSelections[HideSelection ? 1 : 0];
  // Removing CS_VREDRAW and CS_HREDRAW stops the class from repainting the whole window on every
  // size change.
  Params.WindowClass.style &= unchecked(~(CS_VREDRAW | CS_HREDRAW));
}

  [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
  protected internal override void CreateWnd()
{
  bool M = default(bool);
  byte C = default(byte);
  bool DoPlainText = default(bool);

  
  // Modified is captured before the base creates the window and restored at the end, so rebuilding
  // the handle and reloading text leaves the flag as it was.
  M = Modified;
  base.CreateWnd();
  if ((SysUtils.SysLocale.FarEast) && SysUtils.SysLocale.PriLangID != LANG_JAPANESE) 
    Font.Charset = Graphics.GetDefFontCharSet();
  Windows.SendMessage(Handle, EM_SETEVENTMASK, IntPtr.Zero, (IntPtr)(ENM_CHANGE | ENM_SELCHANGE | ENM_REQUESTRESIZE | ENM_PROTECTED));
  Windows.SendMessage(Handle, EM_SETBKGNDCOLOR, IntPtr.Zero, (IntPtr)Graphics.ColorToRGB(Color));
  // FMemStream is only set by DestroyWnd during a recreation; its first byte is the saved
  // plain-text flag and the rest is UTF-16 text, so the byte must be read before loading.
  if (FMemStream != null) {
    DoPlainText = PlainText;
    FMemStream.ReadBuffer(ref C, 1);
    // Plain text is forced on for the load when either the saved byte or the current setting asks
    // for it; the finally block restores the current setting whether or not loading succeeds.
    PlainText = (C != 0) || DoPlainText;
    try {
      Lines.LoadFromStream(FMemStream, UnicodeEncoding.Unicode);
      FMemStream.Free();
      FMemStream = null;
    } finally {
      PlainText = DoPlainText;
    } 
    // SelStart is set before SelLength because setting SelStart collapses the selection to an
    // empty range.
    SelStart = FOldSelStart;
    SelLength = FOldSelLength;
  } 
  Modified = M;
}

  protected internal override void DestroyWnd()
{
  bool PlainTextWrite = default(bool);
  bool PlainTextRead = default(bool);

  
  // Only when the window is being recreated is the text saved, for the next CreateWnd to reload.
  if ((ControlState & TControlState.csRecreating) != 0) {
    FModified = Modified;
    FMemStream = new TMemoryStream();
    PlainTextWrite = PlainText;
    // A component-state bit decides the flag byte written below; plain text is forced on for the
    // save when that bit or the current setting is set, then restored in the finally block.
    PlainTextRead = (((Int32)((TComponentHelper.get_ComponentState((System.ComponentModel.Component)this))) & 16)) != 0;
    PlainText = PlainTextRead || PlainTextWrite;
    FOldSelLength = SelLength;
    FOldSelStart = SelStart;
    FMemStream.WriteBuffer(PlainTextRead, 1);
    try {
      Lines.SaveToStream(FMemStream, UnicodeEncoding.Unicode);
      // Rewinding to the start lets CreateWnd read the flag byte first.
      FMemStream.Position = 0;
    } finally {
      PlainText = PlainTextWrite;
    } 
  } 
  base.DestroyWnd();
}

  protected internal virtual void RequestSize([In] TRect Rect)
{
  
  if (get_OnResizeRequest() != null) get_OnResizeRequest()(this, Rect);
}

  protected internal virtual void SelectionChange()
{
  
  if (get_OnSelectionChange() != null) get_OnSelectionChange()(this);
}

  protected internal override void DoSetMaxLength(int Value)
{
  
  // The limit is applied to the live window, with lParam carrying the character count.
  Windows.SendMessage(Handle, EM_EXLIMITTEXT, IntPtr.Zero, (IntPtr)Value);
}

  protected internal override int GetSelLength()
{
  int Result = default(int);
  
  _charrange Range = default(_charrange);
  object Boxed = Range;
  // The range is boxed so the helper can write the control's CHARRANGE back through the object
  // reference, then unboxed. Example: cpMin 5 and cpMax 12 give a length of 7.
  Messages.SendGetStructMessage(Handle, EM_EXGETSEL, IntPtr.Zero, ref Boxed, false);
  Range = (_charrange)Boxed;

  Result = Range.cpMax - Range.cpMin;
  return Result;
}

  protected internal override int GetSelStart()
{
  int Result = default(int);
  
  _charrange Range = default(_charrange);
  object Boxed = Range;
  Messages.SendGetStructMessage(Handle, EM_EXGETSEL, IntPtr.Zero, ref Boxed, false);
  Range = (_charrange)Boxed;

  Result = Range.cpMin;
  return Result;
}

  protected internal override string GetSelText()
{
  string Result = default(string);
  
  GETTEXTEX t = default(GETTEXTEX);
  int Len = default(int);
  
  // One extra character leaves room for a terminating null; the string is padded to that length
  // and cb gives its size in bytes at two per UTF-16 character, matching codepage 1200. Example: a
  // 4-character selection gives Len 5 and cb 10.
  Len = GetSelLength() + 1;
  if (Result == null) Result = string.Empty;
  if (Len > Result.Length) Result = Result.PadRight(Len);
  else Result = Result.Substring(0, Len);
  t.cb = (uint)(Result.Length * 2);
  // GT_SELECTION asks for the selected text only, not the whole document.
  t.flags = GT_SELECTION;
  t.codepage = 1200;
  t.lpDefaultChar = null;
  t.lpUsedDefChar = IntPtr.Zero;
  RichEdit.SendEMGetTextExMessage(Handle, EM_GETTEXTEX, t, ref Result);
  return Result;
}

  protected internal override void SetSelLength(int Value)
{
  _charrange Range = default(_charrange);
  object Boxed = Range;
  Messages.SendGetStructMessage(Handle, EM_EXGETSEL, IntPtr.Zero, ref Boxed, false);
  Range = (_charrange)Boxed;

  // The selection start is kept and the end moved to start plus Value, then EM_SCROLLCARET brings
  // the caret into view.
  Range.cpMax = Range.cpMin + Value;
  Messages.SendStructMessage(Handle, EM_EXSETSEL, IntPtr.Zero, Range);
  Windows.SendMessage(Handle, EM_SCROLLCARET, IntPtr.Zero, IntPtr.Zero);
}

  protected internal override void SetSelStart(int Value)
{
  _charrange Range = default(_charrange);

  
  // Both ends are set to Value, which collapses any existing selection and does not scroll.
  Range.cpMin = Value;
  Range.cpMax = Value;
  Messages.SendStructMessage(Handle, EM_EXSETSEL, IntPtr.Zero, Range);
}

  protected internal bool HideSelection { 
    get {
      bool Result = default(bool);
      Result = FHideSelection;
      return Result;
    }
    set {
      SetHideSelection(value);
    }
  }

  protected internal bool HideScrollBars { 
    get {
      bool Result = default(bool);
      Result = FHideScrollBars;
      return Result;
    }
    set {
      SetHideScrollBars(value);
    }
  }

  protected internal TStrings Lines { 
    get {
      TStrings Result = default(TStrings);
      Result = FRichEditStrings;
      return Result;
    }
    set {
      SetRichEditStrings(value);
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal TRichEditSaveClipboard get_OnSaveClipboard()
{
  TRichEditSaveClipboard Result = default(TRichEditSaveClipboard);
  Result = FOnSaveClipboard;
  return Result;
}

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal void set_OnSaveClipboard(TRichEditSaveClipboard Value)
{
  FOnSaveClipboard = Value;
}

  /// <summary>
  /// Each of these events holds a single handler: add replaces any earlier one instead of
  /// combining, and remove clears it only when given that same handler; the Synchronized accessors
  /// lock on the instance.
  /// </summary>
  [System.ComponentModel.Browsable(false)]
  protected internal event TRichEditSaveClipboard OnSaveClipboard { 
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {
      set_OnSaveClipboard(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove {
      if (get_OnSaveClipboard() == value) set_OnSaveClipboard(null);
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal TNotifyEvent get_OnSelectionChange()
{
  TNotifyEvent Result = default(TNotifyEvent);
  Result = FOnSelChange;
  return Result;
}

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal void set_OnSelectionChange(TNotifyEvent Value)
{
  FOnSelChange = Value;
}

  [System.ComponentModel.Browsable(false)]
  protected internal event TNotifyEvent OnSelectionChange { 
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {
      set_OnSelectionChange(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove {
      if (get_OnSelectionChange() == value) set_OnSelectionChange(null);
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal TRichEditProtectChange get_OnProtectChange()
{
  TRichEditProtectChange Result = default(TRichEditProtectChange);
  Result = FOnProtectChange;
  return Result;
}

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal void set_OnProtectChange(TRichEditProtectChange Value)
{
  FOnProtectChange = Value;
}

  [System.ComponentModel.Browsable(false)]
  protected internal event TRichEditProtectChange OnProtectChange { 
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {
      set_OnProtectChange(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove {
      if (get_OnProtectChange() == value) set_OnProtectChange(null);
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal TRichEditResizeEvent get_OnResizeRequest()
{
  TRichEditResizeEvent Result = default(TRichEditResizeEvent);
  Result = FOnResizeRequest;
  return Result;
}

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  protected internal void set_OnResizeRequest(TRichEditResizeEvent Value)
{
  FOnResizeRequest = Value;
}

  [System.ComponentModel.Browsable(false)]
  protected internal event TRichEditResizeEvent OnResizeRequest { 
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    add {
      set_OnResizeRequest(value);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    remove {
      if (get_OnResizeRequest() == value) set_OnResizeRequest(null);
    }
  }

  protected internal bool PlainText { 
    get {
      bool Result = default(bool);
      Result = GetPlainText();
      return Result;
    }
    set {
      SetPlainText(value);
    }
  }

  public TCustomRichEdit(System.ComponentModel.Component AOwner) : base(AOwner)
{
  ControlStyle |= TControlStyle.csNeedsBorderPaint;
  FSelAttributes = new TTextAttributes(this, TAttributeType.atSelected);
  FDefAttributes = new TTextAttributes(this, TAttributeType.atDefaultText);
  FParagraph = new TParaAttributes(this);
  // Lines and PlainText depend on this hf instance, so it is created and linked back to this
  // control here.
  FRichEditStrings = new hf();
  ((hf)FRichEditStrings).RichEdit = this;
  TabStop = true;
  Width = 185;
  Height = 89;
  AutoSize = false;
  DoubleBuffered = false;
  ParentDoubleBuffered = false;
  // FHideSelection is set directly, sending no EM_HIDESELECTION message, while HideScrollBars goes
  // through its setter, which recreates the window when the value differs.
  FHideSelection = true;
  HideScrollBars = true;
  nint DC;
  
  // A screen device context is taken only to read vertical pixels per inch into FScreenLogPixels
  // and is released right after.
  DC = Windows.GetDC(IntPtr.Zero);
  FScreenLogPixels = Windows.GetDeviceCaps(DC, LOGPIXELSY);
  DefaultConverter = TConversion.od.avg;
  Windows.ReleaseDC(IntPtr.Zero, DC);
  FOldParaAlignment = Alignment;
  // Sent last so the bidi handling runs with attributes, paragraph and strings already created.
  Perform(CM_PARENTBIDIMODECHANGED, IntPtr.Zero, IntPtr.Zero);
}

  public override void Dispose()
{
  
  // Disposed_ makes repeat calls do nothing, so the owned attribute, paragraph and strings objects
  // and any pending FMemStream are freed once before the base.
  if (!Disposed_) {
    FSelAttributes.Free();
    FDefAttributes.Free();
    FParagraph.Free();
    FRichEditStrings.Free();
    FMemStream.Free();
    base.Dispose();
    Disposed_ = true;
  } 
}

  public override void Clear()
{
  base.Clear();
  // Clearing the text also resets Modified, so an emptied control does not count as changed.
  Modified = false;
}

  public virtual void Print([In] string Caption)
{
	_formatrange Range = default(_formatrange);
	
  int I = default(int);
  int PageWidth = default(int);
  int PageHeight = default(int);
  int OldMode = default(int);
  int MaxLen = default(int);
  TRect SaveRect;
  TPrinter Printer = null;

  Printer = Printers.Printer();
  Printer.Title = Caption;
  Printer.BeginDoc();
  Range.hdc =Printer.Handle;
  Range.hdcTarget = Range.hdc;
  // Despite their names these hold the printer's pixels per inch; sizes are converted from printer
  // pixels to twips, 1440 per inch. Example: 4800 pixels at 600 per inch gives 11520 twips.
  PageWidth = Windows.GetDeviceCaps(Printer.Handle, LOGPIXELSX);
  PageHeight = Windows.GetDeviceCaps(Printer.Handle, LOGPIXELSY);
  // An empty PageRect prints to the full page from the origin; otherwise each side of PageRect is
  // converted from printer pixels.
  if ((Types.IsRectEmpty(PageRect))) {
    Range.rc.Right = Printer.PageWidth * LOGTWIPS / PageWidth;
    Range.rc.Bottom = Printer.PageHeight * LOGTWIPS / PageHeight;
  } else {
    Range.rc.Left = PageRect.Left * LOGTWIPS / PageWidth;
    Range.rc.Top = PageRect.Top * LOGTWIPS / PageHeight;
    Range.rc.Right = PageRect.Right * LOGTWIPS / PageWidth;
    Range.rc.Bottom = PageRect.Bottom * LOGTWIPS / PageHeight;
  } 
  Range.rcPage = Range.rc;
  SaveRect = Range.rc;
  I = 0;
  GETTEXTLENGTHEX TextLength;
  TextLength.flags = GTL_NUMCHARS;
  if (Marshal.SystemDefaultCharSize == 1) TextLength.codepage = CP_ACP;
  else TextLength.codepage = CP_UNICODE;
  // GETTEXTLENGTHEX is copied to unmanaged memory for the wParam pointer, and the buffer is freed
  // in the finally block even if the send fails.
  IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GETTEXTLENGTHEX)));
  try {
    Marshal.StructureToPtr(TextLength, p,false);
    MaxLen = (Int32)(IntPtr)Windows.SendMessage(Handle, EM_GETTEXTLENGTHEX, p, IntPtr.Zero);
  } finally {
    Marshal.FreeHGlobal(p);
  };
  // A cpMax of -1 formats through to the end of the text.
  Range.chrg.cpMax = -1;
  OldMode = Windows.SetMapMode(Range.hdc, MM_TEXT);
  // EM_FORMATRANGE with a zero lParam clears the control's cached formatting, both before printing
  // and again in the finally block.
  Windows.SendMessage(Handle, EM_FORMATRANGE, IntPtr.Zero, IntPtr.Zero);
  try {
    do {
      // Each page restarts from the saved rectangle; wParam 1 renders the page and returns the
      // index of the first character not yet printed, which starts the next page. A new page is
      // added only while text remains, and -1 ends the loop.
      Range.rc = SaveRect;
      Range.chrg.cpMin = I;
      I = (Int32)(IntPtr)Messages.SendStructMessage(Handle, EM_FORMATRANGE, (IntPtr)1, Range);
      if ((I < MaxLen) && (I != -1)) Printer.NewPage();
    } while (!((I >= MaxLen) || (I == -1)));
    Printer.EndDoc();
  } finally {
    Windows.SendMessage(Handle, EM_FORMATRANGE, IntPtr.Zero, IntPtr.Zero);
    Windows.SetMapMode(Range.hdc, OldMode);
  } 
}

  [Elrevia.Delphi.TMethod(4u)]
  public static void RegisterConversionFormat(TCustomRichEdit.wh Self, [In] string AExtension, TConversion.od AConversionClass)
{
  // Forwards the extension and converter class to ComCtrls.AppendConversionFormat.
  ComCtrls.AppendConversionFormat(AExtension, AConversionClass);
}

  public int GetSelTextBuf(ref string Buffer, int BufSize)
{
  int Result = default(int);
  
  string S = default(string);
  
  S =GetSelText();
  // Result is the selected text length, cut to BufSize minus one when the buffer is not larger,
  // leaving a slot for a terminator. Example: 10 characters with BufSize 4 give 3; BufSize 0 gives
  // -1 and an empty Buffer.
  Result = (S??"").Length;
  if (BufSize <= (S??"").Length) Result = BufSize - 1;
  Buffer = Result > 0 ? S.Substring(0, Result) : string.Empty;
  return Result;
}

  [System.ComponentModel.Browsable(false)]
  public TConversion.od DefaultConverter {
    get {
      TConversion.od Result = default(TConversion.od);
      Result = FDefaultConverter;
      return Result;
    }
    set {
      FDefaultConverter = value;
    }
  }

  [System.ComponentModel.Browsable(false)]
  public TTextAttributes DefAttributes {
    get {
      TTextAttributes Result = default(TTextAttributes);
      Result = FDefAttributes;
      return Result;
    }
    set {
      SetDefAttributes(value);
    }
  }

  [System.ComponentModel.Browsable(false)]
  public TTextAttributes SelAttributes {
    get {
      TTextAttributes Result = default(TTextAttributes);
      Result = FSelAttributes;
      return Result;
    }
    set {
      SetSelAttributes(value);
    }
  }

  [System.ComponentModel.Browsable(false)]
  public TRect PageRect {
    get {
      TRect Result = default(TRect);
      Result = FPageRect;
      return Result;
    }
    set {
      FPageRect = value;
    }
  }

  [System.ComponentModel.Browsable(false)]
  public TParaAttributes Paragraph {
    get {
      TParaAttributes Result = default(TParaAttributes);
      Result = FParagraph;
      return Result;
    }
  }

  /// <summary>
  /// Runs the ComCtrls class constructor before this class is used, since instances rely on its
  /// static Painting flag and HandleWrapper.
  /// </summary>
  static TCustomRichEdit() { RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle); }
}

}
