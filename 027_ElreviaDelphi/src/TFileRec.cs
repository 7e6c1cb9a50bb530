/*
 * Holds a file's stream plus mode and flag words. Its static constructor first forces
 * Units.System's class initializer.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi;

[StructLayout(LayoutKind.Auto)]
[ComVisible(false)]
public struct TFileRec
{
    public Stream Stream;
    public ushort Mode;
    public ushort Flags;

    static TFileRec()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Units.System).TypeHandle);
    }
}
