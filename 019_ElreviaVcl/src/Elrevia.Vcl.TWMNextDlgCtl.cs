/*
 * Describes TWMNextDlgCtl at runtime through its nested Meta class. The static constructor
 * publishes one shared descriptor, which records the type handle and the TWMNoParams parent
 * descriptor. Its two overrides return fresh TWMNextDlgCtl objects.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;


namespace Elrevia.Vcl {[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public partial class TWMNextDlgCtl : TWMNoParams {
        #region Nested Types
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class Meta : TWMNoParams.Meta {
            #region Constructors
            /// <summary>
            /// RunClassConstructor makes the runtime run TWMNextDlgCtl's static constructor now if
            /// it has not run yet. It comes after Instance is set.
            /// </summary>
            static Meta(){
                Instance = new TWMNextDlgCtl.Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TWMNextDlgCtl).TypeHandle);
            }

            /// <summary>
            /// The static constructor above creates the shared descriptor with this constructor.
            /// Reading TWMNoParams.Meta.Instance here ties it to the parent's descriptor.
            /// </summary>
            public Meta () {
                FInstanceTypeHandle = typeof(TWMNextDlgCtl).TypeHandle;
                FClassParent = TWMNoParams.Meta.Instance;
            }
            #endregion Constructors
    
            #region Methods
            public override object __n44d8890f883820620ec58307() {
                return new TWMNextDlgCtl();
            }

            /// <summary>
            /// Builds a TWMNextDlgCtl from the given message rather than an empty one.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Elrevia.Vcl.TMessage Message) {
                return new TWMNextDlgCtl(Message);
            }
            #endregion Methods
        }
        #endregion Nested Types
    }
}
