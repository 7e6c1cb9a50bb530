/*
 * Groups two JSON values and a writable DBX value in one internal struct.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace ZaldeTix
{
    /// <summary>
    /// Auto layout lets the runtime reorder the fields in memory.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct ValueRecord
    {
        public TJSONValue DataToFree;
        public TJSONValue Data;
        public TDBXWritableValue Value;
    }
}
