// Class references under the hashed names that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.ComCtrls
{
    partial class TPageControl
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __ne75938d8f0337acbf550edc5 : Elrevia.Delphi.ClassReference
        {
            public static readonly __ne75938d8f0337acbf550edc5 Instance = new __ne75938d8f0337acbf550edc5();
            public __ne75938d8f0337acbf550edc5() { FInstanceTypeHandle = typeof(TPageControl).TypeHandle; }
        }
    }
    partial class TRichEdit
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __ne31051555fe33a8dd31d8904 : Elrevia.Delphi.ClassReference
        {
            public static readonly __ne31051555fe33a8dd31d8904 Instance = new __ne31051555fe33a8dd31d8904();
            public __ne31051555fe33a8dd31d8904() { FInstanceTypeHandle = typeof(TRichEdit).TypeHandle; }
        }
    }
    partial class TToolBar
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __nd8e3cdae275639cbc3d2abce : Elrevia.Delphi.ClassReference
        {
            public static readonly __nd8e3cdae275639cbc3d2abce Instance = new __nd8e3cdae275639cbc3d2abce();
            public __nd8e3cdae275639cbc3d2abce() { FInstanceTypeHandle = typeof(TToolBar).TypeHandle; }
        }
    }
    partial class TTrackBar
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __ne86008852ff9c630d9e76906 : Elrevia.Delphi.ClassReference
        {
            public static readonly __ne86008852ff9c630d9e76906 Instance = new __ne86008852ff9c630d9e76906();
            public __ne86008852ff9c630d9e76906() { FInstanceTypeHandle = typeof(TTrackBar).TypeHandle; }
        }
    }
}
