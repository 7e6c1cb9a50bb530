// Class references under the hashed names that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.AppEvnts
{
    partial class TApplicationEvents
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __na5716ac807d79c28ff94bc22 : Elrevia.Delphi.ClassReference
        {
            public static readonly __na5716ac807d79c28ff94bc22 Instance = new __na5716ac807d79c28ff94bc22();
            public __na5716ac807d79c28ff94bc22() { FInstanceTypeHandle = typeof(TApplicationEvents).TypeHandle; }
        }
    }
}
