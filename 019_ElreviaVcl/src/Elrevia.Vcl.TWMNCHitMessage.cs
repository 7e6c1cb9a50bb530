/*
 * Defines the runtime descriptor for TWMNCHitMessage as its nested Meta class, which hides the
 * TWMNoParams one. It records TWMNCHitMessage's type handle, links to the TWMNoParams descriptor
 * as its parent, and builds new TWMNCHitMessage objects, either empty or from a TMessage.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;


namespace Elrevia.Vcl {[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public partial class TWMNCHitMessage : TWMNoParams {
        #region Nested Types
        [CLSCompliant(false)]
        [ComVisible(false)]
        new public partial class Meta : TWMNoParams.Meta {
            #region Constructors
            /// <summary>
            /// Instance is assigned before the outer type's static constructor is forced to run, so
            /// that initialization already finds the shared descriptor set.
            /// </summary>
            static Meta(){
                Instance = new TWMNCHitMessage.Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TWMNCHitMessage).TypeHandle);
            }

            public Meta () {
                FInstanceTypeHandle = typeof(TWMNCHitMessage).TypeHandle;
                FClassParent = TWMNoParams.Meta.Instance;
            }
            #endregion Constructors
    
            #region Methods
            public override object __n44d8890f883820620ec58307() {
                return new TWMNCHitMessage();
            }

            /// <summary>
            /// The message goes straight to the TWMNCHitMessage constructor. The result is typed as
            /// object, so callers must cast it.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Elrevia.Vcl.TMessage Message) {
                return new TWMNCHitMessage(Message);
            }
            #endregion Methods
        }
        #endregion Nested Types
    }
}
