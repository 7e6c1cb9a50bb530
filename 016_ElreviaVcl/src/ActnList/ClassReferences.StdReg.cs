// Class references under the hashed names that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.ActnList
{
    partial class TCustomAction
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n116eabe314e4ae2769b91b61 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n116eabe314e4ae2769b91b61 Instance = new __n116eabe314e4ae2769b91b61();
            public __n116eabe314e4ae2769b91b61() { FInstanceTypeHandle = typeof(TCustomAction).TypeHandle; }
        }
    }
}
