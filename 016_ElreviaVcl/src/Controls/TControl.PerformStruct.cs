using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
        /// <summary>
        /// Sends the control a message whose LParam points at a record (a rectangle, a system
        /// time ...): the boxed record is copied to native memory for the call and read back after it.
        /// </summary>
        public int Perform(uint Msg, int WParam, ref object LParam)
        {
            IntPtr Buffer = Marshal.AllocHGlobal(Marshal.SizeOf(LParam));
            try
            {
                Marshal.StructureToPtr(LParam, Buffer, false);
                int Result = Perform(Msg, WParam, (int)Buffer);
                LParam = Marshal.PtrToStructure(Buffer, LParam.GetType());
                return Result;
            }
            finally
            {
                Marshal.FreeHGlobal(Buffer);
            }
        }

        /// <summary>Sends the control a message whose LParam points at a text (a file or resource name), in the system's character width.</summary>
        public int Perform(uint Msg, int WParam, string LParam)
        {
            IntPtr Text = Marshal.StringToHGlobalAuto(LParam);
            try
            {
                return Perform(Msg, WParam, (int)Text);
            }
            finally
            {
                Marshal.FreeHGlobal(Text);
            }
        }
    }
}
