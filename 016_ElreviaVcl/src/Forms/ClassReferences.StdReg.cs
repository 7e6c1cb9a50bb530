// Class references that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.Forms
{
    partial class TScrollBox
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTScrollBox : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTScrollBox Instance = new MetaTScrollBox();
            public MetaTScrollBox() { FInstanceTypeHandle = typeof(TScrollBox).TypeHandle; }
        }
    }
}
