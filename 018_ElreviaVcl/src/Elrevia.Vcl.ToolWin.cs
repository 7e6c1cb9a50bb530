/*
 * Registers the class-reference entry for TXToolDockForm, stored in fp and linked to
 * TToolDockForm's entry. Besides the owner-only factory, it overrides CreateNew, so the alternate
 * form-construction path through this entry also yields a TXToolDockForm rather than the base form
 * type.
 */
namespace Elrevia.Vcl {
    using System.Runtime.InteropServices;
    
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMan")]
    public partial class TXToolDockForm : TToolDockForm {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class ak : TToolDockForm.MetaTToolDockForm {
            
            static ak() {
                fp = new TXToolDockForm.ak();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXToolDockForm).TypeHandle);
            }
            
            public ak() {
                FInstanceTypeHandle = typeof(TXToolDockForm).TypeHandle;
                FClassParent = TToolDockForm.MetaTToolDockForm.Instance;
            }
            
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = new TXToolDockForm(AOwner);
                return Result;
            }
            
            /// <summary>
            /// Passes AOwner, Dummy and x unchanged to the matching three-argument TXToolDockForm
            /// constructor. The recorded defaults are 0 for Dummy and zero as
            /// __n42ae3995bb5a27f8201ec102 for x.
            /// </summary>
            public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(((int)(0)))] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(((Elrevia.Vcl.__n42ae3995bb5a27f8201ec102)(0)))] Elrevia.Vcl.__n42ae3995bb5a27f8201ec102 x) {
                object Result = new TXToolDockForm(AOwner, Dummy, x);
                return Result;
            }
        }
    }
}
