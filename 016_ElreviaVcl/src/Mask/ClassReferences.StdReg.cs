// Class references that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.Mask
{
    partial class TMaskEdit
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTMaskEdit : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTMaskEdit Instance = new MetaTMaskEdit();
            public MetaTMaskEdit() { FInstanceTypeHandle = typeof(TMaskEdit).TypeHandle; }
        }
    }
}
