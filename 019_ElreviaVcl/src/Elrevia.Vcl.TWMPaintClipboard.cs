/*
 * Supplies TWMPaintClipboard's runtime descriptor as a nested Meta class hiding the TWMNoParams
 * one. It records the type handle and parent descriptor in one shared instance. It offers two
 * overrides that return new TWMPaintClipboard objects, one from nothing and one from a TMessage.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;


namespace Elrevia.Vcl {[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public partial class TWMPaintClipboard : TWMNoParams {
        #region Nested Types
        [CLSCompliant(false)]
        [ComVisible(false)]
        new public partial class Meta : TWMNoParams.Meta {
            #region Constructors
            /// <summary>
            /// Publishes the shared descriptor, then forces TWMPaintClipboard's own static
            /// constructor to run so both types are initialized together.
            /// </summary>
            static Meta(){
                Instance = new TWMPaintClipboard.Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TWMPaintClipboard).TypeHandle);
            }

            /// <summary>
            /// Captures TWMPaintClipboard's type handle and chains to the parent's shared
            /// descriptor through FClassParent.
            /// </summary>
            public Meta () {
                FInstanceTypeHandle = typeof(TWMPaintClipboard).TypeHandle;
                FClassParent = TWMNoParams.Meta.Instance;
            }
            #endregion Constructors
    
            #region Methods
            public override object __n44d8890f883820620ec58307() {
                return new TWMPaintClipboard();
            }

            /// <summary>
            /// The TMessage goes to the TWMPaintClipboard constructor, and the result is returned
            /// typed as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Elrevia.Vcl.TMessage Message) {
                return new TWMPaintClipboard(Message);
            }
            #endregion Methods
        }
        #endregion Nested Types
    }
}
