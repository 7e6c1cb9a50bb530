using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// A component message whose LParam carries an object (a control, a sender, a dock client):
    /// the object's GC handle is held in LParam, as a Win32 message can carry only numbers.
    /// No file held the class; written from the messages that derive from it.
    /// </summary>
    public class TCMObjectMsg : TMessageCracker
    {
        public TCMObjectMsg() { }
        public TCMObjectMsg(TMessage Message) : base(Message) { }

        /// <summary>The object LParam holds; null for an LParam of 0.</summary>
        protected internal object GetLObject()
        {
            int LParam = GetLParam();
            return LParam == 0 ? null : GCHandle.FromIntPtr((IntPtr)LParam).Target;
        }

        /// <summary>Puts Value in LParam, freeing the handle of the object it held before.</summary>
        protected internal void SetLObject(object Value)
        {
            int LParam = GetLParam();
            if (LParam != 0)
                GCHandle.FromIntPtr((IntPtr)LParam).Free();
            SetLParam(Value == null ? 0 : (int)GCHandle.ToIntPtr(GCHandle.Alloc(Value)));
        }

        /// <summary>The object WParam holds, as GetLObject for LParam.</summary>
        protected internal object GetWObject()
        {
            int WParam = GetWParam();
            return WParam == 0 ? null : GCHandle.FromIntPtr((IntPtr)WParam).Target;
        }

        protected internal void SetWObject(object Value)
        {
            int WParam = GetWParam();
            if (WParam != 0)
                GCHandle.FromIntPtr((IntPtr)WParam).Free();
            SetWParam(Value == null ? 0 : (int)GCHandle.ToIntPtr(GCHandle.Alloc(Value)));
        }
    }
}
