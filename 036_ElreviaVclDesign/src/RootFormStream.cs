/*
 * Exposes a design root's form file as a stream that also reports a modification time. The
 * constructor opens the root's form file through FormFileOpen, hands it to TStreamAdapter with
 * soOwned, and takes a snapshot of ARoot.ModifyTime. The IDatedStream getter and setter then read
 * and write only that copied value, never the root.
 */
using Elrevia.Delphi;
using Elrevia.Studio.Host;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elrevia.Vcl.Design
{
  #pragma warning disable 109, 114, 219, 429, 465, 628, 652, 693, 1717, 2002, 2014

  internal class RootFormStream: TStreamAdapter, IDatedStream
  {
    internal int ModifyTime;
    
    /// <returns>integer</returns>
    protected internal int GetModifyTime()
    {
      int Result = ModifyTime;
      return Result;
    }

    int IDatedStream.GetModifyTime()
    {
      return GetModifyTime();
    }
    
    /// <param name="Time">Integer</param>
    protected internal void SetModifyTime(int Time)
    {
      ModifyTime = Time;
    }

    void IDatedStream.SetModifyTime(int Time)
    {
      SetModifyTime(Time);
    }
    
    public RootFormStream([In] IRoot ARoot)
      : base(ARoot.FormFileOpen(), TStreamOwnership.soOwned)
    {
      ModifyTime = ARoot.ModifyTime;
    }
  }
}
