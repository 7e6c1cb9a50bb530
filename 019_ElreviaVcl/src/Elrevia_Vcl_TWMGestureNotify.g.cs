using Elrevia.Delphi;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl {
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Messages")]
public struct TWMGestureNotify
{
  public uint Msg;
  public nint Unused;
  public nint NotifyStruct;
  public int Result;
  static TWMGestureNotify()
  {
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
  }
}
}
