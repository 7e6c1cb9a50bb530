using Elrevia.Delphi;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// Cancel mode, written from its callers (the tab set and the tool bar before a change of
    /// selection or a drop-down): a control asks its form, and the form tells its active control
    /// (CM_CANCELMODE with the sender), which drops a capture or an open list it holds.
    /// </summary>
    public partial class TControl
    {
        public void SendCancelMode(TControl Sender)
        {
            TCustomForm Form = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
            if (Form != null)
                Form.SendCancelMode(Sender);
        }
    }
}

namespace Elrevia.Vcl.Forms
{
    using Elrevia.Vcl.Controls;

    public partial class TCustomForm
    {
        public new void SendCancelMode(TControl Sender)
        {
            if (ActiveControl == null)
                return;
            TCMCancelMode Msg = new TCMCancelMode();
            Msg.Msg = Elrevia.Vcl.Controls.Unit.CM_CANCELMODE;
            Msg.Sender = Sender;
            object Message = Msg;
            TObjectHelper.Dispatch(ActiveControl, ref Message);
            Msg.Sender = null;
        }
    }
}
