/*
 * Wraps a non-client paint message and exposes the update-region handle carried in the word
 * parameter as RGN.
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
    public class TWMNCPaint : TWMNoParams
    {
        [THandle()]
        [Browsable(false)]
        public IntPtr RGN
        {
            [return: THandle()]
            get
            {
                // Under the Win32 WM_NCPAINT convention, a value of 1 means the whole frame is to
                // be repainted and is not a real region handle, so check for it before using the
                // value as an HRGN.
                IntPtr i = this.GetWParamHRGN();
                return i;
            }
            [param: In()]
            [param: THandle()]
            set
            {
                this.SetWParamHRGN(value);
            }
        }
        
        static TWMNCPaint()
        {
            // Runs the type initializer of the Messages unit before this wrapper is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
        }
        
        public TWMNCPaint()
        {
        }
        
        public TWMNCPaint(TMessage Message) : 
                base(Message)
        {
        }
    }
}
