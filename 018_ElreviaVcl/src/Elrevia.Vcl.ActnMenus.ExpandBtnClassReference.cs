/*
 * Registers the class-reference entry for TCustomMenuExpandBtn. A static constructor stores the
 * single an instance in fs and then forces the button type's static constructor. The instance
 * links to TCustomUtilityButton.ao.ft as its parent and creates buttons from an owner.
 */
namespace Elrevia.Vcl {
    using System.Runtime.InteropServices;
    
    
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.ActnMenus")]
    public partial class TCustomMenuExpandBtn : TCustomUtilityButton {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class an : TCustomUtilityButton.ao {
            
            static an() {
                fs = new TCustomMenuExpandBtn.an();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMenuExpandBtn).TypeHandle);
            }
            
            public an() {
                FInstanceTypeHandle = typeof(TCustomMenuExpandBtn).TypeHandle;
                // Reading ft may first run ao's static constructor, so the parent entry exists
                // before this one links to it.
                FClassParent = TCustomUtilityButton.ao.ft;
            }
            
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object Result = new TCustomMenuExpandBtn(AOwner);
                return Result;
            }
        }
    }
}
