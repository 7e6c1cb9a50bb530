namespace Elrevia.Vcl.Design.NewStdAc {
    public partial class TNewStdActionDlg {
        public partial class q {
            // The class reference's instance, set by its static constructor (no file declared it).
            public static q ex;
        }
    }
}
