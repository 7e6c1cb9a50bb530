/*
 * Owns a native menu handle and releases it on disposal.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Registry;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Menus
{
  public class TMenuHandle : IDisposable
  {
    private uint FValue;
    protected internal bool Disposed_;

    /// <summary>
    /// The first call destroys a non-zero handle, zeroes it and sets Disposed_. Later calls do
    /// nothing, so the handle is never destroyed twice.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        if (FValue != 0U)
          Windows.Unit.DestroyMenu(FValue);
        FValue = 0U;
        GC.SuppressFinalize(this);
        Disposed_ = true;
      }
    }

    [Browsable(false)]
    public uint Value
    {
      [return: Windows.HMENU]
      get
      {
        return FValue;
      }
      [param: Windows.HMENU]
      set
      {
        // Stores the handle without destroying the previous one, so Dispose releases whatever is
        // held when it runs.
        FValue = value;
      }
    }
  }
}
