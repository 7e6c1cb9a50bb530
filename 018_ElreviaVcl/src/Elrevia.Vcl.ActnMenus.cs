/*
 * Builds the class-reference entries for the two menu bar types, chained s to
 * TCustomActionDockBar.t and r to s. Walking FClassParent from ey therefore passes ez, then fa,
 * then TCustomActionBar.u.fb. Each static constructor stores its singleton and then runs the outer
 * type's static constructor, and each factory creates the outer bar from an owner.
 */
namespace Elrevia.Vcl {
    using System.Runtime.InteropServices;
    
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMenus")]
    public partial class TCustomActionMenuBar : Elrevia.Vcl.TCustomActionDockBar {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class s : TCustomActionDockBar.t {
            
            static s() {
                ez = new TCustomActionMenuBar.s();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomActionMenuBar).TypeHandle);
            }
            
            public s() {
                FInstanceTypeHandle = typeof(TCustomActionMenuBar).TypeHandle;
                // Reading fa may trigger t's static constructor, whose instance constructor in
                // turn reads TCustomActionBar.u.fb, so the parent chain is built from the top down
                // before s links in.
                FClassParent = TCustomActionDockBar.t.fa;
            }
            
            /// <summary>
            /// Overrides the factory inherited from t, so a call through fa's slot on ez yields a
            /// TCustomActionMenuBar, not a TCustomActionDockBar.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = new TCustomActionMenuBar(AOwner);
                return Result;
            }
        }
    }
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMenus")]
    public partial class TCustomActionMainMenuBar : TCustomActionMenuBar {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class r : TCustomActionMenuBar.s {
            
            static r() {
                ey = new TCustomActionMainMenuBar.r();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomActionMainMenuBar).TypeHandle);
            }
            
            public r() {
                FInstanceTypeHandle = typeof(TCustomActionMainMenuBar).TypeHandle;
                // The parent is ez, the menu bar entry, which matches TCustomActionMainMenuBar
                // deriving from TCustomActionMenuBar.
                FClassParent = TCustomActionMenuBar.s.ez;
            }
            
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = new TCustomActionMainMenuBar(AOwner);
                return Result;
            }
        }
    }
}
