using Elrevia.Delphi;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// What the tool dock form asks of its form: where the form is placed, and the non-client
    /// creation and system-menu commands it handles before the window's default does. Only the
    /// members that callers use are written.
    /// </summary>
    public partial class TCustomForm
    {
        [MessageMethod(129)]
        public virtual void WMNCCreate(ref TWMNCCreate Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
        }

        [MessageMethod(274)]
        public virtual void WMSysCommand(ref TWMSysCommand Message)
        {
            object Msg = Message;
            DefaultHandler(ref Msg);
        }
    }
}
