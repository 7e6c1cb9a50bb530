/*
 * Class-reference object for the toolbar design window, which the references of the action list
 * designer and the collection editor use as their parent. Its static constructor stores the single
 * instance in ew and then runs TToolbarDesignWindow's own static constructor. Its factories build
 * windows from an owner or through CreateNew.
 */
namespace Elrevia.Vcl.Design.ToolWnds {
    public partial class TToolbarDesignWindow : Elrevia.Vcl.Design.DesignWindows.TDesignWindow {

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class p : Elrevia.Vcl.Design.DesignWindows.TDesignWindow.MetaTDesignWindow {

            public p() {
                FInstanceTypeHandle = typeof(TToolbarDesignWindow).TypeHandle;
                FClassParent = Elrevia.Vcl.Design.DesignWindows.TDesignWindow.MetaTDesignWindow.Instance;
            }

            static p() {
                // The designer and collection editor references read ew in their instance
                // constructors. Because ew is assigned here first, those references get this
                // instance as their FClassParent once this constructor has run.
                ew = new Elrevia.Vcl.Design.ToolWnds.TToolbarDesignWindow.p();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TToolbarDesignWindow).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new Elrevia.Vcl.Design.ToolWnds.TToolbarDesignWindow(AOwner);
            }

            public override object CreateNew(System.ComponentModel.Component AOwner,
            [System.Runtime.InteropServices.DefaultParameterValue(0)]
            int Dummy, [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DefaultParameterValue(Elrevia.Vcl.Forms.va.None)]
            Elrevia.Vcl.Forms.va Reserved) {
                return new Elrevia.Vcl.Design.ToolWnds.TToolbarDesignWindow(AOwner, Dummy, Reserved);
            }
        }
    }
}
