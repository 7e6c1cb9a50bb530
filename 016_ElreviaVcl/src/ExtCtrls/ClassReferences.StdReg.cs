// Class references under the hashed names that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.ExtCtrls
{
    partial class TBevel
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n3b1e84a1d84fafa019be5920 : Elrevia.Delphi.ClassReference
        {
            public static readonly __n3b1e84a1d84fafa019be5920 Instance = new __n3b1e84a1d84fafa019be5920();
            public __n3b1e84a1d84fafa019be5920() { FInstanceTypeHandle = typeof(TBevel).TypeHandle; }
        }
    }
}
