using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Messages
{
    /// <summary>
    /// WM_WINDOWPOSCHANGING/WM_WINDOWPOSCHANGED: LParam points at the WINDOWPOS block the sender
    /// owns; each read copies it, a write goes back into the sender's block.
    /// </summary>
    public class TWMWindowPosMsg : TWMNoParams {
        protected internal Elrevia.Vcl.Windows.tagWINDOWPOS GetWindowPos() {
            return (Elrevia.Vcl.Windows.tagWINDOWPOS)Marshal.PtrToStructure((IntPtr)LParam, typeof(Elrevia.Vcl.Windows.tagWINDOWPOS));
        }

        protected internal void SetWindowPos(Elrevia.Vcl.Windows.tagWINDOWPOS Value) {
            Marshal.StructureToPtr(Value, (IntPtr)OriginalMessage.LParam, false);
        }

        [Browsable(false)]
        public Elrevia.Vcl.Windows.tagWINDOWPOS WindowPos { get { return GetWindowPos(); } set { SetWindowPos(value); } }
        static TWMWindowPosMsg() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        public TWMWindowPosMsg() {
        }
        public TWMWindowPosMsg(TMessage Message) : base(Message) {
        }
    }
}
