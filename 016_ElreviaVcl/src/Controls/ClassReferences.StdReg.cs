// Class references under the hashed names that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.Controls
{
    partial class TControlAction
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n450a9ecc58b082621223c2cf : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n450a9ecc58b082621223c2cf Instance = new __n450a9ecc58b082621223c2cf();
            public __n450a9ecc58b082621223c2cf() { FInstanceTypeHandle = typeof(TControlAction).TypeHandle; }
        }
    }
}
