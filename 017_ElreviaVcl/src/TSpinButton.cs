using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The Spin unit's spin button: an up and a down timer speed button, one above the other,
    /// each repeating while held; a click of the upper one runs OnUpClick, of the lower one
    /// OnDownClick. No file held the class; written from the Spin unit and RegSamples, which
    /// registers it by its class reference.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Spin")]
    public class TSpinButton : TWinControl
    {
        internal TTimerSpeedButton FUpButton;
        internal TTimerSpeedButton FDownButton;
        internal TNotifyEvent FOnUpClick;
        internal TNotifyEvent FOnDownClick;

        public TSpinButton(Component AOwner) : base(AOwner)
        {
            FUpButton = CreateButton();
            FDownButton = CreateButton();
            SetBounds(0, 0, 20, 25);
        }

        private TTimerSpeedButton CreateButton()
        {
            TTimerSpeedButton Result = new TTimerSpeedButton(this);
            Result.OnClick += BtnClick;
            Result.TimeBtnState = TTimeBtnState.tbAllowTimer;
            Result.Parent = this;
            return Result;
        }

        public TNotifyEvent OnUpClick { get { return FOnUpClick; } set { FOnUpClick = value; } }

        public TNotifyEvent OnDownClick { get { return FOnDownClick; } set { FOnDownClick = value; } }

        /// <summary>Which half was clicked decides the event.</summary>
        internal void BtnClick(object Sender)
        {
            if (Sender == FUpButton)
            {
                if (FOnUpClick != null)
                    FOnUpClick(this);
            }
            else if (FOnDownClick != null)
                FOnDownClick(this);
        }

        /// <summary>The upper half is the up button, the lower half the down button.</summary>
        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
            if (FUpButton != null)
            {
                FUpButton.SetBounds(0, 0, AWidth, AHeight / 2);
                FDownButton.SetBounds(0, AHeight / 2, AWidth, AHeight - AHeight / 2);
            }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class SpinButtonFactory : TWinControl.ga
        {
            public static SpinButtonFactory Instance;

            static SpinButtonFactory()
            {
                Instance = new SpinButtonFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSpinButton).TypeHandle);
            }

            public SpinButtonFactory()
            {
                FInstanceTypeHandle = typeof(TSpinButton).TypeHandle;
                FClassParent = TWinControl.ga.cla;
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TSpinButton(AOwner);
            }
        }
    }
}
