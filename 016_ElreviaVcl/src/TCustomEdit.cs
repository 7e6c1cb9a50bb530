/*
 * Implements a text edit control built on the native EDIT window class. Property setters either
 * store a value in a private field and rebuild the window, or, when a handle exists, send the
 * value to the live window and otherwise keep it in a field. CreateParams turns the stored fields
 * into window style bits through lookup tables. CreateWnd then pushes buffered state into the new
 * window: maximum length, modified flag, password character, selection and text hint. DestroyWnd
 * saves the modified flag and selection first, so they survive a RecreateWnd. When AutoSize is on
 * and the border is single, AdjustHeight derives the height from font metrics, and a nested class
 * supplies a factory that builds the control from an owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.StdCtrls
{
    using Windows = Elrevia.Vcl.Windows.Unit;
    using SysUtils = Elrevia.Vcl.Units.SysUtils;
    using StdCtrls = Unit;
    using TAlignment = Elrevia.Vcl.Classes.TAlignment;
    [TUnitName("Elrevia.Vcl.StdCtrls")]
    public partial class TCustomEdit : TWinControl
    {
        /// <summary>
        /// Reads text metrics from the screen device context twice: first with the font the context
        /// already holds (I), then with this control's Font selected (SaveI). The old font is put
        /// back before the context is released, and the control's height becomes the Font's height
        /// plus an offset.
        /// </summary>
        internal void AdjustHeight()
        {
            int HeightOffset;
            uint DC;
            uint SaveFont;
            tagTEXTMETRIC I;
            tagTEXTMETRIC SaveI;
            // The finally block releases this screen context even if one of the metric calls
            // throws.
            DC = Windows.GetDC(0);
            try
            {
                Windows.GetTextMetrics(DC, out I);
                SaveFont = Windows.SelectObject(DC, Font.Handle);
                Windows.GetTextMetrics(DC, out SaveI);
                // Selecting the saved object back leaves the shared screen context as it was
                // found.
                Windows.SelectObject(DC, SaveFont);
            }
            finally
            {
                Windows.ReleaseDC(0, DC);
            }
            // With new-style controls the offset is 8 or 6 times a system metric. For example, if
            // GetSystemMetrics(6) returns 1 and Ctl3D is on, a Font height of 13 gives Height 13 +
            // 8 = 21.
            if (Controls.Unit.NewStyleControls)
            {
                if (Ctl3D)
                    HeightOffset = 8;
                else
                    HeightOffset = 6;
                HeightOffset = HeightOffset * Windows.GetSystemMetrics(6);
            }
            else
            {
                // Otherwise the smaller of the two heights is used: a quarter of it plus four
                // times the metric. For example, heights 16 and 13 with metric 1 give 13 / 4 + 4 =
                // 3 + 4 = 7, so Height = 13 + 7 = 20.
                HeightOffset = I.tmHeight;
                if (HeightOffset > SaveI.tmHeight)
                    HeightOffset = SaveI.tmHeight;
                HeightOffset = HeightOffset / 4 + (Windows.GetSystemMetrics(6) << 2);
            }
            Height = SaveI.tmHeight + HeightOffset;
        }

        /// <summary>
        /// FBorderStyle is assigned before UpdateHeight because UpdateHeight reads it through
        /// BorderStyle. The window is then rebuilt, since CreateParams turns the border into style
        /// bits.
        /// </summary>
        internal void SetBorderStyle(TBorderStyle Value)
        {
            if (FBorderStyle != Value)
            {
                FBorderStyle = Value;
                UpdateHeight();
                RecreateWnd();
            }
        }

        /// <summary>
        /// Character case is a creation style in CreateParams, so a change rebuilds the window; an
        /// equal value does nothing.
        /// </summary>
        internal void SetCharCase(TEditCharCase Value)
        {
            if (FCharCase != Value)
            {
                FCharCase = Value;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Like character case, this flag only takes effect through CreateParams, so the window is
        /// recreated.
        /// </summary>
        internal void SetHideSelection(bool Value)
        {
            if (FHideSelection != Value)
            {
                FHideSelection = Value;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Without a handle only the field changes; CreateWnd later applies FMaxLength through
        /// DoSetMaxLength.
        /// </summary>
        internal void SetMaxLength(int Value)
        {
            if (FMaxLength != Value)
            {
                FMaxLength = Value;
                if (HandleAllocated())
                    DoSetMaxLength(Value);
            }
        }

        /// <summary>
        /// There is no equality check. With a handle the flag goes only to the window and FModified
        /// is left alone, because DestroyWnd copies the window's flag back into FModified before
        /// the handle is lost.
        /// </summary>
        internal void SetModified(bool Value)
        {
            if (HandleAllocated())
                Windows.SendMessage(Handle, 185, Value ? 1 : 0, 0);
            else
                FModified = Value;
        }

        /// <summary>
        /// Handled the same way as CharCase: a stored field that CreateParams reads, so a change
        /// recreates the window.
        /// </summary>
        internal void SetOEMConvert(bool Value)
        {
            if (FOEMConvert != Value)
            {
                FOEMConvert = Value;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Unlike the other style setters, nothing is rebuilt when no handle exists, because
        /// CreateParams and CreateWnd read FPasswordChar when the window is first made.
        /// </summary>
        internal void SetPasswordChar(char Value)
        {
            if (FPasswordChar != Value)
            {
                FPasswordChar = Value;
                if (HandleAllocated())
                    RecreateWnd();
            }
        }

        /// <summary>
        /// A change is sent to the live window instead of recreating it; with no handle,
        /// CreateParams applies FReadOnly through the ReadOnlys table.
        /// </summary>
        internal void SetReadOnly(bool Value)
        {
            if (FReadOnly != Value)
            {
                FReadOnly = Value;
                if (HandleAllocated())
                    Windows.SendMessage(Handle, 207, Value ? 1 : 0, 0);
            }
        }

        /// <summary>
        /// While the component is loading the hint is only stored; CreateWnd sends FTextHint once
        /// the window exists.
        /// </summary>
        internal void SetTextHint([In] string Value)
        {
            if (SysUtils.AnsiCompareStr(FTextHint, Value) != 0)
            {
                FTextHint = Value;
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                    DoSetTextHint(FTextHint);
            }
        }

        /// <summary>
        /// The height is fixed and recomputed from the font only when AutoSize is on and the border
        /// is single. Any other combination clears csFixedHeight so Height can be set freely.
        /// </summary>
        internal void UpdateHeight()
        {
            if (FAutoSize && BorderStyle == TBorderStyle.bsSingle)
            {
                ControlStyle = ControlStyle | TControlStyle.csFixedHeight;
                AdjustHeight();
            }
            else ControlStyle = ControlStyle & ~TControlStyle.csFixedHeight;
        }

        /// <summary>
        /// Under new-style controls, Ctl3D changes both the border bits chosen in CreateParams and
        /// the offset in AdjustHeight. So the height is updated and the window rebuilt before the
        /// inherited handler runs.
        /// </summary>
        [MessageMethod(45072 /*CM_CTL3DCHANGED*/)]
        public virtual void CMCtl3DChanged(ref TMessage Message)
        {
            if (Controls.Unit.NewStyleControls && FBorderStyle == TBorderStyle.bsSingle)
            {
                UpdateHeight();
                RecreateWnd();
            }
            base.CMCtl3DChanged(ref Message);
        }

        [MessageMethod(45070 /*CM_FONTCHANGED*/)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            // The inherited handler runs first so that Font already holds the change when
            // AdjustHeight measures it. The condition skips re-measuring only when the control is
            // designing and loading at once.
            base.CMFontChanged(ref Message);
            if (((ControlStyle & TControlStyle.csFixedHeight) != 0) && (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) || ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)))
                AdjustHeight();
        }

        [MessageMethod(48401 /*CN_COMMAND*/)]
        public virtual void CNCommand(ref TWMCommand Message)
        {
            // FCreating is true for the whole of base.CreateWnd, so change notifications that
            // arrive while the window is being built do not reach Change or OnChange.
            if (Message.NotifyCode == 768 /*EN_CHANGE*/ && !FCreating)
                Change();
        }

         [MessageMethod(123 /*WM_CONTEXTMENU*/)]
         public virtual void WMContextMenu(ref TWMContextMenu Message)
         {
            TMessage M;

            SetFocus();
            // With no PopupMenu assigned, DoContextPopup gets the first chance at the click
            // position. If it leaves Handled false, the message is unwrapped and passed to
            // DefaultHandler for default processing.
            if (PopupMenu == null)
            {
                bool Handled = false;
                TPoint Pos;
                Pos.X = Message.XPos;
                Pos.Y = Message.YPos;
                DoContextPopup(Pos, ref Handled);
                Message.Result = Handled ? 1 : 0;
                if (!Handled)
                {
                    object Msg = Elrevia.Vcl.Messages.Unit.UnwrapMessage(Message);
                    DefaultHandler(ref Msg);
                }
            }
            else base.WMContextMenu(ref Message);
         }

        #region Description moved from .pas
        /// <summary>
        /// Changed is called before the user's OnChange handler; CNCommand calls this for edit
        /// change notifications outside window creation.
        /// </summary>
        protected internal virtual void Change()
        {
            Changed();
            if (FOnChange != null)
                FOnChange(this);
        }

        /// <summary>
        /// Each table is indexed by a field converted to a byte (false is 0, true is 1, an enum
        /// gives its ordinal), and the results are ORed into Style. The alignment table is indexed
        /// first by right-to-left use, then by alignment. For PasswordChar only whether it is
        /// nonzero counts; the character itself is sent in CreateWnd.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            CreateSubClass(ref Params, "EDIT");
            Params.Style = Params.Style | 192 /*ES_AUTOHSCROLL or ES_AUTOVSCROLL*/ |
                StdCtrls.BiDiAlignments[System.Convert.ToByte(UseRightToLeftAlignment()), System.Convert.ToByte(FAlignment)] |
                StdCtrls.BorderStyles[System.Convert.ToByte(FBorderStyle)] |
                StdCtrls.Passwords[System.Convert.ToByte(FPasswordChar != 0)] |
                StdCtrls.NumbersOnlyStyle[System.Convert.ToByte(FNumbersOnly)] |
                StdCtrls.ReadOnlys[System.Convert.ToByte(FReadOnly)] |
                StdCtrls.CharCases[System.Convert.ToByte(FCharCase)] |
                StdCtrls.HideSelections[System.Convert.ToByte(FHideSelection)] |
                StdCtrls.OEMConverts[System.Convert.ToByte(FOEMConvert)];
            // For a 3D single border the plain border bit is replaced by the client-edge extended
            // style; otherwise the bits from BorderStyles stay as they are.
            if (Controls.Unit.NewStyleControls && Ctl3D && FBorderStyle == TBorderStyle.bsSingle)
            {
                Params.Style = Params.Style & ~0x00800000U /*WS_BORDER*/;
                Params.ExStyle = Params.ExStyle | 0x200U /*WS_EX_CLIENTEDGE*/;
            }
        }

        [UIPermissionAttribute(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected internal override void CreateWnd()
        {
            // FCreating is cleared in finally so a failed creation does not leave change
            // notifications suppressed.
            FCreating = true;
            try
            {
                base.CreateWnd();
            }
            finally
            {
                FCreating = false;
            }
            // Once the window exists, buffered state is pushed into it. Assigning Modified now
            // reaches the window, because a handle is allocated.
            DoSetMaxLength(FMaxLength);
            Modified = FModified;
            if (FPasswordChar != 0)
            {
                // When themes are enabled and the character is '*', nothing is sent and only the
                // style bit from CreateParams applies.
                if (!Themes.Unit.ThemeServices().ThemesEnabled || FPasswordChar != '*')
                    Windows.SendMessage(Handle, 204, (ushort)(FPasswordChar), 0);
            }
            // Restores the selection saved by DestroyWnd, where -1 means nothing was saved.
            // SelStart must come before SelLength, because SetSelLength measures from the window's
            // current start.
            if (FOldSelStart != -1)
            {
                SelStart = FOldSelStart;
                FOldSelStart = -1;
            }
            if (FOldSelLength != -1)
                SelLength = FOldSelLength;
            // UpdateHeight and DoSetTextHint run last; DoSetTextHint only acts once a handle is
            // allocated, which is now true.
            UpdateHeight();
            DoSetTextHint(FTextHint);
        }

        protected internal override void DestroyWnd()
        {
            // State kept only by the window is copied into fields before the window is destroyed,
            // so the next CreateWnd can restore it.
            FModified = Modified;
            FOldSelLength = SelLength;
            FOldSelStart = SelStart;
            base.DestroyWnd();
        }

        protected internal virtual void DoSetMaxLength(int Value)
        {
            Windows.SendMessage(Handle, 197, Value, 0);
        }

        protected internal virtual void DoSetTextHint([In] string Value)
        {
            // The hint is sent only on version 5.1 or later with themes enabled and a handle
            // present; otherwise it stays in FTextHint.
            if (SysUtils.CheckWin32Version(5, 1) && Themes.Unit.ThemeServices().ThemesEnabled && HandleAllocated())
                Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, 0x1501 /*EM_SETCUEBANNER*/, 0, Value);
        }

        /// <summary>
        /// The length is the end minus the start of the window's selection, so a bare caret gives
        /// 0.
        /// </summary>
        protected internal virtual int GetSelLength()
        {
            int Result = default;
            TSelection Selection=default;

            SendGetSel(ref Selection.StartPos, ref Selection.EndPos);
            Result = Selection.EndPos - Selection.StartPos;
            return Result;
        }

        protected internal virtual int GetSelStart()
        {
            int Result = default; int SelEnd = default;

            // Only the first position is returned; SelEnd is discarded.
            SendGetSel(ref Result, ref SelEnd);
            return Result;
        }

        /// <summary>
        /// Positions are clamped to the text: the start to 0..length and the count to 0..remaining,
        /// so a null Text or an out-of-range selection gives an empty or shorter string. For
        /// example, "abcdef" with selection 2..10 gives Start 2 and count min(8, 4) = 4, so the
        /// result is "cdef".
        /// </summary>
        protected internal virtual string GetSelText()
        {
            string Result = default;
            int StartPos = default; int EndPos = default;

            SendGetSel(ref StartPos, ref EndPos);
            string AllText = Text ?? "";
            int Start = System.Math.Min(System.Math.Max(StartPos, 0), AllText.Length);
            Result = AllText.Substring(Start, System.Math.Min(System.Math.Max(EndPos - StartPos, 0), AllText.Length - Start));
            return Result;
        }

        /// <summary>
        /// Alignment feeds BiDiAlignments in CreateParams, so a change recreates the window.
        /// </summary>
        protected internal void SetAlignment(TAlignment Value)
        {
            if (FAlignment != Value)
            {
                FAlignment = Value;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Only toggles height fixing through UpdateHeight; the window is not recreated.
        /// </summary>
        protected internal override void SetAutoSize(bool Value)
        {
            if (FAutoSize != Value)
            {
                FAutoSize = Value;
                UpdateHeight();
            }
        }

        /// <summary>
        /// Keeps the current start and sets the end to start plus Value. For example, start 3 with
        /// Value 4 selects 3..7. A second message with no arguments follows the selection.
        /// </summary>
        protected internal virtual void SetSelLength(int Value)
        {
            TSelection Selection=default;

            SendGetSel(ref Selection.StartPos, ref Selection.EndPos);
            Selection.EndPos = Selection.StartPos + Value;
            Windows.SendMessage(Handle, 177, Selection.StartPos, Selection.EndPos);
            Windows.SendMessage(Handle, 183, 0, 0);
        }

        protected internal virtual void SetSelStart(int Value)
        {
            // Start and end both equal Value, which collapses any selection to a caret at that
            // position.
            Windows.SendMessage(Handle, 177, Value, Value);
        }

        /// <summary>
        /// Gets the window's selection into the ref parameters. On Far East locales with a one-byte
        /// system character size, each position is taken as a byte offset into Text in the default
        /// encoding. It is converted to a character count by decoding that many bytes, so a
        /// two-byte character before the caret turns offset 2 into 1.
        /// </summary>
        protected internal void SendGetSel(ref int SelStart, ref int SelEnd)
        {
            StdCtrls.SendMessage(Handle, 176, ref SelStart, ref SelEnd);
            if (SysUtils.SysLocale.FarEast && (Marshal.SystemDefaultCharSize == 1)) /* DBCS */
            {
                byte[] AnsiText = System.Text.Encoding.Default.GetBytes(Text ?? "");
                SelStart = System.Text.Encoding.Default.GetString(
                    AnsiText, 0, System.Math.Min(System.Math.Max(SelStart, 0), AnsiText.Length)).Length;
                SelEnd = System.Text.Encoding.Default.GetString(
                    AnsiText, 0, System.Math.Min(System.Math.Max(SelEnd, 0), AnsiText.Length)).Length;
            }
        }

        protected internal bool AutoSelect
        {
            get
            {
                bool Result = default;

                Result = FAutoSelect;
                return Result;
            }

            set
            {
                FAutoSelect = value;
            }
        }

        /// <summary>
        /// AutoSize and the properties below route their setters through the Set methods above,
        /// where equal values are ignored and the window is rebuilt or messaged.
        /// </summary>
        protected internal bool AutoSize
        {
            get
            {
                bool Result = default;

                Result = FAutoSize;
                return Result;
            }

            set
            {
                SetAutoSize(value);
            }
        }

        protected internal TBorderStyle BorderStyle
        {
            get
            {
                TBorderStyle Result = default;

                Result = FBorderStyle;
                return Result;
            }

            set
            {
                SetBorderStyle(value);
            }
        }

        protected internal TEditCharCase CharCase
        {
            get
            {
                TEditCharCase Result = default;

                Result = FCharCase;
                return Result;
            }

            set
            {
                SetCharCase(value);
            }
        }

        protected internal bool HideSelection
        {
            get
            {
                bool Result = default;

                Result = FHideSelection;
                return Result;
            }

            set
            {
                SetHideSelection(value);
            }
        }

        protected internal int MaxLength
        {
            get
            {
                int Result = default;

                Result = FMaxLength;
                return Result;
            }

            set
            {
                SetMaxLength(value);
            }
        }

        protected internal bool OEMConvert
        {
            get
            {
                bool Result = default;

                Result = FOEMConvert;
                return Result;
            }

            set
            {
                SetOEMConvert(value);
            }
        }

        protected internal bool NumbersOnly
        {
            get
            {
                bool Result = default;

                Result = FNumbersOnly;
                return Result;
            }

            set
            {
                SetNumbersOnly(value);
            }
        }

        protected internal char PasswordChar
        {
            get
            {
                char Result = default;

                Result = FPasswordChar;
                return Result;
            }

            set
            {
                SetPasswordChar(value);
            }
        }

        /// <summary>
        /// Re-exposes the inherited ParentColor; the constructor sets it false.
        /// </summary>
        protected internal bool ParentColor
        {
            get
            {
                bool Result = default;

                Result = base.ParentColor;
                return Result;
            }

            set
            {
                base.ParentColor = value;
            }
        }

        /// <summary>
        /// The getter and setter of the single OnChange handler are synchronized on the instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnChange()
        {
            TNotifyEvent Result = default;

            Result = FOnChange;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnChange(TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>
        /// The event holds one handler: add replaces any existing handler, and remove clears it
        /// whatever handler is passed.
        /// </summary>
        [Browsable(false)]
        protected internal event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChange(value);
            }
            remove
            {
                set_OnChange((TNotifyEvent)null);
            }
        }

        /// <summary>
        /// csFramed is included only when new-style controls are off. AdjustHeight at once replaces
        /// the starting Height of 25 with a value from the font. FOldSelStart and FOldSelLength
        /// start at -1, so the first CreateWnd restores no selection.
        /// </summary>
        public TCustomEdit(System.ComponentModel.Component AOwner)
             : base(AOwner)
        {
            if (Controls.Unit.NewStyleControls)
            {
                ControlStyle = TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight;
            }
            else
            {
                ControlStyle = TControlStyle.csClickEvents | TControlStyle.csFramed | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight;
            }
            Width = 121;
            Height = 25;
            TabStop = true;
            ParentColor = false;
            FBorderStyle = TBorderStyle.bsSingle;
            FAlignment = TAlignment.taLeftJustify;
            FAutoSize = true;
            FAutoSelect = true;
            FHideSelection = true;
            AdjustHeight();
            FOldSelLength = -1;
            FOldSelStart = -1;
            FNumbersOnly = false;
            FTextHint = "";
            FInBufferedPrintClient = false;
        }

        public virtual void Clear()
        {

            // Empties the window's text through its handle rather than through the Text property.
            Windows.SetWindowText(Handle, "");
        }

        public void ClearSelection()
        {

            Windows.SendMessage(Handle, 771, 0, 0);
        }

        public void CopyToClipboard()
        {

            Windows.SendMessage(Handle, 769, 0, 0);
        }

        public void CutToClipboard()
        {

            Windows.SendMessage(Handle, 768, 0, 0);
        }

        /// <summary>
        /// On the Win32 Windows platform, a focus message is wrapped in TWMSetFocus and its
        /// FocusedWnd is set to 0 when that window is no longer valid. Every message then goes to
        /// the inherited handler.
        /// </summary>
        public override void DefaultHandler(ref object Message)
        {
            TMessage M;

            M = Elrevia.Vcl.Messages.Unit.UnwrapMessage(Message);
            switch (M.Msg)
            {
                case 7 /*WM_SETFOCUS*/: /* Workaround for Windows bug */
                    if (SysUtils.Win32Platform == 1 /*VER_PLATFORM_WIN32_WINDOWS*/)
                    {
                        TWMSetFocus WMSetFocus;
                        WMSetFocus = new TWMSetFocus(M);
                        if ((int)Windows.IsWindow(WMSetFocus.FocusedWnd) == 0)
                            WMSetFocus.FocusedWnd = 0;
                    }
                    break;
                // Glass painting (CN_CTLCOLOREDIT posting one buffered repaint at a time) needs
                // csGlassPaint, which this version's control state does not have: no case here.
            }
            base.DefaultHandler(ref Message);
        }

        /// <summary>
        /// Reports FAlignment as the alignment for this control.
        /// </summary>
        public override TAlignment GetControlsAlignment()
        {
            TAlignment Result = default;

            Result = FAlignment;
            return Result;
        }

        /// <summary>
        /// Callers are link-demanded full clipboard permission.
        /// </summary>
        [UIPermissionAttribute(SecurityAction.LinkDemand, Clipboard = UIPermissionClipboard.AllClipboard)]
        public void PasteFromClipboard()
        {

            Windows.SendMessage(Handle, 770, 0, 0);
        }

        public void Undo()
        {

            Windows.SendMessage(Handle, 772, 0, 0);
        }

        public void ClearUndo()
        {

            Windows.SendMessage(Handle, 205, 0, 0);
        }

        /// <summary>
        /// A null value is sent as the empty string.
        /// </summary>
        public void SetSelText([In] string Value)
        {
            if (Value == null)
                Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, 194, 0, "");
            else
                Elrevia.Vcl.Messages.Unit.SendTextMessage(Handle, 194, 0, Value);
        }

        public void SelectAll()
        {

            // Uses the same message as SetSelStart and SetSelLength, here with positions 0 and -1.
            Windows.SendMessage(Handle, 177, 0, -1);
        }
        #endregion Description
        [Browsable(false)]
        public TAlignment Alignment
        {
            get
            {
                TAlignment Result = default;

                Result = FAlignment;
                return Result;
            }

            set
            {
                SetAlignment(value);
            }
        }

        [Browsable(false)]
        public bool CanUndo
        {
            get
            {
                bool Result = default;

                Result = GetCanUndo();
                return Result;
            }
        }

        [Browsable(false)]
        public bool Modified
        {
            get
            {
                bool Result = default;

                Result = GetModified();
                return Result;
            }

            set
            {
                SetModified(value);
            }
        }

        [Browsable(false)]
        public bool ReadOnly
        {
            get
            {
                bool Result = default;

                Result = FReadOnly;
                return Result;
            }

            set
            {
                SetReadOnly(value);
            }
        }

        [Browsable(false)]
        public int SelLength
        {
            get
            {
                int Result = default;

                Result = GetSelLength();
                return Result;
            }

            set
            {
                SetSelLength(value);
            }
        }

        [Browsable(false)]
        public int SelStart
        {
            get
            {
                int Result = default;

                Result = GetSelStart();
                return Result;
            }

            set
            {
                SetSelStart(value);
            }
        }

        [Browsable(false)]
        public string SelText
        {
            get
            {
                string Result = default;

                Result = GetSelText();
                return Result;
            }

            [param: In]
            set
            {
                SetSelText(value);
            }
        }

        [TCaption][Browsable(false)]
        public new string Text
        {
            [return: TCaption]
            get
            {
                string Result = default;

                Result = base.Text;
                return Result;
            }

            [param: In]
            [param: TCaption]
            set
            {
                base.Text = value;
            }
        }

        [Browsable(false)]
        public string TextHint
        {
            get
            {
                string Result = default;

                Result = FTextHint;
                return Result;
            }

            [param: In]
            set
            {
                SetTextHint(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool TabStop
        {
            get
            {
                bool Result = default;

                Result = base.TabStop;
                return Result;
            }

            set
            {
                base.TabStop = value;
            }
        }
        #region Update functions and constructors hepler
        /// <summary>
        /// Forces the StdCtrls unit type's class constructor to run, so its static initialization
        /// is done before this class is used.
        /// </summary>
        static TCustomEdit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ks : TWinControl.ga
        {
            /// <summary>
            /// Stores TCustomEdit's type handle and the parent value taken from TWinControl.ga.cla.
            /// </summary>
            public ks()
            {
                FInstanceTypeHandle = typeof(TCustomEdit).TypeHandle;
                FClassParent = TWinControl.ga.cla;
            }

            /// <summary>
            /// Creates the single instance kept in cpp, then forces TCustomEdit's own static
            /// constructor.
            /// </summary>
            static ks()
            {
                cpp = new ks();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomEdit).TypeHandle);
            }

            /// <summary>
            /// Builds a new TCustomEdit for the given owner and returns it as an object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object Result = default;

                Result = new TCustomEdit(AOwner);
                return Result;
            }
        }
        #endregion Update functions and constructors hepler
    }
}
