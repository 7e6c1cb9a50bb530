/*
 * Class-reference objects for the action list designer window and its image-list listener. Each
 * nested class creates one instance of itself in its static constructor and then forces the outer
 * type's static constructor to run. Its instance constructor records the outer type's handle and,
 * where one is set, the parent class reference. Factory methods construct the outer type from the
 * given arguments. The designer's reference takes the toolbar design window's reference as its
 * parent, which ties the two class chains together.
 */
namespace Elrevia.Vcl.Design.ActnEdit {
    public partial class TActionListDesigner : Elrevia.Vcl.Design.ToolWnds.TToolbarDesignWindow {

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class r : Elrevia.Vcl.Design.ToolWnds.TToolbarDesignWindow.p {

            public r() {
                FInstanceTypeHandle = typeof(TActionListDesigner).TypeHandle;
                // Reading p.ew runs p's static constructor if it has not run yet, and that
                // constructor is where ew is created.
                FClassParent = Elrevia.Vcl.Design.ToolWnds.TToolbarDesignWindow.p.ew;
            }

            static r() {
                ey = new Elrevia.Vcl.Design.ActnEdit.TActionListDesigner.r();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionListDesigner).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new Elrevia.Vcl.Design.ActnEdit.TActionListDesigner(AOwner);
            }

            /// <summary>
            /// Dummy and Reserved go unchanged to the three-argument constructor; callers that omit
            /// them get 0 and va.None from the parameter defaults.
            /// </summary>
            public override object CreateNew(System.ComponentModel.Component AOwner,
            [System.Runtime.InteropServices.DefaultParameterValue(0)]
            int Dummy, [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DefaultParameterValue(Elrevia.Vcl.Forms.va.None)]
            Elrevia.Vcl.Forms.va Reserved) {
                return new Elrevia.Vcl.Design.ActnEdit.TActionListDesigner(AOwner, Dummy, Reserved);
            }
        }
    }

    public partial class TActionImageListListener : Elrevia.Vcl.ImgList.TChangeLink {

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class s : Elrevia.Vcl.ImgList.TChangeLink.MetaTChangeLink {

            public s() {
                FInstanceTypeHandle = typeof(TActionImageListListener).TypeHandle;
                FClassParent = Elrevia.Vcl.ImgList.TChangeLink.MetaTChangeLink.Instance;
            }

            static s() {
                ez = new Elrevia.Vcl.Design.ActnEdit.TActionImageListListener.s();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TActionImageListListener).TypeHandle);
            }

            /// <summary>
            /// Builds a listener bound to the given designer; unlike the other factories here, it
            /// takes a TActionListDesigner instead of a component owner.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(Elrevia.Vcl.Design.ActnEdit.TActionListDesigner Designer) {
                return new Elrevia.Vcl.Design.ActnEdit.TActionImageListListener(Designer);
            }
        }
    }
}
