/*
 * Gives the device-mode-change message a run-time class object. Its nested metaclass derives from
 * the no-parameter message metaclass, keeps one shared instance, and creates messages either empty
 * or from a TMessage.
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
    public class TWMDevModeChange : TWMNoParams {
        
        [ComVisible(false),
         CLSCompliant(false)]
        public class MetaTWMDevModeChange : TWMNoParams.MetaTWMNoParams {
            
            /// <summary>
            /// Sets up the shared metaclass, then makes sure the message type's own static
            /// constructor has run, in that order.
            /// </summary>
            static MetaTWMDevModeChange() {
                MetaTWMDevModeChangeInstance = new TWMDevModeChange.MetaTWMDevModeChange();
                RuntimeHelpers.RunClassConstructor(typeof(TWMDevModeChange).TypeHandle);
            }
            public MetaTWMDevModeChange() {
                FInstanceTypeHandle = typeof(TWMDevModeChange).TypeHandle;
                // The parent is the no-parameter message metaclass rather than the DDE one,
                // matching this class's base type.
                FClassParent = TWMNoParams.MetaTWMNoParams.MetaTWMNoParamsInstance;
            }
            public virtual Object CreateInstance() {
                Object result;
                result = new TWMDevModeChange();
                return result;
            }
            public virtual Object CreateInstance(TMessage Message) {
                Object result;
                result = new TWMDevModeChange(Message);
                return result;
            }
        }
    }
}
