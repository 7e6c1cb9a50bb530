/*
 * Wraps the Windows page-setup common dialog. LaunchDialog hands a prepared dialog-data pointer to
 * PageSetupDlg. The properties store margins, minimum margins, page size, measure units and
 * options in plain fields, with no range checks or cross-validation between them. Seven drawing
 * events, each holding a single handler, let callers paint parts of the preview page. DoDrawPage
 * turns a raw draw notification into a canvas and rectangle and passes them to whichever handler
 * it is given. The constructor sets the options before loading defaults.
 */
namespace Elrevia.Vcl
{
  using System;
  using Elrevia.Delphi;
  using Elrevia.Vcl.Units;

  using vcl = Elrevia.Vcl.Units.Vcl;
  using types = Elrevia.Vcl.Units.Types;
  using msg = Elrevia.Vcl.Units.Msg;
  using contnrs = Elrevia.Vcl.Units.Contnrs;
  using windows = Elrevia.Vcl.Units.Windows;
  using shlobj = Elrevia.Vcl.Units.Shlobj;
  using printers = Elrevia.Vcl.Units.Printers;
  using filectrl = Elrevia.Vcl.Units.Filectrl;
  using extctrls = Elrevia.Vcl.Units.Extctrls;
  using imglist = Elrevia.Vcl.Units.Imglist;
  using messages = Elrevia.Vcl.Units.Messages;
  using variants = Elrevia.Vcl.Units.Variants;
  using comctrls = Elrevia.Vcl.Units.Comctrls;
  using commdlg = Elrevia.Vcl.Units.CommDlg;
  using menus = Elrevia.Vcl.Units.Menus;
  using swvfw = Elrevia.Vcl.Units.Swvfw;


  [TUnitNameAttribute("Elrevia.Vcl.Dialogs")]
  public partial class TPageSetupDialog : TCommonDialog
  {
    /// <summary>
    /// Returns PageSetupDlg's result unchanged. DialogData must point to a prepared dialog
    /// structure, because nothing here builds or checks it.
    /// </summary>
    protected internal override LongBool LaunchDialog(nint DialogData) 
    {
      LongBool Result = default;
      Result = commdlg.PageSetupDlg(DialogData);
      return Result;
    }

    /// <summary>
    /// Options is assigned before GetDefaults runs, so anything GetDefaults reads from Options
    /// already sees psoDefaultMinMargins.
    /// </summary>
    public TPageSetupDialog(System.ComponentModel.Component AOwner) : base(AOwner) 
    {
      Options = TPageSetupDialogOptions.psoDefaultMinMargins;
      GetDefaults();
    }

    /// <summary>
    /// Read-only view of the stored dialog record; there is no setter, so callers change the dialog
    /// through the individual properties.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public tagPSD PageSetupDlgRec
    {
      get 
      {
        tagPSD Result = default;
        Result = FPageSetupDlgRec;
        return Result;
      }
    }

    /// <summary>
    /// Minimum margins are stored exactly as given. Nothing here keeps MarginLeft at or above
    /// MinMarginLeft or checks that values are non-negative.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public int MinMarginLeft
    {
      get 
      {
        int Result = 0;
        Result = FMinMarginLeft;
        return Result;
      }
      set 
      {
        FMinMarginLeft = value;
      }
    }
    [System.ComponentModel.Browsable(true)]
    public int MinMarginTop
    {
      get 
      {
        int Result = 0;
        Result = FMinMarginTop;
        return Result;
      }
      set 
      {
        FMinMarginTop = value;
      }
    }
    [System.ComponentModel.Browsable(true)]
    public int MinMarginRight
    {
      get 
      {
        int Result = 0;
        Result = FMinMarginRight;
        return Result;
      }
      set 
      {
        FMinMarginRight = value;
      }
    }
    [System.ComponentModel.Browsable(true)]
    public int MinMarginBottom
    {
      get 
      {
        int Result = 0;
        Result = FMinMarginBottom;
        return Result;
      }
      set 
      {
        FMinMarginBottom = value;
      }
    }
    /// <summary>
    /// Changing Units does not rescale the stored numbers: a MarginLeft of 1000 stays 1000 whatever
    /// unit is selected afterwards.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public int MarginLeft
    {
      get 
      {
        int Result = 0;
        Result = FMarginLeft;
        return Result;
      }
      set 
      {
        FMarginLeft = value;
      }
    }
    [System.ComponentModel.Browsable(true)]
    public int MarginTop
    {
      get 
      {
        int Result = 0;
        Result = FMarginTop;
        return Result;
      }
      set 
      {
        FMarginTop = value;
      }
    }
    [System.ComponentModel.Browsable(true)]
    public int MarginRight
    {
      get 
      {
        int Result = 0;
        Result = FMarginRight;
        return Result;
      }
      set 
      {
        FMarginRight = value;
      }
    }
    [System.ComponentModel.Browsable(true)]
    public int MarginBottom
    {
      get 
      {
        int Result = 0;
        Result = FMarginBottom;
        return Result;
      }
      set 
      {
        FMarginBottom = value;
      }
    }

    /// <summary>
    /// The constructor sets this to psoDefaultMinMargins; the setter stores any value without
    /// checks.
    /// </summary>
    [System.ComponentModel.DefaultValue((short)1)]
    [System.ComponentModel.Browsable(true)]
    public TPageSetupDialogOptions Options
    {
      get 
      {
        TPageSetupDialogOptions Result = default;
        Result = FOptions;
        return Result;
      }
      set 
      {
        FOptions = value;
      }
    }
    /// <summary>
    /// PageWidth and PageHeight are plain stored values, just like the margins, with no link to the
    /// margin values.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public int PageWidth
    {
      get 
      {
        int Result = 0;
        Result = FPageWidth;
        return Result;
      }
      set 
      {
        FPageWidth = value;
      }
    }
    [System.ComponentModel.Browsable(true)]
    public int PageHeight
    {
      get 
      {
        int Result = 0;
        Result = FPageHeight;
        return Result;
      }
      set 
      {
        FPageHeight = value;
      }
    }


    /// <summary>
    /// Selects the measure units; the setter only stores the value and touches no other field.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)0)]
    public TPageMeasureUnits Units
    {
      get 
      {
        TPageMeasureUnits Result = default;
        Result = FUnits;
        return Result;
      }
      set 
      {
        FUnits = value;
      }
    }

    /// <summary>
    /// The get/set pairs read or replace the raw delegate directly, so set_BeforePaint(null) clears
    /// the slot without the equality check that remove performs.
    /// </summary>
    public TPageSetupBeforePaintEvent get_BeforePaint()
    {
      TPageSetupBeforePaintEvent Result = default;
      Result = FBeforePaint;
      return Result;
    }

    public void set_BeforePaint(TPageSetupBeforePaintEvent Value)
    {
      FBeforePaint = Value;
    }

    /// <summary>
    /// Holds one handler, as do all the page-drawing events below. Adding replaces the previous
    /// handler, and removing clears it only when the same delegate is passed.
    /// </summary>
    public event TPageSetupBeforePaintEvent BeforePaint
    {
      add
      {
        set_BeforePaint(value);
      }
      remove
      {
        if (FBeforePaint == value)
        {
          set_BeforePaint(null);
        }
      }
    }

    public TPaintPageEvent get_OnDrawFullPage()
    {
      TPaintPageEvent Result = default;
      Result = FOnDrawFullPage;
      return Result;
    }

    public void set_OnDrawFullPage(TPaintPageEvent Value)
    {
      FOnDrawFullPage = Value;
    }

    /// <summary>
    /// TPaintPageEvent handlers receive the dialog, a canvas, a rectangle and a by-reference done
    /// flag, in the order DoDrawPage passes them.
    /// </summary>
    public event TPaintPageEvent OnDrawFullPage
    {
      add
      {
        set_OnDrawFullPage(value);
      }
      remove
      {
        if (FOnDrawFullPage == value)
        {
          set_OnDrawFullPage(null);
        }
      }
    }

    /// <summary>
    /// Same get/set/single-slot pattern as OnDrawFullPage; each paint event has its own independent
    /// field.
    /// </summary>
    public TPaintPageEvent get_OnDrawMinMargin()
    {
      TPaintPageEvent Result = default;
      Result = FOnDrawMinMargin;
      return Result;
    }

    public void set_OnDrawMinMargin(TPaintPageEvent Value)
    {
      FOnDrawMinMargin = Value;
    }

    public event TPaintPageEvent OnDrawMinMargin
    {
      add
      {
        set_OnDrawMinMargin(value);
      }
      remove
      {
        if (FOnDrawMinMargin == value)
        {
          set_OnDrawMinMargin(null);
        }
      }
    }

    public TPaintPageEvent get_OnDrawMargin()
    {
      TPaintPageEvent Result = default;
      Result = FOnDrawMargin;
      return Result;
    }

    public void set_OnDrawMargin(TPaintPageEvent Value)
    {
      FOnDrawMargin = Value;
    }

    public event TPaintPageEvent OnDrawMargin
    {
      add
      {
        set_OnDrawMargin(value);
      }
      remove
      {
        if (FOnDrawMargin == value)
        {
          set_OnDrawMargin(null);
        }
      }
    }

    public TPaintPageEvent get_OnDrawGreekText()
    {
      TPaintPageEvent Result = default;
      Result = FOnDrawGreekText;
      return Result;
    }

    public void set_OnDrawGreekText(TPaintPageEvent Value)
    {
      FOnDrawGreekText = Value;
    }

    public event TPaintPageEvent OnDrawGreekText
    {
      add
      {
        set_OnDrawGreekText(value);
      }
      remove
      {
        if (FOnDrawGreekText == value)
        {
          set_OnDrawGreekText(null);
        }
      }
    }

    public TPaintPageEvent get_OnDrawEnvStamp()
    {
      TPaintPageEvent Result = default;
      Result = FOnDrawEnvStamp;
      return Result;
    }

    public void set_OnDrawEnvStamp(TPaintPageEvent Value)
    {
      FOnDrawEnvStamp = Value;
    }

    public event TPaintPageEvent OnDrawEnvStamp
    {
      add
      {
        set_OnDrawEnvStamp(value);
      }
      remove
      {
        if (FOnDrawEnvStamp == value)
        {
          set_OnDrawEnvStamp(null);
        }
      }
    }

    public TPaintPageEvent get_OnDrawRetAddress()
    {
      TPaintPageEvent Result = default;
      Result = FOnDrawRetAddress;
      return Result;
    }

    public void set_OnDrawRetAddress(TPaintPageEvent Value)
    {
      FOnDrawRetAddress = Value;
    }

    /// <summary>
    /// Last of the paint events; like the others, a second add silently drops the first handler.
    /// </summary>
    public event TPaintPageEvent OnDrawRetAddress
    {
      add
      {
        set_OnDrawRetAddress(value);
      }
      remove
      {
        if (FOnDrawRetAddress == value)
        {
          set_OnDrawRetAddress(null);
        }
      }
    }

    /// <summary>
    /// Forces the Dialogs unit's static initialization before any use of this class.
    /// </summary>
    static TPageSetupDialog()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
    }

    /// <summary>
    /// Converts one draw notification into a handler call. b.wParam supplies the device context for
    /// a temporary canvas, and b.lParam points to the rectangle to draw in. The canvas is created
    /// even when Event is null, and the finally block frees it whether or not the handler throws.
    /// </summary>
    private static void DoDrawPage(TPageSetupDialog Self, ref ih b, TPaintPageEvent Event)
    {
      TCanvas VCanvas = default;
      TRect R = default;
      VCanvas = new TCanvas();
      try
      {
        VCanvas.Handle = b.wParam;
        // With no handler, b is left untouched, so DoneDrawing keeps whatever value the caller put
        // there.
        if (Event != null)
        {
          // Reads a TRect from the unmanaged memory at b.lParam. The handler gets R by value, so
          // changing it does not write back to that memory.
          R = (TRect) (System.Runtime.InteropServices.Marshal.PtrToStructure(b.lParam, typeof(TRect)));
          // DoneDrawing is passed by reference, so a handler that sets it changes the caller's b
          // directly.
          Event(Self, VCanvas, R, ref b.DoneDrawing);
        }
      }
      finally
      {
        VCanvas.Free();
      }
    }
  }
}
