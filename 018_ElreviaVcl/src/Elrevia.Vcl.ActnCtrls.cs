/*
 * Registers a class-reference entry for TCustomActionDockBar. Its static constructor builds the
 * single t instance once and stores it in fa. That instance records the outer type handle, links
 * to TCustomActionBar.u.fb as its parent and creates TCustomActionDockBar objects from an owner.
 */
namespace Elrevia.Vcl {
    using System.Runtime.InteropServices;
    
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnCtrls")]
    public partial class TCustomActionDockBar : TCustomActionBar {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class t : TCustomActionBar.u {
            
            static t() {
                fa = new TCustomActionDockBar.t();
                // This runs after fa is assigned, so fa already holds the entry when
                // TCustomActionDockBar's static constructor runs; if that constructor has already
                // run, the call does nothing.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomActionDockBar).TypeHandle);
            }
            
            public t() {
                FInstanceTypeHandle = typeof(TCustomActionDockBar).TypeHandle;
                FClassParent = TCustomActionBar.u.fb;
            }
            
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = new TCustomActionDockBar(AOwner);
                return Result;
            }
        }
    }
}
