using Elrevia.Vcl.Classes;
using Elrevia.Delphi;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What the status bar asks of its bases, which no file held: an action executed on the
    /// control, and the parent font message.
    /// </summary>
    public partial class TControl
    {
        /// <summary>The control runs an action that handles it as target (TComponent's rule).</summary>
        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        /// <summary>A control that follows its parent's font takes the font the message carries, else its parent's.</summary>
        [MessageMethod(45320)]
        public virtual void CMParentFontChanged(ref TCMParentFontChanged Message)
        {
            if (FParentFont)
            {
                if (Message.WParam != 0)
                    Font.Assign(Message.Font);
                else if (FParent != null)
                    Font.Assign(FParent.Font);
                FParentFont = true;
            }
        }

        /// <summary>What a coming ChangeScale scales: every bound and the font unless the control says otherwise (a status bar with the system font moves only its top).</summary>
        protected internal TScalingFlags ScalingFlags { get; set; } = TScalingFlags.sfLeft | TScalingFlags.sfTop | TScalingFlags.sfWidth | TScalingFlags.sfHeight | TScalingFlags.sfFont;

        /// <summary>Whether the control's font follows the desktop's.</summary>
        public bool DesktopFont { get; set; }

        /// <summary>A point of the control's client area in AParent's (the control's parent when null), through each parent between.</summary>
        public TPoint ClientToParent(TPoint Point, TWinControl AParent)
        {
            if (AParent == null)
                AParent = FParent;
            TPoint Result = Point;
            Result.X += FLeft;
            Result.Y += FTop;
            for (TWinControl P = FParent; P != AParent; P = P.FParent)
            {
                if (P == null)
                    throw EInvalidOperation.CreateFmt(EInvalidOperation.__n2638342b4b50bc1af2eb73ee.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SParentRequired"), new object[] { Name });
                Result.X += P.FLeft;
                Result.Y += P.FTop;
            }
            return Result;
        }

        /// <summary>A system setting changed (WM_WININICHANGE).</summary>
        [MessageMethod(45093)]
        public virtual void CMWinIniChange(ref TWMWinIniChange Message)
        {
        }

        /// <summary>The system font changed.</summary>
        [MessageMethod(45109)]
        public virtual void CMSysFontChanged(ref TMessage Message)
        {
        }
    }

    public partial class TWinControl
    {
        /// <summary>A system setting change is passed on to every child.</summary>
        public override void CMWinIniChange(ref TWMWinIniChange Message)
        {
            for (int I = 0; I < ControlCount; I++)
                get_Controls(I).Perform(45093, Message.WParam, Message.LParam);
        }

        /// <summary>A system font change is passed on to every child.</summary>
        public override void CMSysFontChanged(ref TMessage Message)
        {
            NotifyControls(45109);
        }
    }
}
