// Class references under the hashed names that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.Mask
{
    partial class TMaskEdit
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __ne96ab9710f6c84ba8dc1bd51 : Elrevia.Delphi.ClassReference
        {
            public static readonly __ne96ab9710f6c84ba8dc1bd51 Instance = new __ne96ab9710f6c84ba8dc1bd51();
            public __ne96ab9710f6c84ba8dc1bd51() { FInstanceTypeHandle = typeof(TMaskEdit).TypeHandle; }
        }
    }
}
