/*
 * Class-reference object for the new standard action dialog. It names TNewStdActionDlg as its
 * instance type and the form class reference as its parent, and its factories create dialogs from
 * an owner alone or through CreateNew with the defaults 0 and va.None.
 */
namespace Elrevia.Vcl.Design.NewStdAc {
    public partial class TNewStdActionDlg : Elrevia.Vcl.Forms.TForm {

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class q : Elrevia.Vcl.Forms.TForm.gn {

            public q() {
                FInstanceTypeHandle = typeof(TNewStdActionDlg).TypeHandle;
                FClassParent = Elrevia.Vcl.Forms.TForm.gn.cln;
            }

            static q() {
                // ex is assigned before TNewStdActionDlg's static constructor is forced to run, so
                // that constructor sees it set.
                ex = new Elrevia.Vcl.Design.NewStdAc.TNewStdActionDlg.q();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNewStdActionDlg).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new Elrevia.Vcl.Design.NewStdAc.TNewStdActionDlg(AOwner);
            }

            public override object CreateNew(System.ComponentModel.Component AOwner,
            [System.Runtime.InteropServices.DefaultParameterValue(0)]
            int Dummy, [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DefaultParameterValue(Elrevia.Vcl.Forms.va.None)]
            Elrevia.Vcl.Forms.va Reserved) {
                return new Elrevia.Vcl.Design.NewStdAc.TNewStdActionDlg(AOwner, Dummy, Reserved);
            }
        }
    }
}
