/*
 * Declares TWMDDEDataRequest as a subclass of TWMDDEMessage, with a nested class derived from ek
 * that describes it. The nested class records the message's type handle and the parent entry
 * TWMDDEMessage.ek.agp, stores an instance of itself in agu, and creates messages either empty or
 * from an existing TMessage.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl {
    [TUnitName("Elrevia.Vcl.Messages")]
    public class TWMDDEDataRequest : TWMDDEMessage {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTWMDDEDataRequest : ek {
            public MetaTWMDDEDataRequest() {
                FInstanceTypeHandle = typeof(TWMDDEDataRequest).TypeHandle;
                FClassParent = TWMDDEMessage.ek.agp;
            }
            static MetaTWMDDEDataRequest() {
                agu = new MetaTWMDDEDataRequest();
                // agu is assigned before this call forces TWMDDEDataRequest's static
                // initialization, so any code that initialization runs already finds it set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                  typeof(TWMDDEDataRequest).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307() {
                object result = new TWMDDEDataRequest();
                return result;
            }
            public virtual object __n44d8890f883820620ec58307(TMessage Message) {
                object result = new TWMDDEDataRequest(Message);
                return result;
            }
        }
    }
}
