/*
 * Provides a tool dock form whose two constructors pass their arguments straight to TToolDockForm.
 * Its static constructor first forces the ActnMan unit's class constructor to run.
 */
namespace Elrevia.Vcl {
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public partial class TXToolDockForm : TToolDockForm {
        static TXToolDockForm() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
        }
        public TXToolDockForm(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        /// <summary>
        /// When Dummy and fB are omitted, they default to 0 and fbNone.
        /// </summary>
        [TIdentifierAttribute("CreateNew")]
        public TXToolDockForm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.fbNone), In()] TCustomForm.__n0be0df517a220723ab663310 fB) : 
                base(AOwner, Dummy, fB) {
        }
    }
}
