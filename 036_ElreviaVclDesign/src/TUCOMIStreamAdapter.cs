/*
 * TStream over a COM UCOMIStream, translating Read, Write, Seek and SetSize into COM calls. The
 * COM methods report byte counts and positions through a native pointer, so each call allocates or
 * pins a small buffer, passes its address, reads the value back and frees the buffer in a finally
 * block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.Design;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Design {
    [TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
    public class TUCOMIStreamAdapter : TStream
    {
        internal UCOMIStream comStream;
        public override int Read(ref byte[] Buffer, int Offset, int Count) {
            int Result;
            IntPtr AReadIntPtr;
            byte[] Buffer_Slice;
            // Four bytes of unmanaged memory receive the int count of bytes read.
            AReadIntPtr = Marshal.AllocHGlobal(4);
            try {
                // The COM call fills its array from index zero, so a nonzero Offset goes through a
                // temporary array. For Offset 10 and Count 100, if the stream returns 60 bytes,
                // those 60 bytes are copied to Buffer[10..69] and 60 is returned.
                if (Offset > 0) {
                    Buffer_Slice = new byte[Count < 0 ? 0 : Count];
                    comStream.Read(Buffer_Slice, Count, AReadIntPtr);
                    Result = Marshal.ReadInt32(AReadIntPtr);
                    Array.Copy(Buffer_Slice, 0, Buffer, Offset, Result);
                } else {
                    comStream.Read(Buffer, Count, AReadIntPtr);
                    Result = Marshal.ReadInt32(AReadIntPtr);
                }
            }
            finally {
                Marshal.FreeHGlobal(AReadIntPtr);
            }
            return Result;
        }

        public override int Write([In] byte[] Buffer, int Offset, int Count) {
            int Result;
            IntPtr AWriteIntPtr;
            byte[] Buffer_Slice;
            AWriteIntPtr = Marshal.AllocHGlobal(4);
            try {
                // Mirror of Read: the range starting at Offset is copied into a zero-based array
                // before the COM write.
                if (Offset > 0) {
                    Buffer_Slice = new byte[Count < 0 ? 0 : Count];
                    Array.Copy(Buffer, Offset, Buffer_Slice, 0, Count);
                    comStream.Write(Buffer_Slice, Count, AWriteIntPtr);
                } else {
                    comStream.Write(Buffer, Count, AWriteIntPtr);
                }
                Result = Marshal.ReadInt32(AWriteIntPtr);
            }
            finally {
                Marshal.FreeHGlobal(AWriteIntPtr);
            }
            return Result;
        }

        public override long Seek([In] long Offset, TSeekOrigin Origin) {
            long Result = 0L;
            object Tmp_Result = Result;
            IntPtr Tmp_Result_Ptr;
            // The long is boxed and the box pinned so its address can receive the new position,
            // which is then read back from the same box.
            GCHandle Tmp_Result_Handle = GCHandle.Alloc(Tmp_Result, GCHandleType.Pinned);
            try {
                Tmp_Result_Ptr = Tmp_Result_Handle.AddrOfPinnedObject();
                // Origin is translated to the COM seek origin through the StateValues table,
                // indexed by its ordinal.
                comStream.Seek(Offset, Elrevia.Vcl.Design.Units.ComponentDesigner.StateValues[(int)Origin], Tmp_Result_Ptr);
                Result = (long)Tmp_Result;
            }
            finally {
                if (Tmp_Result_Handle.IsAllocated) {
                    Tmp_Result_Handle.Free();
                }
            }
            return Result;
        }

        public override void SetSize(long NewSize) {
            comStream.SetSize(NewSize);
        }

        public TUCOMIStreamAdapter([In] UCOMIStream Stream) {
            comStream = Stream;
        }

        static TUCOMIStreamAdapter() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.ComponentDesigner).TypeHandle);
        }
    }
}
