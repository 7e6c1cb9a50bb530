/*
 * Lays out a group box that holds one radio button per string in axc. The buttons are kept in axb,
 * axd is the checked index and axe is the column count. Edits to axc reach ItemsChange, which
 * calls UpdateButtons to resize axb, copy the captions, re-check the selected button and place
 * everything through ArrangeButtons. Size, font, load and column changes also re-run
 * ArrangeButtons. While axf is set during ReadState, layout and item syncing are held back and
 * SetItemIndex only stores its value, so one UpdateButtons call after streaming builds the
 * buttons.
 */
using System;
using System.CodeDom.Compiler;

using Elrevia.Delphi;
using Elrevia.Delphi.System;

using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

using _Type = System.Type;
using Console = System.Console;
using ArgumentException = System.ArgumentException;

namespace Elrevia.Vcl.ExtCtrls
{
    public partial class TCustomRadioGroup : TCustomGroupBox
    {
        internal TRadioButton GetButton(int index)
        {
            // The as-cast yields null for an entry in axb that is not a TRadioButton.
            return (axb[index] as TRadioButton);
        }
        internal void ArrangeButtons()
        {
            // Nothing is placed while axb is empty or axf is set. Buttons fill the grid column by
            // column, each column from top to bottom.
            if (axb.Count != 0 && !axf)
            {
                TGroupButton button = default(TGroupButton);
                int availableHeight = default(int);
                int left = default(int);
                int buttonWidth = default(int);
                int rows = default(int);
                int buttonHeight = default(int);
                int topMargin = default(int);
                // Font's text metrics are read through a screen DC with Font selected into it, and
                // the old font is restored before the DC is released.
                uint dc = Windows.Unit.GetDC(0);
                uint oldFont = Windows.Unit.SelectObject(dc, Font.Handle);
                tagTEXTMETRIC metrics;
                Windows.Unit.GetTextMetrics(dc, out metrics);
                Windows.Unit.SelectObject(dc, oldFont);
                Windows.Unit.ReleaseDC(0, dc);
                // Rows round up, so 5 buttons in 2 columns give (5+2-1)/2 = 3 rows. With Width
                // 210, Height 100 and tmHeight 13, buttonWidth is 100, availableHeight is 82,
                // buttonHeight is 27 and topMargin is 13+1+(82%3)/2 = 14.
                rows = (axb.Count + axe - 1) / axe;
                // axe stays within 1..16 after SetColumns or the constructor, and rows is at least
                // 1 because axb is not empty here, so neither division is by zero.
                buttonWidth = (Width - 10) / axe;
                availableHeight = Height - metrics.tmHeight - 5;
                buttonHeight = availableHeight / rows;
                topMargin = metrics.tmHeight + 1 + availableHeight % rows / 2;
                // All moves are batched in one deferred-position set, and the finally block
                // applies them together even if a step throws.
                int posInfo = Windows.Unit.BeginDeferWindowPos(axb.Count);
                try
                {
                    int i = default(int);
                    int last = default(int);
                    i = 0;
                    last = axb.Count - 1;
                    if (last >= i)
                    {
                        // last is moved one past the final index so the do-while visits 0..Count-1
                        // inclusive.
                        last++;
                        do
                        {
                            button = ((axb[i] as TGroupButton) as TGroupButton);
                            button.BiDiMode = BiDiMode;
                            // The column is i / rows and the row is i % rows. With the numbers
                            // above, button 4 sits in column 1 at left 108 and top 4%3*27+14 = 41.
                            left = i / rows * buttonWidth + 8;
                            // For right-to-left layout the x position is mirrored within
                            // ClientWidth.
                            if (button.UseRightToLeftAlignment()) left = ClientWidth - left - buttonWidth;
                            posInfo = Windows.Unit.DeferWindowPos(posInfo, button.Handle, 0, left, i % rows * buttonHeight + topMargin, buttonWidth, buttonHeight, 20);
                            button.Visible = true;
                            i++;
                        }
                        while (i != last);
                    }
                }
                finally
                {
                    Windows.Unit.EndDeferWindowPos(posInfo);
                }
            }
        }
        internal void ButtonClick(object sender)
        {
            // Clicks are ignored while axg is set, and UpdateButtons sets it around its own
            // set_Checked call. Otherwise the sender's position in axb becomes axd before Changed
            // and Click run.
            if (!axg)
            {
                axd = axb.IndexOf(sender);
                Changed();
                Click();
            }
        }
        internal void ItemsChange(object sender)
        {
            if (!axf)
            {
                // When the list shrinks below axd, the selection moves to the new last item, or to
                // -1 when the list is empty.
                if (axd >= axc.Count) axd = axc.Count - 1;
                UpdateButtons();
            }
        }
        /// <summary>
        /// Both loops stop only when axb.Count equals count, so they depend on creating or freeing
        /// a TGroupButton to change axb. Surplus buttons are freed from the end.
        /// </summary>
        internal void SetButtonCount(int count)
        {
            while (axb.Count < count) new TGroupButton((TCustomRadioGroup)this, (TGroupButtonCreateKind)(byte)0);
            while (axb.Count > count) TObjectHelper.Free(axb.Last() as TGroupButton);
        }
        internal void SetColumns(int value)
        {
            // Columns are clamped to 1..16, so 0 becomes 1 and 20 becomes 16. An unchanged value
            // skips the relayout.
            if (value < 1) value = 1;
            if (value > 16) value = 16;
            if (axe != value)
            {
                axe = value;
                ArrangeButtons();
                Invalidate();
            }
        }
        internal void SetItemIndex(int value)
        {
            // During streaming the raw value is stored without range checks or button updates, and
            // UpdateButtons applies it afterwards.
            if (axf) axd = value;
            else
            {
                // Out-of-range values clamp to -1..Count-1: with 3 buttons, 5 becomes 2 and -4
                // becomes -1. The old button is unchecked before the new one is checked.
                if (value < -1) value = -1;
                if (value >= axb.Count) value = axb.Count - 1;
                if (axd != value)
                {
                    if (axd >= 0) ((axb[axd] as TGroupButton) as TGroupButton).set_Checked(false);
                    axd = value;
                    if (axd >= 0) ((axb[axd] as TGroupButton) as TGroupButton).set_Checked(true);
                }
            }
        }
        internal void SetItems(TStrings value)
        {
            // Assign copies into axc and keeps the same list object, so the OnChange handler set
            // in the constructor stays attached.
            axc.Assign(value);
        }
        internal void UpdateButtons()
        {
            // Buttons match axc by position, so button i shows string i.
            SetButtonCount(axc.Count);
            int i = default(int);
            int last = default(int);
            i = 0;
            last = axb.Count - 1;
            if (last >= i)
            {
                last++;
                do
                {
                    (axb[i] as TGroupButton).Caption = axc[i];
                    i++;
                }
                while (i != last);
            }
            // The check is wrapped in axg so that a click it causes does not reset axd or raise
            // Click.
            if (axd >= 0)
            {
                axg = true;
                (axb[axd] as TGroupButton).set_Checked(true);
                axg = false;
            }
            ArrangeButtons();
            Invalidate();
        }
        [MessageMethod(45068)]
        public virtual void CMEnabledChanged(ref TMessage Message)
        {
            // After the base handler runs, each button takes the group's Enabled value.
            base.CMEnabledChanged(ref Message);
            int first = default(int);
            int last = default(int);
            int i = default(int);
            first = 0;
            last = axb.Count - 1;
            i = first;
            if (last >= i)
            {
                last++;
                do
                {
                    (axb[i] as TGroupButton).Enabled = Enabled;
                    i++;
                }
                while (i != last);
            }
        }
        [MessageMethod(45070)]
        public virtual void CMFontChanged(ref TMessage Message)
        {
            base.CMFontChanged(ref Message);
            ArrangeButtons();
        }
        [MessageMethod(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            base.WMSize(ref Message);
            ArrangeButtons();
        }
        protected internal override void Loaded()
        {
            base.Loaded();
            ArrangeButtons();
        }
        protected internal override void ReadState(TReader Reader)
        {
            // axf suppresses per-item syncing while properties stream in. The single UpdateButtons
            // call afterwards builds the buttons from the loaded items.
            axf = true;
            base.ReadState(Reader);
            axf = false;
            UpdateButtons();
        }
        protected internal virtual bool CanModify()
        {
            // Returns true unconditionally here.
            return true;
        }
        protected internal int Columns
        {
            get
            {
                return axe;
            }
            set
            {
                SetColumns(value);
            }
        }
        protected internal int ItemIndex
        {
            get
            {
                return axd;
            }
            set
            {
                SetItemIndex(value);
            }
        }
        protected internal TStrings Items
        {
            get
            {
                return axc;
            }
            set
            {
                SetItems(value);
            }
        }
        public TCustomRadioGroup(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // The group starts with no selection (axd is -1) and one column. axc's OnChange is
            // wired to ItemsChange so that item edits rebuild the buttons.
            ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks
             | TControlStyle.csParentBackground;
            axb = new TList();
            axc = new TStringList();
            (axc as TStringList).OnChange = ItemsChange;
            axd = -1;
            axe = 1;
        }
        public override void Dispose()
        {
            if (!Disposed_)
            {
                // Buttons are freed before axb, and axc's handler is detached before axc is freed,
                // so ItemsChange is not reached while the lists are being released.
                this.SetButtonCount(0);
                (axc as TStringList).OnChange = null;
                axc.Free();
                axb.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// The body is empty, so this call does not mirror the buttons.
        /// </summary>
        public override void FlipChildren(bool AllLevels)
        {
        }
        /// <summary>
        /// Proc is never called, so the buttons are not reported as children.
        /// </summary>
        public override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
        }
        [System.Runtime.CompilerServices.IndexerName("Buttons")]
        [System.ComponentModel.Browsable(false)]
        public TRadioButton this[int Index]
        {
            get
            {
                return this.GetButton(Index);
            }
        }
        /// <summary>
        /// Forces Unit's class constructor to run before this type is used.
        /// </summary>
        static TCustomRadioGroup()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new class MetaClass : TCustomGroupBox.MetaClass
        {
            public static readonly new MetaClass Instance;
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TCustomRadioGroup).TypeHandle;
                FClassParent = TCustomGroupBox.MetaClass.Instance;
            }
            static MetaClass()
            {
                // Instance is created first, and then the outer class constructor is forced to
                // run.
                Instance = new TCustomRadioGroup.MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomRadioGroup).TypeHandle);
            }
            public override Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Creates a TCustomRadioGroup owned by AOwner.
                return (TCustomRadioGroup)(new TCustomRadioGroup(AOwner));
            }
        }
    }
}
