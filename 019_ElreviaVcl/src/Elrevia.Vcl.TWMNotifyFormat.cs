/*
 * Gives TWMNotifyFormat a Meta descriptor that hides the TWMNoParams one. A single shared
 * instance, made in the static constructor, holds TWMNotifyFormat's type handle and the parent
 * descriptor, and builds new TWMNotifyFormat objects, with or without a source TMessage.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Runtime.CompilerServices;


namespace Elrevia.Vcl {[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Messages")]
    public partial class TWMNotifyFormat : TWMNoParams {
        #region Nested Types
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class Meta : TWMNoParams.Meta {
            #region Constructors
            /// <summary>
            /// Assigning Instance first and then running TWMNotifyFormat's class constructor keeps
            /// the descriptor available to whatever that initialization does.
            /// </summary>
            static Meta(){
                Instance = new TWMNotifyFormat.Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TWMNotifyFormat).TypeHandle);
            }

            /// <summary>
            /// FClassParent links this descriptor to TWMNoParams.Meta.Instance, so walking parents
            /// goes from TWMNotifyFormat up to TWMNoParams.
            /// </summary>
            public Meta () {
                FInstanceTypeHandle = typeof(TWMNotifyFormat).TypeHandle;
                FClassParent = TWMNoParams.Meta.Instance;
            }
            #endregion Constructors
    
            #region Methods
            public override object __n44d8890f883820620ec58307() {
                return new TWMNotifyFormat();
            }

            /// <summary>
            /// Passes the message through to the TWMNotifyFormat constructor. Callers get an object
            /// and cast it.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Elrevia.Vcl.TMessage Message) {
                return new TWMNotifyFormat(Message);
            }
            #endregion Methods
        }
        #endregion Nested Types
    }
}
