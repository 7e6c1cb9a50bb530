/*
 * Gives typed access to the creation structure that a non-client create message points to through
 * its long parameter. The getter marshals a copy out of that unmanaged memory, and the setter
 * marshals a value back over it. Changing a field of the returned value therefore has no effect on
 * the message until CreateStruct is assigned again.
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
    public class TWMNCCreate : TWMNoParams
    {
        protected internal tagCREATESTRUCT GetCreateStruct()
        {
            // LParam must point at a valid creation structure, and the result is a managed copy of
            // it, not a view.
            tagCREATESTRUCT i = ((tagCREATESTRUCT)(Marshal.PtrToStructure(this.LParam, typeof(tagCREATESTRUCT))));
            return i;
        }
        
        protected internal void SetCreateStruct([In()] tagCREATESTRUCT Value)
        {
            // Writes over the memory that the original message's long parameter points to. Passing
            // false means the old contents are not freed first.
            Marshal.StructureToPtr(Value, this.OriginalMessage.LParam, false);
        }
        
        [Browsable(false)]
        public tagCREATESTRUCT CreateStruct
        {
            get
            {
                tagCREATESTRUCT i = this.GetCreateStruct();
                return i;
            }
            [param: In()]
            set
            {
                this.SetCreateStruct(value);
            }
        }
        
        static TWMNCCreate()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
        }
        
        public TWMNCCreate()
        {
        }
        
        public TWMNCCreate(TMessage Message) : 
                base(Message)
        {
        }
    }
}
