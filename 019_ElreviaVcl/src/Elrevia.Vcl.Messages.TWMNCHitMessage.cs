/*
 * Decodes a non-client hit-test message. The hit-test code sits in the word parameter, and the
 * cursor position is packed into the long parameter as two signed 16-bit halves. Each property
 * reads or writes only its own part, so setting XCursor leaves YCursor as it was.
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
    public class TWMNCHitMessage : TWMNoParams
    {
        [Browsable(false)]
        [THandle()]
        public IntPtr HitTest
        {
            [return: THandle()]
            get
            {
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
        public short XCursor
        {
            get
            {
                // The value is read as a signed short, so a position left of the origin comes back
                // negative. For example, a low half of 0xFFFE gives -2.
                short i = this.GetLParamLoSmall();
                return i;
            }
            [param: In()]
            set
            {
                this.SetLParamLoSmall(value);
            }
        }
        
        [Browsable(false)]
        public short YCursor
        {
            get
            {
                // Comes from the high 16 bits of LParam and is also signed, so 0x0064 gives 100.
                short i = this.GetLParamHiSmall();
                return i;
            }
            [param: In()]
            set
            {
                this.SetLParamHiSmall(value);
            }
        }
        
        static TWMNCHitMessage()
        {
            // Makes sure the static setup of the Messages unit is done before any member of this
            // type runs.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
        }
        
        public TWMNCHitMessage()
        {
        }
        
        public TWMNCHitMessage(TMessage Message) : 
                base(Message)
        {
        }
    }
}
