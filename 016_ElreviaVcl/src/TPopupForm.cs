using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl {
  [TUnitName("Elrevia.Vcl.Forms")]
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct TPopupForm /* : TObject */ {
    /// <summary>
    /// Runs at most once per app domain, so the unit startup is forced only once.
    /// </summary>
    static TPopupForm() {
      // this forces the Delphi unit's class constructor to run before this type is used
      RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
    }
  }
}
