/*
 * Implements an edit control that owns a bound label and keeps it placed beside itself. The
 * constructor sets defaults and creates the label, registering for free notification so that
 * Notification clears the reference when the label goes away; every later use checks for null.
 * SetLabelPosition works out the label's coordinates from the chosen side, the edit's bounds, the
 * spacing and, above or below, the alignment adjusted for right-to-left. SetBounds and
 * SetLabelSpacing call it again so the label follows each move, resize or spacing change. Parent,
 * visibility, enabled state and bidi mode are copied onto the label.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public class TCustomLabeledEdit : TCustomEdit
    {
        internal void SetLabelPosition([In] TLabelPosition Value)
        {
            var result = default(TPoint);
            // With no label there is nothing to place, so the call does nothing at all.
            if (FEditLabel != null)
            {
                FLabelPosition = Value;
                switch (Value)
                {
                    case TLabelPosition.lpAbove:
                        // Alignment is passed through AdjustedAlignment together with
                        // UseRightToLeftAlignment, so the chosen horizontal placement can differ
                        // under right-to-left layout.
                        switch (Elrevia.Vcl.Units.ExtCtrls.AdjustedAlignment(UseRightToLeftAlignment(), Alignment))
                        {
                            case TAlignment.taLeftJustify:
                                result = Elrevia.Vcl.Units.Types.Point(Left, Top - FEditLabel.Height - FLabelSpacing);
                                break;
                            case TAlignment.taRightJustify:
                                result = Elrevia.Vcl.Units.Types.Point(Left + Width - FEditLabel.Width, Top - FEditLabel.Height - FLabelSpacing);
                                break;
                            case TAlignment.taCenter:
                                // Example: Left 10, Width 100, label width 40, Top 50, label
                                // height 13, spacing 3 gives X = 10 + 30 = 40 and Y = 50 - 13 - 3
                                // = 34.
                                result = Elrevia.Vcl.Units.Types.Point(Left + (Width - FEditLabel.Width) / 2, Top - FEditLabel.Height - FLabelSpacing);
                                break;
                        }
                        break;
                    case TLabelPosition.lpBelow:
                        switch (Elrevia.Vcl.Units.ExtCtrls.AdjustedAlignment(UseRightToLeftAlignment(), Alignment))
                        {
                            case TAlignment.taLeftJustify:
                                result = Elrevia.Vcl.Units.Types.Point(Left, Top + Height + FLabelSpacing);
                                break;
                            case TAlignment.taRightJustify:
                                result = Elrevia.Vcl.Units.Types.Point(Left + Width - FEditLabel.Width, Top + Height + FLabelSpacing);
                                break;
                            case TAlignment.taCenter:
                                result = Elrevia.Vcl.Units.Types.Point(Left + (Width - FEditLabel.Width) / 2, Top + Height + FLabelSpacing);
                                break;
                        }
                        break;
                    case TLabelPosition.lpLeft:
                        // Left and right placements ignore alignment and centre vertically. With
                        // Left 10, label width 40 and spacing 3, X is -33, so the label can sit at
                        // negative parent coordinates. With Height 21 and label height 13, Y is
                        // Top + 4.
                        result = Elrevia.Vcl.Units.Types.Point(Left - FEditLabel.Width - FLabelSpacing, Top + (Height - FEditLabel.Height) / 2);
                        break;
                    case TLabelPosition.lpRight:
                        result = Elrevia.Vcl.Units.Types.Point(Left + Width + FLabelSpacing, Top + (Height - FEditLabel.Height) / 2);
                        break;
                }
                // Only the origin changes; the label keeps its current width and height.
                FEditLabel.SetBounds(result.X, result.Y, FEditLabel.Width, FEditLabel.Height);
            }
        }
        internal void SetLabelSpacing([In] int Value)
        {
            FLabelSpacing = Value;
            // The label is repositioned at once with the stored side, so the new gap shows without
            // a resize.
            SetLabelPosition(FLabelPosition);
        }
        protected internal override void SetParent(TWinControl AParent)
        {
            // The label is put on the same parent as the edit, so the two share one coordinate
            // space, and it is made visible there.
            base.SetParent(AParent);
            if (FEditLabel != null)
            {
                FEditLabel.Parent = AParent;
                FEditLabel.Visible = true;
            }
        }
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (object.Equals(AComponent, FEditLabel))
            {
                if (Operation == TOperation.opRemove)
                {
                    // The reference is dropped so that no later method touches a label that has
                    // been removed.
                    FEditLabel = null;
                }
            }
        }
        protected internal override void SetName([In] [TComponentName] string Value)
        {
            int num;
            // When bit 16 of the component state is set, the label caption follows the rename only
            // if it is empty or equals the current name (case-insensitive), so a caption set by
            // hand is kept.
            if ((((int)TComponentHelper.get_ComponentState(this) & 16) != 0) && (FEditLabel != null))
            {
                if ((FEditLabel.GetTextLen() == 0) || (Elrevia.Vcl.Units.SysUtils.CompareText(FEditLabel.Caption, Name) == 0))
                {
                    FEditLabel.Caption = Value;
                }
            }
            // The flag is worked out before base.SetName runs, because it depends on Text as it
            // was before the rename.
            if ((((int)TComponentHelper.get_ComponentState(this) & 16) == 0) || (Elrevia.Delphi.Units.System.CompareStr(Text, "") != 0))
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            var flag = num != 0;
            base.SetName(Value);
            if (flag)
            {
                // Whatever base.SetName does to Text, an edit whose text was empty under that
                // state bit is left empty again.
                Text = "";
            }
        }

        // Message
        [MessageMethod(45067)]
        public virtual void CMVisiblechanged(ref TMessage Message)
        {
            base.CMVisibleChanged(ref Message);
            if (FEditLabel != null)
            {
                // The label's visibility and enabled state are copied from the edit after the base
                // handler has run, so the two stay in step.
                FEditLabel.Visible = Visible;
            }
        }
        
        // Message
        [MessageMethod(45068)]
        public virtual void CMEnabledchanged(ref TMessage Message)
        {
            base.CMEnabledChanged(ref Message);
            if (FEditLabel != null)
            {
                FEditLabel.Enabled = Enabled;
            }
        }
        
        // Message
        [MessageMethod(45116)]
        public virtual void CMBidimodechanged(ref TMessage Message)
        {
            base.CMBiDiModeChanged(ref Message);
            if (FEditLabel != null)
            {
                FEditLabel.BiDiMode = BiDiMode;
            }
        }
        public TCustomLabeledEdit(Component AOwner) : base(AOwner)
        {
            FLabelPosition = TLabelPosition.lpAbove;
            // The default layout puts the label above the edit with a gap of 3.
            FLabelSpacing = 3;
            SetupInternalLabel();
        }
        
        /// <summary>
        /// The base bounds are set first, because the label position is computed from Left, Top,
        /// Width and Height.
        /// </summary>
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
            SetLabelPosition(FLabelPosition);
        }
        
        public void SetupInternalLabel()
        {
            // The null check lets repeated calls leave an existing label in place.
            if (FEditLabel == null)
            {
                FEditLabel = new TBoundLabel(this);
                // This registration is what makes Notification run with opRemove when the label
                // goes away.
                FEditLabel.FreeNotification(this);
                // The label's FocusControl is pointed at this edit.
                FEditLabel.FocusControl = this;
            }
        }
        
        [Browsable(false)]
        public TBoundLabel EditLabel
        {
            // The value can be null once the label has been removed.
            get
            {
                var result = FEditLabel;
                return result;
            }
        }
        
        [Browsable(false)]
        public TLabelPosition LabelPosition
        {
            get
            {
                var result = FLabelPosition;
                return result;
            }
            [param: In]
            set
            {
                SetLabelPosition(value);
            }
        }
        
        [Browsable(false)]
        public int LabelSpacing
        {
            get
            {
                var result = FLabelSpacing;
                return result;
            }
            [param: In]
            set
            {
                SetLabelSpacing(value);
            }
        }
        static TCustomLabeledEdit()
        {
            // Makes sure the ExtCtrls unit's class constructor has run before this type is used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
        }
        
        
        [ComVisible(false), CLSCompliant(false)]
        public class LabeledEditFactory : TCustomEdit.EditFactory
        {
            public LabeledEditFactory() : base()
            {
                FInstanceTypeHandle = typeof(TCustomLabeledEdit).TypeHandle;
                // The factory records the concrete type it builds and takes its parent from the
                // edit factory.
                FClassParent = TCustomEdit.EditFactory.axq;
            }
            static LabeledEditFactory()
            {
                bae = new TCustomLabeledEdit.LabeledEditFactory();
                // Besides storing a factory instance, it forces TCustomLabeledEdit's own static
                // initialisation.
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLabeledEdit).TypeHandle);
            }
            public override object CreateInstance(Component AOwner)
            {
                // Each call builds a new edit owned by AOwner, with a label created through the
                // normal constructor.
                var result = new TCustomLabeledEdit(AOwner);
                return result;
            }
        }

    }
}
