/*
 * Sets up the nested Meta descriptor for TWMPaint, hiding the one inherited from TWMNoParams. Its
 * static constructor stores one shared instance, which links to the parent's instance and creates
 * TWMPaint objects, either blank or from a TMessage.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;


namespace Elrevia.Vcl {[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public partial class TWMPaint : TWMNoParams {
        #region Nested Types
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class Meta : TWMNoParams.Meta {
            #region Constructors
            /// <summary>
            /// The outer TWMPaint class constructor is run only after Instance has been assigned,
            /// so the descriptor exists while TWMPaint initializes.
            /// </summary>
            static Meta(){
                Instance = new TWMPaint.Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TWMPaint).TypeHandle);
            }

            public Meta () {
                FInstanceTypeHandle = typeof(TWMPaint).TypeHandle;
                FClassParent = TWMNoParams.Meta.Instance;
            }
            #endregion Constructors
    
            #region Methods
            /// <summary>
            /// The overload without arguments yields an empty TWMPaint, returned as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307() {
                return new TWMPaint();
            }

            /// <summary>
            /// Copies nothing itself: the TMessage is handed to the TWMPaint constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Elrevia.Vcl.TMessage Message) {
                return new TWMPaint(Message);
            }
            #endregion Methods
        }
        #endregion Nested Types
    }
}
