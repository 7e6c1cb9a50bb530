/*
 * Wraps the notification-format query message. It exposes the sending window handle from the word
 * parameter and the command value from the long parameter, each through inherited typed accessors.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Messages")]
    public class TWMNotifyFormat : TWMNoParams
    {
        [Browsable(false)]
        [THandle()]
        public IntPtr From
        {
            [return: THandle()]
            get
            {
                IntPtr i = this.GetWParamHWND();
                return i;
            }
            [param: In()]
            [param: THandle()]
            set
            {
                this.SetWParamHWND(value);
            }
        }
        
        [THandle()]
        [Browsable(false)]
        public IntPtr Command
        {
            [return: THandle()]
            get
            {
                // Under Win32 this is NF_QUERY when a control asks its parent which character
                // format to use, or NF_REQUERY when the parent is asked to query the control
                // again. Despite its IntPtr type, it is a command code, not a real handle.
                IntPtr i = this.GetLParam();
                return i;
            }
            [param: In()]
            [param: THandle()]
            set
            {
                this.SetLParam(value);
            }
        }
        
        static TWMNotifyFormat()
        {
            // Forces the static setup of the Messages unit to complete before this wrapper is
            // first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
        }
        
        public TWMNotifyFormat()
        {
        }
        
        public TWMNotifyFormat(TMessage Message) : 
                base(Message)
        {
        }
    }
}
