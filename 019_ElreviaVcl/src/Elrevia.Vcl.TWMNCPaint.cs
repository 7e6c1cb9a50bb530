/*
 * Provides the nested Meta descriptor for TWMNCPaint, which hides the TWMNoParams descriptor. It
 * keeps one shared instance, chains to the parent's shared instance, and creates TWMNCPaint
 * objects on request.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;


namespace Elrevia.Vcl {[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public partial class TWMNCPaint : TWMNoParams {
        #region Nested Types
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class Meta : TWMNoParams.Meta {
            #region Constructors
            static Meta(){
                Instance = new TWMNCPaint.Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TWMNCPaint).TypeHandle);
            }

            /// <summary>
            /// Stores the handle of the type this descriptor builds. FClassParent points at the
            /// parent's shared Meta, forming a chain up the message hierarchy.
            /// </summary>
            public Meta () {
                FInstanceTypeHandle = typeof(TWMNCPaint).TypeHandle;
                FClassParent = TWMNoParams.Meta.Instance;
            }
            #endregion Constructors
    
            #region Methods
            public override object __n44d8890f883820620ec58307() {
                return new TWMNCPaint();
            }

            /// <summary>
            /// Hands the given TMessage to the TWMNCPaint constructor and returns the new object
            /// untyped.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Elrevia.Vcl.TMessage Message) {
                return new TWMNCPaint(Message);
            }
            #endregion Methods
        }
        #endregion Nested Types
    }
}
