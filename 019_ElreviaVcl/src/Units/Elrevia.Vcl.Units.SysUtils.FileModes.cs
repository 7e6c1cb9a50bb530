namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The SysUtils unit's file open modes, as TFileStream reads them (access in the low four
    /// bits, sharing in the next four); 018's action manager opens its layout file with them.
    /// </summary>
    public sealed partial class SysUtils
    {
        public const ushort fmOpenRead = 0x0000;
        public const ushort fmShareDenyWrite = 0x0020;
    }
}

namespace Elrevia.Vcl.Classes
{
    public partial class Unit
    {
        /// <summary>TFileStream's mode that creates the file, or empties one that exists.</summary>
        public const ushort fmCreate = 0xFFFF;
    }
}
