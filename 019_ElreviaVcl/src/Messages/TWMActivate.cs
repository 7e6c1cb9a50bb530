using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Messages
{
    /// <summary>
    /// WM_ACTIVATE: Active is WA_INACTIVE (0), WA_ACTIVE (1) or WA_CLICKACTIVE (2).
    /// </summary>
    public class TWMActivate : TWMNoParams
    {
        public ushort Active { get { return GetWParamLo(); } [param: In] set { SetWParamLo(value); } }
        public TWMActivate() {
        }
        public TWMActivate(TMessage Message) : base(Message) {
        }
    }
}
