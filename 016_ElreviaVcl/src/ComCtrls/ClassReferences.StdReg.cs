// Class references that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.ComCtrls
{
    partial class TPageControl
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTPageControl : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// One shared instance per class, made when the class is first used; the constructor
            /// stays public, so more instances can exist beside it.
            /// </summary>
            public static readonly MetaTPageControl Instance = new MetaTPageControl();
            /// <summary>
            /// Storing TPageControl's type handle in FInstanceTypeHandle is what binds this
            /// reference to TPageControl; the three references below differ only in the type they
            /// store.
            /// </summary>
            public MetaTPageControl() { FInstanceTypeHandle = typeof(TPageControl).TypeHandle; }
        }
    }
    partial class TRichEdit
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTRichEdit : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTRichEdit Instance = new MetaTRichEdit();
            /// <summary>
            /// Same pattern, bound to TRichEdit through its type handle.
            /// </summary>
            public MetaTRichEdit() { FInstanceTypeHandle = typeof(TRichEdit).TypeHandle; }
        }
    }
    partial class TToolBar
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTToolBar : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTToolBar Instance = new MetaTToolBar();
            public MetaTToolBar() { FInstanceTypeHandle = typeof(TToolBar).TypeHandle; }
        }
    }
    partial class TTrackBar
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTTrackBar : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTTrackBar Instance = new MetaTTrackBar();
            public MetaTTrackBar() { FInstanceTypeHandle = typeof(TTrackBar).TypeHandle; }
        }
    }
}
