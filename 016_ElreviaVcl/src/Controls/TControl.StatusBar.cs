using Elrevia.Delphi;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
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
