// Class references under the hashed names that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.Forms
{
    partial class TScrollBox
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n94a25b5193f8c31ce6b2fe1f : Elrevia.Delphi.ClassReference
        {
            public static readonly __n94a25b5193f8c31ce6b2fe1f Instance = new __n94a25b5193f8c31ce6b2fe1f();
            public __n94a25b5193f8c31ce6b2fe1f() { FInstanceTypeHandle = typeof(TScrollBox).TypeHandle; }
        }
    }
}
