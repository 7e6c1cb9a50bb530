/*
 * Class-reference objects for TColInfo and the list view column editor form. Each nested class
 * builds its single instance in its static constructor and then forces the outer type's static
 * constructor, so touching the reference also initializes the type it describes. Their factories
 * take different arguments: TColInfo is built from an owning list and a column, while the form is
 * built from a component owner or through CreateNew.
 */
namespace Elrevia.Vcl.Design.ColEdit {
    public partial class TColInfo : System.IDisposable {

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class u : Elrevia.Delphi.ClassReference {

            /// <summary>
            /// No FClassParent is set here, unlike the form reference below; this class derives
            /// directly from ClassReference.
            /// </summary>
            public u() {
                FInstanceTypeHandle = typeof(TColInfo).TypeHandle;
            }

            static u() {
                fb = new Elrevia.Vcl.Design.ColEdit.TColInfo.u();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TColInfo).TypeHandle);
            }

            /// <summary>
            /// Declared virtual rather than override, and it takes a list owner and a column
            /// instead of a component owner.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(Elrevia.Vcl.Classes.TList AOwner, Elrevia.Vcl.ComCtrls.TListColumn Column) {
                return new Elrevia.Vcl.Design.ColEdit.TColInfo(AOwner, Column);
            }
        }
    }

    public partial class TListViewColumns : Elrevia.Vcl.Forms.TForm {

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class v : Elrevia.Vcl.Forms.TForm.gn {

            public v() {
                FInstanceTypeHandle = typeof(TListViewColumns).TypeHandle;
                FClassParent = Elrevia.Vcl.Forms.TForm.gn.cln;
            }

            static v() {
                fc = new Elrevia.Vcl.Design.ColEdit.TListViewColumns.v();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListViewColumns).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new Elrevia.Vcl.Design.ColEdit.TListViewColumns(AOwner);
            }

            public override object CreateNew(System.ComponentModel.Component AOwner,
            [System.Runtime.InteropServices.DefaultParameterValue(0)]
            int Dummy, [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DefaultParameterValue(Elrevia.Vcl.Forms.va.None)]
            Elrevia.Vcl.Forms.va Reserved) {
                return new Elrevia.Vcl.Design.ColEdit.TListViewColumns(AOwner, Dummy, Reserved);
            }
        }
    }
}
