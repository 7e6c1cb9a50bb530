/*
 * Per-button state as a struct: four flags plus a bitmap array that __Initialize__ sizes to three
 * slots.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
  [StructLayout(LayoutKind.Auto)]
  [TUnitName("Elrevia.Vcl.MPlayer")]
  public struct TMPButton
  {
    public bool Visible;
    public bool Enabled;
    public bool Colored;
    public bool Auto;
    public TBitmap[] Bitmaps;

    static TMPButton()
    {
      RuntimeHelpers.RunClassConstructor(typeof (Units.MPlayer).TypeHandle);
    }

    public void __Initialize__()
    {
      this.Bitmaps = new TBitmap[3];
    }

    public void CloneBitmaps()
    {
      // Array.Clone is shallow, so the copy holds the same TBitmap objects; Bitmaps must not be
      // null here.
      this.Bitmaps = (TBitmap[]) this.Bitmaps.Clone();
    }
  }
}
