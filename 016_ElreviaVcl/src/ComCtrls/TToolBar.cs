/*
 * Wraps a native ToolbarWindow32 common control so that ordinary child controls act as its
 * buttons. FButtons holds the children in native button order. Each native button stores the
 * child's hash code in its data field, and FButtonHashTable maps that code back to the child, so
 * native indexes and notifications can be turned into controls. ControlChange sends inserts and
 * removals through InsertButton and RemoveButton, which keep both sides in step. RepositionButtons
 * then moves each child onto the rectangle the native control reports, and WrapButtons with its
 * static helpers computes wrapping and auto-size. Menu tracking (TrackMenu, CheckMenuDropdown,
 * CNDropDownClosed) and customization (the TBN_* branches of CNNotify) share flag fields, and
 * BeginUpdate/EndUpdate stops nested repositioning while native state is being rebuilt.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ToolWin;

namespace Elrevia.Vcl.ComCtrls
{
    public partial class TToolBar : TToolWindow
    {
        public TToolBar(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // csAcceptsControls lets children be dropped onto the toolbar; SetMenu removes it
            // again when a main menu supplies the buttons.
            this.ControlStyle = Elrevia.Vcl.Controls.TControlStyle.csAcceptsControls | Elrevia.Vcl.Controls.TControlStyle.csCaptureMouse | Elrevia.Vcl.Controls.TControlStyle.csClickEvents | Elrevia.Vcl.Controls.TControlStyle.csSetCaption | Elrevia.Vcl.Controls.TControlStyle.csDoubleClicks | Elrevia.Vcl.Controls.TControlStyle.csMenuEvents;
            this.Width = 150;
            this.Height = 29;
            this.Align = Elrevia.Vcl.Controls.TAlign.alTop;
            this.EdgeBorders = Elrevia.Vcl.ToolWin.TEdgeBorders.ebTop;
            // 23 by 22 matches the DefaultValue attributes on ButtonWidth and ButtonHeight, so
            // these sizes are not streamed unless changed.
            this.FButtonWidth = 23;
            this.FButtonHeight = 22;
            this.FCustomizable = false;
            this.FCustomizing = false;
            // FNewStyle is provisional: CreateParams overwrites it with the result of
            // InitCommonControl, and UpdateImages uses it to choose between handing over image
            // list handles and building a bitmap strip through LoadImages.
            this.FNewStyle = true;
            this.FWrapable = true;
            this.FButtons = new Elrevia.Vcl.Classes.TList();
            // Keys are control hash codes and values are the controls; UpdateItem,
            // UpdateButtonInfo, FillButtonInfo and ReadButtons add entries, and native
            // notifications look them up again.
            this.FButtonHashTable = new System.Collections.Hashtable();
            // The canvas has no DC of its own; CNNotify attaches the hdc from each custom-draw
            // notification and detaches it afterwards.
            this.FCanvas = new Elrevia.Vcl.Controls.TControlCanvas();
            (this.FCanvas as Elrevia.Vcl.Controls.TControlCanvas).Control = this;
            // Each image list gets a separate change link with its own handler, so a change in one
            // list is matched against the property it belongs to before buttons are rebuilt.
            this.FImageChangeLink = new Elrevia.Vcl.ImgList.TChangeLink();
            this.FImageChangeLink.set_OnChange(new Elrevia.Vcl.Classes.TNotifyEvent(this.ImageListChange));
            this.FDisabledImageChangeLink = new Elrevia.Vcl.ImgList.TChangeLink();
            this.FDisabledImageChangeLink.set_OnChange(new Elrevia.Vcl.Classes.TNotifyEvent(this.DisabledImageListChange));
            this.FHotImageChangeLink = new Elrevia.Vcl.ImgList.TChangeLink();
            this.FHotImageChangeLink.set_OnChange(new Elrevia.Vcl.Classes.TNotifyEvent(this.HotImageListChange));
            // A 1x1 bitmap painted in the button face color, copied by LoadImages when no Images
            // list is set so the legacy bitmap messages still get a valid handle.
            this.FNullBitmap = new Elrevia.Vcl.Graphics.TBitmap();
            
            {
                // The braces only scope the temporary alias used to set up the null bitmap.
                Elrevia.Vcl.Graphics.TBitmap Temp_APP__ = this.FNullBitmap;
                
                Temp_APP__.Width = 1;
                Temp_APP__.Height = 1;
                Temp_APP__.Canvas.Brush.Color = Elrevia.Vcl.Graphics.Unit.clBtnFace;
                Temp_APP__.Canvas.FillRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, 1, 1));
            }
            // Class used to create the floating form when the toolbar is undocked.
            this.FloatingDockSiteClass = Elrevia.Vcl.ToolWin.TToolDockForm.MetaTToolDockForm.Instance;
            // Transparency defaults to whether themes are active; FTransparentSet stays false, so
            // stored_Transparent reports this default as not stored until SetTransparent runs.
            this.FTransparent = Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled;
        }
        
        static TToolBar()
        {
            // Forces the static constructor of Unit so its style and state tables are initialized
            // before any toolbar code indexes them.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        
        #region Fields
        /// <summary>
        /// Requested button width; SetButtonSize replaces it with the width the native control
        /// actually reports.
        /// </summary>
        internal int FButtonWidth;
        
        internal int FButtonHeight;
        
        /// <summary>
        /// Child controls in native order, TToolButtons and plain controls alike; ButtonCount and
        /// the indexer read this list.
        /// </summary>
        internal Elrevia.Vcl.Classes.TList FButtons;
        
        /// <summary>
        /// Maps the integer stored in a native button's dwData or lParam back to its control; an
        /// entry is removed before a button is reinserted so the insert can add it again.
        /// </summary>
        internal System.Collections.Hashtable FButtonHashTable;
        
        /// <summary>
        /// Window text kept on the managed side by WMSetText and returned by WMGetText and
        /// WMGetTextLength.
        /// </summary>
        internal string FCaption;
        
        internal Elrevia.Vcl.Graphics.TCanvas FCanvas;
        
        /// <summary>
        /// Set by CanvasChanged when a custom-draw handler changes the canvas font or brush during
        /// item prepaint.
        /// </summary>
        internal bool FCanvasChanged;
        
        internal bool FCustomizable;
        
        /// <summary>
        /// True from TBN_BEGINADJUST until a non-restoring TBN_ENDADJUST; while set, RemoveButton
        /// leaves the native side alone and TBN_GETBUTTONINFO is answered.
        /// </summary>
        internal bool FCustomizing;
        
        internal bool FShowCaptions;
        
        internal bool FList;
        
        internal bool FFlat;
        
        internal bool FTransparent;
        
        /// <summary>
        /// Set by SetTransparent even when the value does not change, so an explicit assignment of
        /// the default is still streamed.
        /// </summary>
        internal bool FTransparentSet;
        
        internal bool FWrapable;
        
        internal TCustomImageList FImages;
        
        internal TChangeLink FImageChangeLink;
        
        internal TCustomImageList FDisabledImages;
        
        internal TChangeLink FDisabledImageChangeLink;
        
        internal TCustomImageList FHotImages;
        
        internal TChangeLink FHotImageChangeLink;
        
        /// <summary>
        /// Left offset of the first button in each row; it is sent with TB_SETINDENT and also used
        /// as the starting X in CalcSize and WrapButtonsAt.
        /// </summary>
        internal int FIndent;
        
        internal bool FNewStyle;
        
        internal Elrevia.Vcl.Graphics.TBitmap FNullBitmap;
        
        /// <summary>
        /// Bitmap handle last given to the native control by LoadImages; zero means nothing was
        /// added yet, and CreateWnd resets it because a new window starts without one.
        /// </summary>
        internal uint FOldHandle;
        
        /// <summary>
        /// True while a TBN_RESET restore runs; it suppresses the save at TBN_BEGINADJUST and
        /// changes how TBN_ENDADJUST finishes.
        /// </summary>
        internal bool FRestoring;
        
        /// <summary>
        /// Nesting count from BeginUpdate and EndUpdate; RepositionButtons, UpdateButton,
        /// RefreshButton and AlignControls do nothing while it is above zero.
        /// </summary>
        internal int FUpdateCount;
        
        /// <summary>
        /// Computed in CreateWnd from the system font metrics.
        /// </summary>
        internal int FHeightMargin;
        
        /// <summary>
        /// Counts separators added to FButtons by TBN_QUERYINSERT in the current customize session;
        /// reset at TBN_BEGINADJUST and used by FillButtonInfo to number new-button requests.
        /// </summary>
        internal int FSeparatorCount;
        
        internal TTBAdvancedCustomDrawEvent FOnAdvancedCustomDraw;
        
        internal TTBAdvancedCustomDrawBtnEvent FOnAdvancedCustomDrawButton;
        
        internal TTBCustomDrawEvent FOnCustomDraw;
        
        internal TTBCustomDrawBtnEvent FOnCustomDrawButton;
        
        internal TTBCustomizeQueryEvent FOnCustomizeCanDelete;
        
        internal TTBCustomizeQueryEvent FOnCustomizeCanInsert;
        
        internal TTBNewButtonEvent FOnCustomizeNewButton;
        
        internal Elrevia.Vcl.Classes.TNotifyEvent FOnCustomized;
        
        internal TTBButtonEvent FOnCustomizeDelete;
        
        internal TTBButtonEvent FOnCustomizeAdded;
        
        internal Elrevia.Vcl.Classes.TNotifyEvent FOnCustomizing;
        
        internal Elrevia.Vcl.Classes.TNotifyEvent FOnCustomizeReset;
        
        /// <summary>
        /// When true, losing mouse capture during the menu loop ends the loop through CancelMenu;
        /// cleared while a drop-down menu or a synthetic click runs.
        /// </summary>
        internal bool FCaptureChangeCancels;
        
        /// <summary>
        /// Popup shown for a drop-down: either a button's own DropdownMenu or a temporary menu that
        /// borrows the children of a button's MenuItem.
        /// </summary>
        internal Elrevia.Vcl.Menus.TPopupMenu FTempMenu;
        
        /// <summary>
        /// Menu item whose children were moved into FTempMenu; ClearTempMenu moves them back and
        /// frees the temporary popup.
        /// </summary>
        internal Elrevia.Vcl.Menus.TMenuItem FButtonMenu;
        
        internal TToolButton FMenuButton;
        
        internal Elrevia.Vcl.Menus.TMainMenu FMenu;
        
        internal string FCustomizeKeyName;
        
        internal string FCustomizeValueName;
        
        /// <summary>
        /// Font handle created in item prepaint when a handler changed the canvas font; FOldFont
        /// holds the font it replaced in the DC.
        /// </summary>
        internal int FOurFont;
        
        internal int FOldFont;
        
        /// <summary>
        /// True while TrackMenu pumps messages; several message handlers change behaviour while it
        /// is set.
        /// </summary>
        internal bool FInMenuLoop;
        
        /// <summary>
        /// Value returned by TrackMenu when its loop ends.
        /// </summary>
        internal bool FMenuResult;
        
        private bool FMenuDropped;
        
        private bool FHideClippedButtons;
        #endregion
        
        /// <summary>
        /// Picks the FButtons index at which a control at X,Y belongs, ignoring the control at
        /// OldIndex. The first pass finds the row whose closing control has the Top nearest to Y; a
        /// row closes at a wrapping TToolButton or at the last item. The second pass returns the
        /// first item in that row whose Left is at or right of X. For three 23-wide buttons at Left
        /// 0, 23 and 46 and OldIndex -1, X=30 gives 2.
        /// </summary>
        internal int FindButtonPos(int OldIndex, int X, int Y)
        {
            int Result;
            // With at most one control there is nowhere else to go, so an existing control keeps
            // its index.
            if ((OldIndex >= 0) && (this.FButtons.Count <= 1))
                Result = OldIndex;
            else
            {
                Result = 0;
                if (this.FButtons.Count != 0)
                {
                    Elrevia.Vcl.Controls.TControl Control;
                    int Nearest;
                    int RowStart = 0;
                    int FirstIndex = 0;
                    int LastIndex = 0;
                    // The scan stops early when a row's Top matches Y exactly, because Nearest
                    // then reaches 0.
                    for (Nearest = int.MaxValue; (Nearest > 0) && (Result < this.FButtons.Count); Result++)
                    {
                        // The control being moved is skipped as a row terminator but still extends
                        // LastIndex in the else branch, so it counts as a member of its current
                        // row.
                        if (Result != OldIndex)
                        {
                            Control = this.FButtons[Result] as Elrevia.Vcl.Controls.TControl;
                            if (((Control is TToolButton) && (Control as TToolButton).Wrap) || (Result == this.FButtons.Count - 1))
                            {
                                // The Top of the row's closing control stands for the whole row;
                                // rows are compared by vertical distance only.
                                if (System.Math.Abs(Y - Control.Top) < Nearest)
                                {
                                    Nearest = System.Math.Abs(Y - Control.Top);
                                    FirstIndex = RowStart;
                                    LastIndex = Result;
                                }
                                RowStart = Result + 1;
                            }
                        }
                        else
                            LastIndex = Result;
                    }
                    // If no control in the row is at or right of X, Result ends at LastIndex + 1,
                    // meaning after the row's last control.
                    for (Result = FirstIndex; Result <= LastIndex; Result++)
                    {
                        if ((Result != OldIndex) && (X <= (this.FButtons[Result] as Elrevia.Vcl.Controls.TControl).Left))
                            break;
                    }
                    // Dropping a control just right of its own slot is no move: with OldIndex 1
                    // and X=30 in the example above, the scan stops at index 2 = OldIndex + 1 and
                    // the method returns 1.
                    if ((Result == OldIndex + 1) && (OldIndex >= FirstIndex) && (OldIndex <= LastIndex))
                        Result = OldIndex;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Attached as the OnChange handler of the canvas font and brush during item prepaint, so
        /// CNNotify can tell whether a handler altered them.
        /// </summary>
        internal void CanvasChanged(object Sender)
        {
            this.FCanvasChanged = true;
        }
        
        /// <summary>
        /// Answers TBN_GETBUTTONINFO for the native customize dialog. An index inside FButtons
        /// describes that control; an index past the end asks OnCustomizeNewButton for an extra
        /// button to offer. The result becomes the notification result. When true, the text buffer,
        /// command, image, style, state and data fields of the notification are filled from the
        /// button.
        /// </summary>
        internal bool FillButtonInfo(ref Elrevia.Vcl.CommCtrl.tagNMTOOLBAR NMToolbar)
        {
            Elrevia.Vcl.Controls.TControl Control = null;
            TToolButton Button;
            bool Result;
            // Indexes past FButtons are extra offerings; without an OnCustomizeNewButton handler
            // the answer is false.
            if (NMToolbar.iItem >= this.FButtons.Count)
            {
                Result = this.FOnCustomizeNewButton != null;
                if (Result)
                {
                    TToolButton NewButton = null;
                    // Separators added during this session sit in FButtons but are not extra
                    // offerings, so they are added back: with FButtons.Count 6 including one new
                    // separator and iItem 6, the handler is asked for index 1.
                    this.FOnCustomizeNewButton(this, NMToolbar.iItem - this.FButtons.Count + this.FSeparatorCount, ref NewButton);
                    Control = NewButton;
                    Result = Control != null;
                    if (Result)
                        (Control as TToolButton).FToolBar = this;
                }
            }
            else
            {
                // A plain control in the list yields false because the dialog can only describe
                // TToolButtons.
                Control = this.FButtons[NMToolbar.iItem] as Elrevia.Vcl.Controls.TControl;
                Result = Control is TToolButton;
            }
            if (Result)
            {
                Button = (TToolButton)Control;
                string Caption;
                byte[] Bytes;
                // Separators and dividers have no caption of their own, so the dialog shows a
                // resource string; every text gets two trailing nulls to end the buffer.
                if ((Button.Style == TToolButtonStyle.tbsSeparator) || (Button.Style == TToolButtonStyle.tbsDivider))
                    Caption = string.Concat(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SSeparator"), "\0\0");
                else
                    Caption = string.Concat(Button.Caption, "\0\0");
                // Converts the text to platform bytes so they can be copied straight into the
                // caller's buffer.
                Bytes = Elrevia.Delphi.Units.System.PlatformBytesOf(Caption);
                // The copy is capped at 128 characters of the system character size, for example
                // 256 bytes when characters take two bytes; longer text is cut at that byte count.
                int MaxSize = 128 * Marshal.SystemDefaultCharSize;
                if ((Bytes != null ? Bytes.Length : 0) > MaxSize)
                {
                    byte[] Truncated = new byte[MaxSize];
                    System.Array.Copy(Bytes, Truncated, MaxSize);
                    Bytes = Truncated;
                }
                // Writes into the buffer pszText already points to; nothing is allocated here.
                Marshal.Copy(Bytes, 0, NMToolbar.pszText, Bytes != null ? Bytes.Length : 0);
                // cchText is in characters, so the byte count is divided by the character size.
                NMToolbar.cchText = (Bytes != null ? Bytes.Length : 0) / Marshal.SystemDefaultCharSize;
                // With captions shown, the text is also registered with TB_ADDSTRING and the
                // returned string index is stored on the button.
                if (this.ShowCaptions)
                    NMToolbar.tbButton.iString = this.Perform((uint)Unit.TB_ADDSTRING, 0, Caption);
                else
                    NMToolbar.tbButton.iString = -1;
                // The command identifier is the button's Index, and dwData carries its hash code
                // so later notifications can find the control.
                NMToolbar.tbButton.idCommand = Button.Index;
                NMToolbar.tbButton.iBitmap = Button.ImageIndex;
                NMToolbar.tbButton.fsStyle = (byte)Unit.ButtonStyles[(int)Button.Style];
                NMToolbar.tbButton.fsState = Button.GetButtonState();
                NMToolbar.tbButton.dwData = Control.GetHashCode();
                // Registers the control in the hash table only once; later calls for the same
                // control leave the table unchanged.
                if (!this.FButtonHashTable.ContainsValue(Control))
                    this.FButtonHashTable.Add(NMToolbar.tbButton.dwData, Control);
            }
            return Result;
        }
        
        /// <summary>
        /// Legacy image path used when the native control does not take image lists. It builds one
        /// bitmap holding all images, or the 1x1 null bitmap when AImages is null. The first call
        /// adds it with TB_ADDBITMAP; later calls swap it in with TB_REPLACEBITMAP and delete the
        /// previous GDI bitmap. FOldHandle always ends as the handle now in use.
        /// </summary>
        internal void LoadImages(Elrevia.Vcl.ImgList.TCustomImageList AImages)
        {
            uint NewHandle;
            Elrevia.Vcl.Graphics.TBitmap Bitmap;
            // GetImageBitmap hands over a bitmap handle that this method then owns.
            if (AImages != null)
                NewHandle = GetImageBitmap(this, AImages);
            else
            {
                // A temporary TBitmap copies the null bitmap and gives up its handle, so freeing
                // the wrapper leaves the handle for the native control.
                Bitmap = new Elrevia.Vcl.Graphics.TBitmap();
                try
                {
                    Bitmap.Assign(this.FNullBitmap);
                    NewHandle = Bitmap.ReleaseHandle();
                }
                finally
                {
                    Bitmap.Free();
                }
            }
            // Zero means the current window has no bitmap yet; CreateWnd resets FOldHandle so a
            // recreated window gets TB_ADDBITMAP again.
            if (this.FOldHandle == 0)
            {
                Elrevia.Vcl.CommCtrl.tagTBADDBITMAP AddBitmap = default(Elrevia.Vcl.CommCtrl.tagTBADDBITMAP);
                AddBitmap.hInst = 0;
                AddBitmap.nID = NewHandle;
                object Temp = AddBitmap;
                // wParam is the number of images in the bitmap, taken here as ButtonCount.
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_ADDBITMAP, this.ButtonCount, ref Temp);
            }
            else
            {
                // Replacing keeps existing image indexes valid: the old handle is named so the
                // native control can swap every button's bitmap in place.
                Elrevia.Vcl.CommCtrl.TBREPLACEBITMAP ReplaceBitmap = default(Elrevia.Vcl.CommCtrl.TBREPLACEBITMAP);
                ReplaceBitmap.hInstOld = 0;
                ReplaceBitmap.nIDOld = this.FOldHandle;
                ReplaceBitmap.hInstNew = 0;
                ReplaceBitmap.nIDNew = NewHandle;
                ReplaceBitmap.nButtons = this.ButtonCount;
                object Temp = ReplaceBitmap;
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_REPLACEBITMAP, 0, ref Temp);
                // After the swap the old bitmap is no longer referenced and is deleted to free the
                // GDI object.
                if (this.FOldHandle != 0)
                    Elrevia.Vcl.Windows.Unit.DeleteObject(this.FOldHandle);
            }
            this.FOldHandle = NewHandle;
        }
        
        /// <summary>
        /// Returns null for entries that are plain controls rather than TToolButtons; an index
        /// outside the list is not checked here.
        /// </summary>
        internal TToolButton GetButton(int Index)
        {
            return this.FButtons[Index] as TToolButton;
        }
        
        /// <summary>
        /// Counts every entry in FButtons, including plain controls and separators.
        /// </summary>
        internal int GetButtonCount()
        {
            return this.FButtons.Count;
        }
        
        /// <summary>
        /// Reads the actual button size back from the native control into the refs; without a
        /// window handle they are left unchanged. On common controls IE3 or later one
        /// TB_GETBUTTONSIZE call is enough. On older versions the last non-separator button's
        /// rectangle is measured instead.
        /// </summary>
        internal void GetButtonSize(ref int AWidth, ref int AHeight)
        {
            Elrevia.Vcl.Types.TRect LastRect = default(Elrevia.Vcl.Types.TRect);
            Elrevia.Vcl.CommCtrl._TBBUTTON ButtonData = default(Elrevia.Vcl.CommCtrl._TBBUTTON);
            if (this.HandleAllocated())
            {
                if (Unit.GetComCtlVersion() >= Unit.ComCtlVersionIE3)
                {
                    int Size = this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_GETBUTTONSIZE, 0, 0);
                    // The result packs height in the high word and width in the low word, so
                    // 0x00160017 gives height 22 and width 23.
                    AHeight = (Size >> 16) & 0xFFFF;
                    AWidth = Size & 0xFFFF;
                }
                else
                {
                    // The walk starts at the last native button and moves left past separators,
                    // whose rectangles do not show the button width.
                    int LastIndex = this.InternalButtonCount() - 1;
                    if (LastIndex >= 0)
                    {
                        // The walk also stops if TB_GETBUTTON fails, leaving LastIndex at the
                        // failing position.
                        while (LastIndex >= 0)
                        {
                            object TempButton = ButtonData;
                            int Found = this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_GETBUTTON, LastIndex, ref TempButton);
                            ButtonData = (Elrevia.Vcl.CommCtrl._TBBUTTON)TempButton;
                            if ((Found == 0) || ((ButtonData.fsStyle & Elrevia.Vcl.CommCtrl.Unit.TBSTYLE_SEP) == 0))
                                break;
                            LastIndex--;
                        }
                        object TempRect;
                        // When every button is a separator, only the height is taken, from the
                        // first item's rectangle.
                        if (LastIndex < 0)
                        {
                            TempRect = LastRect;
                            int Found = this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_GETITEMRECT, 0, ref TempRect);
                            LastRect = (Elrevia.Vcl.Types.TRect)TempRect;
                            if (Found != 0)
                                AHeight = LastRect.Bottom - LastRect.Top;
                        }
                        else
                        {
                            // A normal button supplies both width and height from its item
                            // rectangle.
                            TempRect = LastRect;
                            int Found = this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_GETITEMRECT, LastIndex, ref TempRect);
                            LastRect = (Elrevia.Vcl.Types.TRect)TempRect;
                            if (Found != 0)
                            {
                                AHeight = LastRect.Bottom - LastRect.Top;
                                AWidth = LastRect.Right - LastRect.Left;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Asks the native control for its current number of rows; this needs a window handle.
        /// </summary>
        internal int GetRowCount()
        {
            return this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_GETROWS, 0, 0);
        }
        
        /// <summary>
        /// The list style is a window style chosen in CreateParams, so a change only takes effect
        /// by recreating the window.
        /// </summary>
        internal void SetList(bool Value)
        {
            if (this.FList != Value)
            {
                this.FList = Value;
                this.RecreateWnd();
            }
        }
        
        /// <summary>
        /// Captions change the window style and string table, so the window is recreated, except
        /// while loading, when Loaded rebuilds buttons afterwards; the size is adjusted in both
        /// cases.
        /// </summary>
        internal void SetShowCaptions(bool Value)
        {
            if (this.FShowCaptions != Value)
            {
                this.FShowCaptions = Value;
                if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) == 0)
                    this.RecreateWnd();
                this.AdjustSize();
            }
        }
        
        /// <summary>
        /// The flat look comes from a style table applied in CreateParams, so changing it recreates
        /// the window.
        /// </summary>
        internal void SetFlat(bool Value)
        {
            if (this.FFlat != Value)
            {
                this.FFlat = Value;
                this.RecreateWnd();
            }
        }
        
        /// <summary>
        /// Transparency is a creation style as well; the set flag is raised even for an unchanged
        /// value so the property counts as stored.
        /// </summary>
        internal void SetTransparent(bool Value)
        {
            if (this.FTransparent != Value)
            {
                this.FTransparent = Value;
                this.RecreateWnd();
            }
            this.FTransparentSet = true;
        }
        
        /// <summary>
        /// Wrapping only changes the layout computed in WrapButtons, so the control is resized only
        /// when AutoSize lets it follow its contents.
        /// </summary>
        internal void SetWrapable(bool Value)
        {
            if (this.FWrapable != Value)
            {
                this.FWrapable = Value;
                if (this.AutoSize)
                    this.AdjustSize();
            }
        }
        
        /// <summary>
        /// Adds a child that ControlChange reports as inserted. Outside loading, the control's Left
        /// and Top choose its slot: a control already listed is moved with ReorderButton, a new one
        /// is inserted into FButtons and the native toolbar at the found position. During loading
        /// controls are appended in stream order. Positions are then refreshed and all native
        /// buttons rebuilt.
        /// </summary>
        internal void InsertButton(Elrevia.Vcl.Controls.TControl Control)
        {
            // The button gets its toolbar link before any native call that may read its state.
            if (Control is TToolButton)
                (Control as TToolButton).FToolBar = this;
            int Pos;
            // This tests the child's own loading state; streamed children arrive in saved order
            // and keep it.
            if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(Control) & Elrevia.Vcl.Classes.TComponentState.csLoading) == 0)
            {
                // A control already in the list is being re-added, so it is repositioned instead
                // of duplicated.
                int Index = this.FButtons.IndexOf(Control);
                if (Index >= 0)
                    Pos = this.ReorderButton(Index, Control.Left, Control.Top);
                else
                {
                    // FindButtonPos with index -1 treats every listed control as a possible
                    // neighbour.
                    Pos = this.FindButtonPos(Index, Control.Left, Control.Top);
                    this.FButtons.Insert(Pos, Control);
                    this.UpdateItem(Unit.TB_INSERTBUTTON, Pos, Pos);
                }
            }
            else
            {
                // UpdateButton itself does nothing while the toolbar is loading, so native buttons
                // for streamed children are built later by RecreateButtons from Loaded.
                Pos = this.FButtons.Add(Control);
                this.UpdateButton(Pos);
            }
            // A wrapping toolbar can reflow every row, so all positions are refreshed; otherwise
            // only controls from Pos onward move.
            if (this.Wrapable)
                this.RepositionButtons(0);
            else
                this.RepositionButtons(Pos);
            this.RecreateButtons();
        }
        
        /// <summary>
        /// Removes a child that ControlChange reports as removed. The toolbar link is cleared and
        /// the control leaves FButtons. Outside a customize session, or during a restore, the
        /// native button and hash entry go too, and the layout is refreshed. During customization
        /// the native control has already changed its own list and ReadButtons resynchronizes at
        /// TBN_ENDADJUST.
        /// </summary>
        internal void RemoveButton(Elrevia.Vcl.Controls.TControl Control)
        {
            int Pos = this.FButtons.IndexOf(Control);
            if (Pos >= 0)
            {
                if (Control is TToolButton)
                    (Control as TToolButton).FToolBar = null;
                // Remove returns the index the control had, which is the same native index the
                // delete message needs.
                Pos = this.FButtons.Remove(Control);
                if (!this.FCustomizing || this.FRestoring)
                {
                    // The hash entry is removed so a stale dwData cannot resolve to a control that
                    // has left the toolbar.
                    this.FButtonHashTable.Remove(Control.GetHashCode());
                    this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_DELETEBUTTON, Pos, 0);
                    this.ResizeButtons();
                    // As in InsertButton, a wrapping toolbar repositions from 0 and a non-wrapping
                    // one only from the removed slot.
                    if (this.Wrapable)
                        this.RepositionButtons(0);
                    else
                        this.RepositionButtons(Pos);
                    this.RecreateButtons();
                }
            }
        }
        
        /// <summary>
        /// Replaces one native button by deleting it and inserting a fresh copy built from
        /// FButtons[Index]. It returns false while loading, inside an update, when Index is past
        /// the native count, or when either message fails. If the delete fails, the insert is not
        /// attempted.
        /// </summary>
        internal bool RefreshButton(int Index)
        {
            if (((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) == 0) && (this.FUpdateCount == 0))
            {
                // BeginUpdate makes RepositionButtons and AlignControls return early while the
                // native button is briefly missing.
                this.BeginUpdate();
                try
                {
                    // WS_VISIBLE is cleared straight in the window style so the control does not
                    // repaint between delete and insert; the original style is restored in the
                    // finally block.
                    int Style = Elrevia.Vcl.Windows.Unit.GetWindowLong(this.Handle, Elrevia.Vcl.Windows.Unit.GWL_STYLE);
                    Elrevia.Vcl.Windows.Unit.SetWindowLong(this.Handle, Elrevia.Vcl.Windows.Unit.GWL_STYLE, (int)(Style & ~Elrevia.Vcl.Windows.Unit.WS_VISIBLE));
                    try
                    {
                        return (Index < this.InternalButtonCount()) && this.UpdateItem(Elrevia.Vcl.CommCtrl.Unit.TB_DELETEBUTTON, Index, Index) && this.UpdateItem(Unit.TB_INSERTBUTTON, Index, Index);
                    }
                    finally
                    {
                        Elrevia.Vcl.Windows.Unit.SetWindowLong(this.Handle, Elrevia.Vcl.Windows.Unit.GWL_STYLE, Style);
                    }
                }
                finally
                {
                    this.EndUpdate();
                }
            }
            else
                return false;
        }
        
        /// <summary>
        /// Pushes the current state of FButtons[Index] to the native control: TB_SETBUTTONINFO
        /// updates an existing native button in place, and an index past the native count is
        /// inserted instead. It does nothing while loading or inside an update.
        /// </summary>
        internal void UpdateButton(int Index)
        {
            if (((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) == 0) && (this.FUpdateCount <= 0))
            {
                this.BeginUpdate();
                try
                {
                    // A window handle is created if needed because both paths send messages to it.
                    this.HandleNeeded();
                    int Style = Elrevia.Vcl.Windows.Unit.GetWindowLong(this.Handle, Elrevia.Vcl.Windows.Unit.GWL_STYLE);
                    Elrevia.Vcl.Windows.Unit.SetWindowLong(this.Handle, Elrevia.Vcl.Windows.Unit.GWL_STYLE, (int)(Style & ~Elrevia.Vcl.Windows.Unit.WS_VISIBLE));
                    try
                    {
                        // Indexes below the native count already have a native button; higher ones
                        // are new.
                        if (Index < this.InternalButtonCount())
                            this.UpdateButtonInfo(Unit.TB_SETBUTTONINFO, Index, Index);
                        else
                            this.UpdateItem(Unit.TB_INSERTBUTTON, Index, Index);
                    }
                    finally
                    {
                        Elrevia.Vcl.Windows.Unit.SetWindowLong(this.Handle, Elrevia.Vcl.Windows.Unit.GWL_STYLE, Style);
                    }
                }
                finally
                {
                    this.EndUpdate();
                }
            }
        }
        
        /// <summary>
        /// Brings every entry in FButtons to the native control, updating existing native buttons
        /// and inserting missing ones, then repositions all controls. Unlike UpdateButton, it does
        /// not check loading or FUpdateCount before sending.
        /// </summary>
        internal void UpdateButtons()
        {
            this.BeginUpdate();
            try
            {
                this.HandleNeeded();
                int Style = Elrevia.Vcl.Windows.Unit.GetWindowLong(this.Handle, Elrevia.Vcl.Windows.Unit.GWL_STYLE);
                Elrevia.Vcl.Windows.Unit.SetWindowLong(this.Handle, Elrevia.Vcl.Windows.Unit.GWL_STYLE, (int)(Style & ~Elrevia.Vcl.Windows.Unit.WS_VISIBLE));
                try
                {
                    // The native count is read once before the loop, so buttons inserted by the
                    // loop are not updated again.
                    int Count = this.InternalButtonCount();
                    for (int I = 0; I < this.FButtons.Count; I++)
                    {
                        if (I < Count)
                            this.UpdateButtonInfo(Unit.TB_SETBUTTONINFO, I, I);
                        else
                            this.UpdateItem(Unit.TB_INSERTBUTTON, I, I);
                    }
                }
                finally
                {
                    Elrevia.Vcl.Windows.Unit.SetWindowLong(this.Handle, Elrevia.Vcl.Windows.Unit.GWL_STYLE, Style);
                }
            }
            finally
            {
                this.EndUpdate();
            }
            // Runs after EndUpdate so the update count is back to its previous value; from inside
            // another update RepositionButtons still does nothing.
            this.RepositionButtons(0);
        }
        
        /// <summary>
        /// Copies the native state of one button into its TToolButton and writes the button's
        /// resulting state back. The button is found through dwData in the hash table. If
        /// TB_GETBUTTON fails for Index, nothing happens.
        /// </summary>
        internal void UpdateButtonState(int Index)
        {
            TToolButton Button;
            Elrevia.Vcl.CommCtrl._TBBUTTON ButtonData = default(Elrevia.Vcl.CommCtrl._TBBUTTON);
            object Temp = ButtonData;
            int Found = this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_GETBUTTON, Index, ref Temp);
            ButtonData = (Elrevia.Vcl.CommCtrl._TBBUTTON)Temp;
            if (Found != 0)
            {
                // The native data field holds the control's hash code, which is the key stored
                // when the native button was created.
                Button = this.FButtonHashTable[ButtonData.dwData] as TToolButton;
                Button.SetButtonState(ButtonData.fsState);
                // TB_SETSTATE is addressed by command identifier, and Button.Index is passed as
                // that identifier; the state goes in the low word of lParam.
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETSTATE, Button.Index, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)Button.GetButtonState(), (ushort)0));
            }
        }
        
        /// <summary>
        /// Refreshes the state of each TToolButton entry, passing its list position as the native
        /// index; plain controls are skipped.
        /// </summary>
        internal void UpdateButtonStates()
        {
            for (int I = 0; I < this.FButtons.Count; I++)
            {
                if (this.FButtons[I] is TToolButton)
                    this.UpdateButtonState(I);
            }
        }
        
        /// <summary>
        /// Builds a TBBUTTON for FButtons[FromIndex] and sends it with Message at ToIndex,
        /// returning whether the send succeeded. Callers use TB_INSERTBUTTON. A TToolButton maps to
        /// its own style, state, image and caption. A plain control becomes a separator as wide as
        /// the control, reserving room for RepositionButton to place it later.
        /// </summary>
        internal bool UpdateItem(int Message, int FromIndex, int ToIndex)
        {
            Elrevia.Vcl.Controls.TControl Control = this.FButtons[FromIndex] as Elrevia.Vcl.Controls.TControl;
            TToolButton Button;
            Elrevia.Vcl.CommCtrl._TBBUTTON ButtonData = default(Elrevia.Vcl.CommCtrl._TBBUTTON);
            string Caption;
            if (Control is TToolButton)
            {
                Button = Control as TToolButton;
                // For separators and dividers iBitmap holds the width in pixels rather than an
                // image index.
                if ((Button.Style == TToolButtonStyle.tbsSeparator) || (Button.Style == TToolButtonStyle.tbsDivider))
                {
                    // Setting idCommand to the list index is what lets dwItemSpec in custom draw
                    // be used to index the toolbar's buttons.
                    ButtonData.iBitmap = Button.Width;
                    ButtonData.idCommand = FromIndex;
                }
                else
                {
                    // A negative ImageIndex is sent as -2, the value for a button without an
                    // image.
                    if (Button.ImageIndex < 0)
                        ButtonData.iBitmap = -2;
                    else
                        ButtonData.iBitmap = Button.ImageIndex;
                    ButtonData.idCommand = FromIndex;
                }
                // ButtonStyles in Unit maps the button style enum to native style bits.
                ButtonData.fsStyle = (byte)Unit.ButtonStyles[(int)Button.Style];
                // The autosize style bit is only added on common controls IE4 or later.
                if (Button.AutoSize && (Unit.GetComCtlVersion() >= Unit.ComCtlVersionIE4))
                    ButtonData.fsStyle = (byte)(ButtonData.fsStyle | Elrevia.Vcl.CommCtrl.Unit.TBSTYLE_AUTOSIZE);
                ButtonData.fsState = Button.GetButtonState();
                // Grouped buttons get TBSTYLE_GROUP so the native control handles them as a group.
                if (Button.FGrouped)
                    ButtonData.fsStyle = (byte)(ButtonData.fsStyle | Elrevia.Vcl.CommCtrl.Unit.TBSTYLE_GROUP);
                // The hash code goes in dwData and the control is registered once, so later native
                // reads can map back to it.
                ButtonData.dwData = Control.GetHashCode();
                if (!this.FButtonHashTable.ContainsValue(Control))
                    this.FButtonHashTable.Add(ButtonData.dwData, Control);
                if (this.ShowCaptions)
                {
                    // An empty caption is sent as a single space so the button still gets a text
                    // entry in the string table.
                    if (!string.IsNullOrEmpty(Button.Caption))
                        Caption = string.Concat(Button.Caption, "\0\0");
                    else
                        Caption = " \0\0";
                    ButtonData.iString = this.Perform((uint)Unit.TB_ADDSTRING, 0, Caption);
                }
                else
                    ButtonData.iString = -1;
            }
            else
            {
                // A plain control is entered as a separator; idCommand -1 keeps it out of the
                // command numbering.
                ButtonData.fsStyle = (byte)Unit.ButtonStyles[(int)TToolButtonStyle.tbsSeparator];
                ButtonData.iBitmap = Control.Width;
                ButtonData.idCommand = -1;
                // At run time an invisible control hides its placeholder; in the designer it stays
                // visible so it can be seen and selected.
                if (!Control.Visible && ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(Control) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0))
                    ButtonData.fsState = (byte)(ButtonData.fsState | Unit.ButtonStates[(int)TToolButtonState.tbsHidden]);
                ButtonData.dwData = Control.GetHashCode();
                if (!this.FButtonHashTable.ContainsValue(Control))
                    this.FButtonHashTable.Add(ButtonData.dwData, Control);
                ButtonData.iString = -1;
            }
            object Temp = ButtonData;
            // The native result becomes the return value; zero means the message failed.
            int Done = this.Perform((uint)Message, ToIndex, ref Temp);
            return Done != 0;
        }
        
        /// <summary>
        /// Updates an existing native button in place with TB_SETBUTTONINFO and returns whether the
        /// send succeeded. The fields match UpdateItem, but each one is selected through dwMask,
        /// and the width goes in cx instead of iBitmap. Caption text is copied into unmanaged
        /// memory that the finally block frees after the send.
        /// </summary>
        internal bool UpdateButtonInfo(int Message, int FromIndex, int ToIndex)
        {
            TToolButton Button;
            Elrevia.Vcl.Controls.TControl Control;
            Elrevia.Vcl.CommCtrl.TBBUTTONINFO ButtonInfo = default(Elrevia.Vcl.CommCtrl.TBBUTTONINFO);
            string Caption;
            IntPtr TextPtr = IntPtr.Zero;
            try
            {
                Control = this.FButtons[FromIndex] as Elrevia.Vcl.Controls.TControl;
                // cbSize must hold the structure size for the native control to accept it.
                ButtonInfo.cbSize = (uint)Marshal.SizeOf(ButtonInfo);
                if (Control is TToolButton)
                {
                    Button = Control as TToolButton;
                    // State, style, lParam, command and size are set on every TToolButton; image
                    // and text are added to the mask only when they apply.
                    ButtonInfo.dwMask = Elrevia.Vcl.CommCtrl.Unit.TBIF_STATE | Elrevia.Vcl.CommCtrl.Unit.TBIF_STYLE | Elrevia.Vcl.CommCtrl.Unit.TBIF_LPARAM | Elrevia.Vcl.CommCtrl.Unit.TBIF_COMMAND | Elrevia.Vcl.CommCtrl.Unit.TBIF_SIZE;
                    if ((Button.Style == TToolButtonStyle.tbsSeparator) || (Button.Style == TToolButtonStyle.tbsDivider))
                        ButtonInfo.idCommand = FromIndex;
                    else
                    {
                        ButtonInfo.dwMask = ButtonInfo.dwMask | Elrevia.Vcl.CommCtrl.Unit.TBIF_IMAGE;
                        if (Button.ImageIndex < 0)
                            ButtonInfo.iImage = -2;
                        else
                            ButtonInfo.iImage = Button.ImageIndex;
                        ButtonInfo.idCommand = FromIndex;
                    }
                    // The width is cast to 16 bits because cx is a 16-bit field.
                    ButtonInfo.cx = (ushort)Button.Width;
                    ButtonInfo.fsStyle = (byte)Unit.ButtonStyles[(int)Button.Style];
                    if (Button.AutoSize)
                        ButtonInfo.fsStyle = (byte)(ButtonInfo.fsStyle | Elrevia.Vcl.CommCtrl.Unit.TBSTYLE_AUTOSIZE);
                    if (Button.Grouped)
                        ButtonInfo.fsStyle = (byte)(ButtonInfo.fsStyle | Elrevia.Vcl.CommCtrl.Unit.TBSTYLE_GROUP);
                    ButtonInfo.fsState = Button.GetButtonState();
                    ButtonInfo.lParam = (uint)Control.GetHashCode();
                    if (this.ShowCaptions)
                    {
                        if (!string.IsNullOrEmpty(Button.Caption))
                            Caption = string.Concat(Button.Caption, "\0\0");
                        else
                            Caption = " \0\0";
                        // The text is copied into unmanaged memory that stays valid for the
                        // synchronous send below.
                        TextPtr = Marshal.StringToHGlobalAuto(Caption);
                        ButtonInfo.pszText = TextPtr;
                        // cchText counts every character of the caption, including the two
                        // trailing nulls.
                        ButtonInfo.cchText = Caption.Length;
                        ButtonInfo.dwMask = ButtonInfo.dwMask | Elrevia.Vcl.CommCtrl.Unit.TBIF_TEXT;
                    }
                    else
                    {
                        ButtonInfo.pszText = IntPtr.Zero;
                        ButtonInfo.cchText = 0;
                    }
                }
                else
                {
                    // For plain controls TBIF_TEXT is in the mask with a null pointer and zero
                    // length, so existing text on the slot is cleared.
                    ButtonInfo.dwMask = Elrevia.Vcl.CommCtrl.Unit.TBIF_TEXT | Elrevia.Vcl.CommCtrl.Unit.TBIF_STATE | Elrevia.Vcl.CommCtrl.Unit.TBIF_STYLE | Elrevia.Vcl.CommCtrl.Unit.TBIF_LPARAM | Elrevia.Vcl.CommCtrl.Unit.TBIF_COMMAND | Elrevia.Vcl.CommCtrl.Unit.TBIF_SIZE;
                    ButtonInfo.fsStyle = (byte)Unit.ButtonStyles[(int)TToolButtonStyle.tbsSeparator];
                    ButtonInfo.cx = (ushort)Control.Width;
                    ButtonInfo.idCommand = -1;
                    ButtonInfo.lParam = (uint)Control.GetHashCode();
                    ButtonInfo.pszText = IntPtr.Zero;
                    ButtonInfo.cchText = 0;
                }
                object Temp = ButtonInfo;
                int Done = this.Perform((uint)Message, ToIndex, ref Temp);
                return Done != 0;
            }
            finally
            {
                if (TextPtr != IntPtr.Zero)
                    Marshal.FreeHGlobal(TextPtr);
            }
        }
        
        /// <summary>
        /// Moves items borrowed from a button's MenuItem back from FTempMenu and frees the
        /// temporary popup. The work only happens when FButtonMenu is set, which only the MenuItem
        /// branch of CheckMenuDropdown does, so a button's own DropdownMenu is never freed here.
        /// </summary>
        internal void ClearTempMenu()
        {
            if ((this.FButtonMenu != null) && (this.FMenuButton != null) && (this.FMenuButton.MenuItem != null) && (this.FTempMenu != null))
            {
                // Walking from the last item and inserting each at 0 keeps the order: A, B, C
                // return as C, then B before C, then A before B.
                for (int I = this.FTempMenu.Items.Count - 1; I >= 0; I--)
                {
                    Elrevia.Vcl.Menus.TMenuItem Item = this.FTempMenu.Items[I];
                    this.FTempMenu.Items.Delete(I);
                    this.FButtonMenu.Insert(0, Item);
                }
                // Once the borrowed items are back, the popup is freed and all three references
                // are cleared so a second call does nothing.
                this.FTempMenu.Free();
                this.FTempMenu = null;
                this.FMenuButton = null;
                this.FButtonMenu = null;
            }
        }
        
        /// <summary>
        /// Applies the button and bitmap size to the native control, then rebuilds every native
        /// button so the new size takes effect. Width and height below 1 are sent as 1. At the end
        /// the fields hold the size the native control reports, which can be larger than requested.
        /// </summary>
        internal void SetButtonSize(int AWidth, int AHeight)
        {
            this.BeginUpdate();
            try
            {
                this.HandleNeeded();
                // Tells the native control the size of the TBBUTTON structure used by the
                // following messages.
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_BUTTONSTRUCTSIZE, Marshal.SizeOf(typeof(Elrevia.Vcl.CommCtrl._TBBUTTON)), 0);
                // The indent is sent here, so it reaches a new window through RecreateButtons.
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETINDENT, this.FIndent, 0);
                int ImageWidth, ImageHeight;
                // The bitmap size comes from the first list present, in the order Images,
                // DisabledImages, HotImages; with none set it is 0 by 0.
                if (this.FImages != null)
                {
                    ImageWidth = this.FImages.Width;
                    ImageHeight = this.FImages.Height;
                }
                else if (this.FDisabledImages != null)
                {
                    ImageWidth = this.FDisabledImages.Width;
                    ImageHeight = this.FDisabledImages.Height;
                }
                else if (this.FHotImages != null)
                {
                    ImageWidth = this.FHotImages.Width;
                    ImageHeight = this.FHotImages.Height;
                }
                else
                {
                    ImageWidth = 0;
                    ImageHeight = 0;
                }
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETBITMAPSIZE, 0, Elrevia.Vcl.Windows.Unit.MakeLParam((ushort)ImageWidth, (ushort)ImageHeight));
                // Non-positive sizes are raised to 1 before sending, so ButtonWidth 0 is sent as
                // 1.
                if (AWidth <= 0)
                    AWidth = 1;
                if (AHeight <= 0)
                    AHeight = 1;
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETBUTTONSIZE, 0, Elrevia.Vcl.Windows.Unit.MakeLParam((ushort)AWidth, (ushort)AHeight));
                this.FButtonWidth = AWidth;
                this.FButtonHeight = AHeight;
            }
            finally
            {
                this.EndUpdate();
            }
            // Native buttons are deleted one at a time at index 0 until none are left, so
            // UpdateButtons inserts them all again at the new size.
            for (int I = this.InternalButtonCount() - 1; I >= 0; I--)
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_DELETEBUTTON, 0, 0);
            this.UpdateButtons();
            this.UpdateImages();
            // The fields are overwritten with the size the native control settled on, which can be
            // larger than requested.
            this.GetButtonSize(ref this.FButtonWidth, ref this.FButtonHeight);
        }
        
        /// <summary>
        /// Stores the width and rebuilds buttons through RecreateButtons; under themes the window
        /// is recreated first.
        /// </summary>
        internal void SetButtonWidth(int Value)
        {
            if (Value != this.FButtonWidth)
            {
                this.FButtonWidth = Value;
                if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
                    this.RecreateWnd();
                this.RecreateButtons();
            }
        }
        
        /// <summary>
        /// Same as SetButtonWidth for the height.
        /// </summary>
        internal void SetButtonHeight(int Value)
        {
            if (Value != this.FButtonHeight)
            {
                this.FButtonHeight = Value;
                if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
                    this.RecreateWnd();
                this.RecreateButtons();
            }
        }
        
        /// <summary>
        /// Hands images to the native control. In the new style each list that is set is passed by
        /// handle; a list that is null is skipped here, and the property setters clear it with a
        /// zero handle. In the legacy style the main list is converted to a bitmap strip, but only
        /// once a window exists.
        /// </summary>
        internal void UpdateImages()
        {
            if (this.FNewStyle)
            {
                if (this.FImages != null)
                    this.SetImageList(this.FImages.Handle);
                if (this.FDisabledImages != null)
                    this.SetDisabledImageList(this.FDisabledImages.Handle);
                if (this.FHotImages != null)
                    this.SetHotImageList(this.FHotImages.Handle);
            }
            else if (this.HandleAllocated())
                this.LoadImages(this.FImages);
        }
        
        /// <summary>
        /// Called through the change link of the main image list; the sender check keeps a
        /// notification from a list no longer assigned from rebuilding buttons.
        /// </summary>
        internal void ImageListChange(object Sender)
        {
            if (this.HandleAllocated() && object.Equals(Sender, this.Images))
                this.RecreateButtons();
        }
        
        /// <summary>
        /// Sends the list handle only when a window exists, then repaints either way.
        /// </summary>
        internal void SetImageList(int Value)
        {
            if (this.HandleAllocated())
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETIMAGELIST, 0, Value);
            this.Invalidate();
        }
        
        /// <summary>
        /// Switches the main image list. The old list stops notifying this toolbar. The new list
        /// gets the change link and a free notification, so Notification clears the property if the
        /// list is destroyed. Clearing sends a zero handle to the native control, and buttons are
        /// then rebuilt.
        /// </summary>
        internal void SetImages(Elrevia.Vcl.ImgList.TCustomImageList Value)
        {
            // Unregistering before the field changes stops the old list from sending further
            // change notifications here.
            if (this.FImages != null)
                this.FImages.UnRegisterChanges(this.FImageChangeLink);
            this.FImages = Value;
            if (this.FImages != null)
            {
                this.FImages.RegisterChanges(this.FImageChangeLink);
                this.FImages.FreeNotification(this);
            }
            else
                this.SetImageList(0);
            // Buttons are rebuilt because image size and indexes may have changed.
            this.RecreateButtons();
        }
        
        /// <summary>
        /// Same as ImageListChange for the disabled image list.
        /// </summary>
        internal void DisabledImageListChange(object Sender)
        {
            if (this.HandleAllocated() && object.Equals(Sender, this.DisabledImages))
                this.RecreateButtons();
        }
        
        /// <summary>
        /// Same as SetImageList for the disabled list.
        /// </summary>
        internal void SetDisabledImageList(int Value)
        {
            if (this.HandleAllocated())
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETDISABLEDIMAGELIST, 0, Value);
            this.Invalidate();
        }
        
        /// <summary>
        /// Same pattern as SetImages for the disabled image list and its change link.
        /// </summary>
        internal void SetDisabledImages(Elrevia.Vcl.ImgList.TCustomImageList Value)
        {
            if (this.FDisabledImages != null)
                this.FDisabledImages.UnRegisterChanges(this.FDisabledImageChangeLink);
            this.FDisabledImages = Value;
            if (this.FDisabledImages != null)
            {
                this.FDisabledImages.RegisterChanges(this.FDisabledImageChangeLink);
                this.FDisabledImages.FreeNotification(this);
            }
            else
                this.SetDisabledImageList(0);
            this.RecreateButtons();
        }
        
        /// <summary>
        /// Same as ImageListChange for the hot image list.
        /// </summary>
        internal void HotImageListChange(object Sender)
        {
            if (this.HandleAllocated() && object.Equals(Sender, this.HotImages))
                this.RecreateButtons();
        }
        
        /// <summary>
        /// Same as SetImageList for the hot list.
        /// </summary>
        internal void SetHotImageList(int Value)
        {
            if (this.HandleAllocated())
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETHOTIMAGELIST, 0, Value);
            this.Invalidate();
        }
        
        /// <summary>
        /// Same pattern as SetImages for the hot image list and its change link.
        /// </summary>
        internal void SetHotImages(Elrevia.Vcl.ImgList.TCustomImageList Value)
        {
            if (this.FHotImages != null)
                this.FHotImages.UnRegisterChanges(this.FHotImageChangeLink);
            this.FHotImages = Value;
            if (this.FHotImages != null)
            {
                this.FHotImages.RegisterChanges(this.FHotImageChangeLink);
                this.FHotImages.FreeNotification(this);
            }
            else
                this.SetHotImageList(0);
            this.RecreateButtons();
        }
        
        /// <summary>
        /// The indent is applied by SetButtonSize, which runs when the recreated window rebuilds
        /// its buttons.
        /// </summary>
        internal void SetIndent(int Value)
        {
            if (this.FIndent != Value)
            {
                this.FIndent = Value;
                this.RecreateWnd();
            }
        }
        
        /// <summary>
        /// Makes the toolbar show the top-level items of a main menu as buttons. Child dropping is
        /// turned off and captions are turned on. Buttons made for a previous menu are freed. Then
        /// one TToolButton is created for each item not yet covered, and every button is linked to
        /// its item. Passing null frees the old buttons and leaves the toolbar without a menu.
        /// </summary>
        internal void SetMenu([In] Elrevia.Vcl.Menus.TMainMenu Value)
        {
            int I;
            if (!object.Equals(this.FMenu, Value))
            {
                // Dropping csAcceptsControls changes how the window is created, so it is
                // recreated.
                if ((this.ControlStyle & Elrevia.Vcl.Controls.TControlStyle.csAcceptsControls) != 0)
                {
                    this.ControlStyle = Elrevia.Vcl.Controls.TControlStyle.csCaptureMouse | Elrevia.Vcl.Controls.TControlStyle.csClickEvents | Elrevia.Vcl.Controls.TControlStyle.csSetCaption | Elrevia.Vcl.Controls.TControlStyle.csDoubleClicks | Elrevia.Vcl.Controls.TControlStyle.csMenuEvents;
                    this.RecreateWnd();
                }
                this.ShowCaptions = true;
                // All buttons are freed from the last index down; each Free removes the button
                // from FButtons, so ButtonCount shrinks as the loop runs.
                if (this.FMenu != null)
                {
                    for (I = this.ButtonCount - 1; I >= 0; I--)
                        Elrevia.Delphi.TObjectHelper.Free(this[I]);
                }
                if (this.FMenu != null)
                    this.FMenu.RemoveFreeNotification(this);
                // The free notification moves from the old menu to the new one so Notification
                // clears Menu if that menu is destroyed.
                this.FMenu = Value;
                if (this.FMenu != null)
                {
                    this.FMenu.FreeNotification(this);
                    TToolButton Button;
                    // Buttons are only created for items past the current ButtonCount: a
                    // three-item menu on a toolbar with one button creates buttons at indexes 1
                    // and 2.
                    for (I = this.ButtonCount; I <= this.FMenu.Items.Count - 1; I++)
                    {
                        Button = new TToolButton(this);
                        try
                        {
                            Button.AutoSize = true;
                            Button.Grouped = true;
                            // Setting Parent sends the button through ControlChange and
                            // InsertButton, so it is in FButtons by the time this[I] is read on
                            // the next line.
                            Button.Parent = this;
                            this[I].MenuItem = this.FMenu.Items[I];
                        }
                        catch
                        {
                            Elrevia.Delphi.TObjectHelper.Free(Button);
                            throw;
                        }
                    }
                    // Every button, old or new, is then linked to the item at its position.
                    for (I = 0; I <= this.FMenu.Items.Count - 1; I++)
                        this[I].MenuItem = this.FMenu.Items[I];
                }
            }
        }
        
        /// <summary>
        /// Re-fits a plain child control that has moved or resized, as called from AlignControls.
        /// If its position now belongs in another slot, it is reordered. Otherwise its width is
        /// compared with the width of its native slot. In the designer a control of a different
        /// height sets ButtonHeight. Any change refreshes the whole layout; no change just puts
        /// this control back on its slot.
        /// </summary>
        internal void AdjustControl(Elrevia.Vcl.Controls.TControl Control)
        {
            int Pos = this.FButtons.IndexOf(Control);
            bool Changed, SizeChanged;
            Elrevia.Vcl.Types.TRect ItemRect = default(Elrevia.Vcl.Types.TRect);
            if (Pos != -1)
            {
                // ReorderButton returns the new index, so a difference from Pos means the control
                // moved.
                Changed = this.ReorderButton(Pos, Control.Left, Control.Top) != Pos;
                SizeChanged = false;
                // After a move Pos becomes the lower of the old and new index.
                if (Changed)
                {
                    int NewPos = this.FButtons.IndexOf(Control);
                    if (NewPos < Pos)
                        Pos = NewPos;
                }
                else
                {
                    // Without a move, the native slot rectangle shows whether the control's width
                    // still matches its placeholder.
                    object Temp = ItemRect;
                    int Found = this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_GETITEMRECT, Pos, ref Temp);
                    ItemRect = (Elrevia.Vcl.Types.TRect)Temp;
                    if (Found != 0)
                    {
                        SizeChanged = Control.Width != ItemRect.Right - ItemRect.Left;
                        Changed = SizeChanged;
                    }
                }
                // In the designer a control taller or shorter than the buttons sets ButtonHeight,
                // which rebuilds every button at that height.
                if (((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) && (Control.Height != this.ButtonHeight))
                    this.ButtonHeight = Control.Height;
                else if (Changed)
                {
                    // A width change needs a fresh placeholder first, because the separator width
                    // is fixed when the native button is created.
                    if (SizeChanged)
                        this.RefreshButton(Pos);
                    this.ResizeButtons();
                    this.RepositionButtons(0);
                }
                else
                    this.RepositionButton(Pos);
            }
        }
        
        /// <summary>
        /// Rebuilds all native buttons through SetButtonSize and then auto-sizes. It runs when the
        /// toolbar is neither loading nor being destroyed, or whenever a window handle exists.
        /// </summary>
        internal void RecreateButtons()
        {
            if (((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & (Elrevia.Vcl.Classes.TComponentState.csLoading | Elrevia.Vcl.Classes.TComponentState.csDestroying)) == 0) || this.HandleAllocated())
            {
                this.SetButtonSize(this.FButtonWidth, this.FButtonHeight);
                this.ResizeButtons();
            }
        }
        
        /// <summary>
        /// Rebuilds FButtons from the native button order after the customize dialog or a restore
        /// has rearranged it. A native button whose dwData maps to a control is looked up in the
        /// hash table. A native button with no data is replaced by a new separator TToolButton
        /// created for it. All native buttons are then rebuilt from the new list.
        /// </summary>
        internal void ReadButtons()
        {
            TToolButton Button;
            Elrevia.Vcl.CommCtrl._TBBUTTON ButtonData = default(Elrevia.Vcl.CommCtrl._TBBUTTON);
            // The count is taken from the native control because FButtons is about to be cleared
            // and refilled in native order.
            int Count = Elrevia.Vcl.Windows.Unit.SendMessage(this.Handle, Elrevia.Vcl.CommCtrl.Unit.TB_BUTTONCOUNT, 0, 0);
            this.FButtons.Clear();
            for (int I = 0; I < Count; I++)
            {
                object Temp = ButtonData;
                Elrevia.Vcl.Messages.Unit.SendGetStructMessage(this.Handle, Elrevia.Vcl.CommCtrl.Unit.TB_GETBUTTON, I, ref Temp, false);
                ButtonData = (Elrevia.Vcl.CommCtrl._TBBUTTON)Temp;
                // Zero data marks a native button this class did not create, such as a separator
                // added in the customize dialog.
                if (ButtonData.dwData == 0)
                {
                    // The new separator is owned by the toolbar's owner, like other streamed
                    // children, so it is freed and saved with them.
                    Button = new TToolButton(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(this));
                    Button.Style = TToolButtonStyle.tbsSeparator;
                    if (!this.FButtonHashTable.ContainsValue(Button))
                        this.FButtonHashTable.Add(Button.GetHashCode(), Button);
                    ButtonData.dwData = Button.GetHashCode();
                    Button.FToolBar = this;
                    // The native button is deleted and reinserted at the same index carrying the
                    // separator's hash code, so later lookups find it.
                    Elrevia.Vcl.Windows.Unit.SendMessage(this.Handle, Elrevia.Vcl.CommCtrl.Unit.TB_DELETEBUTTON, I, 0);
                    Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, (uint)Unit.TB_INSERTBUTTON, I, ButtonData);
                    this.FButtons.Add(Button);
                }
                else
                    this.FButtons.Add(this.FButtonHashTable[ButtonData.dwData] as Elrevia.Vcl.Controls.TControl);
            }
            this.RecreateButtons();
        }
        
        /// <summary>
        /// Only increments the counter; callers pair it with EndUpdate in a finally block.
        /// </summary>
        internal void BeginUpdate()
        {
            this.FUpdateCount++;
        }
        
        /// <summary>
        /// Only decrements the counter; nothing is redone when it returns to zero, so callers
        /// reposition afterwards themselves.
        /// </summary>
        internal void EndUpdate()
        {
            this.FUpdateCount--;
        }
        
        /// <summary>
        /// Lets the native control recompute its size with TB_AUTOSIZE and, with AutoSize on,
        /// resizes the control to match; skipped while loading or without a handle.
        /// </summary>
        internal void ResizeButtons()
        {
            if (((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) == 0) && this.HandleAllocated())
            {
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_AUTOSIZE, 0, 0);
                if (this.AutoSize)
                    this.AdjustSize();
            }
        }
        
        /// <summary>
        /// Saves or restores the native button layout under HKEY_CURRENT_USER, using
        /// CustomizeKeyName and CustomizeValueName as subkey and value name. wParam 1 saves and 0
        /// restores. Both names need to be set before customization starts.
        /// </summary>
        internal void SaveButtons(bool Save)
        {
            Elrevia.Vcl.CommCtrl.tagTBSAVEPARAMS SaveParams = default(Elrevia.Vcl.CommCtrl.tagTBSAVEPARAMS);
            SaveParams.hkr = unchecked((int)Elrevia.Vcl.Windows.Unit.HKEY_CURRENT_USER);
            SaveParams.pszSubKey = this.FCustomizeKeyName;
            SaveParams.pszValueName = this.FCustomizeValueName;
            Elrevia.Vcl.Messages.Unit.SendStructMessage(this.Handle, (uint)Unit.TB_SAVERESTORE, Save ? 1 : 0, SaveParams);
        }
        
        /// <summary>
        /// Native button count; during customization or before buttons are rebuilt it can differ
        /// from FButtons.Count.
        /// </summary>
        internal int InternalButtonCount()
        {
            return this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_BUTTONCOUNT, 0, 0);
        }
        
        /// <summary>
        /// Moves FButtons[OldIndex] to the slot matching ALeft and ATop and mirrors the move in the
        /// native control, returning the new index. If FindButtonPos picks an index after OldIndex,
        /// one is subtracted because taking the control out shifts later entries left. For example,
        /// OldIndex 1 and a found position 4 yield index 3.
        /// </summary>
        internal int ReorderButton(int OldIndex, int ALeft, int ATop)
        {
            int Result = this.FindButtonPos(OldIndex, ALeft, ATop);
            if (Result != OldIndex)
            {
                if (OldIndex < Result)
                    Result--;
                Elrevia.Vcl.Controls.TControl Control = this.FButtons[OldIndex] as Elrevia.Vcl.Controls.TControl;
                // The managed list is reordered first so UpdateItem reads the control at its new
                // index.
                this.FButtons.Delete(OldIndex);
                this.FButtons.Insert(Result, Control);
                // The update count keeps RepositionButtons from running while the native button is
                // briefly absent.
                this.BeginUpdate();
                try
                {
                    // The hash entry is removed so the insert below registers the control again.
                    this.FButtonHashTable.Remove(Control.GetHashCode());
                    this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_DELETEBUTTON, OldIndex, 0);
                    this.UpdateItem(Unit.TB_INSERTBUTTON, Result, Result);
                }
                finally
                {
                    this.EndUpdate();
                }
            }
            return Result;
        }
        
        /// <summary>
        /// While transparent, the parent shows through, so a move or resize marks the toolbar's
        /// current rectangle in the parent as dirty; the parent then repaints what was behind it.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_WINDOWPOSCHANGING)]
        public virtual void WMWindowPosChanging(ref Elrevia.Vcl.Messages.TWMWindowPosMsg Message)
        {
            if (this.Transparent)
            {
                Elrevia.Vcl.Types.TRect Rect = default(Elrevia.Vcl.Types.TRect);
                
                // Nothing is invalidated when the flags say neither position nor size changes, or
                // when the parent has no window yet.
                if (((Message.WindowPos.flags & (Elrevia.Vcl.Windows.Unit.SWP_NOSIZE | Elrevia.Vcl.Windows.Unit.SWP_NOMOVE)) != (Elrevia.Vcl.Windows.Unit.SWP_NOSIZE | Elrevia.Vcl.Windows.Unit.SWP_NOMOVE)) && (this.Parent != null) && this.Parent.HandleAllocated())
                {
                    Rect = this.BoundsRect;
                    Elrevia.Vcl.Windows.Unit.InvalidateRect(this.Parent.Handle, ref Rect, (Elrevia.Delphi.LongBool)1);
                }
            }
            base.WMWindowPosChanging(ref Message);
        }
        
        /// <summary>
        /// Alt key characters go to the parent form first so its menu and shortcut handling sees
        /// them; without a form they get default handling.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_SYSCHAR)]
        public virtual void WMSysChar(ref Elrevia.Vcl.Messages.TWMKey Message)
        {
            Elrevia.Vcl.Forms.TCustomForm F = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
            
            if (F != null)
            {
                object TempWithHandle1 = Message as object;
                F.Dispatch(ref TempWithHandle1);
                Message = TempWithHandle1 as Elrevia.Vcl.Messages.TWMKey;
            }
            else
            {
                object TempWithHandle2 = Message as object;
                this.DefaultHandler(ref TempWithHandle2);
                Message = TempWithHandle2 as Elrevia.Vcl.Messages.TWMKey;
            }
        }
        
        /// <summary>
        /// For a flat toolbar, after the base handler runs, the area between the old and new client
        /// rectangles is invalidated and erased. X and Y are the non-client sizes, taken as window
        /// size minus client size. The band is the bounding box of the two client regions combined
        /// with mode 3, widened 2 pixels to the left.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_WINDOWPOSCHANGED)]
        public virtual void WMWindowPosChanged(ref Elrevia.Vcl.Messages.TWMWindowPosMsg Message)
        {
            if (this.Flat && this.HandleAllocated() && (this.Parent != null))
            {
                Elrevia.Vcl.Types.TRect BR;
                
                // The window rectangle includes the non-client border, so subtracting the client
                // size gives its total width and height.
                Elrevia.Vcl.Windows.Unit.GetWindowRect(this.Handle, out BR);
                int X = BR.Right - BR.Left - this.ClientWidth;
                int Y = BR.Bottom - BR.Top - this.ClientHeight;
                uint Temp = Elrevia.Vcl.Windows.Unit.CreateRectRgn(0, 0, this.Width - X, this.Height - Y);
                
                Elrevia.Vcl.Windows.tagWINDOWPOS TempWithHandle3 = Message.WindowPos;
                uint NewRgn = Elrevia.Vcl.Windows.Unit.CreateRectRgn(0, 0, TempWithHandle3.cx - Y, TempWithHandle3.cy - Y);
                // The combined region is written into Temp, and its bounding box becomes the
                // rectangle to redraw.
                Elrevia.Vcl.Windows.Unit.CombineRgn(Temp, NewRgn, Temp, 3);
                Elrevia.Vcl.Windows.Unit.GetRgnBox(Temp, out BR);
                BR.Left = BR.Left - 2;
                Elrevia.Vcl.Windows.Unit.DeleteObject(Temp);
                Elrevia.Vcl.Windows.Unit.DeleteObject(NewRgn);
                // The base handler moves the window before the redraw, so the invalidated band
                // matches the new layout.
                base.WMWindowPosChanged(ref Message);
                Elrevia.Vcl.Windows.Unit.RedrawWindow(this.Handle, ref BR, 0, Elrevia.Vcl.Windows.Unit.RDW_INVALIDATE | Elrevia.Vcl.Windows.Unit.RDW_ERASE);
            }
            else
            {
                base.WMWindowPosChanged(ref Message);
            }
        }
        
        /// <summary>
        /// The native control takes its colors when created, so a color change recreates the
        /// window.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Controls.Unit.CM_COLORCHANGED)]
        public virtual void CMColorChanged(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            base.CMColorChanged(ref Message);
            this.RecreateWnd();
        }
        
        /// <summary>
        /// Handles accelerator characters while captions are shown. A matching button that has a
        /// menu opens it through TrackMenu, unless it is a native drop-down button on IE4 or later
        /// common controls; other buttons are clicked. A match marks the message handled with
        /// Result 1; no match passes to the base.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Controls.Unit.CM_DIALOGCHAR)]
        public virtual void CMDialogChar(ref Elrevia.Vcl.Messages.TWMKey Message)
        {
            if (this.Enabled && this.Showing && this.ShowCaptions)
            {
                TToolButton B = this.FindButtonFromAccel(Message.CharCode);
                
                if (B != null)
                {
                    // Native drop-down buttons on IE4 or later open their menus through
                    // TBN_DROPDOWN, so they are clicked instead of tracked here.
                    if (((B.Style != TToolButtonStyle.tbsDropDown) || (Unit.GetComCtlVersion() < Unit.ComCtlVersionIE4)) && ((B.DropdownMenu != null) || (B.MenuItem != null)))
                    {
                        this.TrackMenu(B);
                    }
                    else
                    {
                        B.Click();
                    }
                    Message.Result = 1;
                    return;
                }
            }
            base.CMDialogChar(ref Message);
        }
        
        /// <summary>
        /// Children are informed as well so each button can update its enabled look.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Controls.Unit.CM_ENABLEDCHANGED)]
        public virtual void CMEnabledChanged(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            base.CMEnabledChanged(ref Message);
            object TempWithHandle4 = Message as object;
            this.Broadcast(ref TempWithHandle4);
            Message = TempWithHandle4 as Elrevia.Vcl.Messages.TMessage;
        }
        
        /// <summary>
        /// With captions shown, the new font goes to the native control and, outside loading, the
        /// window is recreated so button sizes follow the font. Child controls are notified in
        /// every case.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Controls.Unit.CM_FONTCHANGED)]
        public virtual void CMFontChanged(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            if (this.HandleAllocated() && this.FShowCaptions)
            {
                this.Perform(Elrevia.Vcl.Messages.Unit.WM_SETFONT, (int)this.Font.Handle, 0);
                if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) == 0)
                {
                    this.RecreateWnd();
                }
            }
            this.NotifyControls(45320);
        }
        
        /// <summary>
        /// A transparent toolbar shows the parent color, so it repaints when that color changes.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Controls.Unit.CM_PARENTCOLORCHANGED)]
        public virtual void CMParentColorChanged(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            base.CMParentColorChanged(ref Message);
            if (this.Transparent)
            {
                this.Invalidate();
            }
        }
        
        /// <summary>
        /// The system font affects native button metrics, so the window is recreated.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Controls.Unit.CM_SYSFONTCHANGED)]
        public virtual void CMSysFontChanged(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            base.CMSysFontChanged(ref Message);
            this.RecreateWnd();
        }
        
        /// <summary>
        /// Default handling runs first; during the menu loop a capture loss then ends the loop if
        /// FCaptureChangeCancels is set, as it is after a plain Alt press or a closed drop-down.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_CAPTURECHANGED)]
        public virtual void WMCaptureChanged(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            object Compatibility_TempWithHandle0 = Message as object;
            this.DefaultHandler(ref Compatibility_TempWithHandle0);
            Message = Compatibility_TempWithHandle0 as Elrevia.Vcl.Messages.TMessage;
            if (this.FInMenuLoop && this.FCaptureChangeCancels)
            {
                this.CancelMenu();
            }
        }
        
        /// <summary>
        /// A transparent toolbar skips the inherited erase, so the base class does not paint its
        /// own background, and passes the message to DefaultHandler.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_ERASEBKGND)]
        public virtual void WMEraseBkgnd(ref Elrevia.Vcl.Messages.TWMEraseBkgnd Message)
        {
            if (!this.Transparent)
            {
                base.WMEraseBkgnd(ref Message);
            }
            else
            {
                object Compatibility_TempWithHandle1 = Message as object;
                this.DefaultHandler(ref Compatibility_TempWithHandle1);
                Message = Compatibility_TempWithHandle1 as Elrevia.Vcl.Messages.TWMEraseBkgnd;
            }
        }
        
        /// <summary>
        /// In the menu loop the control asks the dialog manager for arrow keys so they reach the
        /// toolbar and move the hot item.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_GETDLGCODE)]
        public virtual void WMGetDlgCode(ref Elrevia.Vcl.Messages.TWMNoParams Message)
        {
            if (this.FInMenuLoop)
            {
                Message.Result = Elrevia.Vcl.Windows.Unit.DLGC_WANTARROWS;
            }
        }
        
        /// <summary>
        /// Answers with FCaption cut to TextMax - 1 characters so a terminator fits: a caption
        /// "Standard" with TextMax 5 gives "Stan". The result is the length of the text returned, 0
        /// for a null caption.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_GETTEXT)]
        public virtual void WMGetText(ref Elrevia.Vcl.Messages.TWMGetText Message)
        {
            string S = this.FCaption;
            string TempWithHandle5 = this.FCaption;
            
            if ((TempWithHandle5?.Length ?? 0) > Message.TextMax - 1)
            {
                int Count = Message.TextMax - 1;
                if (S == null)
                    S = string.Empty;
                if (Count > S.Length)
                {
                    S = S.PadRight(Count);
                }
                else
                {
                    S = S.Substring(0, Count);
                }
            }
            Message.Text = S;
            Message.Result = S?.Length ?? 0;
        }
        
        /// <summary>
        /// Reports the caption length without counting a terminator; a null caption counts as 0.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_GETTEXTLENGTH)]
        public virtual void WMGetTextLength(ref Elrevia.Vcl.Messages.TWMNoParams Message)
        {
            Elrevia.Vcl.Messages.TWMNoParams TempWithHandle6 = Message;
            string TempWithHandle7 = this.FCaption;
            
            TempWithHandle6.Result = TempWithHandle7?.Length ?? 0;
        }
        
        /// <summary>
        /// In the menu loop, Return or Down on a hot button clicks it through ClickButton, and
        /// Escape leaves the loop. Down returns without the inherited handler. Return and Escape,
        /// like all keys outside the loop, still reach the base handler.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_KEYDOWN)]
        public virtual void WMKeyDown(ref Elrevia.Vcl.Messages.TWMKey Message)
        {
            if (this.FInMenuLoop)
            {
                // The hot item index is checked against FButtons before use, because -1 means no
                // hot item.
                int I = this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_GETHOTITEM, 0, 0);
                
                switch (Message.CharCode)
                {
                    case Elrevia.Vcl.Windows.Unit.VK_RETURN:
                    case Elrevia.Vcl.Windows.Unit.VK_DOWN:
                    
                        if ((I > (-1)) && (I < this.FButtons.Count))
                        {
                            TToolButton B = this.FButtons[I] as TToolButton;
                            Elrevia.Vcl.Types.TPoint P = B.ClientToScreen(Elrevia.Vcl.Types.Unit.Point(1, 1));
                            this.ClickButton(B);
                        }
                        if (Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_DOWN)
                        {
                            return;
                        }
                        
                        break;
                    case Elrevia.Vcl.Windows.Unit.VK_ESCAPE:
                    
                        this.CancelMenu();
                        break;
                }
            }
            base.WMKeyDown(ref Message);
        }
        
        /// <summary>
        /// Passes the format query to DefWindowProc so the answer comes from the default window
        /// procedure.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_NOTIFYFORMAT)]
        public virtual void WMNotifyFormat(ref Elrevia.Vcl.Messages.TWMNotifyFormat Message)
        {
            Message.Result = Elrevia.Vcl.Windows.Unit.DefWindowProc(this.Handle, (uint)Message.Msg, (int)Message.From, Message.Command);
        }
        
        /// <summary>
        /// The text is stored in the field only; no default handling runs, so the window's own text
        /// is not changed.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_SETTEXT)]
        public virtual void WMSetText(ref Elrevia.Vcl.Messages.TWMSetText Message)
        {
            this.FCaption = Message.Text;
        }
        
        /// <summary>
        /// Without AutoSize the control cannot grow, so buttons are re-wrapped inside the current
        /// size; local copies keep WrapButtons from changing Width and Height.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_SIZE)]
        public virtual void WMSize(ref Elrevia.Vcl.Messages.TWMSize Message)
        {
            base.WMSize(ref Message);
            if (!this.AutoSize)
            {
                int W = this.Width;
                int H = this.Height;
                this.WrapButtons(ref W, ref H);
            }
        }
        
        /// <summary>
        /// Turns the Alt menu key into toolbar menu tracking. This happens only when no menu loop
        /// is running, the toolbar is enabled, showing and captioned, and at least one button has a
        /// MenuItem. Alt alone tracks with no button, so the first item becomes hot; Alt with a
        /// letter tracks the button whose accelerator matches. Unhandled commands are left as they
        /// are.
        /// </summary>
        [MessageMethod((int)Elrevia.Vcl.Messages.Unit.WM_SYSCOMMAND)]
        public virtual void WMSysCommand(ref Elrevia.Vcl.Messages.TWMSysCommand Message)
        {
            if (!this.FInMenuLoop && this.Enabled && this.Showing && this.ShowCaptions && HasMenuButtons(this))
            {
                // The low four bits of the command type are masked off before comparing. Space and
                // Insert are left to the system, and nothing starts while some window holds the
                // mouse capture.
                if (((Message.CmdType & 0xFFF0) == Elrevia.Vcl.Windows.Unit.SC_KEYMENU) && (Message.Key != Elrevia.Vcl.Windows.Unit.VK_SPACE) && (Message.Key != Elrevia.Vcl.Windows.Unit.VK_INSERT) && (Elrevia.Vcl.Windows.Unit.GetCapture() == 0))
                {
                    TToolButton Button;
                    if (Message.Key == 0)
                        Button = null;
                    else
                        Button = this.FindButtonFromAccel(Message.Key);
                    if ((Message.Key == 0) || (Button != null))
                    {
                        // Result 1 marks the command as handled so the system does not start its
                        // own menu mode.
                        this.TrackMenu(Button);
                        Message.Result = 1;
                    }
                }
            }
        }
        
        /// <summary>
        /// Handles notifications from the native control. TBN_DROPDOWN opens a button's menu.
        /// NM_CUSTOMDRAW routes each paint stage to the custom-draw events. The TBN_* customize
        /// codes keep FButtons, the hash table and the customize flags in step with the dialog.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Controls.Unit.CN_NOTIFY)]
        public virtual void CNNotify(ref Elrevia.Vcl.CommCtrl.TWMNotifyTLB Message)
        {
            TTBCustomDrawFlags Flags = default(TTBCustomDrawFlags);
            Elrevia.Vcl.Windows.tagLOGFONT LF = default(Elrevia.Vcl.Windows.tagLOGFONT);
            TToolButton Btn;
            Elrevia.Vcl.Controls.TControl Temp;
            Elrevia.Vcl.Types.TRect CustDrawBounds;
            Elrevia.Vcl.CommCtrl._NMTBCUSTOMDRAW tagCD;
            Elrevia.Vcl.CommCtrl.tagNMTOOLBAR HotInfo;
            object ButtonData;
            Elrevia.Vcl.Windows.tagNMHDR TempWithHandle8 = Message.NMHdr;
            
            switch (TempWithHandle8.code)
            {
                // The native button at iItem is read to get its dwData, which the hash table turns
                // into the TToolButton whose menu drops down.
                case Elrevia.Vcl.CommCtrl.Unit.TBN_DROPDOWN:
                
                    HotInfo = Message.NMToolBar;
                    ButtonData = HotInfo.tbButton;
                    int Found = this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_GETBUTTON, HotInfo.iItem, ref ButtonData);
                    HotInfo.tbButton = (Elrevia.Vcl.CommCtrl._TBBUTTON)ButtonData;
                    if (Found != 0)
                    {
                        Btn = this.FButtonHashTable[HotInfo.tbButton.dwData] as TToolButton;
                        if (Btn != null)
                        {
                            Btn.CheckMenuDropdown();
                        }
                    }
                    Message.NMToolBar = HotInfo;
                    break;
                // The canvas is locked for the whole custom-draw callback and unlocked in the
                // finally block. Result starts at 0 and collects flags as the stages are handled.
                case Elrevia.Vcl.CommCtrl.Unit.NM_CUSTOMDRAW:
                
                    tagCD = Message.NMTBCustomDraw;
                    try
                    {
                        this.FCanvas.Lock();
                        Message.Result = 0;
                        // Control-wide stages lack the CDDS_ITEM bit; item stages carry it and are
                        // handled in the else branch.
                        if ((tagCD.nmcd.dwDrawStage & Elrevia.Vcl.CommCtrl.Unit.CDDS_ITEM) == 0)
                        {
                            CustDrawBounds = this.ClientRect;
                            switch (tagCD.nmcd.dwDrawStage)
                            {
                                // Control prepaint runs the control handlers and then asks for
                                // per-item notifications for each stage some handler listens to.
                                case Elrevia.Vcl.CommCtrl.Unit.CDDS_PREPAINT:
                                
                                    if (this.IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPrePaint))
                                    {
                                        try
                                        {
                                            // The canvas draws on the notification's DC only for
                                            // the duration of the handler and is detached in the
                                            // finally block.
                                            this.FCanvas.Handle = tagCD.nmcd.hdc;
                                            this.FCanvas.Font = this.Font;
                                            this.FCanvas.Brush = this.Brush;
                                            // A false result from a handler skips all default
                                            // painting, and the method returns before item
                                            // notifications are requested.
                                            if (!this.CustomDraw(CustDrawBounds, TCustomDrawStage.cdPrePaint))
                                            {
                                                Message.Result = Elrevia.Vcl.CommCtrl.Unit.CDRF_SKIPDEFAULT;
                                                return;
                                            }
                                            // Colors the handler set on the canvas are converted
                                            // to RGB and passed back to the native control.
                                            tagCD.clrText = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(this.FCanvas.Font.Color);
                                            tagCD.clrBtnFace = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(this.FCanvas.Brush.Color);
                                        }
                                        finally
                                        {
                                            this.FCanvas.Handle = 0;
                                        }
                                    }
                                    // Item prepaint notifications are requested when any button
                                    // handler exists for prepaint or pre-erase.
                                    if (this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPrePaint) || this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPreErase))
                                        Message.Result |= Elrevia.Vcl.CommCtrl.Unit.CDRF_NOTIFYITEMDRAW;
                                    if (this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostPaint))
                                        Message.Result |= Elrevia.Vcl.CommCtrl.Unit.CDRF_NOTIFYPOSTPAINT;
                                    if (this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostErase))
                                        Message.Result |= Elrevia.Vcl.CommCtrl.Unit.CDRF_NOTIFYPOSTERASE;
                                    break;
                                case Elrevia.Vcl.CommCtrl.Unit.CDDS_POSTPAINT:
                                
                                    if (this.IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPostPaint))
                                        this.CustomDraw(CustDrawBounds, TCustomDrawStage.cdPostPaint);
                                    break;
                                case Elrevia.Vcl.CommCtrl.Unit.CDDS_PREERASE:
                                
                                    if (this.IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPreErase))
                                        this.CustomDraw(CustDrawBounds, TCustomDrawStage.cdPreErase);
                                    break;
                                case Elrevia.Vcl.CommCtrl.Unit.CDDS_POSTERASE:
                                
                                    if (this.IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPostErase))
                                        this.CustomDraw(CustDrawBounds, TCustomDrawStage.cdPostErase);
                                    break;
                            }
                            // The structure is written back so the color fields reach the native
                            // control.
                            Message.NMTBCustomDraw = tagCD;
                        }
                        else
                        {
                            // dwItemSpec is the command identifier, which UpdateItem sets to the
                            // list index, so it indexes the buttons directly; a plain control
                            // yields null and nothing is drawn.
                            Btn = this[(int)tagCD.nmcd.dwItemSpec];
                            if (Btn == null)
                            {
                                return;
                            }
                            switch (tagCD.nmcd.dwDrawStage)
                            {
                                case Elrevia.Vcl.CommCtrl.Unit.CDDS_ITEMPREPAINT:
                                
                                    // A font created for an earlier item is put back and deleted
                                    // when both handles are set and the stage bits include
                                    // CDDS_ITEMPOSTPAINT.
                                    if (((tagCD.nmcd.dwDrawStage & Elrevia.Vcl.CommCtrl.Unit.CDDS_ITEMPOSTPAINT) != 0) && (this.FOurFont != 0) && (this.FOldFont != 0))
                                    {
                                        Elrevia.Vcl.Windows.Unit.SelectObject(tagCD.nmcd.hdc, (uint)this.FOldFont);
                                        Elrevia.Vcl.Windows.Unit.DeleteObject((uint)this.FOurFont);
                                        this.FOurFont = 0;
                                        this.FOldFont = 0;
                                    }
                                    try
                                    {
                                        // The canvas gets the notification's DC and the toolbar's
                                        // font and brush before the handler runs.
                                        this.FCanvas.Handle = tagCD.nmcd.hdc;
                                        this.FCanvas.Font = this.Font;
                                        this.FCanvas.Brush = this.Brush;
                                        // Check if any handler called Font.Assign or Brush.Assign, otherwise
                                        // its changes will be overwritten
                                        this.FCanvas.Font.set_OnChange(new Elrevia.Vcl.Classes.TNotifyEvent(this.CanvasChanged));
                                        // FCanvasChanged is cleared just before the handler, so
                                        // only changes made by the handler set it.
                                        this.FCanvas.Brush.set_OnChange(new Elrevia.Vcl.Classes.TNotifyEvent(this.CanvasChanged));
                                        this.FCanvasChanged = false;
                                        // Flags start empty, and each one the handler sets is
                                        // turned into the matching TBCDRF bit in the result.
                                        Flags = default(TTBCustomDrawFlags);
                                        bool Temp1 = this.CustomDrawButton(Btn, (TCustomDrawState)(ushort)tagCD.nmcd.uItemState, TCustomDrawStage.cdPrePaint, ref Flags);
                                        if ((Flags & TTBCustomDrawFlags.tbNoEdges) != 0)
                                            Message.Result |= (int)Elrevia.Vcl.CommCtrl.Unit.TBCDRF_NOEDGES;
                                        if ((Flags & TTBCustomDrawFlags.tbHiliteHotTrack) != 0)
                                            Message.Result |= (int)Elrevia.Vcl.CommCtrl.Unit.TBCDRF_HILITEHOTTRACK;
                                        if ((Flags & TTBCustomDrawFlags.tbNoOffset) != 0)
                                            Message.Result |= (int)Elrevia.Vcl.CommCtrl.Unit.TBCDRF_NOOFFSET;
                                        if ((Flags & TTBCustomDrawFlags.tbNoMark) != 0)
                                            Message.Result |= (int)Elrevia.Vcl.CommCtrl.Unit.TBCDRF_NOMARK;
                                        if ((Flags & TTBCustomDrawFlags.tbNoEtchedEffect) != 0)
                                            Message.Result |= (int)Elrevia.Vcl.CommCtrl.Unit.TBCDRF_NOETCHEDEFFECT;
                                        tagCD.clrText = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(this.FCanvas.Font.Color);
                                        tagCD.clrBtnFace = (uint)Elrevia.Vcl.Graphics.Unit.ColorToRGB(this.FCanvas.Brush.Color);
                                        // A false result from the button handler skips the default
                                        // drawing of this button.
                                        if (!Temp1)
                                        {
                                            Message.Result |= Elrevia.Vcl.CommCtrl.Unit.CDRF_SKIPDEFAULT;
                                            return;
                                        }
                                        // A changed font has to be handed to the native control as
                                        // a real GDI font so its text drawing uses it.
                                        if (this.FCanvasChanged)
                                        {
                                            this.FCanvasChanged = false;
                                            // Remove OnChange - changes to Font and Brush have been detected
                                            this.FCanvas.Font.set_OnChange(null);
                                            this.FCanvas.Brush.set_OnChange(null);
                                            // The canvas font is copied into a LOGFONT, a new font
                                            // is created from it, and it is selected into the DC;
                                            // the previous font is kept in FOldFont.
                                            if (Elrevia.Vcl.Windows.Unit.GetObject(this.FCanvas.Font.Handle, Marshal.SizeOf(LF), out LF) != 0)
                                            {
                                                // The canvas is detached from the DC first, so the
                                                // font selected next stays in the DC after this
                                                // handler returns.
                                                this.FCanvas.Handle = 0;
                                                this.FOurFont = (int)Elrevia.Vcl.Windows.Unit.CreateFontIndirect(ref LF);
                                                this.FOldFont = (int)Elrevia.Vcl.Windows.Unit.SelectObject(tagCD.nmcd.hdc, (uint)this.FOurFont);
                                                // CDRF_NEWFONT tells the native control a different
                                                // font was selected into the DC.
                                                Message.Result |= Elrevia.Vcl.CommCtrl.Unit.CDRF_NEWFONT;
                                                Message.NMTBCustomDraw = tagCD;
                                            }
                                        }
                                        // Post-paint notification for this item is requested only
                                        // when an advanced button handler exists.
                                        if (this.IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostPaint))
                                            Message.Result |= Elrevia.Vcl.CommCtrl.Unit.CDRF_NOTIFYPOSTPAINT;
                                    }
                                    finally
                                    {
                                        this.FCanvas.Handle = 0;
                                    }
                                    break;
                                case Elrevia.Vcl.CommCtrl.Unit.CDDS_ITEMPOSTPAINT:
                                
                                    if (Btn != null)
                                    {
                                        // We don't check the return value because it doesn't matter for postpaint
                                        this.CustomDrawButton(Btn, (TCustomDrawState)(ushort)tagCD.nmcd.uItemState, TCustomDrawStage.cdPostPaint, ref Flags);
                                    }
                                    break;
                                case Elrevia.Vcl.CommCtrl.Unit.CDDS_ITEMPREERASE:
                                
                                    if (Btn != null)
                                    {
                                        this.CustomDrawButton(Btn, (TCustomDrawState)(ushort)tagCD.nmcd.uItemState, TCustomDrawStage.cdPreErase, ref Flags);
                                    }
                                    break;
                                case Elrevia.Vcl.CommCtrl.Unit.CDDS_ITEMPOSTERASE:
                                
                                    if (Btn != null)
                                    {
                                        this.CustomDrawButton(Btn, (TCustomDrawState)(ushort)tagCD.nmcd.uItemState, TCustomDrawStage.cdPostErase, ref Flags);
                                    }
                                    break;
                            }
                        }
                    }
                    finally
                    {
                        // Unlocking in finally runs even on the early returns inside the
                        // custom-draw branch.
                        this.FCanvas.Unlock();
                    }
                    break;
                // The customize dialog asks whether it may insert at iItem; OnCustomizeCanInsert
                // decides through DoQueryInsert. When the item being inserted is a plain separator
                // with no data, a separator TToolButton is also put into FButtons at iItem and
                // counted in FSeparatorCount, so later indexes still match.
                case Elrevia.Vcl.CommCtrl.Unit.TBN_QUERYINSERT:
                
                    HotInfo = Message.NMToolBar;
                    Message.Result = this.DoQueryInsert(HotInfo.iItem) ? 1 : 0;
                    Temp = this.FButtonHashTable[HotInfo.tbButton.dwData] as Elrevia.Vcl.Controls.TControl;
                    // Any item that carries data, or any non-separator style, returns here after
                    // the answer is set, and FButtons is left unchanged.
                    if (((this.FButtons.IndexOf(Temp) < 0) && (Temp is TToolButton)) || (HotInfo.tbButton.dwData != 0) || (HotInfo.tbButton.fsStyle != Unit.ButtonStyles[(int)TToolButtonStyle.tbsSeparator]))
                    {
                        return;
                    }
                    // The new separator is owned by the toolbar's owner, like the ones ReadButtons
                    // creates.
                    Btn = new TToolButton(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(this));
                    Btn.Style = TToolButtonStyle.tbsSeparator;
                    this.FButtons.Insert(HotInfo.iItem, Btn);
                    this.FSeparatorCount++;
                    break;
                // The delete answer comes from OnCustomizeCanDelete through DoQueryDelete.
                case Elrevia.Vcl.CommCtrl.Unit.TBN_QUERYDELETE:
                
                    Elrevia.Vcl.CommCtrl.TWMNotifyTLB TempWM_tbNotify0 = Message;
                    HotInfo = Message.NMToolBar;
                    TempWM_tbNotify0.Result = this.DoQueryDelete(HotInfo.iItem) ? 1 : 0;
                    break;
                // Button information is only given during a customize session; outside one the
                // notification is left unanswered.
                case Elrevia.Vcl.CommCtrl.Unit.TBN_GETBUTTONINFOA:
                case Elrevia.Vcl.CommCtrl.Unit.TBN_GETBUTTONINFOW:
                
                    HotInfo = Message.NMToolBar;
                    if (!this.FCustomizing)
                    {
                        return;
                    }
                    Message.Result = this.FillButtonInfo(ref HotInfo) ? 1 : 0;
                    Message.NMToolBar = HotInfo;
                    break;
                // During a user customize session, but not a restore, OnCustomizeDelete hears of
                // each button the dialog deletes.
                case Elrevia.Vcl.CommCtrl.Unit.TBN_DELETINGBUTTON:
                
                    if (!this.FCustomizing || this.FRestoring || (this.FOnCustomizeDelete == null))
                    {
                        return;
                    }
                    Btn = this.FButtons[Message.NMToolBar.iItem] as TToolButton;
                    this.FOnCustomizeDelete(this, Btn);
                    break;
                // A customize session starts: separators are counted from zero and OnCustomizing
                // runs.
                case Elrevia.Vcl.CommCtrl.Unit.TBN_BEGINADJUST:
                
                    this.FCustomizing = true;
                    this.FSeparatorCount = 0;
                    if (this.FOnCustomizing != null)
                        this.FOnCustomizing(this);
                    // During a restore the saved layout is being read back, so it is not saved
                    // again.
                    if (this.FRestoring)
                    {
                        return;
                    }
                    // The current layout is saved so a later TBN_RESET can restore it.
                    this.SaveButtons(true);
                    break;
                // A normal session ends by reading the native order back into FButtons and
                // clearing FCustomizing; a restore instead fires OnCustomizeReset. FRestoring is
                // cleared in both cases.
                case Elrevia.Vcl.CommCtrl.Unit.TBN_ENDADJUST:
                
                    if (!this.FRestoring)
                    {
                        this.ReadButtons();
                        this.FCustomizing = false;
                    }
                    else if (this.FOnCustomizeReset != null)
                        this.FOnCustomizeReset(this);
                    this.FRestoring = false;
                    break;
                // Changes made outside a session are read back at once; inside a session
                // ReadButtons waits for TBN_ENDADJUST. OnCustomized runs in both cases.
                case Elrevia.Vcl.CommCtrl.Unit.TBN_TOOLBARCHANGE:
                
                    if (!this.FCustomizing)
                        this.ReadButtons();
                    if (this.FOnCustomized == null)
                    {
                        return;
                    }
                    this.FOnCustomized(this);
                    break;
                // Reset restores the layout saved at TBN_BEGINADJUST and reads it back; FRestoring
                // is set around the two steps so the notifications they cause know a restore is
                // running.
                case Elrevia.Vcl.CommCtrl.Unit.TBN_RESET:
                
                    this.FRestoring = true;
                    this.SaveButtons(false);
                    this.ReadButtons();
                    this.FRestoring = false;
                    break;
            }
        }
        
        /// <summary>
        /// The customize style is set in CreateParams, so changing it recreates the window.
        /// </summary>
        internal void SetCustomizable([In] bool Value)
        {
            if (Value != this.FCustomizable)
            {
                this.FCustomizable = Value;
                this.RecreateWnd();
            }
        }
        
        /// <summary>
        /// The hide-clipped extended style is applied in CreateWnd, so changing it recreates the
        /// window.
        /// </summary>
        internal void SetHideClippedButtons([In] bool Value)
        {
            if (this.FHideClippedButtons != Value)
            {
                this.FHideClippedButtons = Value;
                this.RecreateWnd();
            }
        }
        
        /// <summary>
        /// At run time in the menu loop, plain characters are tried as accelerators through
        /// CM_DIALOGCHAR; a handled one marks the message handled.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Controls.Unit.CN_CHAR)]
        public virtual void CNChar(ref Elrevia.Vcl.Messages.TWMKey Message)
        {
            if (this.FInMenuLoop && ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0) && (this.Perform(Elrevia.Vcl.Controls.Unit.CM_DIALOGCHAR, (int)Message.CharCode, Message.KeyData) != 0))
            {
                Message.Result = 1;
            }
        }
        
        /// <summary>
        /// After the base handling, pressing Alt again leaves the menu loop.
        /// </summary>
        [MessageMethod(Elrevia.Vcl.Controls.Unit.CN_SYSKEYDOWN)]
        public virtual void CNSysKeyDown(ref Elrevia.Vcl.Messages.TWMKey Message)
        {
            base.CNSysKeyDown(ref Message);
            if (Message.CharCode == Elrevia.Vcl.Windows.Unit.VK_MENU)
            {
                this.CancelMenu();
            }
        }
        
        /// <summary>
        /// Runs when the message CheckMenuDropdown posts after a drop-down closes. Borrowed menu
        /// items go back to their MenuItem, the dropped flag clears, and capture loss again ends
        /// the menu loop. On IE5 common controls the menu button is also repainted.
        /// </summary>
        [MessageMethod(Unit.CN_DROPDOWNCLOSED)]
        public virtual void CNDropDownClosed(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            this.ClearTempMenu();
            this.FMenuDropped = false;
            if ((Unit.GetComCtlVersion() == Unit.ComCtlVersionIE5) && (this.FMenuButton != null))
            {
                this.FMenuButton.Invalidate();
            }
            this.FCaptureChangeCancels = true;
        }
        
        /// <summary>
        /// Ends menu tracking. Hooks, capture and anchor highlight are released only if the loop
        /// was running; the loop flag, the capture-cancel flag and the hot item are reset every
        /// time.
        /// </summary>
        protected internal virtual void CancelMenu()
        {
            if (this.FInMenuLoop)
            {
                Unit.ReleaseToolMenuHooks();
                this.MouseCapture = false;
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETANCHORHIGHLIGHT, 0, 0);
            }
            this.FInMenuLoop = false;
            this.FCaptureChangeCancels = false;
            // Hot item -1 removes the highlight from every button.
            this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETHOTITEM, -1, 0);
        }
        
        /// <summary>
        /// Runs a keyboard menu loop over the toolbar buttons until CancelMenu clears FInMenuLoop
        /// or the application terminates, then returns FMenuResult. If a loop is already running, a
        /// non-null button is clicked and true returned, and a null one returns false.
        /// </summary>
        public virtual bool TrackMenu(TToolButton Button)
        {
            if (this.FInMenuLoop)
            {
                if (Button != null)
                {
                    this.ClickButton(Button);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // InitMenu sets hooks and capture and makes the starting button hot before the loop
            // begins.
            this.InitMenu(Button);
            try
            {
                this.FInMenuLoop = true;
                // Each pass handles one message from the application queue, so clicks and keys
                // that arrive during the loop are handled normally.
                do
                {
                    Elrevia.Vcl.Forms.Unit.Application.HandleMessage();
                    // Termination also ends the loop, so a quit request does not leave it running.
                    if (Elrevia.Vcl.Forms.Unit.Application.Terminated)
                        this.FInMenuLoop = false;
                } while (this.FInMenuLoop);
            }
            finally
            {
                // CancelMenu in finally releases hooks and capture even if a message handler
                // throws.
                this.CancelMenu();
            }
            return this.FMenuResult;
        }
        
        /// <summary>
        /// Shows the drop-down menu of Button below it and returns true, or returns false for a
        /// null button or one without a menu. A DropdownMenu is shown directly. A MenuItem is
        /// clicked first, then its children are moved into a new temporary popup. Cleanup is posted
        /// as CN_DROPDOWNCLOSED so it runs after the menu has closed.
        /// </summary>
        protected internal virtual bool CheckMenuDropdown(TToolButton Button)
        {
            int i;
            bool B;
            Elrevia.Vcl.Menus.TMenuItem mi;
            bool Result = false;
            if (Button != null)
            {
                // Capture changes caused by the popup must not end the menu loop, so the flag is
                // cleared until CNDropDownClosed sets it again.
                this.FCaptureChangeCancels = false;
                try
                {
                    if (Button.DropdownMenu != null)
                    {
                        this.FTempMenu = Button.DropdownMenu;
                    }
                    else if (Button.MenuItem != null)
                    {
                        // The item is clicked before its children are copied, so a handler can
                        // still change them first.
                        Button.MenuItem.Click();
                        // Items left over from an earlier drop-down are returned before a new
                        // temporary popup is built.
                        this.ClearTempMenu();
                        this.FTempMenu = new Elrevia.Vcl.Menus.TPopupMenu(this);
                        Elrevia.Vcl.Menus.TMenu OP = Button.MenuItem.GetParentMenu();
                        
                        if (OP != null)
                            this.FTempMenu.set_BiDiMode(OP.get_BiDiMode());
                        this.FTempMenu.HelpContext = Button.MenuItem.HelpContext;
                        // The temporary popup copies the parent menu's direction, help context and
                        // images so it looks like the real submenu.
                        this.FTempMenu.TrackButton = Elrevia.Vcl.Menus.TTrackButton.tbLeftButton;
                        Elrevia.Vcl.Menus.TMenu ParentMenu = Button.MenuItem.GetParentMenu();
                        
                        if (ParentMenu != null)
                            this.FTempMenu.Images = ParentMenu.Images;
                        this.FButtonMenu = Button.MenuItem;
                        // Children move from last to first and each is inserted at 0, so the popup
                        // shows them in their original order.
                        i = this.FButtonMenu.Count - 1;
                        if (i >= 0) do
                            {
                                mi = this.FButtonMenu[i];
                                this.FButtonMenu.Delete(i);
                                this.FTempMenu.Items.Insert(0, mi);
                                i--;
                            } while (i != -1);
                    }
                    else
                    {
                        return Result;
                    }
                    // Cancel mode ends any capture or drag in progress before the popup opens.
                    this.SendCancelMode(null);
                    //POPUP menu
                    this.FTempMenu.PopupComponent = this;
                    // Grouped buttons and menu-item buttons get the key hooks so the arrow keys
                    // can move the open menu to the next button.
                    B = Button.Grouped || (Button.MenuItem != null);
                    if (B)
                    {
                        Unit.MenuButtonIndex = Button.Index;
                        Unit.MenuToolBar = this;
                        Unit.InitToolMenuKeyHooks();
                    }
                    // The hot item is cleared while the popup is open so the button shows pressed
                    // instead of hot.
                    this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETHOTITEM, -1, 0);
                    try
                    {
                        // The popup opens at the button's bottom-left corner in screen
                        // coordinates; right-to-left menus start at the bottom-right.
                        Elrevia.Vcl.Types.TPoint P = Button.ClientToScreen(Elrevia.Vcl.Types.Unit.Point(0, Button.ClientHeight));
                        if (this.FTempMenu.IsRightToLeft())
                            P.X = P.X + Button.Width;
                        this.FMenuDropped = true;
                        // The menu height is estimated as menu row height times item count; if it
                        // would pass the bottom of the nearest monitor, the popup is moved up by
                        // the button height. For example, 20 pixel rows, 10 items and a start at
                        // 900 on a 1080 pixel monitor give 1100, so it moves up.
                        if (Elrevia.Vcl.Windows.Unit.GetSystemMetrics(Elrevia.Vcl.Windows.Unit.SM_CYMENU) * this.FTempMenu.Items.Count + P.Y > Elrevia.Vcl.Forms.Unit.Screen.MonitorFromPoint(P, Elrevia.Vcl.Forms.TMonitorDefaultTo.mdNearest).Height)
                            P.Y = P.Y - Button.Height;
                        if (Unit.GetComCtlVersion() == Unit.ComCtlVersionIE5) Button.Invalidate();
                        this.FTempMenu.Popup(P.X, P.Y);
                    }
                    finally
                    {
                        // The key hooks are released in finally even if showing the popup throws.
                        if (B)
                        {
                            Unit.ReleaseToolMenuKeyHooks();
                        }
                    }
                    this.FMenuButton = Button;
                    // When the hooks moved the menu to another button, that button is made hot.
                    if (Unit.MenuButtonSwitched)
                    {
                        this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETHOTITEM, Button.Index, 0);
                    }
                    //POPUP menu
                    Result = true;
                }
                finally
                {
                    // Posting rather than sending makes the cleanup run later from the message
                    // queue, after this method has returned.
                    Elrevia.Vcl.Windows.Unit.PostMessage(this.Handle, (uint)Unit.CN_DROPDOWNCLOSED, 0, 0);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Simulates a left press at the button's top-left corner by posting WM_LBUTTONDOWN in
        /// toolbar client coordinates with the left-button flag. Because it is posted, the press
        /// goes through WndProc, which opens the button's menu when it has one.
        /// </summary>
        protected internal virtual void ClickButton(TToolButton Button)
        {
            this.FCaptureChangeCancels = false;
            Elrevia.Vcl.Types.TPoint P = Button.ClientToScreen(Elrevia.Vcl.Types.Unit.Point(0, 0));
            Elrevia.Vcl.Types.TSmallPoint PT = Elrevia.Vcl.Windows.Unit.PointToSmallPoint(this.ScreenToClient(P));
            Elrevia.Vcl.Windows.Unit.PostMessage(this.Handle, Elrevia.Vcl.Messages.Unit.WM_LBUTTONDOWN, 1, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)PT.X, (ushort)PT.Y));
        }
        
        /// <summary>
        /// The Disposed_ guard makes a second call do nothing. Buttons lose their toolbar link
        /// before the list is freed so they keep no reference to a disposed toolbar.
        /// </summary>
        public override void Dispose()
        {
            if (!this.Disposed_)
            {
                this.FNullBitmap.Free();
                this.FHotImageChangeLink.Free();
                this.FDisabledImageChangeLink.Free();
                this.FImageChangeLink.Free();
                for (int I = 0; I < this.FButtons.Count; I++)
                {
                    if (this.FButtons[I] is TToolButton)
                        (this.FButtons[I] as TToolButton).FToolBar = null;
                }
                this.FButtons.Free();
                this.FCanvas.Free();
                Elrevia.Delphi.TObjectHelper.Free(this.FButtonHashTable);
                base.Dispose();
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Left empty, so mirroring the layout never reverses the button order.
        /// </summary>
        public override void FlipChildren(bool AllLevels)
        {
            
        }
        
        /// <summary>
        /// Gives the streaming system the children to save. FButtons comes first, in order, so
        /// loading appends them back in the same order; then controls owned by Root that are not in
        /// FButtons follow. With a Menu assigned nothing is listed, because SetMenu recreates those
        /// buttons.
        /// </summary>
        public override void GetChildren(Elrevia.Vcl.Classes.TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            int I;
            Elrevia.Vcl.Controls.TControl Control;
            
            if (this.Menu == null)
            {
                for (I = 0; I < this.FButtons.Count; I++)
                {
                    Proc(this.FButtons[I] as System.ComponentModel.Component);
                }
                // Controls owned by Root but not in FButtons are listed after the buttons so they
                // are still saved.
                for (I = 0; I < this.ControlCount; I++)
                {
                    Control = this.get_Controls(I);
                    if (object.Equals(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(Control), Root) && (this.FButtons.IndexOf(Control) == -1))
                        Proc(Control);
                }
            }
        }
        
        /// <summary>
        /// Child alignment goes through the native layout. Nothing happens inside an update. A null
        /// control repositions every button, and a plain control is re-fitted through
        /// AdjustControl. A TToolButton on its own is ignored here because the native control
        /// places it.
        /// </summary>
        protected internal override void AlignControls(Elrevia.Vcl.Controls.TControl AControl, ref Elrevia.Vcl.Types.TRect Rect)
        {
            if (this.FUpdateCount > 0)
                return;
            if (AControl == null)
                this.RepositionButtons(0);
            else if (!(AControl is TToolButton))
                this.AdjustControl(AControl);
        }
        
        /// <summary>
        /// Auto-sizing is handled by WrapButtons, which may change NewWidth and NewHeight and
        /// always returns true.
        /// </summary>
        protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
        {
            return WrapButtons(ref NewWidth, ref NewHeight);
        }
        
        /// <summary>
        /// Left empty, so the toolbar and its buttons are never scaled by this call.
        /// </summary>
        protected internal override void ChangeScale(int M, int D)
        {
        }
        
        /// <summary>
        /// The base runs first so the child is attached or detached before the button lists are
        /// updated.
        /// </summary>
        protected internal override void ControlChange(bool Inserting, Elrevia.Vcl.Controls.TControl Child)
        {
            base.ControlChange(Inserting, Child);
            if (Inserting)
                this.InsertButton(Child);
            else
                this.RemoveButton(Child);
        }
        
        /// <summary>
        /// Builds the window parameters for the native toolbar class. FNewStyle records whether the
        /// bar classes could be initialized. The CCS flags stop the native control from moving,
        /// sizing or aligning itself, so the control's own bounds and alignment decide. Each style
        /// table in Unit is indexed by 0 or 1 from the matching property.
        /// </summary>
        protected internal override void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params)
        {
            this.FNewStyle = Unit.InitCommonControl(Elrevia.Vcl.CommCtrl.Unit.ICC_BAR_CLASSES);
            base.CreateParams(ref Params);
            // Subclasses the native ToolbarWindow32 class, so the window is the native toolbar
            // itself.
            this.CreateSubClass(ref Params, "ToolbarWindow32");
            Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.CCS_NOMOVEY | Elrevia.Vcl.CommCtrl.Unit.CCS_NORESIZE | Elrevia.Vcl.CommCtrl.Unit.CCS_NOPARENTALIGN | Elrevia.Vcl.CommCtrl.Unit.CCS_NODIVIDER | Unit.FlatStyles[this.FFlat ? 1 : 0] | Unit.ListStyles[this.FList ? 1 : 0] | Unit.TransparentStyles[this.FTransparent ? 1 : 0] | Unit.CustomizeStyles[this.FCustomizable ? 1 : 0] | Unit.ThemedStyles[Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled ? 1 : 0];
            // Captioned toolbars always get the transparent style, whatever Transparent says.
            if (this.ShowCaptions)
                Params.Style = Params.Style | Elrevia.Vcl.CommCtrl.Unit.TBSTYLE_TRANSPARENT;
            // The class styles that repaint the whole window on every horizontal or vertical
            // resize are removed.
            Params.WindowClass.style = Params.WindowClass.style & unchecked((uint)~(Elrevia.Vcl.Windows.Unit.CS_VREDRAW | Elrevia.Vcl.Windows.Unit.CS_HREDRAW));
        }
        
        /// <summary>
        /// Finishes a new window. On IE4 or later the drop-down arrow style is set, and on IE5.01
        /// or later the hide-clipped style follows HideClippedButtons. The bitmap handle is reset,
        /// the height margin is measured, and all native buttons are built through RecreateButtons.
        /// </summary>
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            // The current extended style is read and the drop-down arrow flag added, so other
            // extended styles are kept.
            if (Unit.GetComCtlVersion() >= Unit.ComCtlVersionIE4)
            {
                uint i = (uint)(this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_GETEXTENDEDSTYLE, 0, 0) | Elrevia.Vcl.CommCtrl.Unit.TBSTYLE_EX_DRAWDDARROWS);

                if (Unit.GetComCtlVersion() >= Unit.ComCtlVersionIE501)
                {
                    if (this.FHideClippedButtons) i = i | Elrevia.Vcl.CommCtrl.Unit.TBSTYLE_EX_HIDECLIPPEDBUTTONS;
                    else i = i & unchecked((uint)~Elrevia.Vcl.CommCtrl.Unit.TBSTYLE_EX_HIDECLIPPEDBUTTONS);
                }
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETEXTENDEDSTYLE, 0, (int)i);
            }
            // A new window holds no bitmap yet, so the next LoadImages must add instead of
            // replace.
            this.FOldHandle = 0;
            
            // The margin is measured with the stock system font on a screen DC, and the DC's
            // previous font is restored before it is released.
            uint hFont = Elrevia.Vcl.Windows.Unit.GetStockObject(Elrevia.Vcl.Windows.Unit.SYSTEM_FONT);
            if (hFont != 0)
            {
                uint dc = Elrevia.Vcl.Windows.Unit.GetDC(0);
                if (dc != 0)
                {
                    uint prevFont = Elrevia.Vcl.Windows.Unit.SelectObject(dc, hFont);
                    Elrevia.Vcl.Windows.tagTEXTMETRIC tm;
                    // The margin is the font height minus both leadings plus one, so 16, 3 and 0
                    // give 14.
                    if (Elrevia.Vcl.Windows.Unit.GetTextMetrics(dc, out tm))
                        this.FHeightMargin = tm.tmHeight - tm.tmInternalLeading - tm.tmExternalLeading + 1;
                    Elrevia.Vcl.Windows.Unit.SelectObject(dc, prevFont);
                    Elrevia.Vcl.Windows.Unit.ReleaseDC(0, dc);
                }
            }
            // The new window has no buttons yet, so they are all rebuilt from FButtons.
            this.RecreateButtons();
            this.Invalidate();
        }
        
        /// <summary>
        /// Runs the control custom-draw events for one stage and returns false if a handler asks to
        /// skip default painting. The simple handler runs only at prepaint; the advanced one runs
        /// at every stage after it and can override its answer.
        /// </summary>
        protected internal virtual bool CustomDraw([In] Elrevia.Vcl.Types.TRect ARect, TCustomDrawStage Stage)
        {
            bool Result = true;
            if ((Stage == TCustomDrawStage.cdPrePaint) && this.FOnCustomDraw != null)
                this.FOnCustomDraw(this, ARect, ref Result);
            if (this.FOnAdvancedCustomDraw != null)
                this.FOnAdvancedCustomDraw(this, ARect, Stage, ref Result);
            return Result;
        }
        
        /// <summary>
        /// Same as CustomDraw for one button. Only the advanced handler receives the stage and can
        /// set drawing flags.
        /// </summary>
        protected internal virtual bool CustomDrawButton(TToolButton Button, TCustomDrawState State, TCustomDrawStage Stage, ref TTBCustomDrawFlags Flags)
        {
            bool Result = true;
            if ((Stage == TCustomDrawStage.cdPrePaint) && this.FOnCustomDrawButton != null)
                this.FOnCustomDrawButton(this, Button, State, ref Result);
            if (this.FOnAdvancedCustomDrawButton != null)
                this.FOnAdvancedCustomDrawButton(this, Button, State, Stage, ref Flags, ref Result);
            return Result;
        }
        
        /// <summary>
        /// Allows the insert unless an OnCustomizeCanInsert handler answers false.
        /// </summary>
        protected internal virtual bool DoQueryInsert(int Index)
        {
            bool Result = true;
            if (this.FOnCustomizeCanInsert != null)
                this.FOnCustomizeCanInsert(this, Index, ref Result);
            return Result;
        }
        
        /// <summary>
        /// Allows the delete unless an OnCustomizeCanDelete handler answers false.
        /// </summary>
        protected internal virtual bool DoQueryDelete(int Index)
        {
            bool Result = true;
            if (this.FOnCustomizeCanDelete != null)
                this.FOnCustomizeCanDelete(this, Index, ref Result);
            return Result;
        }
        
        /// <summary>
        /// Returns the first visible, enabled TToolButton in list order whose caption has Accel as
        /// its accelerator character, or null if none does.
        /// </summary>
        protected internal TToolButton FindButtonFromAccel(ushort Accel)
        {
            for (int i = 0; i < this.FButtons.Count; i++)
            {
                if (this.FButtons[i] is TToolButton)
                {
                    TToolButton TempWithCmd = this.FButtons[i] as TToolButton;
                    if (TempWithCmd.Visible && TempWithCmd.Enabled && Elrevia.Vcl.Forms.Unit.IsAccel(Accel, TempWithCmd.Caption))
                    {
                        return TempWithCmd;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Starts menu mode. The anchor highlight is turned on, this toolbar is recorded for the
        /// hooks, the mouse is captured and the hooks are installed. With a button, that button
        /// becomes hot and gets a synthetic click. Without one, the first button becomes hot and
        /// losing capture will cancel the mode.
        /// </summary>
        protected internal virtual void InitMenu(TToolButton Button)
        {
            this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETANCHORHIGHLIGHT, 1, 0);
            // HookedToolBar is set before InitToolMenuHooks so the hooks can find this toolbar.
            Unit.HookedToolBar = this;
            this.MouseCapture = true;
            Unit.InitToolMenuHooks();
            if (Button != null)
            {
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETHOTITEM, Button.Index, 0);
                this.ClickButton(Button);
            }
            else
            {
                this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_SETHOTITEM, 0, 0);
            }
            // Only a keyboard start with no button lets a later capture loss end the loop; with a
            // button, the click still needs capture.
            if (Button == null)
                this.FCaptureChangeCancels = true;
        }
        
        /// <summary>
        /// Says whether some event wants a given target and stage. At prepaint the control counts
        /// as custom drawn whenever any handler exists, because per-item notifications are
        /// requested from the control prepaint. Other stages need the advanced handlers.
        /// </summary>
        protected internal virtual bool IsCustomDrawn(TCustomDrawTarget Target, TCustomDrawStage Stage)
        {
            if (Stage == TCustomDrawStage.cdPrePaint)
                if (Target == TCustomDrawTarget.dtItem)
                    return FOnCustomDrawButton != null || FOnAdvancedCustomDrawButton != null;
                else if (Target == TCustomDrawTarget.dtControl)
                    return FOnCustomDraw != null || FOnAdvancedCustomDraw != null || FOnCustomDrawButton != null || FOnAdvancedCustomDrawButton != null;
                else
                    return false;
            else if (Target == TCustomDrawTarget.dtItem)
                return FOnAdvancedCustomDrawButton != null;
            else if (Target == TCustomDrawTarget.dtControl)
                return FOnAdvancedCustomDraw != null || FOnAdvancedCustomDrawButton != null;
            else
                return false;
        }
        
        /// <summary>
        /// After streaming, the native buttons are built first, every child gets this toolbar as
        /// its dock site, and after the base Loaded the size and positions are refreshed.
        /// </summary>
        protected internal override void Loaded()
        {
            this.RecreateButtons();
            // Every child control is docked to this toolbar.
            for (int I = 0; I < this.ControlCount; I++)
            {
                this.get_Controls(I).HostDockSite = this;
            }
            base.Loaded();
            this.ResizeButtons();
            this.RepositionButtons(0);
        }
        
        /// <summary>
        /// When an image list or menu used here is destroyed, the matching property is set to null
        /// through its setter, which also detaches change links or frees menu buttons.
        /// </summary>
        protected internal override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == Elrevia.Vcl.Classes.TOperation.opRemove)
            {
                if (object.Equals(AComponent, this.FImages))
                    this.Images = null;
                if (object.Equals(AComponent, this.FHotImages))
                    this.HotImages = null;
                if (object.Equals(AComponent, this.FDisabledImages))
                    this.DisabledImages = null;
                if (object.Equals(AComponent, this.FMenu))
                    this.Menu = null;
            }
        }
        
        /// <summary>
        /// Places the control behind native button Index on the rectangle the native control
        /// reports. A TToolButton takes the whole rectangle. A plain control is centered vertically
        /// when it is shorter than the rectangle. Nothing happens while loading or when either
        /// native query fails.
        /// </summary>
        protected internal void RepositionButton(int Index)
        {
            int IdButton;
            int ReturnRect;
            Elrevia.Vcl.CommCtrl._TBBUTTON ButtonData = default(Elrevia.Vcl.CommCtrl._TBBUTTON);
            Elrevia.Vcl.Types.TRect ButtonRect = default(Elrevia.Vcl.Types.TRect);
            if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) == 0)
            {
                object TempButton = ButtonData;
                // The native button's dwData is read to find which control owns this slot.
                IdButton = this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_GETBUTTON, Index, ref TempButton);
                ButtonData = (Elrevia.Vcl.CommCtrl._TBBUTTON)TempButton;
                if (IdButton != 0)
                {
                    // Get its boundaries
                    object TempRect = ButtonRect;
                    ReturnRect = this.Perform(Elrevia.Vcl.CommCtrl.Unit.TB_GETITEMRECT, Index, ref TempRect);
                    ButtonRect = (Elrevia.Vcl.Types.TRect)TempRect;
                    if (ReturnRect != 0)
                    {
                        // ...and move the button
                        Elrevia.Vcl.Controls.TControl Btn = this.FButtonHashTable[ButtonData.dwData] as Elrevia.Vcl.Controls.TControl;
                        // A TToolButton is bracketed with its own BeginUpdate and EndUpdate while
                        // its bounds change.
                        if (Btn is TToolButton)
                            (Btn as TToolButton).BeginUpdate();
                        try
                        {
                            if (!(Btn is TToolButton))
                            {
                                // For a windowed child the toolbar's handle is created first.
                                if (Btn is Elrevia.Vcl.Controls.TWinControl)
                                    this.HandleNeeded();
                                Btn.BoundsRect = ButtonRect;
                                if (Btn.Height < (ButtonRect.Bottom - ButtonRect.Top))
                                {
                                    // The spare height is split evenly: a 16 pixel control in a 22
                                    // pixel slot is placed 3 pixels down.
                                    int dtop = ((ButtonRect.Bottom - ButtonRect.Top) - Btn.Height) / 2;
                                    Btn.SetBounds(ButtonRect.Left, ButtonRect.Top + dtop, ButtonRect.Right - ButtonRect.Left, Btn.Height);
                                }
                            }
                            else
                            {
                                Btn.BoundsRect = ButtonRect;
                            }
                        }
                        finally
                        {
                            if (Btn is TToolButton)
                                (Btn as TToolButton).EndUpdate();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Moves every control from native index Index to the last onto its slot, walking from the
        /// end. The update count makes AlignControls, which these bounds changes trigger, return
        /// early instead of recursing. Nothing happens while loading or inside another update.
        /// </summary>
        protected internal void RepositionButtons(int Index)
        {
            int i;
            if (((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csLoading) == 0) && (this.FUpdateCount <= 0))
            {
                this.BeginUpdate();
                try
                {
                    for (i = this.InternalButtonCount() - 1; i >= Index; i--)
                    {
                        this.RepositionButton(i);
                    }
                }
                finally
                {
                    this.EndUpdate();
                }
            }
        }
        
        /// <summary>
        /// At run time mouse messages are first matched to the TToolButton under the cursor so
        /// native tracking and VCL handling both get them. At design time, and for every other
        /// message, the base WndProc handles it.
        /// </summary>
        protected internal override void WndProc(ref Elrevia.Vcl.Messages.TMessage Message)
        {
            MouseSearchRec mouseSearch = default(MouseSearchRec);
            TToolButton tBtn;
            Elrevia.Vcl.Messages.TWMMouse mouseMsg;
            Elrevia.Vcl.Windows.tagMSG peekMsg = default(Elrevia.Vcl.Windows.tagMSG);
            
            if ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0)
            {
                uint TempInt0 = Message.Msg;
                
                // Mouse moves go to the native control for hot tracking unless the button under
                // the cursor drags automatically; the base handler still runs at the end.
                if (TempInt0 == Elrevia.Vcl.Messages.Unit.WM_MOUSEMOVE)
                {
                    mouseMsg = new Elrevia.Vcl.Messages.TWMMouse(Message);
                    if (FindMouseControl(ref mouseSearch, this, ref mouseMsg))
                    {
                        if (mouseSearch.Control.DragMode != Elrevia.Vcl.Controls.TDragMode.dmAutomatic)
                        {
                            object Compatibility_TempWithHandle2 = Message as object;
                            this.DefaultHandler(ref Compatibility_TempWithHandle2);
                            Message = Compatibility_TempWithHandle2 as Elrevia.Vcl.Messages.TMessage;
                        }
                    }
                    else
                    {
                        object Compatibility_TempWithHandle3 = Message as object;
                        this.DefaultHandler(ref Compatibility_TempWithHandle3);
                        Message = Compatibility_TempWithHandle3 as Elrevia.Vcl.Messages.TMessage;
                    }
                }
                else if (TempInt0 == Elrevia.Vcl.Messages.Unit.WM_LBUTTONUP)
                {
                    // A release over a button is passed to the native control first. If that
                    // button is the one holding capture, or is a TToolButton, a down grouped check
                    // button that allows all up is raised, and every button's state is copied back
                    // from the native control.
                    mouseMsg = new Elrevia.Vcl.Messages.TWMMouse(Message);
                    
                    if (FindMouseControl(ref mouseSearch, this, ref mouseMsg))
                    {
                        object Compatibility_TempWithHandle4 = Message as object;
                        this.DefaultHandler(ref Compatibility_TempWithHandle4);
                        Message = Compatibility_TempWithHandle4 as Elrevia.Vcl.Messages.TMessage;
                        // This branch compares the captured control with the control under the
                        // mouse.
                        if (object.Equals(mouseSearch.CapControl, mouseSearch.Control) || mouseSearch.Control is TToolButton)
                        {
                            tBtn = mouseSearch.Control as TToolButton;
                            if (tBtn.Down && tBtn.Grouped && tBtn.AllowAllUp && (tBtn.Style == TToolButtonStyle.tbsCheck))
                                tBtn.Down = false;
                            this.UpdateButtonStates();
                        }
                        else if ((mouseSearch.CapControl is TToolButton) || (mouseSearch.Control as TToolButton).Style == TToolButtonStyle.tbsDropDown)
                        {
                            // A release that falls in neither case returns here without the base
                            // handler.
                            return;
                        }
                    }
                }
                else if (TempInt0 == Elrevia.Vcl.Messages.Unit.WM_LBUTTONDOWN || TempInt0 == Elrevia.Vcl.Messages.Unit.WM_LBUTTONDBLCLK)
                {
                    // Presses over a button open menus. During the menu loop capture passes to the
                    // button. Ordinary VCL handling runs except on the arrow part of a drop-down
                    // button.
                    mouseMsg = new Elrevia.Vcl.Messages.TWMMouse(Message);
                    
                    if (FindMouseControl(ref mouseSearch, this, ref mouseMsg))
                    {
                        tBtn = mouseSearch.Control as TToolButton;
                        if (this.FInMenuLoop && this.MouseCapture)
                            tBtn.MouseCapture = true;
                        // On IE4 or later the last 14 pixels of a drop-down button are its arrow,
                        // which the native control turns into TBN_DROPDOWN: with Left 50 and Width
                        // 36, X below 72 is the body.
                        if ((tBtn.Style != TToolButtonStyle.tbsDropDown) || ((Unit.GetComCtlVersion() >= Unit.ComCtlVersionIE4) && (mouseMsg.XPos < tBtn.Left + tBtn.Width - 14)))
                        {
                            base.WndProc(ref Message);
                        }
                        // The native control sees the press unless a drag has started.
                        if (!mouseSearch.Control.Dragging())
                        {
                            object Temp_tagMSG0 = Message as object;
                            this.DefaultHandler(ref Temp_tagMSG0);
                            Message = Temp_tagMSG0 as Elrevia.Vcl.Messages.TMessage;
                        }
                        // Drop-down buttons and buttons without a menu stop here; others open
                        // their menu.
                        if ((mouseSearch.Control as TToolButton).Style == TToolButtonStyle.tbsDropDown || (((mouseSearch.Control as TToolButton).DropdownMenu == null) && ((mouseSearch.Control as TToolButton).MenuItem == null)))
                        {
                            return;
                        }
                        try
                        {
                            // Open menu...
                            OpenToolbarMenu(this, mouseSearch.Control as TToolButton);
                        }
                        finally
                        {
                            // After the menu closes, a queued press on the toolbar is removed, and
                            // a WM_QUIT found there is posted again so the quit request is kept.
                            peekMsg.message = 0;
                            if (Elrevia.Vcl.Windows.Unit.PeekMessage(out peekMsg, this.Handle, Elrevia.Vcl.Messages.Unit.WM_LBUTTONDOWN, Elrevia.Vcl.Messages.Unit.WM_LBUTTONDOWN, Elrevia.Vcl.Windows.Unit.PM_REMOVE) != 0 && (peekMsg.message == Elrevia.Vcl.Messages.Unit.WM_QUIT))
                            {
                                Elrevia.Vcl.Windows.Unit.PostQuitMessage(peekMsg.wParam);
                            }
                            else
                            {
                                // Otherwise the same message is dispatched again as a release so
                                // the native button does not stay pressed.
                                Message.Msg = Elrevia.Vcl.Messages.Unit.WM_LBUTTONUP;
                                object Temp_tagMSG1_WithCast0 = Message as object;
                                this.Dispatch(ref Temp_tagMSG1_WithCast0);
                                Message = Temp_tagMSG1_WithCast0 as Elrevia.Vcl.Messages.TMessage;
                            }
                        }
                        
                        return;
                    }
                }
            }
            base.WndProc(ref Message);
        }
        
        /// <summary>
        /// Computes the wrap layout and, with AutoSize, the new bounds. For a vertical fit the
        /// buttons wrap to the height, otherwise to the width. When the resulting size differs from
        /// the current one, each button's Wrap flag is set and all buttons are repositioned; if
        /// not, only their states are refreshed. It does nothing without a window handle and
        /// returns true.
        /// </summary>
        protected internal bool WrapButtons(ref int NewWidth, ref int NewHeight)
        {
            bool Result = true;
            TestWrapButtonsRec _f1_TestWrapButtonsRec = default(TestWrapButtonsRec);
            int I;
            bool Temp;
            int widthSlop;
            int heightSlop;
            Elrevia.Vcl.Types.TPoint cs = default(Elrevia.Vcl.Types.TPoint);
            Elrevia.Vcl.Types.TPoint NewClientSize;
            Elrevia.Vcl.Types.TRect ClientRect = default(Elrevia.Vcl.Types.TRect);
            if (this.HandleAllocated())
            {
                int TempInt = this.InternalButtonCount() - 1;
                // In the designer an empty toolbar keeps its size; at run time the layout is
                // computed even with no buttons.
                if ((TempInt >= 0) || ((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(this) & Elrevia.Vcl.Classes.TComponentState.csDesigning) == 0))
                {
                    _f1_TestWrapButtonsRec.WrapStates = null;
                    cs.X = ClientWidth;
                    cs.Y = ClientHeight;
                    // Slop is the non-client size, so NewWidth and NewHeight convert to client
                    // sizes and back.
                    widthSlop = Width - cs.X;
                    heightSlop = Height - cs.Y;
                    ClientRect.BottomRight = cs;
                    // The current layout size is computed first, without test wrap states, so the
                    // result can be compared with it.
                    CalcSize(ref _f1_TestWrapButtonsRec, this, ref cs.X, ref cs.Y);
                    NewClientSize = Elrevia.Vcl.Types.Unit.Point(NewWidth - widthSlop, NewHeight - heightSlop);
                    // Left and right alignment count as vertical and fit the height; an unaligned
                    // toolbar fits whichever client dimension changed less.
                    if (this.Align != Elrevia.Vcl.Controls.TAlign.alNone)
                        Temp = ((this.Align >= Elrevia.Vcl.Controls.TAlign.alLeft) && (this.Align < Elrevia.Vcl.Controls.TAlign.alClient));
                    else
                        Temp = (System.Math.Abs(NewClientSize.X - ClientRect.Right) < System.Math.Abs(NewClientSize.Y - ClientRect.Bottom));
                    if (this.Wrapable)
                    {
                        // One bit per entry in FButtons holds the test wrap states, so the buttons
                        // are not changed until a new layout is chosen.
                        _f1_TestWrapButtonsRec.WrapStates = new Elrevia.Vcl.Classes.TBits();
                        try
                        {
                            _f1_TestWrapButtonsRec.WrapStates.Size = this.FButtons.Count;
                            if (Temp)
                                WrapToHeight(this, ref _f1_TestWrapButtonsRec, ref NewClientSize.X, ref NewClientSize.Y);
                            else
                                WrapToWidth(this, ref _f1_TestWrapButtonsRec, ref NewClientSize.X, ref NewClientSize.Y);
                            CalcSize(ref _f1_TestWrapButtonsRec, this, ref NewClientSize.X, ref NewClientSize.Y);
                            // The wrap flags are applied only when the client size would change;
                            // the width is compared only for vertical or unaligned toolbars.
                            if (((Temp || (this.Align == Elrevia.Vcl.Controls.TAlign.alNone)) && (NewClientSize.X != cs.X)) || (NewClientSize.Y != cs.Y))
                            {
                                for (I = 0; I < _f1_TestWrapButtonsRec.WrapStates.Size; I++)
                                {
                                    if (this.FButtons[I] is TToolButton)
                                        (this.FButtons[I] as TToolButton).Wrap = _f1_TestWrapButtonsRec.WrapStates[I];
                                }
                                this.RepositionButtons(0);
                            }
                            else
                                this.UpdateButtonStates();
                        }
                        finally
                        {
                            _f1_TestWrapButtonsRec.WrapStates.Free();
                        }
                    }
                    else
                        CalcSize(ref _f1_TestWrapButtonsRec, this, ref NewClientSize.X, ref NewClientSize.Y);
                    // AutoSize changes the width for vertical or unaligned toolbars and the height
                    // for horizontal or unaligned ones; client-aligned toolbars keep their bounds.
                    if (this.AutoSize && this.Align != Elrevia.Vcl.Controls.TAlign.alClient)
                    {
                        if (Temp || (this.Align == Elrevia.Vcl.Controls.TAlign.alNone))
                            NewWidth = NewClientSize.X + widthSlop;
                        if (!Temp || (this.Align == Elrevia.Vcl.Controls.TAlign.alNone))
                            NewHeight = NewClientSize.Y + heightSlop;
                    }
                }
            }
            return Result;
        }
        
        private static uint GetImageBitmap([In] TToolBar ToolBar, Elrevia.Vcl.ImgList.TCustomImageList ImageList)
        {
            Elrevia.Vcl.Graphics.TBitmap Bitmap = new Elrevia.Vcl.Graphics.TBitmap();
            try
            {
                Bitmap.Width = ImageList.Width * ImageList.Count;
                Bitmap.Height = ImageList.Height;
                Elrevia.Vcl.Types.TRect R = Elrevia.Vcl.Types.Unit.Rect(0, 0, ToolBar.Width, ToolBar.Height);
                Elrevia.Vcl.Graphics.TCanvas Canvas = Bitmap.Canvas;
                Canvas.Brush.Color = Elrevia.Vcl.Graphics.Unit.clBtnFace;
                Canvas.FillRect(R);
                // Images are drawn transparently so the face color shows through.
                for (int I = 0; I < ImageList.Count; I++)
                {
                    Elrevia.Vcl.CommCtrl.Unit.ImageList_Draw(ImageList.Handle, I, Bitmap.Canvas.Handle, I * ImageList.Width, 0, Elrevia.Vcl.CommCtrl.Unit.ILD_TRANSPARENT);
                }
                // ReleaseHandle takes the handle from the TBitmap, so freeing the TBitmap leaves
                // it valid for the caller.
                return Bitmap.ReleaseHandle();
            }
            finally
            {
                Bitmap.Free();
            }
        }
        
        /// <summary>
        /// Lays out the buttons on paper to get the content size in AWidth and AHeight, starting at
        /// X = Indent. Runtime-invisible controls are skipped, and the last control never wraps.
        /// Non-flat toolbars add 2 pixels of height. Three 23-wide buttons, Indent 0, ButtonHeight
        /// 22 and Flat give 69 by 22.
        /// </summary>
        private static void CalcSize([In] ref TestWrapButtonsRec WrapRec, [In] TToolBar ToolBar, ref int AWidth, ref int AHeight)
        {
            AWidth = 0;
            AHeight = 0;
            Elrevia.Vcl.Controls.TControl Control;
            int Temp;
            bool Wrap;
            int X = ToolBar.Indent;
            int Y = 0;
            for (int I = 0; I < ToolBar.FButtons.Count; I++)
            {
                Control = ToolBar.FButtons[I] as Elrevia.Vcl.Controls.TControl;
                // In the designer every control counts, so hidden ones keep their space.
                if (((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(ToolBar) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) || Control.Visible)
                {
                    // Test wrap states take priority over the buttons' own Wrap flags; plain
                    // controls never wrap.
                    if ((Control is TToolButton) && (I < ToolBar.FButtons.Count - 1))
                    {
                        if (WrapRec.WrapStates != null)
                            Wrap = WrapRec.WrapStates[I];
                        else
                            Wrap = (Control as TToolButton).Wrap;
                    }
                    else
                        Wrap = false;
                    if ((Control is TToolButton) && (((Control as TToolButton).Style == TToolButtonStyle.tbsSeparator) || ((Control as TToolButton).Style == TToolButtonStyle.tbsDivider)))
                    {
                        int SeparatorWidth = Control.Width;
                        // On some common-control versions separators take two thirds of their
                        // width, so a 6 pixel separator counts as 4.
                        if ((Unit.GetComCtlVersion() < Unit.ComCtlVersionIE4) || (!ToolBar.Flat && (Unit.GetComCtlVersion() >= Unit.ComCtlVersionIE401)))
                            SeparatorWidth = (SeparatorWidth << 1) / 3;
                        // A wrapping separator adds its height to the row below instead of width
                        // to its own row.
                        if (Wrap && (I < ToolBar.FButtons.Count - 1))
                        {
                            Temp = Y + ToolBar.ButtonHeight + SeparatorWidth;
                            if (Temp > AHeight)
                                AHeight = Temp;
                        }
                        else
                        {
                            Temp = X + Control.Width;
                            if (Temp > AWidth)
                                AWidth = Temp;
                        }
                        if (Wrap)
                            Y += SeparatorWidth;
                    }
                    else
                    {
                        Temp = X + Control.Width;
                        if (Temp > AWidth)
                            AWidth = Temp;
                        Temp = Y + ToolBar.ButtonHeight;
                        if (Temp > AHeight)
                            AHeight = Temp;
                    }
                    // A wrap starts a new row one button height lower, back at the indent.
                    if (Wrap)
                    {
                        X = ToolBar.Indent;
                        Y += ToolBar.ButtonHeight;
                    }
                    else
                        X += Control.Width;
                }
            }
            if ((AHeight > 0) && !ToolBar.Flat)
                AHeight = AHeight + 2;
        }
        
        /// <summary>
        /// Greedy wrap of all buttons into rows no wider than MaxWidth, written to WrapRec; returns
        /// the row count. When a non-separator would pass the limit, the nearest earlier visible
        /// separator wraps if it is not already wrapping. Failing that, the nearest earlier visible
        /// button wraps. MaxWidth 0 wraps as often as possible and int.MaxValue never wraps.
        /// </summary>
        private static int WrapButtonsAt([In] ref TestWrapButtonsRec WrapRec, [In] TToolBar ToolBar, int MaxWidth)
        {
            int J;
            Elrevia.Vcl.Controls.TControl Control;
            TToolButton Button;
            bool Found;
            int Rows = 1;
            int X = ToolBar.Indent;
            for (int I = 0; I < ToolBar.FButtons.Count; I++)
            {
                Control = ToolBar.FButtons[I] as Elrevia.Vcl.Controls.TControl;
                // Wrap bits are cleared as the scan reaches each TToolButton, so bits from a
                // previous call do not survive.
                if (Control is TToolButton)
                    WrapRec.WrapStates[I] = false;
                if (((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(ToolBar) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) || Control.Visible)
                {
                    // Separators may run past the limit; only real buttons trigger a wrap.
                    if ((X + Control.Width > MaxWidth) && !((Control is TToolButton) && (((Control as TToolButton).Style == TToolButtonStyle.tbsSeparator) || ((Control as TToolButton).Style == TToolButtonStyle.tbsDivider))))
                    {
                        Found = false;
                        // The search starts at I, so the overflowing control itself can be the
                        // separator chosen.
                        for (J = I; J >= 0; J--)
                        {
                            if (ToolBar.FButtons[J] is TToolButton)
                            {
                                Button = ToolBar.FButtons[J] as TToolButton;
                                if ((((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(Button) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) || Button.Visible) && ((Button.Style == TToolButtonStyle.tbsSeparator) || (Button.Style == TToolButtonStyle.tbsDivider)))
                                {
                                    if (!WrapRec.WrapStates[J])
                                    {
                                        Found = true;
                                        I = J;
                                        X = ToolBar.Indent;
                                        WrapRec.WrapStates[J] = true;
                                        Rows++;
                                    }
                                    break;
                                }
                            }
                        }
                        if (Found)
                            continue;
                        // Without a usable separator the nearest earlier visible button wraps
                        // instead; if it already wraps, the control stays on the overflowing row.
                        for (J = I - 1; J >= 0; J--)
                        {
                            if (ToolBar.FButtons[J] is TToolButton)
                            {
                                Button = ToolBar.FButtons[J] as TToolButton;
                                if (((Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(Button) & Elrevia.Vcl.Classes.TComponentState.csDesigning) != 0) || Button.Visible)
                                {
                                    if (!WrapRec.WrapStates[J])
                                    {
                                        Found = true;
                                        I = J;
                                        X = ToolBar.Indent;
                                        WrapRec.WrapStates[J] = true;
                                        Rows++;
                                    }
                                    break;
                                }
                            }
                        }
                        if (Found)
                            continue;
                    }
                    // X moves only for counted controls; hidden runtime controls take no space.
                    X += Control.Width;
                }
            }
            return Rows;
        }
        
        /// <summary>
        /// Binary search for a width whose wrapped layout fits AHeight, leaving that wrapping in
        /// WrapRec. MinSize starts as the most wrapped layout and MaxSize as a single row. Each
        /// step wraps at the midpoint width. A layout that is too tall raises the lower bound, and
        /// one that is shorter than AHeight lowers the upper bound. An exact height match, or a
        /// step that makes no progress, ends the search.
        /// </summary>
        private static int WrapToHeight([In] TToolBar ToolBar, [In] ref TestWrapButtonsRec WrapRec, ref int AWidth, ref int AHeight)
        {
            Elrevia.Vcl.Types.TPoint Size;
            int Rows;
            Elrevia.Vcl.Types.TPoint MinSize = default(Elrevia.Vcl.Types.TPoint);
            Elrevia.Vcl.Types.TPoint MaxSize = default(Elrevia.Vcl.Types.TPoint);
            Elrevia.Vcl.Types.TPoint LastSize = Elrevia.Vcl.Types.Unit.Point(-1, -1);
            Size = Elrevia.Vcl.Types.Unit.Point(0, 0);
            Rows = 0;
            // Wrapping at width 0 gives the narrowest, tallest layout and int.MaxValue the widest,
            // single-row one.
            WrapButtonsAt(ref WrapRec, ToolBar, 0);
            CalcSize(ref WrapRec, ToolBar, ref MinSize.X, ref MinSize.Y);
            WrapButtonsAt(ref WrapRec, ToolBar, int.MaxValue);
            CalcSize(ref WrapRec, ToolBar, ref MaxSize.X, ref MaxSize.Y);
            while (MinSize.X < MaxSize.X)
            {
                LastSize = Size;
                Size.X = (MinSize.X + MaxSize.X) / 2;
                Rows = WrapButtonsAt(ref WrapRec, ToolBar, Size.X);
                CalcSize(ref WrapRec, ToolBar, ref Size.X, ref Size.Y);
                // Too tall at this width, so the layout needs to be wider.
                if (AHeight < Size.Y)
                {
                    // If the narrow bound repeats, the search cannot move, so the widest layout is
                    // used.
                    if ((MinSize.X == Size.X) && (MinSize.Y == Size.Y))
                    {
                        Rows = WrapButtonsAt(ref WrapRec, ToolBar, MaxSize.X);
                        break;
                    }
                    MinSize = Size;
                }
                else
                {
                    // An exact height match ends the search with the current wrapping.
                    if (AHeight <= Size.Y)
                        break;
                    MaxSize = Size;
                    // A repeated size means the search has stopped moving.
                    if ((LastSize.X == Size.X) && (LastSize.Y == Size.Y))
                        break;
                }
            }
            return Rows;
        }
        
        /// <summary>
        /// Finds the narrowest width that keeps the row count the buttons get at AWidth, then wraps
        /// at the true content width. With AWidth 100 and three 23-wide buttons, 100 gives 1 row
        /// and 0 gives 3. Midpoints 50, 75, 62, 68, 71 and 69 then narrow the width to 69, the
        /// exact row width. The caller uses the wrap bits left in WrapRec, not the return value.
        /// </summary>
        private static int WrapToWidth([In] TToolBar ToolBar, [In] ref TestWrapButtonsRec WrapRec, ref int AWidth, ref int AHeight)
        {
            int MidWidth, TestRows;
            int Result = 0;
            int MinWidth = 0;
            int MaxWidth = AWidth;
            int Rows = WrapButtonsAt(ref WrapRec, ToolBar, MaxWidth);
            TestRows = WrapButtonsAt(ref WrapRec, ToolBar, 0);
            // If even width 0 gives the same rows, no narrower layout is possible and the search
            // is skipped.
            if (Rows != TestRows)
            {
                while (MinWidth < MaxWidth)
                {
                    MidWidth = (MinWidth + MaxWidth) / 2;
                    TestRows = WrapButtonsAt(ref WrapRec, ToolBar, MidWidth);
                    if (TestRows == Rows)
                        MaxWidth = MidWidth;
                    else
                    {
                        // When the midpoint stops moving, the wrapping for the upper bound is
                        // restored and the search ends.
                        if (MinWidth == MidWidth)
                        {
                            WrapButtonsAt(ref WrapRec, ToolBar, MaxWidth);
                            break;
                        }
                        MinWidth = MidWidth;
                    }
                }
            }
            // The final layout is measured and the buttons wrapped again at exactly that width, so
            // the wrap bits match what CalcSize reports.
            Elrevia.Vcl.Types.TPoint Size = default(Elrevia.Vcl.Types.TPoint);
            CalcSize(ref WrapRec, ToolBar, ref Size.X, ref Size.Y);
            WrapButtonsAt(ref WrapRec, ToolBar, Size.X);
            return Result;
        }
        
        /// <summary>
        /// Fills Search with the child holding capture, if it belongs to this toolbar, and the
        /// control under the mouse. Returns true only for a TToolButton that is not being dragged.
        /// </summary>
        private static bool FindMouseControl([In] ref MouseSearchRec Search, [In] TToolBar ToolBar, ref Elrevia.Vcl.Messages.TWMMouse Mouse)
        {
            // The captured control is only taken when the toolbar window itself holds capture.
            if (Elrevia.Vcl.Windows.Unit.GetCapture() == ToolBar.Handle)
            {
                Search.CapControl = Elrevia.Vcl.Controls.Unit.GetCaptureControl();
                if ((Search.CapControl != null) && !object.Equals(Search.CapControl.Parent, ToolBar))
                    Search.CapControl = null;
            }
            else
                Search.CapControl = null;
            Search.Control = ToolBar.ControlAtPos(Elrevia.Vcl.Windows.Unit.SmallPointToPoint(Mouse.Pos), false, false);
            return (Search.Control != null) && (Search.Control is TToolButton) && !Search.Control.Dragging();
        }
        
        /// <summary>
        /// True when any TToolButton has a MenuItem; WMSysCommand uses it to decide whether Alt
        /// starts toolbar menu tracking.
        /// </summary>
        private static bool HasMenuButtons([In] TToolBar ToolBar)
        {
            bool Result = false;
            for (int I = 0; I < ToolBar.FButtons.Count; I++)
            {
                if ((ToolBar.FButtons[I] is TToolButton) && ((ToolBar.FButtons[I] as TToolButton).MenuItem != null))
                {
                    Result = true;
                    break;
                }
            }
            return Result;
        }
        
        #region Properties
        /// <summary>
        /// Counts every entry in FButtons, plain controls included, not just TToolButtons.
        /// </summary>
        [Browsable(false)]
        public int ButtonCount
        {
          get { return this.GetButtonCount(); }
        }
        
        /// <summary>
        /// Indexer over FButtons; a plain control at Index gives null.
        /// </summary>
        [IndexerName("Buttons")]
        [Browsable(false)]
        public TToolButton this[int Index]
        {
          get { return this.GetButton(Index); }
        }
        
        /// <summary>
        /// The canvas has a DC only during custom-draw callbacks, so drawing on it is meant for
        /// those handlers.
        /// </summary>
        [Browsable(false)]
        public Elrevia.Vcl.Graphics.TCanvas Canvas
        {
          get { return this.FCanvas; }
        }
        
        /// <summary>
        /// Registry subkey under HKEY_CURRENT_USER used by SaveButtons for customization save and
        /// restore.
        /// </summary>
        [Browsable(false)]
        public string CustomizeKeyName
        {
            get { return this.FCustomizeKeyName; }
            set { this.FCustomizeKeyName = value; }
        }
        
        [Browsable(false)]
        public string CustomizeValueName
        {
            get { return this.FCustomizeValueName; }
            set { this.FCustomizeValueName = value; }
        }
        
        /// <summary>
        /// Reads the native row count, so a window handle must exist.
        /// </summary>
        [Browsable(false)]
        public int RowCount
        {
          get { return this.GetRowCount(); }
        }

        /// <summary>
        /// The hidden base property is redeclared only to publish it with toolbar-specific default
        /// and browsable attributes.
        /// </summary>
        [DefaultValue((short)1)]
        [Browsable(true)]
        public new Elrevia.Vcl.Controls.TAlign Align
        {
            get { return base.Align; }
            set { base.Align = value; }
        }
        public new Elrevia.Vcl.Controls.TAnchors Anchors
        {
            get { return base.Anchors; }
            set { base.Anchors = value; }
        }
        public new bool stored_Anchors()
        {
            return base.stored_Anchors();
        }
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }
        [Browsable(true)]
        [DefaultValue(0)]
        public new Elrevia.Vcl.Controls.TBorderWidth BorderWidth
        {
            get { return base.BorderWidth; }
            set { base.BorderWidth = value; }
        }
        /// <summary>
        /// Setting the height goes through SetButtonHeight, which rebuilds all native buttons.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(22)]
        public int ButtonHeight
        {
            get { return this.FButtonHeight; }
            set { this.SetButtonHeight(value); }
        }
        [Browsable(true)]
        [DefaultValue(23)]
        public int ButtonWidth
        {
            get { return this.FButtonWidth; }
            set { this.SetButtonWidth(value); }
        }
        public new string Caption
        {
            get { return base.Caption; }
            set { base.Caption = value; }
        }
        public new bool stored_Caption()
        {
            return base.stored_Caption();
        }
        public new Elrevia.Vcl.Graphics.TColor Color
        {
            get { return base.Color; }
            set { base.Color = value; }
        }
        public new bool stored_Color()
        {
            return base.stored_Color();
        }
        [Browsable(true)]
        new public Elrevia.Vcl.Controls.TSizeConstraints Constraints
        {
            get { return base.Constraints; }
            set { base.Constraints = value; }
        }
        
        /// <summary>
        /// Turning customization on or off recreates the window with or without the customize
        /// style.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool Customizable
        {
            get { return this.FCustomizable; }
            set { this.SetCustomizable(value); }
        }
        public new bool Ctl3D
        {
            get { return base.Ctl3D; }
            set { base.Ctl3D = value; }
        }
        public new bool stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }
        [Browsable(true)]
        public TCustomImageList DisabledImages
        {
            get { return this.FDisabledImages; }
            set { this.SetDisabledImages(value); }
        }
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new bool DockSite
        {
            get { return base.DockSite; }
            set { base.DockSite = value; }
        }
        [Browsable(true)]
        [DefaultValue((short)(-12))]
        public new Elrevia.Vcl.Controls.TCursor DragCursor
        {
            get { return base.DragCursor; }
            set { base.DragCursor = value; }
        }
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new Elrevia.Vcl.Controls.TDragKind DragKind
        {
            get { return base.DragKind; }
            set { base.DragKind = value; }
        }
        [DefaultValue((short)0)]
        [Browsable(true)]
        public new Elrevia.Vcl.Controls.TDragMode DragMode
        {
            get { return base.DragMode; }
            set { base.DragMode = value; }
        }
        [DefaultValue((short)2)]
        [Browsable(true)]
        public new Elrevia.Vcl.ToolWin.TEdgeBorders EdgeBorders
        {
            get { return base.EdgeBorders; }
            set { base.EdgeBorders = value; }
        }
        [DefaultValue((short)1)]
        [Browsable(true)]
        public new Elrevia.Vcl.ToolWin.TEdgeStyle EdgeInner
        {
            get { return base.EdgeInner; }
            set { base.EdgeInner = value; }
        }
        [DefaultValue((short)2)]
        [Browsable(true)]
        public new Elrevia.Vcl.ToolWin.TEdgeStyle EdgeOuter
        {
            get { return base.EdgeOuter; }
            set { base.EdgeOuter = value; }
        }
        public new bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        public new bool stored_Enabled()
        {
            return base.stored_Enabled();
        }
        /// <summary>
        /// Flat changes the window style, so setting it recreates the window.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool Flat
        {
            get { return this.FFlat; }
            set { this.SetFlat(value); }
        }
        public new Elrevia.Vcl.Graphics.TFont Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }
        public new bool stored_Font()
        {
            return base.stored_Font();
        }
        [DefaultValue(32)]
        [Browsable(true)]
        public new int Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool HideClippedButtons
        {
            get { return this.FHideClippedButtons; }
            set { this.SetHideClippedButtons(value); }
        }
        [Browsable(true)]
        public TCustomImageList HotImages
        {
            get { return this.FHotImages; }
            set { this.SetHotImages(value); }
        }
        /// <summary>
        /// Setting Images switches change links and rebuilds buttons through SetImages.
        /// </summary>
        [Browsable(true)]
        public TCustomImageList Images
        {
            get { return this.FImages; }
            set { this.SetImages(value); }
        }
        /// <summary>
        /// Indent moves every row; it is applied to the native control when buttons are rebuilt
        /// after the window is recreated.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        public int Indent
        {
            get { return this.FIndent; }
            set { this.SetIndent(value); }
        }
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool List
        {
            get { return this.FList; }
            set { this.SetList(value); }
        }
        /// <summary>
        /// Assigning a menu replaces all buttons with ones made from its top-level items; see
        /// SetMenu.
        /// </summary>
        [Browsable(true)]
        public TMainMenu Menu
        {
            get { return this.FMenu; }
            set { this.SetMenu(value); }
        }
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool ParentColor
        {
            get { return base.ParentColor; }
            set { base.ParentColor = value; }
        }
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool ParentFont
        {
            get { return base.ParentFont; }
            set { base.ParentFont = value; }
        }
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool ParentShowHint
        {
            get { return base.ParentShowHint; }
            set { base.ParentShowHint = value; }
        }
        [Browsable(true)]
        public new Elrevia.Vcl.Menus.TPopupMenu PopupMenu
        {
            get { return base.PopupMenu; }
            set { base.PopupMenu = value; }
        }
        /// <summary>
        /// Captions change the window style and button sizes, so setting ShowCaptions recreates the
        /// window outside loading.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool ShowCaptions
        {
            get { return this.FShowCaptions; }
            set { this.SetShowCaptions(value); }
        }
        public new bool ShowHint
        {
            get { return base.ShowHint; }
            set { base.ShowHint = value; }
        }
        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new Elrevia.Vcl.Controls.TTabOrder TabOrder
        {
            get { return base.TabOrder; }
            set { base.TabOrder = value; }
        }
        [Browsable(true)]
        [DefaultValue((short)0)]
        public new bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }
        /// <summary>
        /// Transparent has no DefaultValue; stored_Transparent decides streaming from whether it
        /// was ever assigned.
        /// </summary>
        public bool Transparent
        {
            get { return this.FTransparent; }
            set { this.SetTransparent(value); }
        }
        /// <summary>
        /// True once Transparent has been assigned, even if only with the theme-based default.
        /// </summary>
        public bool stored_Transparent()
        {
            return this.FTransparentSet;
        }
        public new bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }
        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }
        /// <summary>
        /// Wrapable only affects layout computed by WrapButtons; it takes effect at once only with
        /// AutoSize.
        /// </summary>
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool Wrapable
        {
            get { return this.FWrapable; }
            set { this.SetWrapable(value); }
        }
        
        /// <summary>
        /// The accessors are synchronized on the instance so event reads and writes from different
        /// threads do not interleave.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTBAdvancedCustomDrawEvent get_OnAdvancedCustomDraw() { return this.FOnAdvancedCustomDraw; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAdvancedCustomDraw(TTBAdvancedCustomDrawEvent Value) { this.FOnAdvancedCustomDraw = Value; }
        /// <summary>
        /// The event holds one handler: add replaces whatever was set, and remove clears it only if
        /// the same delegate is passed.
        /// </summary>
        public event TTBAdvancedCustomDrawEvent OnAdvancedCustomDraw
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.set_OnAdvancedCustomDraw(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(this.get_OnAdvancedCustomDraw(), value)) this.set_OnAdvancedCustomDraw(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTBAdvancedCustomDrawBtnEvent get_OnAdvancedCustomDrawButton() { return this.FOnAdvancedCustomDrawButton; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAdvancedCustomDrawButton(TTBAdvancedCustomDrawBtnEvent Value) { this.FOnAdvancedCustomDrawButton = Value; }
        public event TTBAdvancedCustomDrawBtnEvent OnAdvancedCustomDrawButton
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.set_OnAdvancedCustomDrawButton(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(this.get_OnAdvancedCustomDrawButton(), value)) this.set_OnAdvancedCustomDrawButton(null); }
        }
        /// <summary>
        /// Inherited events such as OnClick are forwarded to the base class, whose add and remove
        /// are used unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnClick() { return base.get_OnClick(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnClick(Value); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            return base.stored_OnClick();
        }
        new public event Elrevia.Vcl.Classes.TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnClick -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup() { return base.get_OnContextPopup(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value) { base.set_OnContextPopup(Value); }
        new public event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnContextPopup += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnContextPopup -= value; }
        }
        /// <summary>
        /// OnCustomDraw, like the other toolbar events below, keeps a single handler that a new add
        /// replaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTBCustomDrawEvent get_OnCustomDraw() { return this.FOnCustomDraw; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCustomDraw(TTBCustomDrawEvent Value) { this.FOnCustomDraw = Value; }
        public event TTBCustomDrawEvent OnCustomDraw
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.set_OnCustomDraw(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(this.get_OnCustomDraw(), value)) this.set_OnCustomDraw(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTBCustomDrawBtnEvent get_OnCustomDrawButton() { return this.FOnCustomDrawButton; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCustomDrawButton(TTBCustomDrawBtnEvent Value) { this.FOnCustomDrawButton = Value; }
        public event TTBCustomDrawBtnEvent OnCustomDrawButton
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.set_OnCustomDrawButton(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(this.get_OnCustomDrawButton(), value)) this.set_OnCustomDrawButton(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTBButtonEvent get_OnCustomizeAdded() { return this.FOnCustomizeAdded; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCustomizeAdded(TTBButtonEvent Value) { this.FOnCustomizeAdded = Value; }
        public event TTBButtonEvent OnCustomizeAdded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.set_OnCustomizeAdded(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(this.get_OnCustomizeAdded(), value)) this.set_OnCustomizeAdded(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTBCustomizeQueryEvent get_OnCustomizeCanInsert() { return this.FOnCustomizeCanInsert; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCustomizeCanInsert(TTBCustomizeQueryEvent Value) { this.FOnCustomizeCanInsert = Value; }
        public event TTBCustomizeQueryEvent OnCustomizeCanInsert
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.set_OnCustomizeCanInsert(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(this.get_OnCustomizeCanInsert(), value)) this.set_OnCustomizeCanInsert(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTBCustomizeQueryEvent get_OnCustomizeCanDelete() { return this.FOnCustomizeCanDelete; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCustomizeCanDelete(TTBCustomizeQueryEvent Value) { this.FOnCustomizeCanDelete = Value; }
        public event TTBCustomizeQueryEvent OnCustomizeCanDelete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.set_OnCustomizeCanDelete(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(this.get_OnCustomizeCanDelete(), value)) this.set_OnCustomizeCanDelete(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnCustomized() { return this.FOnCustomized; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCustomized(Elrevia.Vcl.Classes.TNotifyEvent Value) { this.FOnCustomized = Value; }
        public event Elrevia.Vcl.Classes.TNotifyEvent OnCustomized
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.set_OnCustomized(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(this.get_OnCustomized(), value)) this.set_OnCustomized(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTBButtonEvent get_OnCustomizeDelete() { return this.FOnCustomizeDelete; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCustomizeDelete(TTBButtonEvent Value) { this.FOnCustomizeDelete = Value; }
        public event TTBButtonEvent OnCustomizeDelete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.set_OnCustomizeDelete(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(this.get_OnCustomizeDelete(), value)) this.set_OnCustomizeDelete(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnCustomizing() { return this.FOnCustomizing; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCustomizing(Elrevia.Vcl.Classes.TNotifyEvent Value) { this.FOnCustomizing = Value; }
        public event Elrevia.Vcl.Classes.TNotifyEvent OnCustomizing
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.set_OnCustomizing(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(this.get_OnCustomizing(), value)) this.set_OnCustomizing(null); }
        }
        /// <summary>
        /// The new-button handler supplies extra buttons for the customize dialog through
        /// FillButtonInfo, which sets their toolbar link.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TTBNewButtonEvent get_OnCustomizeNewButton() { return this.FOnCustomizeNewButton; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCustomizeNewButton(TTBNewButtonEvent Value) { this.FOnCustomizeNewButton = Value; }
        public event TTBNewButtonEvent OnCustomizeNewButton
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.set_OnCustomizeNewButton(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(this.get_OnCustomizeNewButton(), value)) this.set_OnCustomizeNewButton(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnCustomizeReset() { return this.FOnCustomizeReset; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCustomizeReset(Elrevia.Vcl.Classes.TNotifyEvent Value) { this.FOnCustomizeReset = Value; }
        public event Elrevia.Vcl.Classes.TNotifyEvent OnCustomizeReset
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.set_OnCustomizeReset(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (object.ReferenceEquals(this.get_OnCustomizeReset(), value)) this.set_OnCustomizeReset(null); }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnDblClick() { return base.get_OnDblClick(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnDblClick(Value); }
        new public event Elrevia.Vcl.Classes.TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDblClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDblClick -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TDockDropEvent get_OnDockDrop() { return base.OnDockDrop; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDockDrop(Elrevia.Vcl.Controls.TDockDropEvent Value) { base.OnDockDrop = Value; }
        new public event Elrevia.Vcl.Controls.TDockDropEvent OnDockDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDockDrop += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDockDrop -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TDockOverEvent get_OnDockOver() { return base.OnDockOver; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDockOver(Elrevia.Vcl.Controls.TDockOverEvent Value) { base.OnDockOver = Value; }
        new public event Elrevia.Vcl.Controls.TDockOverEvent OnDockOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDockOver += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDockOver -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop() { return base.get_OnDragDrop(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value) { base.set_OnDragDrop(Value); }
        new public event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDragDrop += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDragDrop -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver() { return base.get_OnDragOver(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value) { base.set_OnDragOver(Value); }
        new public event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDragOver += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDragOver -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock() { return base.get_OnEndDock(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value) { base.set_OnEndDock(Value); }
        new public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEndDock += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEndDock -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag() { return base.get_OnEndDrag(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value) { base.set_OnEndDrag(Value); }
        new public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEndDrag += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEndDrag -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter() { return base.get_OnEnter(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnEnter(Value); }
        new public event Elrevia.Vcl.Classes.TNotifyEvent OnEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEnter += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEnter -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnExit() { return base.get_OnExit(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnExit(Value); }
        new public event Elrevia.Vcl.Classes.TNotifyEvent OnExit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnExit += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnExit -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TGetSiteInfoEvent get_OnGetSiteInfo() { return base.OnGetSiteInfo; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnGetSiteInfo(Elrevia.Vcl.Controls.TGetSiteInfoEvent Value) { base.OnGetSiteInfo = Value; }
        new public event Elrevia.Vcl.Controls.TGetSiteInfoEvent OnGetSiteInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnGetSiteInfo += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnGetSiteInfo -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TMouseEvent get_OnMouseDown() { return base.get_OnMouseDown(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(Elrevia.Vcl.Controls.TMouseEvent Value) { base.set_OnMouseDown(Value); }
        new public event Elrevia.Vcl.Controls.TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseDown -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TMouseMoveEvent get_OnMouseMove() { return base.get_OnMouseMove(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(Elrevia.Vcl.Controls.TMouseMoveEvent Value) { base.set_OnMouseMove(Value); }
        new public event Elrevia.Vcl.Controls.TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseMove += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseMove -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TMouseEvent get_OnMouseUp() { return base.get_OnMouseUp(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(Elrevia.Vcl.Controls.TMouseEvent Value) { base.set_OnMouseUp(Value); }
        new public event Elrevia.Vcl.Controls.TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseUp += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseUp -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnResize() { return base.OnResize; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnResize(Elrevia.Vcl.Classes.TNotifyEvent Value) { base.OnResize = Value; }
        new public event Elrevia.Vcl.Classes.TNotifyEvent OnResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnResize += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnResize -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock() { return base.get_OnStartDock(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value) { base.set_OnStartDock(Value); }
        new public event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnStartDock += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnStartDock -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag() { return base.get_OnStartDrag(); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value) { base.set_OnStartDrag(Value); }
        new public event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnStartDrag += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnStartDrag -= value; }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TUnDockEvent get_OnUnDock() { return base.OnUnDock; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnUnDock(Elrevia.Vcl.Controls.TUnDockEvent Value) { base.OnUnDock = Value; }
        new public event Elrevia.Vcl.Controls.TUnDockEvent OnUnDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnUnDock += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnUnDock -= value; }
        }
        #endregion
    }
}
