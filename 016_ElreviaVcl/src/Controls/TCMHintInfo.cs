using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// CM_HINTSHOW: the hint about to show (THintInfo) in LParam, which the control may change.
    /// No file held it; written from the list view's CMHintShow, which reads and writes it back.
    /// </summary>
    public class TCMHintInfo : TCMObjectMsg
    {
        public TCMHintInfo() { Msg = 45360; }
        public TCMHintInfo(TMessage Message) : base(Message) { }

        public THintInfo HintInfo
        {
            get { object O = GetLObject(); return O == null ? default(THintInfo) : (THintInfo)O; }
            set { SetLObject(value); }
        }
    }
}
