// Class references under the hashed names that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.CheckLst
{
    partial class TCheckListBox
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __nf7a4727297a872cf977386bc : Elrevia.Delphi.ClassReference
        {
            public static readonly __nf7a4727297a872cf977386bc Instance = new __nf7a4727297a872cf977386bc();
            public __nf7a4727297a872cf977386bc() { FInstanceTypeHandle = typeof(TCheckListBox).TypeHandle; }
        }
    }
}
