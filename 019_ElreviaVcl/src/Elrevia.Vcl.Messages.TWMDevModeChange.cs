/*
 * Declares TWMDevModeChange as a TWMNoParams subclass, plus a nested class derived from dn that
 * links it to TWMNoParams.dn.afv. The nested class stores an instance in agw from its static
 * constructor and creates TWMDevModeChange objects with or without a source TMessage.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl {
    [TUnitName("Elrevia.Vcl.Messages")]
    public class TWMDevModeChange : TWMNoParams {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTWMDevModeChange : dn {
            public MetaTWMDevModeChange() {
                FInstanceTypeHandle = typeof(TWMDevModeChange).TypeHandle;
                FClassParent = TWMNoParams.dn.afv;
            }
            static MetaTWMDevModeChange() {
                agw = new MetaTWMDevModeChange();
                // This call makes sure TWMDevModeChange's static initialization has run once this
                // nested class is first used, even if nothing has touched the message type yet.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                  typeof(TWMDevModeChange).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307() {
                object result = new TWMDevModeChange();
                return result;
            }
            public virtual object __n44d8890f883820620ec58307(TMessage Message) {
                object result = new TWMDevModeChange(Message);
                return result;
            }
        }
    }
}
