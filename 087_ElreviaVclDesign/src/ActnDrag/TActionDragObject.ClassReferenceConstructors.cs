/*
 * Supplies the class-reference object for TActionDragObject. A single instance, built on first
 * use, links the type to its parent class reference and creates TActionDragObject instances for a
 * given control.
 */
namespace Elrevia.Vcl.Design.ActnDrag {

    public partial class TActionDragObject : Elrevia.Vcl.Controls.TDragControlObject {

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class o : Elrevia.Vcl.Controls.TDragControlObject.MetaTDragControlObject {

            public o() {
                FInstanceTypeHandle = typeof(TActionDragObject).TypeHandle;
                FClassParent = Elrevia.Vcl.Controls.TDragControlObject.MetaTDragControlObject.Instance;
            }

            static o() {
                // ev is assigned before TActionDragObject's static constructor is forced to run,
                // so that constructor finds it already set if it reads it.
                ev = new Elrevia.Vcl.Design.ActnDrag.TActionDragObject.o();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionDragObject).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Elrevia.Vcl.Controls.TControl AControl) {
                return new Elrevia.Vcl.Design.ActnDrag.TActionDragObject(AControl);
            }
        }
    }
}
