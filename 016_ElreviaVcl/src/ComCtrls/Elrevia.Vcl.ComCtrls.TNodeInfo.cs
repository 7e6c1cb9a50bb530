/*
 * Per-node record of image, selected, state and overlay indexes, a Data object, a Count and a
 * one-byte TextLen capped at 255. Pack = 1 lays the fields out in order with no padding.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.ComCtrls {
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TNodeInfo {
        public int       ImageIndex;
        public int       SelectedIndex;
        public int       StateIndex;
        public int       OverlayIndex;
        public object    Data;
        public int       Count;
        public byte      TextLen;
        static TNodeInfo() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
