/*
 * Static setup for the common-controls unit: it forces the class constructors of its dependencies,
 * from the base units through ActiveX and WinUtils, to run first, then calls InitializeCommon.
 */
using System.Runtime.CompilerServices;
namespace Elrevia.Vcl.Units {
  internal sealed class CommCtrl {
    static CommCtrl() {
      RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
      InitializeCommon();
    }
    internal static void InitializeCommon() {
    }
  }
}
