// Class references under the hashed names that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.StdCtrls
{
    partial class TEdit
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __nf879fcaef5ed11a2535ec8ac : Elrevia.Delphi.ClassReference
        {
            public static readonly __nf879fcaef5ed11a2535ec8ac Instance = new __nf879fcaef5ed11a2535ec8ac();
            public __nf879fcaef5ed11a2535ec8ac() { FInstanceTypeHandle = typeof(TEdit).TypeHandle; }
        }
    }
    partial class TGroupBox
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n65a02d5c92cfb8255811b249 : Elrevia.Delphi.ClassReference
        {
            public static readonly __n65a02d5c92cfb8255811b249 Instance = new __n65a02d5c92cfb8255811b249();
            public __n65a02d5c92cfb8255811b249() { FInstanceTypeHandle = typeof(TGroupBox).TypeHandle; }
        }
    }
    partial class TLabel
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n29524f62e61f484d5a4c28e4 : Elrevia.Delphi.ClassReference
        {
            public static readonly __n29524f62e61f484d5a4c28e4 Instance = new __n29524f62e61f484d5a4c28e4();
            public __n29524f62e61f484d5a4c28e4() { FInstanceTypeHandle = typeof(TLabel).TypeHandle; }
        }
    }
}
