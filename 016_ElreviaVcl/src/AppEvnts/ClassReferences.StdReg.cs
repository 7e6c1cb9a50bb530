// Class references that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.AppEvnts
{
    partial class TApplicationEvents
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTApplicationEvents : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTApplicationEvents Instance = new MetaTApplicationEvents();
            public MetaTApplicationEvents() { FInstanceTypeHandle = typeof(TApplicationEvents).TypeHandle; }
        }
    }
}
