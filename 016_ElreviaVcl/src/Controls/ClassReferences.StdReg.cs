// Class references that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.Controls
{
    partial class TControlAction
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTControlAction : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTControlAction Instance = new MetaTControlAction();
            public MetaTControlAction() { FInstanceTypeHandle = typeof(TControlAction).TypeHandle; }
        }
    }
}
