/*
 * Gives the DDE initiate message a run-time class object. A nested metaclass holds one shared
 * instance, ties itself to the base DDE message metaclass, and creates initiate messages with or
 * without a source TMessage.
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
    public class TWMDDE_Initiate : TWMDDEMessage {
        
        [ComVisible(false),
         CLSCompliant(false)]
        public class MetaTWMDDE_Initiate : TWMDDEMessage.MetaTWMDDEMessage {
            
            /// <summary>
            /// Creates the shared metaclass first, then runs the outer type's static constructor,
            /// so that type is initialized whenever this metaclass is.
            /// </summary>
            static MetaTWMDDE_Initiate() {
                MetaTWMDDE_InitiateInstance = new TWMDDE_Initiate.MetaTWMDDE_Initiate();
                RuntimeHelpers.RunClassConstructor(typeof(TWMDDE_Initiate).TypeHandle);
            }
            public MetaTWMDDE_Initiate() {
                FInstanceTypeHandle = typeof(TWMDDE_Initiate).TypeHandle;
                FClassParent = TWMDDEMessage.MetaTWMDDEMessage.MetaTWMDDEMessageInstance;
            }
            /// <summary>
            /// Returns the new message typed only as Object, so callers must cast it to use its
            /// message members.
            /// </summary>
            public virtual Object CreateInstance() {
                Object result;
                result = new TWMDDE_Initiate();
                return result;
            }
            public virtual Object CreateInstance(TMessage Message) {
                Object result;
                result = new TWMDDE_Initiate(Message);
                return result;
            }
        }
    }
}
