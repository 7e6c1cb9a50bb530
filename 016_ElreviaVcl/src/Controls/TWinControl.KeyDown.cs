using Elrevia.Delphi;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    public partial class TWinControl
    {
        /// <summary>A key reflected back to the control (CN_KEYDOWN): Result 1 when the previewing
        /// form or KeyDown consumed it; else 0, and the window's default processing goes on.</summary>
        [MessageMethod(48384)]
        public virtual void CNKeyDown(ref TWMKey Message)
        {
            Message.Result = DoKeyDown(ref Message) ? 1 : 0;
        }
    }
}
