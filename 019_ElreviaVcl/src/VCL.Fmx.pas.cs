/*
 * Defines a sequentially laid-out struct with two fixed one-byte arrays for interop marshaling;
 * callers allocate the arrays with __Initialize__, and CloneArrays un-shares them after a copy.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    [TUnitNameAttribute("Elrevia.Vcl.Windows")]
    public struct DDEDATA
    {
        public ushort Flags;
        public short cfFormat;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] Value;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] Reserved;

        /// <summary>
        /// A default struct holds null arrays, so call this before CloneArrays or marshaling.
        /// </summary>
        public void __Initialize__()
        {
            Value = new byte[1];
            Reserved = new byte[1];
        }

        /// <summary>
        /// Copying the struct copies only the array references, so this gives this instance its own
        /// arrays.
        /// </summary>
        public void CloneArrays()
        {
            Value = (byte[])Value.Clone();
            Reserved = (byte[])Reserved.Clone();
        }

        static DDEDATA()
        {
            // Makes the Windows unit's static setup run before this type is first used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
        }
    }
}
