/*
 * Declares TWMDDE_Initiate under TWMDDEMessage with a nested class derived from ek. That class's
 * instance constructor records the message's type handle and the parent entry
 * TWMDDEMessage.ek.agp. Its static constructor stores an instance in agt and then runs the message
 * class's static initialization.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl {
    [TUnitName("Elrevia.Vcl.Messages")]
    public class TWMDDE_Initiate : TWMDDEMessage {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTWMDDE_Initiate : ek {
            public MetaTWMDDE_Initiate() {
                FInstanceTypeHandle = typeof(TWMDDE_Initiate).TypeHandle;
                FClassParent = TWMDDEMessage.ek.agp;
            }
            static MetaTWMDDE_Initiate() {
                agt = new MetaTWMDDE_Initiate();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                  typeof(TWMDDE_Initiate).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307() {
                object result = new TWMDDE_Initiate();
                return result;
            }
            /// <summary>
            /// Both overloads return a new TWMDDE_Initiate typed as object; this one passes the
            /// given TMessage to the matching constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TMessage Message) {
                object result = new TWMDDE_Initiate(Message);
                return result;
            }
        }
    }
}
