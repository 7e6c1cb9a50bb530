/*
 * Registers a Meta descriptor for TWMPaletteChanged that hides the TWMNoParams descriptor. A
 * single instance built in the static constructor keeps the type handle and the link to
 * TWMNoParams.Meta.Instance, and creates TWMPaletteChanged objects on demand, empty or from a
 * message.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;


namespace Elrevia.Vcl {[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public partial class TWMPaletteChanged : TWMNoParams {
        #region Nested Types
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class Meta : TWMNoParams.Meta {
            #region Constructors
            /// <summary>
            /// Order matters: Instance is filled before RunClassConstructor triggers
            /// TWMPaletteChanged's static initialization.
            /// </summary>
            static Meta(){
                Instance = new TWMPaletteChanged.Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TWMPaletteChanged).TypeHandle);
            }

            /// <summary>
            /// Points FClassParent at the TWMNoParams descriptor, so lookups that climb parents
            /// continue past TWMPaletteChanged.
            /// </summary>
            public Meta () {
                FInstanceTypeHandle = typeof(TWMPaletteChanged).TypeHandle;
                FClassParent = TWMNoParams.Meta.Instance;
            }
            #endregion Constructors
    
            #region Methods
            public override object __n44d8890f883820620ec58307() {
                return new TWMPaletteChanged();
            }

            /// <summary>
            /// Builds the TWMPaletteChanged from the supplied TMessage, and callers cast the
            /// returned object back.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Elrevia.Vcl.TMessage Message) {
                return new TWMPaletteChanged(Message);
            }
            #endregion Methods
        }
        #endregion Nested Types
    }
}
