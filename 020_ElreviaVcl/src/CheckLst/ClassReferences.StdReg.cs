// Class references that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.CheckLst
{
    partial class TCheckListBox
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTCheckListBox : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTCheckListBox Instance = new MetaTCheckListBox();
            public MetaTCheckListBox() { FInstanceTypeHandle = typeof(TCheckListBox).TypeHandle; }
        }
    }
}
