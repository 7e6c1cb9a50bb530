// Class references that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.ExtCtrls
{
    partial class TBevel
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTBevel : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTBevel Instance = new MetaTBevel();
            public MetaTBevel() { FInstanceTypeHandle = typeof(TBevel).TypeHandle; }
        }
    }
}
