/*
 * Holds the runtime descriptor for TWMPaletteIsChanging as a nested Meta class, hiding the
 * TWMNoParams one. Its static constructor creates one shared instance recording the type handle
 * and parent descriptor. Both overrides create new TWMPaletteIsChanging objects, one without input
 * and one from a TMessage.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;


namespace Elrevia.Vcl {[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public partial class TWMPaletteIsChanging : TWMNoParams {
        #region Nested Types
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class Meta : TWMNoParams.Meta {
            #region Constructors
            /// <summary>
            /// Publishing Instance before forcing TWMPaletteIsChanging's class constructor means
            /// that initialization can already reach the descriptor.
            /// </summary>
            static Meta(){
                Instance = new TWMPaletteIsChanging.Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TWMPaletteIsChanging).TypeHandle);
            }

            /// <summary>
            /// Records which type this descriptor builds and links it to TWMNoParams.Meta.Instance
            /// as its parent.
            /// </summary>
            public Meta () {
                FInstanceTypeHandle = typeof(TWMPaletteIsChanging).TypeHandle;
                FClassParent = TWMNoParams.Meta.Instance;
            }
            #endregion Constructors
    
            #region Methods
            public override object __n44d8890f883820620ec58307() {
                return new TWMPaletteIsChanging();
            }

            /// <summary>
            /// Forwards the message to the TWMPaletteIsChanging constructor and returns the new
            /// object as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Elrevia.Vcl.TMessage Message) {
                return new TWMPaletteIsChanging(Message);
            }
            #endregion Methods
        }
        #endregion Nested Types
    }
}
