/*
 * Wraps the dialog next-control message. It exposes the focus target from the word parameter and,
 * from the low word of the long parameter, the flag that says how that target is to be read.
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
    public class TWMNextDlgCtl : TWMNoParams
    {
        [THandle()]
        [Browsable(false)]
        public IntPtr CtlFocus
        {
            [return: THandle()]
            get
            {
                // When Handle is true, this is the window handle of the control to focus. When it
                // is false, Win32 reads zero as a move to the next control and nonzero as a move
                // to the previous one.
                IntPtr i = this.GetWParam();
                return i;
            }
            [param: In()]
            [param: THandle()]
            set
            {
                this.SetWParam(value);
            }
        }
        
        [Browsable(false)]
        public WordBool Handle
        {
            get
            {
                // Only the low 16 bits of LParam are read, so the high word has no effect on this
                // flag.
                WordBool i = this.GetLParamLoWordBool();
                return i;
            }
            [param: In()]
            set
            {
                this.SetLParamLoWordBool(value);
            }
        }
        
        static TWMNextDlgCtl()
        {
            // Forces the type initializer of the Messages unit to run first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
        }
        
        public TWMNextDlgCtl()
        {
        }
        
        public TWMNextDlgCtl(TMessage Message) : 
                base(Message)
        {
        }
    }
}
