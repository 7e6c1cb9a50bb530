using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The Spin unit's spin edit: an edit for a whole number with a TSpinButton at its right
    /// edge. The up arrow (button or key) adds Increment, the down arrow takes it off; the value
    /// is held between MinValue and MaxValue unless the two are equal, and text that is no number
    /// reads as MinValue. No file held the class; written from the Spin unit's type list and
    /// RegSamples, which registers it by its class reference.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Spin")]
    public class TSpinEdit : TCustomEdit
    {
        internal int FMinValue;
        internal int FMaxValue;
        internal int FIncrement = 1;
        internal TSpinButton FButton;

        public TSpinEdit(Component AOwner) : base(AOwner)
        {
            FButton = new TSpinButton(this);
            FButton.OnUpClick = UpClick;
            FButton.OnDownClick = DownClick;
            FButton.Parent = this;
            Text = "0";
        }

        public int MinValue { get { return FMinValue; } set { FMinValue = value; } }

        public int MaxValue { get { return FMaxValue; } set { FMaxValue = value; } }

        [DefaultValue(1)]
        public int Increment { get { return FIncrement; } set { FIncrement = value; } }

        public int Value
        {
            get
            {
                int Result;
                if (!int.TryParse((Text ?? "").Trim(), out Result))
                    Result = FMinValue;
                return CheckValue(Result);
            }
            set { Text = CheckValue(value).ToString(); }
        }

        /// <summary>NewValue brought into MinValue..MaxValue; equal bounds mean no bounds.</summary>
        protected internal int CheckValue(int NewValue)
        {
            if (FMaxValue != FMinValue)
            {
                if (NewValue < FMinValue)
                    return FMinValue;
                if (NewValue > FMaxValue)
                    return FMaxValue;
            }
            return NewValue;
        }

        protected internal virtual void UpClick(object Sender)
        {
            if (!ReadOnly)
                Value = Value + FIncrement;
        }

        protected internal virtual void DownClick(object Sender)
        {
            if (!ReadOnly)
                Value = Value - FIncrement;
        }

        /// <summary>Digits, the signs and control keys; any other key is dropped.</summary>
        protected internal virtual bool IsValidChar(char Key)
        {
            return (Key >= '0' && Key <= '9') || Key == '+' || Key == '-' || Key < ' ';
        }

        /// <summary>The up and down arrow keys step the value.</summary>
        protected override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            if (Key == 38 /*VK_UP*/)
                UpClick(this);
            else if (Key == 40 /*VK_DOWN*/)
                DownClick(this);
            base.KeyDown(ref Key, Shift);
        }

        protected override void KeyPress(ref char Key)
        {
            if (!IsValidChar(Key))
                Key = '\0';
            if (Key != '\0')
                base.KeyPress(ref Key);
        }

        /// <summary>The button sits inside the edit's 2-pixel border at the right edge.</summary>
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
            if (FButton != null)
                FButton.SetBounds(AWidth - 19, 0, 15, AHeight - 4);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class SpinEditFactory : TCustomEdit.ks
        {
            public static SpinEditFactory Instance;

            static SpinEditFactory()
            {
                Instance = new SpinEditFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSpinEdit).TypeHandle);
            }

            public SpinEditFactory()
            {
                FInstanceTypeHandle = typeof(TSpinEdit).TypeHandle;
                FClassParent = TCustomEdit.ks.cpp;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TSpinEdit(AOwner);
            }
        }
    }
}
