// Class references that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.ActnList
{
    partial class TCustomAction
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTCustomAction : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly MetaTCustomAction Instance = new MetaTCustomAction();
            public MetaTCustomAction() { FInstanceTypeHandle = typeof(TCustomAction).TypeHandle; }
        }
    }
}
