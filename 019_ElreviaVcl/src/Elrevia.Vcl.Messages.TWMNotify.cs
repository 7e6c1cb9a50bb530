/*
 * Wraps the common-control notification message. IDCtrl comes from the word parameter, and NMHdr
 * is marshaled from the header block that the long parameter points to. Reading NMHdr yields a
 * detached copy. Changes to its fields reach the sender only when the whole struct is assigned
 * back, which writes through the original message's long parameter.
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
    public class TWMNotify : TWMNoParams
    {
        protected internal tagNMHDR GetNMHdr()
        {
            // Copies only the header fields, so any notification-specific data that follows the
            // header in the sender's larger structure is not read.
            tagNMHDR i = ((tagNMHDR)(Marshal.PtrToStructure(this.LParam, typeof(tagNMHDR))));
            return i;
        }
        
        protected internal void SetNMHdr(tagNMHDR Value)
        {
            // Passing false overwrites the existing contents at the target without freeing them.
            Marshal.StructureToPtr(Value, this.OriginalMessage.LParam, false);
        }
        
        [THandle()]
        [Browsable(false)]
        public IntPtr IDCtrl
        {
            [return: THandle()]
            get
            {
                // Holds the sender's control identifier in the full pointer-sized word parameter.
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
        public tagNMHDR NMHdr
        {
            get
            {
                tagNMHDR i = this.GetNMHdr();
                return i;
            }
            set
            {
                this.SetNMHdr(value);
            }
        }
        
        static TWMNotify()
        {
            // Ensures the static initialization of the Messages unit has run.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
        }
        
        public TWMNotify()
        {
        }
        
        public TWMNotify(TMessage Message) : 
                base(Message)
        {
        }
    }
}
