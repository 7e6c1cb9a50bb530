// Class references that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.StdCtrls
{
    partial class TEdit
    {
        /// <summary>
        /// Class reference of TEdit. It derives straight from Elrevia.Delphi.ClassReference, unlike
        /// the action references, and is marked not CLS-compliant and hidden from COM.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTEdit : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// Shared instance, created the first time MetaTEdit is touched.
            /// </summary>
            public static readonly MetaTEdit Instance = new MetaTEdit();
            public MetaTEdit() { FInstanceTypeHandle = typeof(TEdit).TypeHandle; }
        }
    }
    partial class TGroupBox
    {
        /// <summary>
        /// TGroupBox's reference; its constructor sets only FInstanceTypeHandle, to TGroupBox's
        /// type handle.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTGroupBox : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTGroupBox Instance = new MetaTGroupBox();
            public MetaTGroupBox() { FInstanceTypeHandle = typeof(TGroupBox).TypeHandle; }
        }
    }
    partial class TLabel
    {
        /// <summary>
        /// Class reference of TLabel, built on ClassReference in the same way as MetaTEdit and
        /// MetaTGroupBox.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTLabel : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTLabel Instance = new MetaTLabel();
            public MetaTLabel() { FInstanceTypeHandle = typeof(TLabel).TypeHandle; }
        }
    }
}
