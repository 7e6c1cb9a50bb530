/*
 * Exposes the activation flag of a non-client activate message as a typed property. Both the read
 * and the write go to the word parameter through the boolean helpers inherited from TWMNoParams.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Messages")]
    public class TWMNCActivate : TWMNoParams
    {
        [Browsable(false)]
        public LongBool Active
        {
            get
            {
                // Under the Win32 WM_NCACTIVATE convention, true means the caption or icon is
                // drawn as active and false means it is drawn as inactive.
                LongBool i = this.GetWParamBool();
                return i;
            }
            [param: In()]
            set
            {
                this.SetWParamBool(value);
            }
        }
        
        static TWMNCActivate()
        {
            // Forces the type initializer of the Messages unit to run before this wrapper is first
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
        }
        
        public TWMNCActivate()
        {
        }
        
        public TWMNCActivate(TMessage Message) : 
                base(Message)
        {
        }
    }
}
