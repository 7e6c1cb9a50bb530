/*
 * Holds a three-entry ushort table that the static constructor fills once, after making sure the
 * Units.FileCtrl type's class constructor has run.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
  [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1)]
  internal struct AlignmentTable
  {
    internal static readonly ushort[] Alignments;

    static AlignmentTable()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Units.FileCtrl).TypeHandle);
      Alignments = new ushort[3]
      {
        (ushort) 0,
        (ushort) 2,
        (ushort) 1
      };
    }
  }
}
