/*
 * A panel with a colored header strip that can shrink to the header's height and grow back to a
 * remembered height, changing Height in Step-pixel increments. The header is a THeaderPanel whose
 * inner FPanel holds a right-aligned label. Clicking that label, or double-clicking the header,
 * runs CollapseButtonClick, which toggles FExpanded and steps Height in a Refresh loop. It sets
 * FExpanding around that loop so that, outside design time, WMSize does not overwrite
 * FExpandedHeight with intermediate heights. WMSize keeps the height at or above GetMinHeight, and
 * focus messages and PanelClick swap the header between the active and inactive colors. Everything
 * after the Expanded property republishes inherited properties and events by forwarding to the
 * base class.
 */
using System;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    
    using System.Runtime.InteropServices;
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.CollPanel")]
    public partial class TCollapsePanel : TCustomPanel
    {
        
        /// <summary>
        /// Label placed in the header panel by the constructor. Its caption is " &lt;&lt; " while
        /// expanded and " &gt;&gt; " while collapsed, and CollapseButtonClick reads that caption to
        /// choose which way to animate. The caption must therefore stay in step with FExpanded.
        /// </summary>
        internal TLabel FCollapseButton;
        
        /// <summary>
        /// Height that an expand animation grows back to. The constructor seeds it with the initial
        /// 270. WMSize overwrites it with the current Height on every size message at design time,
        /// and at run time whenever no animation is running.
        /// </summary>
        internal int FExpandedHeight;
        
        /// <summary>
        /// Pixels added or removed per animation step. SetStep keeps it at 1 or more, so each pass
        /// of the collapse and expand loops moves Height toward its target.
        /// </summary>
        internal int FStep;
        
        /// <summary>
        /// True while the panel is open. It starts true and is flipped by CollapseButtonClick
        /// before the animation runs. WMSize, CMEnter, CMExit and PanelClick all branch on it.
        /// </summary>
        internal bool FExpanded;
        
        /// <summary>
        /// True only while a collapse or expand loop runs. It tells WMSize not to record the
        /// intermediate heights as FExpandedHeight.
        /// </summary>
        internal bool FExpanding;
        
        /// <summary>
        /// Header color for an expanded panel. CMEnter, PanelClick and the expand branch apply it,
        /// and so does the constructor for design time or a TabOrder of 0.
        /// </summary>
        internal TColor FActiveHeaderColor;
        
        /// <summary>
        /// Header color for an expanded panel that has lost focus. CMExit applies it, and so does
        /// the constructor for a run-time panel with a nonzero TabOrder.
        /// </summary>
        internal TColor FInactiveHeaderColor;
        
        /// <summary>
        /// Returns the smallest height the panel may take. It adds the caption font's line height,
        /// a quarter of the smaller of two measured text heights, and four times a system-metric
        /// margin. The header panel's height is the lower bound.
        /// </summary>
        internal int GetMinHeight()
        {
            int Result = 0;
            int margin = 0;
            Elrevia.Vcl.Windows.tagTEXTMETRIC lFontMetric;
            Elrevia.Vcl.Windows.tagTEXTMETRIC HeaderCaptionMetric;
            uint Foldbtm = 0;
            // GetDC(0) returns a device context for the screen. The finally block below hands it
            // back with ReleaseDC even if a metric call throws.
            uint DC = Elrevia.Vcl.Windows.Unit.GetDC(0);
            try
            {
                // This is measured before any font is selected into the DC. These are therefore
                // the metrics of the DC's current font, not of the panel's Font.
                Elrevia.Vcl.Windows.Unit.GetTextMetrics(DC, out lFontMetric);
                // SelectObject returns the object it replaced. Keeping that in Foldbtm lets the
                // finally block put it back before the DC is released.
                Foldbtm = Elrevia.Vcl.Windows.Unit.SelectObject(DC, this.Font.Handle);
                Elrevia.Vcl.Windows.Unit.GetTextMetrics(DC, out HeaderCaptionMetric);
            }
            finally
            {
                // The previous font is restored before ReleaseDC, so the DC goes back in the state
                // it was obtained in.
                Elrevia.Vcl.Windows.Unit.SelectObject(DC, Foldbtm);
                Elrevia.Vcl.Windows.Unit.ReleaseDC(0, DC);
            }
            // Keeps the smaller of the two text heights. Only a quarter of it is added in the sum
            // below.
            Result = lFontMetric.tmHeight;
            if ((Result > HeaderCaptionMetric.tmHeight))
            {
                Result = HeaderCaptionMetric.tmHeight;
            }
            // Margin unit read from the system metrics. Four of these units are added to the
            // result below.
            margin = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(6);
            // Worked example: with both text heights 16 and a margin of 1, Result = 16 + 16/4 +
            // 1*4 = 24. Integer division drops the remainder, so a smaller height of 13 would add
            // only 3.
            Result = ((HeaderCaptionMetric.tmHeight + (Result / 4)) 
                        + (margin * 4));
            // The header panel must stay fully visible, so its height wins over a smaller
            // font-based figure. With a 30-pixel header, the 24 above becomes 30.
            if ((Result < this.FHeader.FPanel.Height))
            {
                Result = this.FHeader.FPanel.Height;
            }
            return Result;
        }
        
        /// <summary>
        /// Size message handler. It first decides whether to remember the new height as the
        /// expanded height. An expanded panel then lets the inherited handler run and raises a
        /// too-small height to the minimum; a collapsed panel is forced to the minimum.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            // Computed before the branches because both the expanded clamp and the collapsed
            // height use it. Each size message therefore opens and releases a screen DC once.
            int MinimumHeight = GetMinHeight();
            // At design time every resize is recorded. At run time only resizes outside an
            // animation are recorded, so the stepping loops in CollapseButtonClick never replace
            // the height to expand back to.
            if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) 
                        != ((TComponentState)(0))) 
                        || !this.FExpanding)
            {
                this.FExpandedHeight = this.Height;
            }
            if (this.FExpanded)
            {
                // The inherited handler runs before the clamp. For example, a resize to 10 pixels
                // with a 24-pixel minimum is handled normally and then raised to 24.
                base.WMSize(ref Message);
                if ((this.Height < MinimumHeight))
                {
                    this.Height = MinimumHeight;
                }
            }
            else
            {
                // A collapsed panel skips the inherited handler and takes the minimum height,
                // whatever height it was given.
                this.Height = MinimumHeight;
            }
        }
        
        /// <summary>
        /// When the panel gains focus, an expanded header switches to the active color before the
        /// inherited handling runs. A collapsed header keeps the gray set by CollapseButtonClick.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(45082)]
        public virtual void CMEnter(ref TWMNoParams Message)
        {
            if (this.FExpanded)
            {
                this.FHeader.FPanel.Color = this.FActiveHeaderColor;
            }
            base.CMEnter(ref Message);
        }
        
        /// <summary>
        /// When the panel loses focus, an expanded header switches to the inactive color. A
        /// collapsed header is left gray.
        /// </summary>
        [Elrevia.Delphi.MessageMethodAttribute(45083)]
        public virtual void CMExit(ref TWMNoParams Message)
        {
            if (this.FExpanded)
            {
                this.FHeader.FPanel.Color = this.FInactiveHeaderColor;
            }
            base.CMExit(ref Message);
        }
        
        /// <summary>
        /// Values of 0 or below are stored as 1; for example, setting Step to 0 or to -5 both give
        /// FStep = 1. This guarantees each animation pass moves at least one pixel. A value equal
        /// to the current step is ignored.
        /// </summary>
        internal void SetStep([System.Runtime.InteropServices.In()] 
                    int Value)
        {
            if ((Value != this.FStep))
            {
                if ((Value > 0))
                {
                    FStep = Value;
                }
                else
                {
                    FStep = 1;
                }
            }
        }
        
        /// <summary>
        /// Plain reads of the stored colors. Together with the setters below they back the
        /// ActiveHeaderColor and InactiveHeaderColor properties.
        /// </summary>
        internal TColor GetActiveHeaderColor()
        {
            TColor Result = new TColor();
            Result = this.FActiveHeaderColor;
            return Result;
        }
        
        internal TColor GetInactiveHeaderColor()
        {
            TColor Result = new TColor();
            Result = this.FInactiveHeaderColor;
            return Result;
        }
        
        /// <summary>
        /// Stores a changed active color. It repaints the header at once only when the active color
        /// is the one meant to show, that is, when the panel has focus or is being designed.
        /// Otherwise the color appears on the next CMEnter, PanelClick or expand.
        /// </summary>
        internal void SetActiveHeaderColor([System.Runtime.InteropServices.In()] 
                    TColor Value)
        {
            if ((this.FActiveHeaderColor != Value))
            {
                FActiveHeaderColor = Value;
                // The condition does not look at FExpanded, so when it holds, a collapsed header's
                // gray is replaced as well.
                if ((this.Focused() 
                            || ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) 
                            != ((TComponentState)(0)))))
                {
                    this.FHeader.FPanel.Color = this.FActiveHeaderColor;
                    this.FHeader.FPanel.Invalidate();
                }
            }
        }
        
        /// <summary>
        /// Mirror of SetActiveHeaderColor. The inactive color is applied and repainted at once only
        /// at run time while the panel lacks focus; otherwise it waits for CMExit.
        /// </summary>
        internal void SetInactiveHeaderColor([System.Runtime.InteropServices.In()] 
                    TColor Value)
        {
            if ((this.FInactiveHeaderColor != Value))
            {
                FInactiveHeaderColor = Value;
                if ((!this.Focused() 
                            && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) 
                            == ((TComponentState)(0)))))
                {
                    this.FHeader.FPanel.Color = this.FInactiveHeaderColor;
                    this.FHeader.FPanel.Invalidate();
                }
            }
        }
        
        /// <summary>
        /// Toggles the panel between collapsed and expanded and animates Height toward the target
        /// in FStep increments. It calls Refresh after each step so every intermediate height is
        /// painted. Wired to the label's click and to the header panel's double-click.
        /// </summary>
        protected internal void CollapseButtonClick(object Sender)
        {
            // PanelClick runs first, while FExpanded still holds the old state. Focus moves to the
            // panel, and an expanded header briefly takes the active color before the collapse
            // branch paints it gray.
            this.PanelClick(this);
            // Flipped before the animation, so anything that reads FExpanded during the loops sees
            // the target state. That includes WMSize if a size message is handled in between.
            this.FExpanded = !this.FExpanded;
            // The caption, not FExpanded, picks the branch: " << " means the panel is open and is
            // now collapsed.
            if ((string.CompareOrdinal(this.FCollapseButton.Caption, " << ") 
                        == 0))
            {
                this.FCollapseButton.Caption = " >> ";
                this.FHeader.FPanel.Color = Elrevia.Vcl.Graphics.Unit.clMedGray;
                this.FExpanding = true;
                // Shrinks Height until it reaches the header panel's height. With Height 270, a
                // 30-pixel header and Step 8, the passes give 262, 254 and so on down to 38. At 38
                // the next step would reach 30, so Height is set to 30 and the loop stops without
                // going below the header.
                for (
                ; (this.Height > this.FHeader.FPanel.Height); 
                )
                {
                    if (((this.Height - this.FStep) 
                                <= this.FHeader.FPanel.Height))
                    {
                        this.Height = this.FHeader.FPanel.Height;
                        break;
                    }
                    this.Height = (this.Height - this.FStep);
                    this.Refresh();
                }
                // Sets the final height once more. This covers a loop that never ran because
                // Height was already at or below the header's height; such a panel is set to
                // exactly the header height.
                this.Height = this.FHeader.FPanel.Height;
                // Cleared only after the final height is set, so that height is not stored as
                // FExpandedHeight at run time.
                this.FExpanding = false;
            }
            else
            {
                this.FCollapseButton.Caption = " << ";
                this.FHeader.FPanel.Color = this.FActiveHeaderColor;
                this.FExpanding = true;
                // Grows Height toward FExpandedHeight. From 30 to 270 with Step 8, the last pass
                // goes from 262 to 270. A Height already above the target meets the >= test on the
                // first pass and is set straight to it.
                for (
                ; (this.Height != this.FExpandedHeight); 
                )
                {
                    if (((this.Height + this.FStep) 
                                >= this.FExpandedHeight))
                    {
                        this.Height = this.FExpandedHeight;
                        break;
                    }
                    this.Height = (this.Height + this.FStep);
                    this.Refresh();
                }
                // From here on, run-time resizes are again recorded in FExpandedHeight by WMSize.
                this.FExpanding = false;
            }
            // A client-aligned panel notifies its child controls after the change. It passes the
            // same message value that WMSize is registered for.
            if ((this.Align == TAlign.alClient))
            {
                this.NotifyControls(5);
            }
        }
        
        /// <summary>
        /// Click handler for the header panel, also called at the start of CollapseButtonClick. An
        /// expanded header takes the active color, and at run time the panel takes focus if
        /// CanFocus allows it.
        /// </summary>
        protected internal void PanelClick(object Sender)
        {
            if (this.FExpanded)
            {
                this.FHeader.FPanel.Color = this.FActiveHeaderColor;
            }
            if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) 
                        == ((TComponentState)(0)))
                        && this.CanFocus())
            {
                this.SetFocus();
            }
        }
        
        /// <summary>
        /// Creates the header and wires it up. The THeaderPanel is marked as a subcomponent, and
        /// its inner FPanel is parented to this panel. That FPanel starts in the active color and
        /// sends clicks to PanelClick.
        /// </summary>
        protected internal void SetHeaderPanel()
        {
            this.FHeader = new THeaderPanel(this);
            this.FHeader.SetSubComponent(true);
            TPanel Panel = this.FHeader.FPanel;
            Panel.Parent = this;
            Panel.Color = this.FActiveHeaderColor;
            Panel.set_OnClick(new TNotifyEvent(this.PanelClick));
        }
        public TCollapsePanel(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // Runs first so FHeader exists before the collapse label is parented to its panel and
            // before any code reads the header's height.
            SetHeaderPanel();
            this.FCollapseButton = new TLabel((System.ComponentModel.Component)(this));
            this.Width = 150;
            this.Height = 270;
            this.Color = Elrevia.Vcl.Graphics.Unit.clWhite;
            this.BevelInner = TBevelCut.bvRaised;
            this.BevelOuter = TBevelCut.bvLowered;
            // Seeded from the 270 just set, so the first expand returns to 270 unless WMSize has
            // recorded another height since.
            this.FExpandedHeight = this.Height;
            // The initial state is expanded, not animating, with 8-pixel steps. This matches the "
            // << " caption set below, which CollapseButtonClick relies on.
            this.FStep = 8;
            this.FExpanded = true;
            this.FExpanding = false;
            this.FActiveHeaderColor = Elrevia.Vcl.Graphics.Unit.clBlue;
            this.FInactiveHeaderColor = Elrevia.Vcl.Graphics.Unit.clSkyBlue;
            this.ParentBackground = false;
            this.TabStop = true;
            // The label sits at the right edge of the header, drawn in white with a hand cursor,
            // and clicking it toggles the panel.
            TLabel Label = this.FCollapseButton;
            Label.Parent = ((TWinControl)(this.FHeader.FPanel));
            Label.Align = TAlign.alRight;
            Label.Alignment = TAlignment.taRightJustify;
            Label.Caption = " << ";
            Label.Font.Color = Elrevia.Vcl.Graphics.Unit.clWhite;
            Label.Cursor = Elrevia.Vcl.Controls.Unit.crHandPoint;
            Label.set_OnClick(new TNotifyEvent(this.CollapseButtonClick));
            // Double-clicking anywhere on the header panel runs the same toggle.
            this.FHeader.FPanel.set_OnDblClick(new TNotifyEvent(this.CollapseButtonClick));
            // Initial header color: a run-time panel with a nonzero TabOrder starts inactive. At
            // design time, or with TabOrder 0, it starts active.
            if (((this.TabOrder != ((TTabOrder)(0))) 
                        && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) 
                        == ((TComponentState)(0)))))
            {
                this.FHeader.FPanel.Color = this.FInactiveHeaderColor;
            }
            else
            {
                this.FHeader.FPanel.Color = this.FActiveHeaderColor;
            }
        }
        
        /// <summary>
        /// Read-only view of FExpanded, hidden from the property browser. The state only changes
        /// through CollapseButtonClick.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Expanded
        {
            get
            {
                bool Result = false;
                Result = FExpanded;
                return Result;
            }
        }
        
        /// <summary>
        /// The header's caption and height live on FHeader itself. These methods only forward to it
        /// and back the HeaderCaption and HeaderHeight properties.
        /// </summary>
        public string GetHeaderCaption()
        {
            string Result = "";
            Result = this.FHeader.Caption;
            return Result;
        }
        
        public int GetHeaderHeight()
        {
            int Result = 0;
            Result = this.FHeader.Height;
            return Result;
        }
        
        public void SetHeaderCaption([System.Runtime.InteropServices.In()] 
                    string Value)
        {
            this.FHeader.Caption = Value;
        }
        
        /// <summary>
        /// Sets FHeader.Height, whereas GetMinHeight and the collapse loop read
        /// FHeader.FPanel.Height.
        /// </summary>
        public void SetHeaderHeight([System.Runtime.InteropServices.In()] 
                    int Value)
        {
            this.FHeader.Height = Value;
        }
        
        /// <summary>
        /// Writes go through SetActiveHeaderColor, so a change can repaint the header at once.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TColor ActiveHeaderColor
        {
            get
            {
                TColor Result = new TColor();
                Result = this.GetActiveHeaderColor();
                return Result;
            }
            set
            {
                this.SetActiveHeaderColor(value);
            }
        }
        
        /// <summary>
        /// Republishes the inherited Align with browsing enabled and a default value; get and set
        /// forward to the base. CollapseButtonClick reads this to decide whether to notify child
        /// controls.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public TAlign Align
        {
            get
            {
                TAlign Result = ((TAlign)(0));
                Result = base.Align;
                return Result;
            }
            set
            {
                base.Align = value;
            }
        }
        
        /// <summary>
        /// A `new` getter and setter pair with SpecialName forwards to the inherited Anchors, and
        /// stored_Anchors returns the base class's stored check unchanged. The same trio repeats
        /// below for BiDiMode, Caption, Color, Ctl3D, Enabled, Font, ShowHint and Visible.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public new TAnchors get_Anchors()
        {
            TAnchors Result = new TAnchors();
            Result = base.Anchors;
            return Result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }
        
        public new bool stored_Anchors()
        {
            bool Result = false;
            Result = base.stored_Anchors();
            return Result;
        }
        
        /// <summary>
        /// The republished plain properties below keep the base behavior. Each getter returns the
        /// base value and each setter assigns it, and only the attributes are added here.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public bool AutoSize
        {
            get
            {
                bool Result = false;
                Result = base.AutoSize;
                return Result;
            }
            set
            {
                base.AutoSize = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new Elrevia.Vcl.Classes.TBiDiMode get_BiDiMode()
        {
            Elrevia.Vcl.Classes.TBiDiMode Result = ((Elrevia.Vcl.Classes.TBiDiMode)(0));
            Result = base.BiDiMode;
            return Result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new void set_BiDiMode(Elrevia.Vcl.Classes.TBiDiMode Value)
        {
            base.BiDiMode = Value;
        }
        
        public new bool stored_BiDiMode()
        {
            bool Result = false;
            Result = base.stored_BiDiMode();
            return Result;
        }
        
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public TBorderWidth BorderWidth
        {
            get
            {
                TBorderWidth Result = 0;
                Result = base.BorderWidth;
                return Result;
            }
            set
            {
                base.BorderWidth = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(((short)(0)))]
        [System.ComponentModel.Browsable(true)]
        public TBorderStyle BorderStyle
        {
            get
            {
                TBorderStyle Result = ((TBorderStyle)(0));
                Result = base.BorderStyle;
                return Result;
            }
            set
            {
                base.BorderStyle = value;
            }
        }
        
        /// <summary>
        /// This is the panel's own Caption, separate from HeaderCaption, which is stored on
        /// FHeader.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public new string get_Caption()
        {
            string Result = "";
            Result = base.Caption;
            return Result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new void set_Caption([System.Runtime.InteropServices.In()] 
                    string Value)
        {
            base.Caption = Value;
        }
        
        public new bool stored_Caption()
        {
            bool Result = false;
            Result = base.stored_Caption();
            return Result;
        }
        
        /// <summary>
        /// Color of the panel body, set to white by the constructor. The header's colors come from
        /// the two header color properties instead.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public new TColor get_Color()
        {
            TColor Result = new TColor();
            Result = base.Color;
            return Result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new void set_Color(TColor Value)
        {
            base.Color = Value;
        }
        
        public new bool stored_Color()
        {
            bool Result = false;
            Result = base.stored_Color();
            return Result;
        }
        
        [System.ComponentModel.Browsable(true)]
        public TSizeConstraints Constraints
        {
            get
            {
                TSizeConstraints Result = null;
                Result = base.Constraints;
                return Result;
            }
            set
            {
                base.Constraints = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new bool get_Ctl3D()
        {
            bool Result = false;
            Result = base.Ctl3D;
            return Result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new void set_Ctl3D(bool Value)
        {
            base.Ctl3D = Value;
        }
        
        public new bool stored_Ctl3D()
        {
            bool Result = false;
            Result = base.stored_Ctl3D();
            return Result;
        }
        
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        [System.ComponentModel.Browsable(true)]
        public bool UseDockManager
        {
            get
            {
                bool Result = false;
                Result = base.UseDockManager;
                return Result;
            }
            set
            {
                base.UseDockManager = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public bool DockSite
        {
            get
            {
                bool Result = false;
                Result = base.DockSite;
                return Result;
            }
            set
            {
                base.DockSite = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(((short)(-12)))]
        [System.ComponentModel.Browsable(true)]
        public TCursor DragCursor
        {
            get
            {
                TCursor Result = ((TCursor)(0));
                Result = base.DragCursor;
                return Result;
            }
            set
            {
                base.DragCursor = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public TDragKind DragKind
        {
            get
            {
                TDragKind Result = ((TDragKind)(0));
                Result = base.DragKind;
                return Result;
            }
            set
            {
                base.DragKind = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(((short)(0)))]
        [System.ComponentModel.Browsable(true)]
        public TDragMode DragMode
        {
            get
            {
                TDragMode Result = ((TDragMode)(0));
                Result = base.DragMode;
                return Result;
            }
            set
            {
                base.DragMode = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new bool get_Enabled()
        {
            bool Result = false;
            Result = base.Enabled;
            return Result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }
        
        public new bool stored_Enabled()
        {
            bool Result = false;
            Result = base.stored_Enabled();
            return Result;
        }
        
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        [System.ComponentModel.Browsable(true)]
        public bool FullRepaint
        {
            get
            {
                bool Result = false;
                Result = base.FullRepaint;
                return Result;
            }
            set
            {
                base.FullRepaint = value;
            }
        }
        
        /// <summary>
        /// GetMinHeight selects this Font into the screen DC to measure it. A larger font therefore
        /// raises the minimum and collapsed heights on the next size message.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        public new TFont get_Font()
        {
            TFont Result = null;
            Result = base.Font;
            return Result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new void set_Font(TFont Value)
        {
            base.Font = Value;
        }
        
        public new bool stored_Font()
        {
            bool Result = false;
            Result = base.stored_Font();
            return Result;
        }
        
        /// <summary>
        /// Forwards to FHeader's caption through GetHeaderCaption and SetHeaderCaption.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string HeaderCaption
        {
            get
            {
                string Result = "";
                Result = this.GetHeaderCaption();
                return Result;
            }
            set
            {
                this.SetHeaderCaption(value);
            }
        }
        
        /// <summary>
        /// Forwards to FHeader's height through GetHeaderHeight and SetHeaderHeight.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int HeaderHeight
        {
            get
            {
                int Result = 0;
                Result = this.GetHeaderHeight();
                return Result;
            }
            set
            {
                this.SetHeaderHeight(value);
            }
        }
        
        /// <summary>
        /// Writes go through SetInactiveHeaderColor, which repaints only at run time while the
        /// panel lacks focus.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public TColor InactiveHeaderColor
        {
            get
            {
                TColor Result = new TColor();
                Result = this.GetInactiveHeaderColor();
                return Result;
            }
            set
            {
                this.SetInactiveHeaderColor(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public bool Locked
        {
            get
            {
                bool Result = false;
                Result = base.Locked;
                return Result;
            }
            set
            {
                base.Locked = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        [System.ComponentModel.Browsable(true)]
        public bool ParentBiDiMode
        {
            get
            {
                bool Result = false;
                Result = base.ParentBiDiMode;
                return Result;
            }
            set
            {
                base.ParentBiDiMode = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public bool ParentColor
        {
            get
            {
                bool Result = false;
                Result = base.ParentColor;
                return Result;
            }
            set
            {
                base.ParentColor = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        [System.ComponentModel.Browsable(true)]
        public bool ParentCtl3D
        {
            get
            {
                bool Result = false;
                Result = base.ParentCtl3D;
                return Result;
            }
            set
            {
                base.ParentCtl3D = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        public bool ParentFont
        {
            get
            {
                bool Result = false;
                Result = base.ParentFont;
                return Result;
            }
            set
            {
                base.ParentFont = value;
            }
        }
        
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        [System.ComponentModel.Browsable(true)]
        public bool ParentShowHint
        {
            get
            {
                bool Result = false;
                Result = base.ParentShowHint;
                return Result;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get
            {
                TPopupMenu Result = null;
                Result = base.PopupMenu;
                return Result;
            }
            set
            {
                base.PopupMenu = value;
            }
        }
        
        /// <summary>
        /// The event accessors are marked Synchronized. Each get or set holds the lock on this
        /// instance while it reads or assigns the base event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TAlignInsertBeforeEvent get_OnAlignInsertBefore()
        {
            TAlignInsertBeforeEvent Result = null;
            Result = base.OnAlignInsertBefore;
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value)
        {
            base.OnAlignInsertBefore = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TAlignPositionEvent get_OnAlignPosition()
        {
            TAlignPositionEvent Result = null;
            Result = base.OnAlignPosition;
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnAlignPosition(TAlignPositionEvent Value)
        {
            base.OnAlignPosition = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Controls.TCanResizeEvent get_OnCanResize()
        {
            Elrevia.Vcl.Controls.TCanResizeEvent Result = null;
            Result = base.OnCanResize;
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnCanResize(Elrevia.Vcl.Controls.TCanResizeEvent Value)
        {
            base.OnCanResize = Value;
        }
        
        /// <summary>
        /// Handler for clicks on the panel body. Clicks on the header panel go to PanelClick
        /// through the header's own OnClick.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            TNotifyEvent Result = null;
            Result = base.get_OnClick();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            bool Result = false;
            Result = base.stored_OnClick();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TConstrainedResizeEvent get_OnConstrainedResize()
        {
            TConstrainedResizeEvent Result = null;
            Result = base.OnConstrainedResize;
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnConstrainedResize(TConstrainedResizeEvent Value)
        {
            base.OnConstrainedResize = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent Result = null;
            Result = base.get_OnContextPopup();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }
        
        /// <summary>
        /// Double-clicks on the panel body land here. The header panel's double-click is already
        /// wired to CollapseButtonClick.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDblClick()
        {
            TNotifyEvent Result = null;
            Result = base.get_OnDblClick();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(TNotifyEvent Value)
        {
            base.set_OnDblClick(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TDockDropEvent get_OnDockDrop()
        {
            TDockDropEvent Result = null;
            Result = base.OnDockDrop;
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnDockDrop(TDockDropEvent Value)
        {
            base.OnDockDrop = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TDockOverEvent get_OnDockOver()
        {
            TDockOverEvent Result = null;
            Result = base.OnDockOver;
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnDockOver(TDockOverEvent Value)
        {
            base.OnDockOver = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent Result = null;
            Result = base.get_OnDragDrop();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent Result = null;
            Result = base.get_OnDragOver();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock()
        {
            TEndDragEvent Result = null;
            Result = base.get_OnEndDock();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent Result = null;
            Result = base.get_OnEndDrag();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }
        
        /// <summary>
        /// User handler for focus entry, kept separate from the header recoloring that CMEnter
        /// does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnEnter()
        {
            TNotifyEvent Result = null;
            Result = base.get_OnEnter();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnExit()
        {
            TNotifyEvent Result = null;
            Result = base.get_OnExit();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TGetSiteInfoEvent get_OnGetSiteInfo()
        {
            TGetSiteInfoEvent Result = null;
            Result = base.OnGetSiteInfo;
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
        {
            base.OnGetSiteInfo = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown()
        {
            TMouseEvent Result = null;
            Result = base.get_OnMouseDown();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent Result = null;
            Result = base.get_OnMouseMove();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp()
        {
            TMouseEvent Result = null;
            Result = base.get_OnMouseUp();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }
        
        /// <summary>
        /// User handler for resizes. It is stored on the base class; the height rules of this panel
        /// are kept by WMSize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnResize()
        {
            TNotifyEvent Result = null;
            Result = base.OnResize;
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnResize(TNotifyEvent Value)
        {
            base.OnResize = Value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock()
        {
            TStartDockEvent Result = null;
            Result = base.get_OnStartDock();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TStartDragEvent get_OnStartDrag()
        {
            TStartDragEvent Result = null;
            Result = base.get_OnStartDrag();
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new TUnDockEvent get_OnUnDock()
        {
            TUnDockEvent Result = null;
            Result = base.OnUnDock;
            return Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnUnDock(TUnDockEvent Value)
        {
            base.OnUnDock = Value;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new bool get_ShowHint()
        {
            bool Result = false;
            Result = base.ShowHint;
            return Result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }
        
        public new bool stored_ShowHint()
        {
            bool Result = false;
            Result = base.stored_ShowHint();
            return Result;
        }
        
        /// <summary>
        /// Writes go through SetStep, so values below 1 are stored as 1.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int Step
        {
            get
            {
                int Result = 0;
                Result = FStep;
                return Result;
            }
            set
            {
                this.SetStep(value);
            }
        }
        
        /// <summary>
        /// The constructor reads TabOrder to pick the initial header color.
        /// </summary>
        [System.ComponentModel.DefaultValue(((short)(-1)))]
        [System.ComponentModel.Browsable(true)]
        public TTabOrder TabOrder
        {
            get
            {
                TTabOrder Result = ((TTabOrder)(0));
                Result = base.TabOrder;
                return Result;
            }
            set
            {
                base.TabOrder = value;
            }
        }
        
        /// <summary>
        /// The constructor sets this to true, so the panel is a tab stop from the start.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(0)))]
        public bool TabStop
        {
            get
            {
                bool Result = false;
                Result = base.TabStop;
                return Result;
            }
            set
            {
                base.TabStop = value;
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(((short)(2)))]
        public Elrevia.Vcl.Classes.TVerticalAlignment VerticalAlignment
        {
            get
            {
                Elrevia.Vcl.Classes.TVerticalAlignment Result = ((Elrevia.Vcl.Classes.TVerticalAlignment)(0));
                Result = base.VerticalAlignment;
                return Result;
            }
            set
            {
                base.VerticalAlignment = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new bool get_Visible()
        {
            bool Result = false;
            Result = base.Visible;
            return Result;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        public new void set_Visible(bool Value)
        {
            base.Visible = Value;
        }
        
        public new bool stored_Visible()
        {
            bool Result = false;
            Result = base.stored_Visible();
            return Result;
        }
        
        /// <summary>
        /// Forces the class constructor of Elrevia.Vcl.Units.CollPanel to run before TCollapsePanel
        /// is first used, so that type's static setup has completed.
        /// </summary>
        static TCollapsePanel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CollPanel).TypeHandle);
        }
    }
}
