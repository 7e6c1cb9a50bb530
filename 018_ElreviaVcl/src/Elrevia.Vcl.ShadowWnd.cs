/*
 * Registers the class-reference entry for TShadowWindow. The singleton is stored in fr and linked
 * to TCustomControl's entry. It offers two factories: the inherited owner-only one and a second
 * that also takes a side and a trigger delta.
 */
namespace Elrevia.Vcl {
    using System.Runtime.InteropServices;
    
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ShadowWnd")]
    public partial class TShadowWindow : TCustomControl {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class am : TCustomControl.__ne1bc425ae503256f31391d25 {
            
            static am() {
                fr = new TShadowWindow.am();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TShadowWindow).TypeHandle);
            }
            
            public am() {
                FInstanceTypeHandle = typeof(TShadowWindow).TypeHandle;
                FClassParent = TCustomControl.__ne1bc425ae503256f31391d25.Instance;
            }
            
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = new TShadowWindow(AOwner);
                return Result;
            }
            
            /// <summary>
            /// This second factory is virtual and has no counterpart in the base entry. It forwards
            /// AOwner, ControlSide and ATriggerDelta unchanged to the three-argument TShadowWindow
            /// constructor. ATriggerDelta carries a recorded default of zero as cz.
            /// </summary>
            public virtual object __n275859441bf9dfbc5f08f4b5(System.ComponentModel.Component AOwner, TControlSide ControlSide, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(((cz)(0)))] cz ATriggerDelta) {
                object Result = new TShadowWindow(AOwner, ControlSide, ATriggerDelta);
                return Result;
            }
        }
    }
}
