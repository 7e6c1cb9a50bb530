/*
 * Class-reference object for the collection editor window, with the toolbar design window's
 * reference as its parent. Its static constructor makes the single instance and then initializes
 * TCollectionEditor itself. Its two factory methods build editors from an owner or through
 * CreateNew.
 */
namespace Elrevia.Vcl.Design.ColnEdit {
    public partial class TCollectionEditor : Elrevia.Vcl.Design.ToolWnds.TToolbarDesignWindow {

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class w : Elrevia.Vcl.Design.ToolWnds.TToolbarDesignWindow.p {

            public w() {
                FInstanceTypeHandle = typeof(TCollectionEditor).TypeHandle;
                // Reading p.ew triggers p's static constructor if needed, and that constructor is
                // where the parent instance is created.
                FClassParent = Elrevia.Vcl.Design.ToolWnds.TToolbarDesignWindow.p.ew;
            }

            static w() {
                fd = new Elrevia.Vcl.Design.ColnEdit.TCollectionEditor.w();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCollectionEditor).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new Elrevia.Vcl.Design.ColnEdit.TCollectionEditor(AOwner);
            }

            public override object CreateNew(System.ComponentModel.Component AOwner,
            [System.Runtime.InteropServices.DefaultParameterValue(0)]
            int Dummy, [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DefaultParameterValue(Elrevia.Vcl.Forms.va.None)]
            Elrevia.Vcl.Forms.va Reserved) {
                return new Elrevia.Vcl.Design.ColnEdit.TCollectionEditor(AOwner, Dummy, Reserved);
            }
        }
    }
}
