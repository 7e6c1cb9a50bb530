/*
 * Implements a graphic control that shows one action client item on an action bar, sizing itself
 * from margins, image and caption, then painting background, glyph, text, separator and
 * design-time markers. Setters for margins, small icon, spacing and glyph layout call CalcBounds,
 * which measures the caption through UpdateTextBounds, resizes and realigns when the size changes,
 * and then runs CalcLayout to place FGlyphPos and FTextBounds for Paint to use. Selection and drop
 * markers are coordinated among sibling controls by broadcasting messages through Parent:
 * SetSelected and SetDropPoint send them, and CMItemSelected and CMItemDropPoint react to them.
 * Design-time drag, drop and mouse handling decide which messages the control handles itself.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Types;
using Unit = Elrevia.Vcl.ActnMan.Unit;

namespace Elrevia.Vcl.ActnMan
{
    public partial class TCustomActionControl : TGraphicControl
    {
        /// <summary>
        /// Read only by WMSetText to resize the bar; the ActionBar property does not use this field
        /// and casts Parent instead.
        /// </summary>
        internal TCustomActionBar FActionBar;
        /// <summary>
        /// The item this control shows, assigned through SetActionClient; while it is null most
        /// sizing, layout and action methods do nothing.
        /// </summary>
        internal TActionClientItem FActionClient;
        /// <summary>
        /// When true, Paint draws the drop marker last; SetDropPoint broadcasts so sibling controls
        /// clear their own marker.
        /// </summary>
        internal bool FDropPoint;
        /// <summary>
        /// Selects the branch used by CalcBounds and CalcLayout; the constructor starts it at
        /// blGlyphLeft.
        /// </summary>
        internal TButtonLayout FGlyphLayout;
        /// <summary>
        /// Top-left corner where Paint draws the image, recomputed by every CalcLayout call.
        /// </summary>
        internal TPoint FGlyphPos;
        /// <summary>
        /// Inner padding on each side, 4 pixels each by default, added around image and caption
        /// when sizing.
        /// </summary>
        internal TRect FMargins;
        internal bool FSelected;
        /// <summary>
        /// Setting it re-sizes and realigns; GetImageSize reads the collection's SmallIcons flag,
        /// not this field.
        /// </summary>
        internal bool FSmallIcon;
        /// <summary>
        /// Gap between image and caption; CaptionSpacing applies it only when both an image width
        /// and a caption width are present.
        /// </summary>
        internal int FSpacing;
        /// <summary>
        /// Caption rectangle, measured from an empty rect by UpdateTextBounds and then moved into
        /// place by CalcLayout.
        /// </summary>
        internal TRect FTextBounds;
        /// <summary>
        /// Chooses brush style index 1 of cBrushStyles while unselected, and clears csOpaque in
        /// ControlStyle.
        /// </summary>
        internal bool FTransparent;
        
        /// <summary>
        /// Returns the measured caption width when the caption is shown, when there is no glyph, or
        /// when the collection shows all captions; otherwise 0, so the caption takes no space. For
        /// example an item with a glyph and a hidden caption under selective options yields 0, and
        /// CalcBounds then makes the control only margins plus image wide.
        /// </summary>
        internal int TextBoundsWidth()
        {
            if ((ActionClient != null && ShowCaption) || !HasGlyph() || 
                ActionClient.ActionClients.CaptionOptions == TCaptionOptions.coAll)
                return FTextBounds.Right - FTextBounds.Left; else
                return 0;
        }
        
        /// <summary>
        /// Same rule as TextBoundsWidth, applied to the measured caption height.
        /// </summary>
        internal int TextBoundsHeight()
        {
            if ((ActionClient != null && ShowCaption) || !HasGlyph() || 
                ActionClient.ActionClients.CaptionOptions == TCaptionOptions.coAll)
                return FTextBounds.Bottom - FTextBounds.Top; else
                return 0;
        }
        
        /// <summary>
        /// Example: image width 16, caption width 40, FSpacing 4 gives 4; an image width of 0 or a
        /// caption width of 0 gives 0, so no gap is left beside a missing part.
        /// </summary>
        internal int CaptionSpacing(TPoint ImageSize)
        {
            if (ImageSize.X == 0 || TextBoundsWidth() == 0)
                return 0; else
                return FSpacing;
        }
        
        /// <summary>
        /// The bar is whatever Parent is; a null parent gives null, and a parent of another type
        /// makes the explicit cast throw InvalidCastException.
        /// </summary>
        internal TCustomActionBar GetActionBar()
        {
            return (TCustomActionBar)(Parent);
        }
        
        /// <summary>
        /// Compares the four sides one by one so that only a real change triggers CalcBounds.
        /// </summary>
        internal void SetMargins(TRect Value)
        {
            if (Value.Left != FMargins.Left || Value.Top != FMargins.Top || 
                Value.Right != FMargins.Right || Value.Bottom != FMargins.Bottom)
            {
                FMargins = Value;
                CalcBounds();
            }
        }
        
        /// <summary>
        /// Toggling csOpaque marks whether the control fills its whole area; Invalidate repaints
        /// with the new brush style.
        /// </summary>
        internal void SetTransparent([In] bool Value)
        {
            if (Value != FTransparent)
            {
                FTransparent = Value;
                if (Value)
                    ControlStyle = ControlStyle & ~TControlStyle.csOpaque; else
                    ControlStyle = ControlStyle | TControlStyle.csOpaque;
                Invalidate();
            }
        }
        
        /// <summary>
        /// RequestAlign runs even when CalcBounds found the size unchanged, so the bar realigns on
        /// every change of this flag.
        /// </summary>
        internal void SetSmallIcon([In] bool Value)
        {
            if (FSmallIcon != Value)
            {
                FSmallIcon = Value;
                CalcBounds();
                RequestAlign();
            }
        }
        
        /// <summary>
        /// The size is recalculated at once only while the bar has alignment disabled; otherwise
        /// the new spacing is picked up by the next CalcBounds.
        /// </summary>
        internal void SetSpacing([In] int Value)
        {
            if (Value != FSpacing)
            {
                FSpacing = Value;
                if (ActionBar != null && ActionBar.AlignDisabled)
                    CalcBounds();
            }
        }
        
        /// <summary>
        /// Lets the action link edit the hint text; when DoShowHint returns false a nonzero Result
        /// tells the hint machinery not to show the hint.
        /// </summary>
        [MessageMethod(45360)]
        public virtual void CMHintShow(ref TCMHintInfo Message)
        {
            if (ActionClient != null && ActionClient.ActionLink != null)
            {
                // HintInfo is copied to a local so HintStr can be passed by ref, then written back
                // so any change reaches the message.
                THintInfo Info = Message.HintInfo;
                if (!ActionClient.ActionLink.DoShowHint(ref Info.HintStr))
                    Message.Result = 1;
                Message.HintInfo = Info;
            }
        }
        
        /// <summary>
        /// After default handling, an item with context items gets a popup menu created from the
        /// bar's popup class, owned by this control's owner, parented to the bar, shown at the
        /// message position and freed right after Popup returns.
        /// </summary>
        [MessageMethod(123)]
        public virtual void WMContextMenu(ref TWMContextMenu Message)
        {
            base.WMContextMenu(ref Message);
            if (ActionClient != null && ActionClient.ContextItems.Count > 0)
            {
                TCustomActionPopupMenu PopupMenu = (TCustomActionPopupMenu)(
                    ActionBar.GetPopupMenuClass().Create(
                    TComponentHelper.get_Owner(this)) as TCustomActionBar);
                PopupMenu.ContextBar = true;
                PopupMenu.Parent = Parent;
                PopupMenu.ActionClient = ActionClient;
                PopupMenu.Popup(Message.XPos, Message.YPos);
                PopupMenu.Free();
            }
        }
        
        /// <summary>
        /// Default handling runs first so the new caption is in place before CalcBounds measures
        /// it.
        /// </summary>
        [MessageMethod(45074)]
        public virtual void CMTextChanged(ref TMessage Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
            Message = Msg as TMessage;
            if (ActionBar != null)
                CalcBounds();
        }
        
        /// <summary>
        /// A Result of 1 makes the designer pass mouse messages on to this control at design time.
        /// </summary>
        [MessageMethod(45084)]
        public virtual void CMDesignHitTest(ref TWMMouse Message)
        {
            Message.Result = 1;
        }
        
        /// <summary>
        /// A new font changes the caption extent, so the size is recalculated once an item is
        /// attached.
        /// </summary>
        [MessageMethod(45070)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            base.CMFontChanged(ref Message);
            if (ActionClient != null)
                CalcBounds();
        }
        
        /// <summary>
        /// Every sibling gets this broadcast and sets Selected only if it is the sender.
        /// Deselecting never broadcasts, because SetSelected sends only on becoming selected, and
        /// the sender is already selected, so the broadcast does not recurse.
        /// </summary>
        [MessageMethod(46082)]
        public virtual void CMItemSelected(ref TCMItemMsg Message)
        {
            Selected = Equals(Message.Sender, this);
            if (Selected && ActionBar.Designable && Unit.ActionBarDesigner != null)
                Unit.ActionBarDesigner.SetSelection(FActionClient);
        }
        
        /// <summary>
        /// LParam carries the hash code SetDropPoint sent, so every control except the sender
        /// clears its marker.
        /// </summary>
        [MessageMethod(46097)]
        public virtual void CMItemDropPoint(ref TMessage Message)
        {
            if (Message.LParam != GetHashCode() && DropPoint)
                DropPoint = false;
        }
        
        /// <summary>
        /// Sets the default 22 by 22 size, left glyph layout and 4-pixel margins;
        /// csDesignInteractive lets the control take part in design-time interaction.
        /// </summary>
        public TCustomActionControl(System.ComponentModel.Component AOwner) : 
            base(AOwner)
        {
            ControlStyle = ControlStyle | TControlStyle.csDesignInteractive;
            Height = 22;
            Width = 22;
            FGlyphLayout = TButtonLayout.blGlyphLeft;
            base.ParentShowHint = true;
            FMargins = Elrevia.Vcl.Types.Unit.Rect(4, 4, 4, 4);
            FTransparent = false;
        }
        
        /// <summary>
        /// The item's control link is cleared only while it still points to this control, so a
        /// control that has since replaced it keeps its link. The Disposed_ flag makes later calls
        /// do nothing.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                if (FActionClient != null && Equals(FActionClient.Control, this))
                    FActionClient.fControl = null;
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Returns true for messages this control handles itself at design time, false to leave
        /// them to the designer. The first group is dispatched to the control's own handlers and
        /// always claimed. Message 123, the number WMContextMenu handles, and two others are
        /// claimed only when the item's fn is set. Message 515 opens the item's action in the
        /// designer's editor when there is one and is always claimed. Any other message returns
        /// false.
        /// </summary>
        public override bool DesignWndProc(ref TMessage Message)
        {
            bool Result = false;
            object Msg;
            
            switch (Message.Msg)
            {
                case 
                    512:
                case
                    513:
                case
                    514:
                case
                    45075:
                case
                    45076:
                case
                    45359:
                {
                    Msg = 
                        Message;
                    Dispatch(ref 
                        Msg);
                    
                    // Dispatch works on a boxed copy, so the result is copied back into the ref
                    // parameter.
                    Message = 
                        Msg as TMessage;
                    Result = 
                        true;
                    break;
                }
                case 
                    123:
                case
                    516:
                case
                    517:
                {
                    if (FActionClient != null && FActionClient.fn != null)
                        Result = 
                        true;
                    break;
                }
                case 
                    515:
                {
                    if (FActionClient != null && FActionClient.Action != null)
                        Unit.ActionBarDesigner.EditAction(FActionClient.Action);
                    Result = 
                        true;
                    break;
                }
            }
            
            return Result;
        }
        
        /// <summary>
        /// Resizes the control to fit its margins, image and caption for the current glyph layout.
        /// The control is resized and realigned only when the size actually changes, which avoids
        /// needless realign passes on the bar. The layout is always recomputed. With no action
        /// client nothing happens.
        /// </summary>
        public virtual void CalcBounds()
        {
            if (FActionClient != null)
            {
                int W;
                int H;
                TPoint ImageSize = GetImageSize();
                
                // The canvas font must match the control font before measuring, otherwise the
                // caption extent comes from a stale font.
                Canvas.Font.Assign(Font);
                UpdateTextBounds();
                W = Width;
                H = Height;
                switch (FGlyphLayout)
                {
                    case TButtonLayout.blGlyphLeft:
                    case
                        TButtonLayout.blGlyphRight:
                    {
                        // Example with 4-pixel margins, a 16 by 16 image, spacing 4 and a 40 by 13
                        // caption: W = 4+16+4+40+4 = 68 and H = 4+max(16,13)+4 = 24.
                        W = FMargins.Left + ImageSize.X + CaptionSpacing(ImageSize) + 
                            TextBoundsWidth() + FMargins.Right;
                        H = FMargins.Top + 
                            Elrevia.Vcl.Math.Unit.Max(ImageSize.Y, TextBoundsHeight()) + FMargins.Bottom;
                        break;
                    }
                    case TButtonLayout.blGlyphTop:
                    case
                        TButtonLayout.blGlyphBottom:
                    {
                        // For top and bottom layouts the width ignores spacing and uses the wider
                        // of image and text. The height is what stacks the image, spacing and text.
                        W = FMargins.Left + Elrevia.Vcl.Math.Unit.Max(ImageSize.X, 
                            TextBoundsWidth()) + FMargins.Right;
                        // With the same numbers, a top or bottom layout gives W = 4+max(16,40)+4 =
                        // 48 and H = 4+16+4+13+4 = 41.
                        H = FMargins.Top + ImageSize.Y + 
                            CaptionSpacing(ImageSize) + TextBoundsHeight() + FMargins.Bottom;
                        break;
                    }
                }
                if (W != Width || H != Height)
                {
                    SetBounds(Left, Top, W, H);
                    RequestAlign();
                }
                // CalcLayout centres against Width and Height, so it must run after SetBounds has
                // applied the new size.
                CalcLayout();
            }
        }
        
        /// <summary>
        /// At runtime the item's usage data is reset and the action executed. Repaint forces an
        /// immediate paint before the action runs. At design time only the repaint happens.
        /// </summary>
        public override void Click()
        {
            if (FActionClient != null && FActionClient.ActionLink != null)
            {
                if (!ActionBar.DesignMode)
                    ResetUsageData();
                Repaint();
                if (!ActionBar.DesignMode)
                    FActionClient.ActionLink.Execute(this);
            }
        }
        
        public override void DragDrop(object Source, int X, int Y)
        {
            base.DragDrop(Source, X, Y);
            DoDragDrop(Source, X, Y);
        }
        
        /// <summary>
        /// Forwards to the item so it can run its own action initiation; without an item nothing
        /// happens.
        /// </summary>
        public override void InitiateAction()
        {
            if (FActionClient != null)
                FActionClient.InitiateAction();
        }
        
        /// <summary>
        /// Resets usage data and then posts message 46084 to the parent window, with 1 and a weak
        /// handle to this control as parameters. Because the message is posted, the parent handles
        /// it after this method returns.
        /// </summary>
        public virtual void Keyed()
        {
            ResetUsageData();
            
            if (Parent != null)
            {
                GCHandle SelfPtr = 
                    GCHandle.Alloc(this, GCHandleType.Weak);
                
                Elrevia.Vcl.Windows.Unit.PostMessage(Parent.Handle, 
                    46084, 
                    1, 
                    (int)(IntPtr)(SelfPtr));
            }
        }
        
        /// <summary>
        /// Selecting first broadcasts the selection to siblings, so the dragged item shows as
        /// selected. The drag then starts non-immediately, only after the mouse passes the system
        /// drag threshold.
        /// </summary>
        protected override void BeginAutoDrag()
        {
            SetSelected(true);
            base.BeginDrag(false, Elrevia.Vcl.Controls.Unit.Mouse.DragThreshold);
        }
        
        /// <summary>
        /// Places glyph and caption inside the current bounds. UpdateTextBounds resets FTextBounds
        /// from an empty rect on each call, so each OffsetRect below sets an absolute position
        /// instead of adding to the last one.
        /// </summary>
        protected internal virtual void CalcLayout()
        {
            if (FActionClient != null)
            {
                int W;
                int H;
                TPoint ImageSize = GetImageSize();
                
                Canvas.Font.Assign(Font);
                UpdateTextBounds();
                W = Width;
                H = Height;
                switch (FGlyphLayout)
                {
                    case 
                        TButtonLayout.blGlyphLeft:
                    {
                        // Example with H 24, image height 16 and caption height 13: the glyph y is
                        // 12-8 = 4, and the caption moves to x = 4+16+4 = 24, y = 12-6 = 6 (13/2
                        // is 6 in integer division).
                        FGlyphPos = Elrevia.Vcl.Types.Unit.Point(FMargins.Left, H / 2 - ImageSize.Y / 2);
                        Elrevia.Vcl.Types.Unit.OffsetRect(ref FTextBounds, FMargins.Left + ImageSize.X + 
                            CaptionSpacing(ImageSize), H / 2 - 
                            TextBoundsHeight() / 2);
                        break;
                    }
                    case 
                        TButtonLayout.blGlyphRight:
                    {
                        // The image hugs the right margin, at x = 68-4-16 = 48 for W 68, while the
                        // caption starts at the left margin.
                        FGlyphPos = Elrevia.Vcl.Types.Unit.Point(W - FMargins.Right - ImageSize.X, 
                            H / 2 - ImageSize.Y / 2);
                        
                        Elrevia.Vcl.Types.Unit.OffsetRect(ref FTextBounds, FMargins.Left, H / 2 - 
                            TextBoundsHeight() / 2);
                        break;
                    }
                    case
                        TButtonLayout.blGlyphTop:
                    {
                        // With a caption the image sits at the top margin; without one it is
                        // centred vertically. The caption goes below the image using FSpacing
                        // directly rather than CaptionSpacing.
                        if (ShowCaption)
                            FGlyphPos = Elrevia.Vcl.Types.Unit.Point(W / 2 - ImageSize.X / 2, 
                                FMargins.Top);
                        else FGlyphPos = Elrevia.Vcl.Types.Unit.Point(W / 2 - ImageSize.X / 2, 
                            H / 2 - ImageSize.Y / 2);
                        Elrevia.Vcl.Types.Unit.OffsetRect(ref FTextBounds, W / 2 - TextBoundsWidth() / 
                            2, FGlyphPos.Y + ImageSize.Y + FSpacing);
                        
                        break;
                    }
                    case 
                        TButtonLayout.blGlyphBottom:
                    {
                        // Caption first at the top margin, centred horizontally; the image follows
                        // below it, after CaptionSpacing.
                        Elrevia.Vcl.Types.Unit.OffsetRect(ref FTextBounds, W / 2 - TextBoundsWidth() / 
                            2, FMargins.Top);
                        FGlyphPos = Elrevia.Vcl.Types.Unit.Point(W / 2 - ImageSize.X / 2, 
                            FTextBounds.Top + TextBoundsHeight() + CaptionSpacing(ImageSize));
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Accepts only on a designable bar with an item attached, and only for action, action item
        /// or category drag objects. An item drag is accepted when it carries no item. An item
        /// dragged onto itself is rejected, and any other item is accepted unless
        /// FActionClient.IsChildItem reports it.
        /// </summary>
        protected override void DragOver(object Source, int X, int Y, 
            TDragState State, ref bool Accept)
        {
            base.DragOver(Source, X, Y, State, ref Accept);
            
            Accept = FActionClient != null && 
                ActionBar.Designable && 
                (Source is TActionDragObject || Source is TActionItemDragObject || 
                Source is TCategoryDragObject);
            if (Accept && Source is TActionItemDragObject)
            {
                TActionItemDragObject Drag = (TActionItemDragObject)(Source);
                
                Accept = !(Drag.ClientItem != null);
                if (!Accept && !Equals(Drag.ClientItem, FActionClient))
                    Accept = 
                        !FActionClient.IsChildItem(Drag.ClientItem);
            }
            if (Accept)
            {
                // While entering or moving, the marker goes to the next or previous visible item
                // when the pointer is in the trailing half for the bar's orientation. For example,
                // with Width 40 left to right, X 25 is past 20, so the next visible item is
                // marked. When no such item exists, this item is marked.
                if (State == TDragState.dsDragEnter || 
                    State == TDragState.dsDragMove)
                {
                    TActionClientItem DropControl = null;
                    switch (ActionBar.Orientation)
                    {
                        case 
                            TBarOrientation.boLeftToRight:
                        {
                            if (X > Width / 2)
                                DropControl = ActionBar.
                                    FindNextVisibleItem(FActionClient);
                            break;
                        }
                        case
                            TBarOrientation.boRightToLeft:
                        {
                            if (X < Width / 2)
                                DropControl = ActionBar.
                                    FindPreviousVisibleItem(FActionClient);
                            break;
                        }
                        case
                            TBarOrientation.boTopToBottom:
                        {
                            if (Y > base.Height / 2)
                                DropControl = ActionBar.
                                    FindNextVisibleItem(FActionClient);
                            break;
                        }
                        case
                            TBarOrientation.boBottomToTop:
                        {
                            if (Y < base.Height / 2)
                                DropControl = ActionBar.
                                    FindPreviousVisibleItem(FActionClient);
                            break;
                        }
                    }
                    if (DropControl == null)
                        DropControl = FActionClient;
                    // Setting DropPoint broadcasts, so the previously marked sibling clears its
                    // marker.
                    DropControl.Control.DropPoint = true;
                }
            }
        }
        
        protected override TBasicAction GetAction()
        {
            if (FActionClient != null)
                return FActionClient.Action; else
                return null;
        }
        
        /// <summary>
        /// coNone hides the caption, coSelective defers to the item's own flag and coAll shows it;
        /// with no item, or any other option value, the caption is shown.
        /// </summary>
        protected internal virtual bool GetShowCaption()
        {
            bool Result = true;
            
            if (FActionClient != null)
            {
                switch (FActionClient.ActionClients.CaptionOptions)
                {
                    case 
                        TCaptionOptions.coNone:
                    {
                        Result = false;
                        break;
                    }
                    case 
                        TCaptionOptions.coSelective:
                    {
                        Result = FActionClient.ShowCaption;
                        break;
                    }
                    case TCaptionOptions.coAll:
                    {
                        Result = true;
                        break;
                    }
                }
            }
            
            return Result;
        }
        
        /// <summary>
        /// A shortcut is shown only when the item asks for it and has a nonzero shortcut.
        /// </summary>
        protected internal virtual bool GetShowShortCut()
        {
            bool Result = false;
            if (FActionClient != null)
                Result = FActionClient.ShowShortCut && 
                    FActionClient.ShortCut != 0;
            return Result;
        }
        
        /// <summary>
        /// The drag object carries the item and its collection's action manager before the base
        /// class receives it.
        /// </summary>
        protected override void DoStartDrag(ref TDragObject DragObject)
        {
            DragObject = new TActionItemDragObject();
            (DragObject as TActionItemDragObject).FClientItem = FActionClient;
            (DragObject as TActionItemDragObject).ActionManager = 
                FActionClient.ActionClients.ActionManager;
            base.DoStartDrag(ref DragObject);
        }
        
        /// <summary>
        /// Paint sets a clear brush, a 2-pixel pen in the design-focus colour and an inset
        /// rectangle before calling this method.
        /// </summary>
        protected internal virtual void DrawDesignFocus(ref TRect PaintRect)
        {
            Canvas.Rectangle(PaintRect);
        }
        
        /// <summary>
        /// Draws three rectangles with the PatInvert raster operation: at the left edge, two
        /// 6-pixel bars joined by a 2-pixel stem for horizontal bars; at the top edge, two short
        /// ticks joined by a line for vertical bars.
        /// </summary>
        protected internal void DrawDragDropPoint()
        {
            const uint PatInvert = 0x005A0049;
            
            Canvas.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsSolid;
            Canvas.Pen.Color = ActionBar.ColorMap.DesignFocus;
            switch (ActionBar.Orientation)
            {
                case 
                    TBarOrientation.boLeftToRight:
                    case
                    TBarOrientation.boRightToLeft:
                {
                    Elrevia.Vcl.Windows.Unit.PatBlt(Canvas.Handle, 0, 0, 6, 2, 
                        PatInvert);
                    Elrevia.Vcl.Windows.Unit.PatBlt(Canvas.Handle, 2, 2, 2, 
                        base.ClientHeight - 4, 
                        PatInvert);
                    Elrevia.Vcl.Windows.Unit.PatBlt(Canvas.Handle, 0, base.ClientHeight - 2, 
                        6, base.ClientHeight, 
                        PatInvert);
                    break;
                }
                case
                    TBarOrientation.boTopToBottom:
                    case
                    TBarOrientation.boBottomToTop:
                {
                    Elrevia.Vcl.Windows.Unit.PatBlt(Canvas.Handle, 0, 0, 2, 6, 
                        PatInvert);
                    Elrevia.Vcl.Windows.Unit.PatBlt(Canvas.Handle, 2, 2, base.ClientWidth - 6, 
                        2, PatInvert);
                    Elrevia.Vcl.Windows.Unit.PatBlt(Canvas.Handle, base.ClientWidth - 4, 0, 
                        2, 6, PatInvert);
                    break;
                }
            }
        }
        
        /// <summary>
        /// Takes images from the action's list when the control has an action, else from the action
        /// manager. The last argument draws the image enabled when the control is enabled with an
        /// image index, or at design time; otherwise it is drawn disabled.
        /// </summary>
        protected internal virtual void DrawGlyph([In] TPoint Location)
        {
            if (HasGlyph())
            {
                TCustomImageList Images;
                
                if (Action != null)
                    Images = FActionClient.Action.ActionList.Images; else
                    Images = FActionClient.OwningCollection.ActionManager.Images;
                if (Images != null)
                {
                    bool HasActionImage = 
                        (Enabled && FActionClient.ImageIndex != 
                        - 1) || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
                    Images.Draw(base.Canvas, Location.X, Location.Y, 
                        FActionClient.ImageIndex, TDrawingStyle.dsTransparent, 
                        TImageType.itImage, HasActionImage);
                }
            }
        }
        
        /// <summary>
        /// Scales the item's image to 32 by 32, the size GetImageSize reports for large icons. The
        /// image is rendered at list size into Img, stretched into Dest with white as its
        /// transparent colour, then drawn onto a fresh 32 by 32 Img filled with the canvas brush
        /// colour. When enabled or at design time, a parent item with a background gets the
        /// transparent Dest and otherwise the opaque Img; when disabled, Dest goes through
        /// DrawState with fixed flags.
        /// </summary>
        protected internal virtual void DrawLargeGlyph(TPoint Location)
        {
            if (HasGlyph() && Action is TCustomAction)
            {
                TCustomImageList GlyphsList = 
                    FActionClient.OwningCollection.ActionManager.Images;
                TPoint Sz = Elrevia.Vcl.Types.Unit.Point(32, 32);
                Elrevia.Vcl.Graphics.TBitmap Img = new Elrevia.Vcl.Graphics.TBitmap();
                try
                {
                    Elrevia.Vcl.Graphics.TBitmap Dest = 
                        new Elrevia.Vcl.Graphics.TBitmap();
                    try
                    {
                        Img.Width = GlyphsList.Width;
                        Img.Height = GlyphsList.Height;
                        Img.Canvas.Brush.Color = 
                            Elrevia.Vcl.Graphics.TColor.clWhite;
                        if (Enabled)
                            Img.Canvas.CopyRect(Elrevia.Vcl.Types.Unit.Rect(0, 0, Img.Width, Img.Height), 
                                Canvas, Img.Canvas.ClipRect); else Img.Canvas.FillRect(Dest.Canvas.ClipRect);
                        Elrevia.Vcl.CommCtrl.Unit.
                            ImageList_DrawEx(GlyphsList.Handle,
                            ((Action as TCustomAction)).ImageIndex, 
                            Img.Canvas.Handle, 0, 0, 0, 0, 0xFFFFFFFF, 
                            0xFFFFFFFF, 
                            1);
                        
                        
                        Dest.Width = Sz.X;
                        Dest.Height = Sz.Y;
                        Dest.Canvas.StretchDraw(Elrevia.Vcl.Types.Unit.Rect(0, 0, Sz.X, Sz.Y), 
                            Img);
                        Dest.TransparentColor = 
                            Elrevia.Vcl.Graphics.TColor.clWhite;
                        Dest.Transparent = true;
                        Img.Width = Sz.X;
                        Img.Height = Sz.Y;
                        Img.Canvas.Brush.Color = base.Canvas.Brush.Color;
                        Img.Canvas.FillRect(Img.Canvas.ClipRect);
                        Img.Canvas.Draw(0, 0, Dest);
                        if (Enabled || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 
                            0)
                            if (FActionClient.ParentItem.HasBackground())
                                base.Canvas.StretchDraw(
                                    Elrevia.Vcl.Types.Unit.Rect(Location.X, Location.Y, 
                                    Location.X + Sz.X, Location.Y + Sz.Y), Dest); else 
                                    base.Canvas.StretchDraw(
                                    Elrevia.Vcl.Types.Unit.Rect(Location.X, Location.Y, 
                                    Location.X + Sz.X, Location.Y + Sz.Y), Img); else
                            Elrevia.Vcl.Windows.Unit.DrawState(base.Canvas.Handle, base.Canvas.Brush.Handle, 
                                null, (int)Dest.Handle, 0, 
                                Location.X, Location.Y, 0, 
                                0, 
                                0x20 | 0x04);
                    }
                    finally
                    {
                        Dest.Free();
                    }
                }
                finally
                {
                    Img.Free();
                }
            }
        }
        
        /// <summary>
        /// An unselected item on a bar without its own background, or with a banner layout, paints
        /// the parent's themed background when themes are on, the brush matches the bar colour and
        /// csParentBackground is set. The font is then reset and reassigned, and the method
        /// returns. Otherwise the rect is filled with the brush style rule Paint uses at runtime,
        /// unless the brush has a bitmap.
        /// </summary>
        protected internal virtual void DrawBackground(ref TRect PaintRect)
        {
            if (!FSelected && ActionBar != null && FActionClient != null && 
                (!ActionBar.ActionClient.HasBackground() || 
                ActionBar.ActionClient.BackgroundLayout == TBackgroundLayout.blLeftBanner || 
                ActionBar.ActionClient.BackgroundLayout == TBackgroundLayout.blRightBanner))
            {
                if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled && base.Canvas.Brush.Color == 
                    ActionBar.ColorMap.Color && (ControlStyle & 
                    TControlStyle.csParentBackground) != 0)
                {
                    TRect Rect = BoundsRect;
                    
                    Elrevia.Vcl.Themes.Unit.ThemeServices().DrawParentBackground(ActionBar.Handle, 
                        Canvas.Handle, IntPtr.Zero, false, Rect);
                    base.Canvas.Font.Handle = 0;
                    base.Canvas.Font.Assign(Font);
                    return;
                }
            }
            if (base.Canvas.Brush.Bitmap == null)
                base.Canvas.Brush.Style = 
                    Unit.cBrushStyles[
                    (FTransparent && !FSelected) ? 1 : 0];
            base.Canvas.FillRect(PaintRect);
        }
        
        /// <summary>
        /// A null Text is passed with length 0; Flags is handed through unchanged.
        /// </summary>
        protected internal virtual void DrawText(ref TRect ARect, ref uint Flags, string 
            Text)
        {
            Elrevia.Vcl.Windows.Unit.DrawText(base.Canvas.Handle, Text, Text != null ? 
                Text.Length : 0, ref ARect, Flags);
        }
        
        /// <summary>
        /// Draws the shadow colour one pixel down and right, then the text colour at the original
        /// spot. Rect is a copy, so the caller's rectangle is untouched.
        /// </summary>
        protected internal virtual void DrawShadowedText(TRect Rect, uint Flags, string 
            Text, Elrevia.Vcl.Graphics.TColor TextColor, Elrevia.Vcl.Graphics.TColor 
            ShadowColor)
        {
            Elrevia.Vcl.Types.Unit.OffsetRect(ref Rect, 1, 1);
            base.Canvas.Font.Color = ShadowColor;
            Elrevia.Vcl.Windows.Unit.DrawText(base.Canvas.Handle, Text, Text != null ? Text.
                Length : 0, ref Rect, Flags);
            Elrevia.Vcl.Types.Unit.OffsetRect(ref Rect, -1, -1);
            base.Canvas.Font.Color = TextColor;
            Elrevia.Vcl.Windows.Unit.DrawText(base.Canvas.Handle, Text, Text != null ? Text.
                Length : 0, ref Rect, Flags);
        }
        
        /// <summary>
        /// On a horizontal bar this draws a vertical line at mid-width, from Offset-1 to
        /// ClientHeight-Offset+1; for example Offset 2 and height 22 run from 1 to 21. Other
        /// orientations draw a horizontal line at mid-height from Offset to Width-Offset. A darker
        /// line is drawn first, then a lighter one a pixel right or below.
        /// </summary>
        protected internal virtual void DrawSeparator([In] int Offset)
        {
            if (ActionBar != null)
            {
                Elrevia.Vcl.Graphics.TCanvas Canvas;
                TPoint P1;
                TPoint P2;
                
                switch (ActionBar.Orientation)
                {
                    case 
                        TBarOrientation.boLeftToRight:
                        case
                        TBarOrientation.boRightToLeft:
                    {
                        P1 = Elrevia.Vcl.Types.Unit.Point(base.ClientWidth / 2, 
                            Offset - 1);
                        P2 = Elrevia.Vcl.Types.Unit.Point(base.ClientWidth / 2, 
                            base.ClientHeight - Offset + 1);
                        break;
                    }
                    default:
                    {
                        P1 = Elrevia.Vcl.Types.Unit.Point(Offset, base.ClientHeight / 2);
                        P2 = Elrevia.Vcl.Types.Unit.Point(base.Width - Offset, 
                            base.ClientHeight / 2);
                        break;
                    }
                }
                Canvas = base.Canvas;
                Canvas.Pen.Width = 1;
                // At design time a selected separator first fills its client area with the current
                // brush.
                if (FSelected && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 
                    0)
                    Canvas.FillRect(base.ClientRect);
                // Unused items shade from the bar's highlight colour; a clBtnFace control uses
                // system colours; other controls shade from their own colour.
                if (FActionClient != null && FActionClient.Unused())
                    Canvas.Pen.Color = Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(
                        ActionBar.ColorMap.HighlightColor, -50); else
                    if (Color == Elrevia.Vcl.Graphics.TColor.clBtnFace)
                    Canvas.Pen.Color = Elrevia.Vcl.Graphics.TColor.clBtnShadow; else Canvas.Pen.Color = 
                        Elrevia.Vcl.GraphUtil.Unit.GetShadowColor(Color, -50);
                Canvas.MoveTo(P1.X, P1.Y);
                Canvas.LineTo(P2.X, P2.Y);
                if (FActionClient != null && FActionClient.Unused())
                    if (Color == Elrevia.Vcl.Graphics.TColor.clBtnFace)
                        Canvas.Pen.Color = Elrevia.Vcl.Graphics.TColor.clBtnHighlight; else Canvas.Pen.Color = 
                        Elrevia.Vcl.GraphUtil.Unit.GetHighLightColor(ActionBar.ColorMap.HighlightColor, 
                        19); else
                    if (Color == Elrevia.Vcl.Graphics.TColor.clBtnFace)
                    Canvas.Pen.Color = Elrevia.Vcl.Graphics.TColor.clBtnHighlight; else Canvas.Pen.Color = 
                        ActionBar.ColorMap.HighlightColor;
                // Equal x coordinates mean a vertical line, so the light line is shifted right
                // rather than down.
                if (P1.X == P2.X)
                {
                    Canvas.MoveTo(P1.X + 1, P1.Y);
                    Canvas.LineTo(P1.X + 1, P2.Y);
                } else
                {
                    Canvas.MoveTo(P1.X, P1.Y + 1);
                    Canvas.LineTo(P2.X, P2.Y + 1);
                }
            }
        }
        
        /// <summary>
        /// Returns 0 by 0 without a shown glyph. With small icons it uses the size of the action
        /// list's images when the item has an action, or the manager's images otherwise, and stays
        /// 0 by 0 when that list is missing. Large icons are always 32 by 32.
        /// </summary>
        protected internal virtual TPoint GetImageSize()
        {
            TCustomImageList imagelist;
            TPoint Result = Elrevia.Vcl.Types.Unit.Point(0, 0);
            
            if (HasGlyph() && FActionClient.ShowGlyph)
                if (FActionClient.ActionClients.SmallIcons)
                {
                    if (FActionClient.Action != null)
                    {
                        if (FActionClient.Action.ActionList != null && 
                            FActionClient.Action.ActionList.Images != null)
                        {
                            imagelist = FActionClient.Action.ActionList.Images;
                            Result = Elrevia.Vcl.Types.Unit.Point(imagelist.Width, 
                                imagelist.Height);
                        }
                    } else
                    {
                        if (FActionClient.OwningCollection.ActionManager.Images != 
                            null)
                        {
                            imagelist = 
                                FActionClient.OwningCollection.ActionManager.Images;
                            Result = Elrevia.Vcl.Types.Unit.Point(imagelist.Width, 
                                imagelist.Height);
                        }
                    }
                } else Result = Elrevia.Vcl.Types.Unit.Point(32, 32);
            return Result;
        }
        
        /// <summary>
        /// True only with an item that has a glyph and has ShowGlyph set.
        /// </summary>
        protected internal bool HasGlyph()
        {
            bool Result = false;
            
            if (FActionClient != null)
                Result = FActionClient.HasGlyph() && FActionClient.ShowGlyph;
            return Result;
        }
        
        /// <summary>
        /// Only TCustomAction actions can report Checked; anything else counts as unchecked.
        /// </summary>
        protected internal virtual bool IsChecked()
        {
            bool Result = false;
            if (FActionClient != null)
                if (FActionClient.Action is TCustomAction)
                    Result = ((FActionClient.Action as TCustomAction)).Checked;
            return Result;
        }
        
        /// <summary>
        /// A GroupIndex above 0 puts the action in a group.
        /// </summary>
        protected internal virtual bool IsGrouped()
        {
            return Action is TCustomAction && ((Action as TCustomAction)).GroupIndex > 
                0;
        }
        
        protected internal virtual bool GetSeparator()
        {
            bool Result = false;
            if (FActionClient != null)
                Result = FActionClient.Separator;
            return Result;
        }
        
        /// <summary>
        /// Order matters: brush setup, background, then either the separator or glyph and caption,
        /// then the design focus frame, and the drop marker last so it stays on top. At design time
        /// the brush style ignores selection. The item's own colour wins unless it is clDefault, in
        /// which case the bar's colour map is used.
        /// </summary>
        protected override void Paint()
        {
            TRect R = ClientRect;
            
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                base.Canvas.Brush.Style = Unit.cBrushStyles[FTransparent ? 
                    1 : 
                    0]; else
                base.Canvas.Brush.Style = Unit.cBrushStyles[
                    (FTransparent && !FSelected) ? 1 : 0];
            if (FActionClient != null && FActionClient.Color != 
                Elrevia.Vcl.Graphics.TColor.clDefault)
                base.Canvas.Brush.Color = FActionClient.Color; else
                base.Canvas.Brush.Color = ActionBar.ColorMap.Color;
            
            DrawBackground(ref R);
            if (Separator)
                DrawSeparator(2); else
            {
                // The glyph is drawn only when the bar has items, and that collection's SmallIcons
                // chooses small or large drawing.
                if (ActionBar.HasItems)
                    if (ActionBar.Items.SmallIcons)
                        DrawGlyph(
                            FGlyphPos); 
                    else
                        DrawLargeGlyph(FGlyphPos);
                // The caption is also drawn when there is no glyph, so an item without an image
                // still shows its text.
                if (ShowCaption || !HasGlyph())
                {
                    TRect TextArea;
                    uint Flags = 
                        (uint)(DrawTextBiDiModeFlags(0) | 0x100);
                    
                    TextArea = FTextBounds;
                    base.Canvas.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsClear;
                    base.Canvas.Font.Color = ActionBar.ColorMap.FontColor;
                    if (Elrevia.Vcl.Themes.Unit.ThemeServices().ThemesEnabled)
                        base.Canvas.Font.Assign(Font);
                    // At runtime a selected item uses the selected font colour, and a disabled one
                    // the disabled colour, which wins when both apply. Disabled, unselected items
                    // outside design mode are drawn shadowed instead of plain.
                    if (!ActionBar.DesignMode)
                        if (Enabled || (!Enabled && FSelected))
                        {
                            if (FSelected)
                                base.Canvas.Font.Color = ActionBar.ColorMap.SelectedFontColor;
                            if (!Enabled)
                                base.Canvas.Font.Color = ActionBar.ColorMap.DisabledFontColor;
                        }
                    if (ActionBar.DesignMode || Enabled || (!Enabled && 
                        FSelected))
                        DrawText(ref TextArea, ref Flags, Caption); else
                        DrawShadowedText(TextArea, Flags, Caption, 
                            ActionBar.ColorMap.DisabledFontColor, 
                            ActionBar.ColorMap.DisabledFontShadow);
                }
            }
            // The frame rect is offset by 1 and then trimmed, so a 22 by 22 client gives
            // 1,1,22,22. No frame is drawn while a drag is under way.
            if (FSelected && ActionBar != null && ActionBar.DesignMode)
            {
                R = ClientRect;
                Elrevia.Vcl.Types.Unit.OffsetRect(ref R, 1, 1);
                R.Right = R.Right - 1;
                R.Bottom = R.Bottom - 1;
                base.Canvas.Brush.Style = Elrevia.Vcl.Graphics.TBrushStyle.bsClear;
                base.Canvas.Pen.Color = ActionBar.ColorMap.DesignFocus;
                base.Canvas.Pen.Width = 2;
                if (!Elrevia.Vcl.Controls.Unit.Mouse.IsDragging)
                    DrawDesignFocus(ref R);
            }
            if (FDropPoint)
                DrawDragDropPoint();
        }
        
        protected internal virtual void PositionChanged()
        {
            RequestAlign();
        }
        
        protected override void RequestAlign()
        {
            base.RequestAlign();
        }
        
        /// <summary>
        /// Usage data is reset only at runtime, when neither the component nor the bar is in design
        /// mode, and only for enabled items with no sub-items.
        /// </summary>
        protected internal void ResetUsageData()
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
                if (ActionBar == null || !ActionBar.DesignMode)
                    if (FActionClient != null && !FActionClient.HasItems && 
                        Enabled && FActionClient != 
                        null)
                        FActionClient.ResetUsageData();
        }
        
        /// <summary>
        /// The old item is detached from its bar before the new one is stored. csActionClient is
        /// added once GetAction finds an action on the new item. clNone makes the control
        /// transparent with the parent colour, clDefault takes the parent colour, and any other
        /// colour is copied. Visibility and caption are then copied from the item.
        /// </summary>
        protected internal virtual void SetActionClient(TActionClientItem Value)
        {
            if (!Equals(FActionClient, Value))
            {
                if (FActionClient != null)
                    FActionClient.ActionBar = null;
                FActionClient = Value;
                if (this.Action != null)
                    ControlStyle = ControlStyle | TControlStyle.csActionClient;
                if (Value != null)
                {
                    switch (FActionClient.Color)
                    {
                        case 
                            Elrevia.Vcl.Graphics.TColor.clNone:
                        {
                            Transparent = true;
                            ParentColor = true;
                            break;
                        }
                        case
                            Elrevia.Vcl.Graphics.TColor.clDefault:
                        {
                            ParentColor = true;
                            break;
                        }
                        default:
                        {
                            if (FActionClient.Color == Elrevia.Vcl.Graphics.TColor.clDefault)
                                ParentColor = true; else
                                Color = FActionClient.Color;
                            break;
                        }
                    }
                    base.Visible = Value.Visible;
                    Caption = FActionClient.Caption;
                }
            }
        }
        
        /// <summary>
        /// Recalculates size and layout, realigns the bar and repaints, and only on a real change.
        /// </summary>
        protected internal virtual void SetGlyphLayout([In] TButtonLayout Value)
        {
            if (FGlyphLayout != Value)
            {
                FGlyphLayout = Value;
                CalcBounds();
                RequestAlign();
                Invalidate();
            }
        }
        
        /// <summary>
        /// Becoming selected broadcasts to siblings, which deselect themselves. It also sets the
        /// application hint to the long part of the action's hint, or cancels the hint when there
        /// is no action. Deselecting only repaints.
        /// </summary>
        protected internal virtual void SetSelected(bool Value)
        {
            if (Value != FSelected)
            {
                FSelected = Value;
                if (Value)
                    UpdateSelection();
                Invalidate();
                if (Value)
                    if (FActionClient.Action != null)
                        Elrevia.Vcl.Forms.Unit.Application.Hint = Elrevia.Vcl.Controls.Unit.GetLongHint(((FActionClient.Action as TCustomAction)).Hint); else Elrevia.Vcl.Forms.Unit.Application.CancelHint();
            }
        }
        
        /// <summary>
        /// Only turning the marker on broadcasts; the hash code in LParam lets receivers tell the
        /// sender apart.
        /// </summary>
        protected internal void SetDropPoint(bool Value)
        {
            if (Value != FDropPoint)
            {
                FDropPoint = Value;
                if (Value && Parent != null)
                {
                    object Msg = new TMessage(46097, 0, GetHashCode());
                    Parent.Broadcast(ref Msg);
                }
                Invalidate();
            }
        }
        
        /// <summary>
        /// The normal GCHandle keeps this control reachable while the synchronous broadcast runs,
        /// and it is freed in the finally block. Receivers may use the handle only during the call.
        /// </summary>
        protected internal void UpdateSelection()
        {
            if (Parent != null)
            {
                TMessage Msg;
                GCHandle Self = GCHandle.Alloc(this);
                try
                {
                    Msg = new TMessage(46082, 
                        0, (int)(IntPtr)(Self));
                    Msg.Result = 0;
                    object BroadcastMsg = Msg;
                    Parent.Broadcast(ref BroadcastMsg);
                }
                finally
                {
	                Self.Free();
                }
            }
        }
        
        /// <summary>
        /// Measures from an empty rect, using the item's caption when there is one and the control
        /// Caption otherwise. Callers assign Font to the canvas first so the extent matches what
        /// Paint draws.
        /// </summary>
        protected internal void UpdateTextBounds()
        {
            FTextBounds = Elrevia.Vcl.Types.Unit.EmptyRect;
            if (FActionClient != null)
                Elrevia.Vcl.Windows.Unit.DrawText(base.Canvas.Handle, FActionClient.Caption, 
                    -1, ref FTextBounds, 0x400); else
                Elrevia.Vcl.Windows.Unit.DrawText(base.Canvas.Handle, Caption, -1, 
                    ref FTextBounds, 0x400);
        }
        
        protected internal Elrevia.Vcl.Graphics.TColor get_Color() { return base.Color; }
        protected internal void set_Color(Elrevia.Vcl.Graphics.TColor Value) { base.Color = Value; }
        
        protected internal bool stored_Color() { return base.stored_Color(); }
        
        protected internal new TDragMode DragMode { get { return base.DragMode; } set { base.DragMode = value; } }
        
        /// <summary>
        /// A value set here is replaced by the next CalcLayout.
        /// </summary>
        protected internal TPoint GlyphPos { get { return FGlyphPos; } set { FGlyphPos = value; } }
        
        protected internal new bool ParentColor { get { return base.ParentColor; } set { base.ParentColor = value; } }
        
        /// <summary>
        /// After default handling stores the text, the bar held in FActionBar is resized; while
        /// that field is null nothing more happens.
        /// </summary>
        [MessageMethod(12)]
        public virtual void WMSetText(ref TWMSetText Message)
        {
            object Msg;
            
            Msg = 
                Message;
            DefaultHandler(ref Msg);
            
            Message = 
                Msg as TWMSetText;
            if (FActionBar != null)
                FActionBar.Resize();
        }
        
        
        /// <summary>
        /// Read on every access from Parent through GetActionBar.
        /// </summary>
        [Browsable(false)]
        public TCustomActionBar ActionBar { get { return GetActionBar(); } }
        [Browsable(false)]
        public TActionClientItem ActionClient { get { return FActionClient; } set { SetActionClient(value); } }
        
        [return: TCaption]
        public string get_Caption() { return base.Caption; }
        public void set_Caption([In, TCaption] string Value) { base.Caption = Value; }
        
        public bool stored_Caption() { return base.stored_Caption(); }
        
        [Browsable(false)]
        public bool DropPoint { get { return FDropPoint; } set { SetDropPoint(value); } }
        
        [Browsable(false)]
        public TButtonLayout GlyphLayout { get { return FGlyphLayout; } 
            [param: In] set { SetGlyphLayout(value); } }
        
        [Browsable(false)]
        public TRect Margins { get { return FMargins; } set { SetMargins(value); } }
        
        [Browsable(false)]
        public bool Selected { get { return FSelected; } set { SetSelected(value); } }
        
        [Browsable(false)]
        public bool Separator { get { return GetSeparator(); } }
        [Browsable(false)]
        public bool ShowCaption { get { return GetShowCaption(); } }
        [Browsable(false)]
        public bool ShowShortCut { get { return GetShowShortCut(); } }
        
        [Browsable(false)]
        public bool SmallIcon { get { return FSmallIcon; } [param: In] set { SetSmallIcon(value); } }
        
        [Browsable(false)]
        public int Spacing { get { return FSpacing; } [param: In] set { SetSpacing(value); } }
        
        /// <summary>
        /// A value set here is replaced by the next CalcBounds or CalcLayout, because both
        /// re-measure the caption.
        /// </summary>
        [Browsable(false)]
        public TRect TextBounds { get { return FTextBounds; } set { FTextBounds = value; } }
        
        [Browsable(false)]
        public bool Transparent { get { return FTransparent; } [param: In] set { SetTransparent(value); } }
        
        /// <summary>
        /// MethodImplOptions.Synchronized makes each of these accessors lock on this instance while
        /// it runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)] public TNotifyEvent get_OnClick() { return base.get_OnClick(); }
        [MethodImpl(MethodImplOptions.Synchronized)] public void set_OnClick(TNotifyEvent Value) { base.set_OnClick(Value); }
        [MethodImpl(MethodImplOptions.Synchronized)] public bool stored_OnClick() { return base.stored_OnClick(); }
    }
}
