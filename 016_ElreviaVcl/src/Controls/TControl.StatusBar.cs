using Elrevia.Delphi;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
        /// <summary>The system font changed.</summary>
        [MessageMethod(45109)]
        public virtual void CMSysFontChanged(ref TMessage Message)
        {
        }
    }

    public partial class TWinControl
    {
        /// <summary>A system font change is passed on to every child.</summary>
        public override void CMSysFontChanged(ref TMessage Message)
        {
            NotifyControls(45109);
        }
    }
}
