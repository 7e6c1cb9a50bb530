/*
 * Keeps one scroll bar, horizontal or vertical, of a scrolling windowed control in step with the
 * control's contents and with the native Windows scroll bar. UpdateScrollBar measures the visible
 * children into FRange through SetRange. The owning control's UpdateScrollBars is then expected to
 * drive UpdateScrollBarPos, which derives the scrollable FCalcRange from the visible client extent
 * and pushes range, page and position to Windows. ScrollMessage turns scroll messages into SetPos
 * calls. SetPos clamps the value, scrolls the children by the difference and syncs the native
 * thumb. The remaining members forward persistence and class queries to shared helpers.
 */
namespace Elrevia.Vcl.Forms {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.MultiMon;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Windows;
    using TMetaClass = Elrevia.Delphi.ClassReference;

    public class TControlScrollBar : MarshalByRefObject, IPersistentHelper {
        
        /// <summary>
        /// Window-style index and style bits read with GetWindowLong. The border bits decide the
        /// one-pixel border adjustment, and the scroll bits tell whether Windows is currently
        /// showing each bar.
        /// </summary>
        private const Int32 GWL_STYLE = -16;
        private const Int32 WS_BORDER = 0x800000;
        private const Int32 WS_THICKFRAME = 0x40000;
        private const Int32 WS_HSCROLL = 0x100000;
        private const Int32 WS_VSCROLL = 0x200000;
        private const UInt16 SB_HORZ = 0;
        private const UInt16 SB_VERT = 1;
        private const UInt16 SM_CYVSCROLL = 20;
        private const UInt16 SM_CXHSCROLL = 21;
        private const UInt32 SIF_TRACKPOS = 0x10;
        private const UInt32 SIF_ALL = 0x17;
        /// <summary>
        /// Bits tested in the owning control's component state: one marks loading from a stream,
        /// the other marks design-time use.
        /// </summary>
        private const Int32 ComponentLoading = 2;
        private const Int32 ComponentDesigning = 16;
        /// <summary>
        /// Default colour; SetParentColor restores it when ParentColor is turned back on.
        /// </summary>
        private static readonly TColor clBtnHighlight = (TColor)(-16777196);
        
        internal TScrollingWinControl FControl;
        internal TScrollBarKind fKind;
        internal TScrollBarInc FIncrement;
        internal TScrollBarInc FPageIncrement;
        /// <summary>
        /// Current scroll offset in content pixels, kept in the range 0..FCalcRange by SetPos
        /// except while the control is loading.
        /// </summary>
        internal Int32 FPosition;
        /// <summary>
        /// Total content extent along this bar's axis, never negative after SetRange. It either
        /// comes from UpdateScrollBar or is set directly through Range.
        /// </summary>
        internal Int32 FRange;
        /// <summary>
        /// Largest reachable position: FRange minus the visible client extent, floored at 0, and 0
        /// whenever the bar is not Visible. It is recomputed by UpdateScrollBarPos.
        /// </summary>
        internal Int32 FCalcRange;
        internal UInt16 FMargin;
        internal Boolean FVisible;
        internal Boolean FTracking;
        internal Boolean FBiDiMode;
        internal Boolean FSmooth;
        /// <summary>
        /// Smooth scrolling splits one line step into FLineDiv moves and one page step into
        /// FPageDiv moves, spacing them at least FSmoothDelay milliseconds apart.
        /// </summary>
        internal Int32 FSmoothDelay;
        internal Int32 FLineDiv;
        internal Int32 FPageDiv;
        /// <summary>
        /// For FButtonSize and FSize, a stored 0 means the system metric is used; the setters
        /// substitute the metric only for the duration of the refresh.
        /// </summary>
        internal Int32 FButtonSize;
        internal TColor FColor;
        internal Boolean FParentColor;
        internal Int32 FSize;
        internal TScrollBarStyle FStyle;
        internal Int32 FThumbSize;
        /// <summary>
        /// Raised by every appearance setter and cleared by UpdateScrollBarPos once the native bar
        /// has been reconfigured.
        /// </summary>
        internal Boolean FNeedsSizing;
        internal Boolean FScaled;
        
        /// <summary>
        /// Defaults give a page step of 80 and a line step of one tenth of it, 8. The bar starts
        /// visible and follows the parent colour, and a first sizing pass is flagged.
        /// </summary>
        internal TControlScrollBar(TScrollingWinControl AControl, TScrollBarKind AKind) {
            TPersistentHelper.Create(this);
            this.FControl = AControl;
            this.fKind = AKind;
            this.FPageIncrement = (TScrollBarInc)80;
            this.FIncrement = (TScrollBarInc)(UInt16)((UInt16)FPageIncrement / 10);
            this.FVisible = true;
            this.FSmoothDelay = 10;
            this.FLineDiv = 4;
            this.FPageDiv = 12;
            this.FColor = clBtnHighlight;
            this.FParentColor = true;
            this.FNeedsSizing = true;
        }
        
        /// <summary>
        /// Recomputes the content range only while the owning control's aib flag is set. SetBiDiPos
        /// clears that flag, so an explicit Range assignment stops this automatic measuring.
        /// </summary>
        internal void UpdateScrollBar() {
            if (FControl.aib)
            {
                // With auto-scroll enabled, the range is the farthest edge among counted children,
                // plus the widths or heights of children aligned to the far side, plus Margin.
                // Example: a child at Left 50 with Width 200 while Position is 30 gives 280. A
                // right-aligned child 40 wide and Margin 10 then yield 330.
                if (FControl.AutoScrollEnabled())
                {
                    TRange tmpChildRect;
                    tmpChildRect.NewRange = 0;
                    tmpChildRect.AlignMargin = 0;
                    Int32 Count = FControl.ControlCount;
                    for (Int32 I = 0; I < Count; I++)
                    {
                        if (this.fKind == TScrollBarKind.sbHorizontal)
                            TControlScrollBar.ChildRect(this, ref tmpChildRect, FControl.get_Controls(I));
                        else
                            TControlScrollBar.BottomZoneRect(this, ref tmpChildRect, FControl.get_Controls(I));
                    }
                    // Without auto-scroll enabled, the range collapses to 0.
                    SetRange(tmpChildRect.NewRange + tmpChildRect.AlignMargin + FMargin);
                } else
                {
                    SetRange(0);
                }
            }
        }
        
        /// <summary>
        /// Returns the visible client extent along this bar's axis: height for a vertical bar,
        /// width for a horizontal one. ScrollAdjust corrects it for the other bar appearing or
        /// disappearing. VertBar means the caller already accounts for the other bar, so no
        /// correction is made. HorzBar means the other bar is assumed present.
        /// </summary>
        internal Int32 CalcScrollBarsHeightAdjust(Boolean VertBar, Boolean HorzBar) {
            TScrollAdjust tmpScrollAdjust;
            
            tmpScrollAdjust.AssumeSB = HorzBar;
            tmpScrollAdjust.ControlSB = VertBar;
            // A bordered or sizable window changes the correction by one pixel, which is
            // subtracted from the scroll bar metric in ScrollAdjust.
            if ((Elrevia.Vcl.Windows.Unit.GetWindowLong(FControl.Handle, GWL_STYLE) & (WS_BORDER | WS_THICKFRAME)) != 0)
                tmpScrollAdjust.BorderAdjust = 1;
            else
                tmpScrollAdjust.BorderAdjust = 0;
            if (this.fKind == TScrollBarKind.sbVertical)
                return (FControl.ClientHeight + TControlScrollBar.ScrollAdjust(this, ref tmpScrollAdjust,
                    SB_HORZ, SM_CXHSCROLL));
            else
                return (FControl.ClientWidth + TControlScrollBar.ScrollAdjust(this, ref tmpScrollAdjust,
                    SB_VERT, SM_CYVSCROLL));
        }
        
        /// <summary>
        /// Negative ranges are stored as 0. Every call asks the control to refresh its bars, even
        /// if the value is unchanged.
        /// </summary>
        internal void SetRange(Int32 Value) {
            this.FRange = Value;
            if (this.FRange < 0) this.FRange = 0;
            FControl.UpdateScrollBars();
        }
        
        /// <summary>
        /// Reports 0 for a hidden bar, so ScrollPos reads 0 even if FPosition holds an offset.
        /// </summary>
        internal Int32 ThumbPos() {
            Int32 Result;
            
            Result = 0;
            if (this.FVisible)
                Result = this.FPosition;
            return Result;
        }
        
        /// <summary>
        /// <para><c>ChangeBiDiPosition</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        public void ChangeBiDiPosition() {
            // Applies only to a visible horizontal bar. It moves to the left end, or to the right
            // end when the control uses a right-to-left scroll bar. Assigning Range goes through
            // SetPos, which clamps it to FCalcRange, the true far end.
            if (this.fKind == TScrollBarKind.sbVertical)
                return;
            if (!IsScrollBarVisible())
                return;
            if (!FControl.UseRightToLeftScrollBar())
                Position = 0;
            else
                Position = Range;
        }
        
        /// <summary>
        /// <para><c>CanScroll</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <returns><c>Boolean</c></returns>
        internal Boolean CanScroll() {
            // True when the content is larger than the client extent measured with no correction
            // for scroll bars, i.e. CalcScrollBarsHeightAdjust(false, false).
            return this.FRange > this.CalcScrollBarsHeightAdjust(false, false);
        }
        
        /// <summary>
        /// Backs stored_Increment: Increment is streamed only when Smooth is off, because
        /// UpdateScrollBarPos overwrites it from the page step whenever Smooth is on.
        /// </summary>
        internal Boolean HideNonZeroRange() {
            return !FSmooth;
        }
        
        [Browsable(false)]
        public TScrollBarKind Kind {
            get { return this.fKind; }
        }
        
        /// <summary>
        /// <para><c>IsScrollBarVisible</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <returns><c>Boolean</c></returns>
        public Boolean IsScrollBarVisible() {
            // The bar counts as visible only when it is enabled here and the window style
            // currently carries its scroll bit, so a bar Windows has hidden reports false.
            System.Int32 N = WS_HSCROLL;
            if (this.fKind == TScrollBarKind.sbVertical) N = WS_VSCROLL;
            int I = ((this.FVisible && ((Elrevia.Vcl.Windows.Unit.GetWindowLong(FControl.Handle, 
                                                                    GWL_STYLE) & N) != 0)) ? 1 : 0);
            return I != 0;
        }
        
        /// <summary>
        /// <para><c>ScrollMessage</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="Msg">The parameter is <see cref="T:Elrevia.Vcl.Messages.TWMScroll">TWMScroll</see></param>
        internal void ScrollMessage(ref TWMScroll Msg) {
            Int32 Increment;
            Int32 Delay;
            Int32 I;
            Int32 StartTime;
            Int32 CurrentTime;
            Int32 ElapsedTime;
            
            // Smooth mode handles only the four stepping codes. The thumb, top and bottom codes
            // fall through to the direct handling below.
            if (this.FSmooth && (Msg.ScrollCode >= 0) && (Msg.ScrollCode < 4))
            {
                switch (Msg.ScrollCode)
                {
                    case 0 :
                    case 1 :
                        
                        // Example with the default line step 8 and FLineDiv 4: four moves of 2
                        // each, and a remainder of 0.
                        Increment = (UInt16)this.FIncrement / this.FLineDiv;
                        Delay = (UInt16)this.FIncrement % this.FLineDiv;
                        I = this.FLineDiv;
                        break;
                    
                    case 2 :
                    case 3 :
                        
                        // Example with the default page step 80 and FPageDiv 12: twelve moves of 6
                        // (72 in total), and the remainder of 8 is applied once after the loop so
                        // the full 80 is covered.
                        Increment = (UInt16)this.FPageIncrement;
                        Delay = Increment % this.FPageDiv;
                        Increment = Increment / this.FPageDiv;
                        I = this.FPageDiv;
                        break;
                    
                    default :
                        
                        I = 0;
                        Increment = 0;
                        Delay = 0;
                        break;
                }
                // Starting from 0 makes the first elapsed time huge, so the first move happens at
                // once. Later moves sleep until FSmoothDelay milliseconds have passed since the
                // previous one.
                StartTime = 0;
                while (I > 0)
                {
                    CurrentTime = Elrevia.Vcl.Windows.Unit.GetCurrentTime();
                    ElapsedTime = CurrentTime - StartTime;
                    if (ElapsedTime < this.FSmoothDelay)
                        Elrevia.Vcl.Units.SysUtils.Sleep((uint)(this.FSmoothDelay - ElapsedTime));
                    StartTime = CurrentTime;
                    switch (Msg.ScrollCode)
                    {
                        case 0 :
                            
                            SetPos(this.FPosition - Increment);
                            break;
                        
                        case 1 :
                            
                            SetPos(this.FPosition + Increment);
                            break;
                        
                        case 2 :
                            
                            SetPos(this.FPosition - Increment);
                            break;
                        
                        case 3 :
                            
                            SetPos(this.FPosition + Increment);
                            break;
                    }
                    ((TWinControl)FControl).Update();
                    I--;
                }
                // Delay holds the remainder of the division, not a time. Adding it once makes the
                // total movement equal the full step.
                if (Delay > 0)
                    switch (Msg.ScrollCode)
                    {
                        case 0 :
                            
                            SetPos(this.FPosition - Delay);
                            break;
                        
                        case 1 :
                            
                            SetPos(this.FPosition + Delay);
                            break;
                        
                        case 2 :
                            
                            SetPos(this.FPosition - Delay);
                            break;
                        
                        case 3 :
                            
                            SetPos(this.FPosition + Delay);
                            break;
                    }
                return;
            }
            // Non-smooth handling: single steps move by Increment, and page steps move by the
            // client extent from CalcScrollBarsHeightAdjust(true, false). Another pair of codes
            // takes the thumb position, and the last two jump to 0 or to FCalcRange. SetPos clamps
            // every result.
            switch (Msg.ScrollCode)
            {
                case 0 :
                    
                    SetPos(this.FPosition - (UInt16)this.FIncrement);
                    break;
                
                case 1 :
                    
                    SetPos(this.FPosition + (UInt16)this.FIncrement);
                    break;
                
                case 2 :
                    
                    SetPos(this.FPosition - this.CalcScrollBarsHeightAdjust(true, false));
                    break;
                
                case 3 :
                    
                    SetPos(this.FPosition + this.CalcScrollBarsHeightAdjust(true, false));
                    break;
                
                case 4 :
                    // A scroll message carries only a 16-bit position, so for ranges above 0x7FFF
                    // the 32-bit track position is read back from Windows through test.
                    if (this.FCalcRange > 0x7FFF) SetPos(test(ref Msg, this)); else SetPos((System.Int32)Msg.Pos);
                    
                    break;
                
                case 5 :
                    // Live thumb dragging scrolls the contents only when Tracking is on. Otherwise
                    // only the release position above takes effect.
                    if (FTracking) {
                        if (this.FCalcRange > 0x7FFF) SetPos(test(ref Msg, this)); else SetPos((System.Int32)Msg.Pos);
                    }
                    
                    break;
                
                case 6 :
                    
                    SetPos(0);
                    break;
                
                case 7 :
                    
                    SetPos(this.FCalcRange);
                    break;
            }
        }
        
        /// <summary>
        /// <para><c>SetButtonSize</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="Value">The parameter is <c>Int32</c></param>
        internal void SetButtonSize(Int32 Value) {
            // A value of 0 means the system metric; it is looked up from the per-kind table in
            // Unit. The metric is stored only while UpdateScrollBars runs, then 0 is restored so
            // the property keeps reporting 0.
            if (Value != this.FButtonSize)
            {
                var block = Value;
                
                if (block == 0)
                    Value = Elrevia.Vcl.MultiMon.Unit.GetSystemMetrics(Unit.ScrollBarButtonMetrics[((int)(this.fKind))]);
                this.FButtonSize = Value;
                this.FNeedsSizing = true;
                FControl.UpdateScrollBars();
                
                if (block == 0)
                    this.FButtonSize = 0;
            }
        }
        
        /// <summary>
        /// <para><c>SetColor</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="Value">The parameter is <see cref="T:Elrevia.Vcl.Graphics.TColor">TColor</see></param>
        internal void SetColor(TColor Value) {
            // Any explicit colour change detaches the bar from the parent colour.
            if (Value != this.FColor)
            {
                this.FColor = Value;
                this.FParentColor = false;
                this.FNeedsSizing = true;
                FControl.UpdateScrollBars();
            }
        }
        
        /// <summary>
        /// <para><c>SetParentColor</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="Value">The parameter is <c>Boolean</c></param>
        internal void SetParentColor(Boolean Value) {
            // Turning ParentColor on resets the colour through SetColor. SetColor clears
            // FParentColor as a side effect, so the flag is set again afterwards. Turning it off
            // leaves the colour as it is.
            if (this.FParentColor != Value)
            {
                this.FParentColor = Value;
                if (Value)
                {
                    SetColor(clBtnHighlight);
                    this.FParentColor = true;
                }
            }
        }
        
        /// <summary>
        /// <para><c>SetPos</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="Value">The parameter is <c>Int32</c></param>
        internal void SetPos(Int32 Value) {
            // While the control is loading from a stream, the value is stored raw, with no
            // clamping, scrolling or native update. Clamping happens on a later SetPos, such as
            // the one at the end of UpdateScrollBarPos.
            if (((Int32)TComponentHelper.get_ComponentState(FControl) & ComponentLoading) != 0)
                FPosition = Value;
            else
            {
                // The upper clamp is checked first. Because FCalcRange is never negative, a value
                // below 0 always ends at 0. Example: FCalcRange 700 and a value of 900 give 700.
                if (Value > this.FCalcRange)
                    Value = this.FCalcRange;
                else
                    if (Value < 0)
                    Value = 0;
                var block = this.fKind;
                UInt16 Code = 0;
                if (block == TScrollBarKind.sbHorizontal) Code = SB_HORZ; else
                    if (block == TScrollBarKind.sbVertical) Code = SB_VERT;
                if (Value != this.FPosition)
                {
                    System.Int32 OldValue = this.FPosition;
                    this.FPosition = Value;
                    // Children move opposite to the position. Going from 0 to 50 calls ScrollBy
                    // with -50 on this bar's axis.
                    if ((this.fKind == TScrollBarKind.sbHorizontal))
                        FControl.ScrollBy(OldValue - Value, 0);
                    else
                        FControl.ScrollBy(0, OldValue - Value);
                    // At design time, the form's designer is told the form changed, so the new
                    // position is saved.
                    if (((Int32)TComponentHelper.get_ComponentState(FControl) & ComponentDesigning) != 0)
                    {
                        TCustomForm Form = Unit.GetParentForm(FControl, false);
                        if ((Form != null) && (Form.Designer != null))
                            Form.Designer.Modified();
                    }
                }
                // The native thumb is synced even when FPosition did not change, because the clamp
                // or an earlier raw assignment may have left Windows out of step.
                if (Elrevia.Vcl.Windows.Unit.GetScrollPos(FControl.Handle, (int)Code) != this.FPosition)
                    Elrevia.Vcl.Windows.Unit.SetScrollPos(FControl.Handle, (int)Code, this.FPosition, (LongBool)(-1));
            }
        }
        
        /// <summary>
        /// <para><c>SetBiDiPos</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="Value">The parameter is <c>Int32</c></param>
        internal void SetBiDiPos(Int32 Value) {
            // Assigning Range turns off automatic range measuring in UpdateScrollBar and marks the
            // bar as driven explicitly, then stores the range.
            FControl.aib = false;
            FBiDiMode = true;
            SetRange(Value);
        }
        
        /// <summary>
        /// <para><c>SetSize</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="Value">The parameter is <c>Int32</c></param>
        internal void SetSize(Int32 Value) {
            // Same pattern as SetButtonSize: 0 means the system size metric for this kind. It is
            // used only for the refresh, and then 0 is restored.
            if (Value != this.FSize)
            {
                var block1 = Value;
                
                if (block1 == 0)
                    Value = Elrevia.Vcl.MultiMon.Unit.GetSystemMetrics(Unit.ScrollBarSizeMetrics[((int)(this.fKind))]);
                this.FSize = Value;
                this.FNeedsSizing = true;
                FControl.UpdateScrollBars();
                
                if (block1 == 0)
                    this.FSize = 0;
            }
        }
        
        /// <summary>
        /// <para><c>SetStyle</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="Value">The parameter is <see cref="T:Elrevia.Vcl.Forms.TScrollBarStyle">TScrollBarStyle</see></param>
        internal void SetStyle(TScrollBarStyle Value) {
            if (Value != this.FStyle)
            {
                this.FStyle = Value;
                this.FNeedsSizing = true;
                FControl.UpdateScrollBars();
            }
        }
        
        /// <summary>
        /// <para><c>SetThumbSize</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="Value">The parameter is <c>Int32</c></param>
        internal void SetThumbSize(Int32 Value) {
            if (Value != this.FThumbSize)
            {
                this.FThumbSize = Value;
                this.FNeedsSizing = true;
                FControl.UpdateScrollBars();
            }
        }
        
        /// <summary>
        /// <para><c>SetVisible</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="Value">The parameter is <c>Boolean</c></param>
        internal void SetVisible(Boolean Value) {
            // Stores the flag and refreshes even when the value is unchanged. A hidden bar gets
            // FCalcRange 0 on the next UpdateScrollBarPos.
            this.FVisible = Value;
            FControl.UpdateScrollBars();
        }
        
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public Boolean Visible {
            get { return this.FVisible; }
            set { SetVisible(value); }
        }

        /// <summary>
        /// Backs stored_Range: Range is streamed only when the control's AutoScroll is off, since
        /// with it on the range can be measured from the children again.
        /// </summary>
        internal Boolean ShowNonZeroRange() {
            return !FControl.AutoScroll;
        }
        
        /// <summary>
        /// <para><c>UpdateScrollBarPos</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="VertBar">The parameter is <c>Boolean</c></param>
        /// <param name="HorzBar">The parameter is <c>Boolean</c></param>
        internal unsafe void UpdateScrollBarPos(Boolean VertBar, Boolean HorzBar) {
            UInt16 SB;
            
            // Reconfigures the native bar. Example: Range 1000 and a client extent of 300 give
            // FCalcRange 700, nMax 1000 and nPage 301. The page step becomes 270, and with Smooth
            // on the line step becomes 27.
            this.FCalcRange = 0;
            SB = SB_HORZ;
            if (this.fKind == TScrollBarKind.sbVertical) SB = SB_VERT;
            if (Visible)
            {
                this.FCalcRange = (Int32)(this.FRange - CalcScrollBarsHeightAdjust(VertBar, HorzBar));
                if (this.FCalcRange < 0) this.FCalcRange = 0;
            }
            Elrevia.Vcl.Windows.tagSCROLLINFO SI;
            
            
            SI.cbSize = (uint)sizeof(Elrevia.Vcl.Windows.tagSCROLLINFO);
            
            SI.fMask = SIF_ALL;
            SI.nMin = 0;
            // With nothing to scroll, the native maximum is 0 rather than FRange, so Windows shows
            // no scrollable span.
            if (this.FCalcRange > 0)
                SI.nMax = FRange; else
                SI.nMax = 0;
            // The native page is the client extent plus one. With nMax equal to FRange, the
            // largest native position is then FRange minus that extent, which matches FCalcRange.
            SI.nPage = (uint)(CalcScrollBarsHeightAdjust(VertBar, HorzBar) + 1);
            SI.nPos = this.FPosition;
            SI.nTrackPos = this.FPosition;
            this.FNeedsSizing = false;
            Elrevia.Vcl.Windows.Unit.SetScrollInfo (FControl.Handle, (Int32)(SB), ref SI, (LongBool)(-1));
            
            // Reapplies the stored position so it is clamped to the new FCalcRange, the children
            // are scrolled to match, and the native thumb is synced.
            SetPos(this.FPosition);
            // The page step is nine tenths of the client extent. The result is cast to 16 bits, so
            // very large extents wrap.
            this.FPageIncrement = (TScrollBarInc)(UInt16)(this.CalcScrollBarsHeightAdjust(true, false) * 9 / 10);
            if (this.FSmooth) this.FIncrement = (TScrollBarInc)(UInt16)((UInt16)this.FPageIncrement / 10);
        }
        
        /// <summary>
        /// Copies Visible, Range, Position and Increment from another bar in that order. Copying
        /// Range also switches off automatic measuring on this bar. Other sources go to the generic
        /// persistence helper.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source) {
            if (Source is TControlScrollBar) {
                Visible = ((TControlScrollBar)(Source)).Visible;
                Range = ((TControlScrollBar)(Source)).Range;
                Position = ((TControlScrollBar)(Source)).Position;
                Increment = ((TControlScrollBar)(Source)).Increment;
            } else TPersistentHelper.Assign(this, Source);
        }
        
        [Browsable(false)]
        public Int32 ScrollPos {
            get { return this.ThumbPos(); }
        }
        
        [DefaultValue(0)]
        [Browsable(true)]
        public Int32 ButtonSize {
            get { return this.FButtonSize; }
            set { SetButtonSize(value); }
        }
        
        [DefaultValue(-16777196)]
        [Browsable(true)]
        public TColor Color {
            get { return this.FColor; }
            set { SetColor(value); }
        }
        
        public TScrollBarInc Increment {
            get { return this.FIncrement; }
            set { this.FIncrement = value; }
        }
        
        public Boolean stored_Increment() {
            return this.HideNonZeroRange();
        }
        
        [DefaultValue((short)0)]
        [Browsable(true)]
        public UInt16 Margin {
            get { return this.FMargin; }
            set { this.FMargin = value; }
        }
        
        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public Boolean ParentColor {
            get { return this.FParentColor; }
            set { SetParentColor(value); }
        }
        
        [Browsable(true)]
        [DefaultValue(0)]
        public Int32 Position {
            get { return this.FPosition; }
            set { SetPos(value); }
        }
        
        public Int32 Range {
            get { return this.FRange; }
            set { SetBiDiPos(value); }
        }
        
        public Boolean stored_Range() {
            return this.ShowNonZeroRange();
        }
        
        [Browsable(true)]
        [DefaultValue((short)0)]
        public Boolean Smooth {
            get { return this.FSmooth; }
            set { this.FSmooth = value; }
        }
        
        [DefaultValue(0)]
        [Browsable(true)]
        public Int32 Size {
            get { return this.FSize; }
            set { SetSize(value); }
        }
        
        [Browsable(true)]
        [DefaultValue((short)0)]
        public TScrollBarStyle Style {
            get { return this.FStyle; }
            set { SetStyle(value); }
        }
        
        [Browsable(true)]
        [DefaultValue(0)]
        public Int32 ThumbSize {
            get { return this.FThumbSize; }
            set { SetThumbSize(value); }
        }
        
        [Browsable(true)]
        [DefaultValue((short)0)]
        public Boolean Tracking {
            get { return this.FTracking; }
            set { this.FTracking = value; }
        }
        
        /// <summary>
        /// <para><c>AssignTo</c> (in class <see cref="T:Elrevia.Vcl.Classes.TPersistent">TPersistent</see>)</para>
        /// </summary>
        /// <param name="Dest">The parameter is <see cref="T:System.MarshalByRefObject">MarshalByRefObject</see></param>
        protected internal virtual void AssignTo(MarshalByRefObject Dest) {
            TPersistentHelper.AssignTo(this, Dest);
        }
        
        void IPersistentHelper.AssignTo(MarshalByRefObject Dest) {
            this.AssignTo(Dest);
        }
        
        /// <summary>
        /// <para><c>DefineProperties</c> (in class <see cref="T:Elrevia.Vcl.Classes.TPersistent">TPersistent</see>)</para>
        /// </summary>
        /// <param name="Filer">The parameter is <see cref="T:Elrevia.Vcl.Classes.TFiler">TFiler</see></param>
        protected internal virtual void DefineProperties(TFiler Filer) {
            TPersistentHelper.DefineProperties(this, Filer);
        }
        
        void IPersistentHelper.DefineProperties(TFiler Filer) {
            this.DefineProperties(Filer);
        }
        
        /// <summary>
        /// <para><c>GetOwner</c> (in class <see cref="T:Elrevia.Vcl.Classes.TPersistent">TPersistent</see>)</para>
        /// </summary>
        /// <returns><see cref="T:System.MarshalByRefObject">MarshalByRefObject</see></returns>
        protected internal virtual MarshalByRefObject GetOwner() {
            return TPersistentHelper.GetOwner(this);
        }
        
        MarshalByRefObject IPersistentHelper.GetOwner() {
            return this.GetOwner();
        }

        /// <summary>
        /// <para><c>GetNamePath</c> (in class <see cref="T:Elrevia.Vcl.Classes.TPersistent">TPersistent</see>)</para>
        /// </summary>
        /// <returns><c>String</c></returns>
        public virtual System.String GetNamePath() {
            return TPersistentHelper.GetNamePath(this);
        }
        
        /// <summary>
        /// <para><c>GetRootDesigner</c> (in class <see cref="T:Elrevia.Vcl.Classes.TPersistent">TPersistent</see>)</para>
        /// </summary>
        /// <returns><see cref="T:Elrevia.Vcl.Classes.IDesignerNotify">IDesignerNotify</see></returns>
        public virtual IDesignerNotify GetRootDesigner() {
            return TPersistentHelper.GetRootDesigner(this);
        }
        
        /// <summary>
        /// <para><c>Free</c> (in class <see cref="T:System.Object">Object</see>)</para>
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// <para><c>ClassType</c> (in class <see cref="T:System.Object">Object</see>)</para>
        /// </summary>
        /// <returns><see cref="T:Elrevia.Delphi.System.TClass">TClass</see></returns>
        [return: TAliasType(typeof(TClass))]
        public TMetaClass ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        public static System.String ClassName(MetaClass Self) {
            return TObjectHelper.ClassName(Self);
        }
        
        /// <summary>
        /// <para><c>ClassNameIs</c> (in class <see cref="T:System.Object">Object</see>)</para>
        /// </summary>
        /// <param name="Name">The parameter is <c>String</c></param>
        /// <returns><c>Boolean</c></returns>
        public static System.Boolean ClassNameIs(MetaClass Self, [In]System.String Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        /// <summary>
        /// <para><c>ClassParent</c> (in class <see cref="T:System.Object">Object</see>)</para>
        /// </summary>
        /// <returns><see cref="T:Elrevia.Delphi.System.TClass">TClass</see></returns>
        [return: TAliasType(typeof(TClass))]
        public static TMetaClass ClassParent(MetaClass Self) {
            return TObjectHelper.ClassParent(Self);
        }
        
        public static System.Type ClassInfo(MetaClass Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        
        /// <summary>
        /// <para><c>InheritsFrom</c> (in class <see cref="T:System.Object">Object</see>)</para>
        /// </summary>
        /// <param name="AClass">The parameter is <see cref="T:Elrevia.Delphi.System.TClass">TClass</see></param>
        /// <returns><c>Boolean</c></returns>
        public static System.Boolean InheritsFrom(
                                                  MetaClass Self, 
                                                  TMetaClass AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        /// <summary>
        /// <para><c>MethodAddress</c> (in class <see cref="T:System.Object">Object</see>)</para>
        /// </summary>
        /// <param name="AName">The parameter is <c>String</c></param>
        /// <returns><see cref="T:System.Reflection.MemberInfo">MemberInfo</see></returns>
        public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, 
                                                                 [In]System.String AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        /// <summary>
        /// <para><c>MethodName</c> (in class <see cref="T:System.Object">Object</see>)</para>
        /// </summary>
        /// <param name="ACode">The parameter is <see cref="T:System.Reflection.MemberInfo">MemberInfo</see></param>
        /// <returns><c>String</c></returns>
        public static System.String MethodName(MetaClass Self, 
                                               System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        /// <summary>
        /// <para><c>FieldAddress</c> (in class <see cref="T:System.Object">Object</see>)</para>
        /// </summary>
        /// <param name="AName">The parameter is <c>String</c></param>
        /// <returns><c>Object</c></returns>
        public object FieldAddress([In]System.String AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>
        /// <para><c>Dispatch</c> (in class <see cref="T:System.Object">Object</see>)</para>
        /// </summary>
        /// <param name="Message">The parameter is <c>Object</c></param>
        public void Dispatch(ref System.Object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Forces Unit's static initialisation to run before any member of this type, so the shared
        /// tables it owns are ready.
        /// </summary>
        static TControlScrollBar() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        /// <summary>
        /// <para><c>ChildRect</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="j">The parameter is <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see></param>
        /// <param name="k">The parameter is <see cref="T:Elrevia.Vcl.Forms.TRange">TRange</see></param>
        /// <param name="l">The parameter is <see cref="T:Elrevia.Vcl.Controls.TControl">TControl</see></param>
        private static void ChildRect([In]TControlScrollBar j, [In][Out]ref TRange k, 
                                      TControl l) {
            // Only visible children count. A child aligned left counts, and so does an unaligned
            // child whose horizontal anchors are exactly akLeft. A child anchored right, or both
            // left and right, is skipped. The right edge is shifted by FPosition so it is measured
            // in unscrolled content coordinates.
            if (l.Visible) {
                TAlign tmpTAlign = l.Align;
                switch (tmpTAlign) {
                    case TAlign.alNone : 
                    case TAlign.alLeft : 
                        
                        if (((l.Align != TAlign.alLeft)
                                    && ((l.Anchors & (TAnchors.akLeft | TAnchors.akRight)) != 
                                    TAnchors.akLeft))) break;
                        
                        k.NewRange = Elrevia.Vcl.Math.Unit.Max(k.NewRange, j.FPosition + l.Left + l.Width);
                        break;
                    
                    case TAlign.alRight : 
                        
                        // A right-aligned child stays pinned, so its width is added to the margin
                        // instead of to the farthest edge.
                        k.AlignMargin = k.AlignMargin + l.Width;
                        break;
                }
            }
        }
        
        /// <summary>
        /// <para><c>BottomZoneRect</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="j">The parameter is <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see></param>
        /// <param name="k">The parameter is <see cref="T:Elrevia.Vcl.Forms.TRange">TRange</see></param>
        /// <param name="l">The parameter is <see cref="T:Elrevia.Vcl.Controls.TControl">TControl</see></param>
        private static void BottomZoneRect([In]TControlScrollBar j, [In][Out]ref TRange k, 
                                           TControl l) {
            // Vertical counterpart of ChildRect: top-aligned children, and unaligned children
            // anchored to the top only, extend the range to their bottom edge plus FPosition.
            // Bottom-aligned children add their height to the margin.
            if (l.Visible) {
                TAlign tmpTAlign = l.Align;
                switch (tmpTAlign) {
                    case TAlign.alNone : 
                    case TAlign.alTop : 
                        
                        if (((l.Align != TAlign.alTop)
                                    && ((l.Anchors & (TAnchors.akTop | TAnchors.akBottom)) != 
                                    TAnchors.akTop))) break;
                        k.NewRange = Elrevia.Vcl.Math.Unit.Max(k.NewRange, j.FPosition + l.Top + l.Height);
                        break;
                    
                    case TAlign.alBottom : 
                        
                        k.AlignMargin = k.AlignMargin + l.Height;
                        break;
                }
            }
        }
        
        /// <summary>
        /// <para><c>GetBorderStyle</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="j">The parameter is <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see></param>
        /// <param name="k">The parameter is <c>UInt16</c></param>
        /// <returns><c>Boolean</c></returns>
        private static Boolean GetBorderStyle([In]TControlScrollBar j, UInt16 k) {
            // Reports whether the window style currently has the scroll bit for the bar selected
            // by k: the vertical one when k is SB_VERT, otherwise the horizontal one.
            Int32 N = WS_HSCROLL;
            if (k == SB_VERT) N = WS_VSCROLL;
            return (Elrevia.Vcl.Windows.Unit.GetWindowLong(j.FControl.Handle, GWL_STYLE) & N) != 0;
        }
        
        /// <summary>
        /// <para><c>ScrollAdjust</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
        /// </summary>
        /// <param name="j">The parameter is <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see></param>
        /// <param name="k">The parameter is <see cref="T:Elrevia.Vcl.Forms.TScrollAdjust">TScrollAdjust</see></param>
        /// <param name="l">The parameter is <c>UInt16</c></param>
        /// <param name="m">The parameter is <c>UInt16</c></param>
        /// <returns><c>Int32</c></returns>
        private static Int32 ScrollAdjust([In]TControlScrollBar j, [In]ref TScrollAdjust k,
                                          UInt16 l, UInt16 m) {
            Int32 Result;
            
            Result = 0;
            // When the caller already accounts for the other bar, no correction applies. Otherwise
            // there are two cases. If the other bar is assumed present but not shown, its
            // thickness minus the border adjustment is subtracted. If it is shown but not assumed,
            // that amount is added. Example: metric 17, no border, and the bar shown while not
            // assumed gives +17.
            if (!k.ControlSB)
            {
                if (k.AssumeSB && !(TControlScrollBar.GetBorderStyle(j, l)))
                    Result = -(Elrevia.Vcl.MultiMon.Unit.GetSystemMetrics(m) - (Int32)k.BorderAdjust); else
                    if (!k.AssumeSB && TControlScrollBar.GetBorderStyle(j, l)) Result = Elrevia.Vcl.MultiMon.Unit.GetSystemMetrics(m) - (Int32)k.BorderAdjust;
            }
            return Result;
        }
        
        /// <summary>
        /// Asks Windows for the bar's 32-bit track position. If GetScrollInfo fails, the 16-bit
        /// position from the message is kept.
        /// </summary>
        private static unsafe Int32 test([In]ref TWMScroll j, [In]TControlScrollBar k) {
            Int32 Result;
            
            Int32 SB;
            Elrevia.Vcl.Windows.tagSCROLLINFO Info = new Elrevia.Vcl.Windows.tagSCROLLINFO();

            Info.cbSize = (uint)sizeof(Elrevia.Vcl.Windows.tagSCROLLINFO);
            
            Info.fMask = SIF_TRACKPOS;
            SB = SB_HORZ;
            if (k.fKind == TScrollBarKind.sbVertical) SB = SB_VERT;
            Result = j.Pos;
            if (Elrevia.Vcl.Windows.Unit.GetScrollInfo (k.FControl.Handle, (Int32)(SB), ref Info) != (LongBool)0)
                Result = Info.nTrackPos;
            return Result;
        }
        
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public class MetaClass : TMetaClass {
            /// <summary>
            /// Single shared instance, created by the static constructor, which also triggers
            /// TControlScrollBar's static initialisation.
            /// </summary>
            internal static TControlScrollBar.MetaClass Instance;
            
            public MetaClass() {
                this.FInstanceTypeHandle = typeof(TControlScrollBar).TypeHandle;
            }
            
            static MetaClass() {
                Instance = new TControlScrollBar.MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(TControlScrollBar).TypeHandle);
            }

            /// <summary>
            /// <para><c>CreateInstance</c> (in class <see cref="T:Elrevia.Vcl.Forms.TControlScrollBar">TControlScrollBar</see>)</para>
            /// </summary>
            /// <param name="AControl">The parameter is <see cref="T:Elrevia.Vcl.Forms.TScrollingWinControl">TScrollingWinControl</see></param>
            /// <param name="AKind">The parameter is <see cref="T:Elrevia.Vcl.Forms.TScrollBarKind">TScrollBarKind</see></param>
            /// <returns><c>Object</c></returns>
            internal virtual object CreateInstance(TScrollingWinControl AControl, TScrollBarKind AKind) {
                // Goes through the internal constructor, so the new bar is bound to the given
                // control and kind with the default steps and flags.
                return new TControlScrollBar(AControl, AKind);
            }
        }
    }
}
