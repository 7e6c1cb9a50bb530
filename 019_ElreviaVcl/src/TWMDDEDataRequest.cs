/*
 * Gives the DDE data-request message a run-time class object. A nested metaclass keeps one shared
 * instance, records the message type's handle and its parent metaclass, and makes new messages
 * either empty or wrapping a TMessage.
 */
namespace Elrevia.Vcl {
    using System;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.Win32;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.SysDynArray;
    using Elrevia.Vcl.SysConst;
    using Elrevia.Vcl.SysUtils;
    
    [TUnitName("Elrevia.Vcl.Messages")]
    public class TWMDDEDataRequest : TWMDDEMessage {
        
        [ComVisible(false),
         CLSCompliant(false)]
        public class MetaTWMDDEDataRequest : TWMDDEMessage.MetaTWMDDEMessage {
            
            static MetaTWMDDEDataRequest() {
                MetaTWMDDEDataRequestInstance = new TWMDDEDataRequest.MetaTWMDDEDataRequest();
                // Running the outer message type's static constructor here means its static setup
                // has run by the time the shared metaclass is in place.
                RuntimeHelpers.RunClassConstructor(typeof(TWMDDEDataRequest).TypeHandle);
            }
            public MetaTWMDDEDataRequest() {
                FInstanceTypeHandle = typeof(TWMDDEDataRequest).TypeHandle;
                // The parent link is the shared object of the base DDE message metaclass.
                FClassParent = TWMDDEMessage.MetaTWMDDEMessage.MetaTWMDDEMessageInstance;
            }
            public virtual Object CreateInstance() {
                Object result;
                result = new TWMDDEDataRequest();
                return result;
            }
            public virtual Object CreateInstance(TMessage Message) {
                Object result;
                result = new TWMDDEDataRequest(Message);
                return result;
            }
        }
    }
}
