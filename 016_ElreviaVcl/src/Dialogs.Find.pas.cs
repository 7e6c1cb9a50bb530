/*
 * Holds the state of a find dialog and connects it to a Windows common find/replace dialog. Search
 * text, replacement text, options and screen position live in fields. OnFind and OnReplace each
 * hold at most one handler, which Find and Replace invoke. The class constructor registers a named
 * window message once, and every instance shares it. Each instance wraps FindReplaceDialogHook and
 * FindReplaceWndProc in delegates at construction. When the dialog window initializes, the hook
 * moves the window to the stored position if one was set, then stores the window-procedure
 * delegate in the window and saves the value it replaced.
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
  public partial class TFindDialog : TCommonDialog
  {
    /// <summary>
    /// Running the Dialogs unit's class constructor first ensures its static state exists before
    /// this class uses it. RegisterWindowMessage returns the same identifier for the same string
    /// throughout the system, so all dialog instances share one FFindMsg.
    /// </summary>
    static TFindDialog()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
      FFindMsg = windows.RegisterWindowMessage("commdlg_FindReplace");
    }

    internal string GetFindText()
    {
      string Result = default;
      Result = FFindText;
      return Result;
    }

    /// <summary>
    /// Left and Top both read through Position, so their values come from GetPosition rather than
    /// from a separate field.
    /// </summary>
    internal int GetLeft()
    {
      int Result = 0;
      Result = Position.X;
      return Result;
    }

    internal string GetReplaceText()
    {
      string Result = default;
      Result = FReplaceText;
      return Result;
    }

    internal int GetTop()
    {
      int Result = 0;
      Result = Position.Y;
      return Result;
    }

    internal void SetFindText(string Value)
    {
      FFindText = Value;
    }

    /// <summary>
    /// Changing one coordinate rebuilds the point with the current value of the other. Setting Left
    /// to 100 while Top is 50 passes (100, 50) to SetPosition; SetTop works the same way with the
    /// roles swapped.
    /// </summary>
    internal void SetLeft(int Value)
    {
      SetPosition((types.Point(Value, Top)));
    }

    internal void SetReplaceText(string Value)
    {
      FReplaceText = Value;
    }

    internal void SetTop(int Value)
    {
      SetPosition((types.Point(Left, Value)));
    }

    /// <summary>
    /// Internal here; TReplaceDialog republishes it as a public property.
    /// </summary>
    internal string ReplaceText
    {
      get 
      {
        string Result = default;
        Result = GetReplaceText();
        return Result;
      }
      set 
      {
        SetReplaceText(value);
      }
    }

    internal TNotifyEvent get_OnReplace()
    {
      TNotifyEvent Result = default;
      Result = FOnReplace;
      return Result;
    }

    internal void set_OnReplace(TNotifyEvent Value)
    {
      FOnReplace = Value;
    }

    /// <summary>
    /// Single-slot event: adding a handler overwrites any stored one instead of chaining. Removing
    /// clears the slot only when the given delegate equals the stored one; otherwise it does
    /// nothing.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    internal event TNotifyEvent OnReplace
    {
      add
      {
        set_OnReplace(value);
      }
      remove
      {
        if (FOnReplace == value)
        {
          set_OnReplace(null);
        }
      }
    }

    /// <summary>
    /// Calls the stored OnFind handler with this dialog as sender, and does nothing when none is
    /// set. Replace below follows the same pattern for OnReplace.
    /// </summary>
    protected internal virtual void Find()
    {
      if (FOnFind != null)
      {
        FOnFind((this));
      }
    }

    protected internal virtual void Replace()
    {
      if (FOnReplace != null)
      {
        FOnReplace((this));
      }
    }

    /// <summary>
    /// Both coordinates start at -1, the value FindReplaceDialogHook treats as no requested
    /// position. The hook and window procedure are wrapped in delegates held in fields, so they
    /// stay referenced for as long as the dialog object lives.
    /// </summary>
    public TFindDialog(System.ComponentModel.Component AOwner) : base(AOwner) 
    {
      FOptions = TFindOptions.frDown;
      FPosition.X = -1;
      FPosition.Y = -1;
      FFindText = "";
      FReplaceText = "";
      FFRDH = new TFNCommDlgHook(FindReplaceDialogHook);
      FFRWP = new TFNWndProc(FindReplaceWndProc);
    }


    /// <summary>
    /// Runs the shared DialogHook for every message and adds work only for WM_INITDIALOG. For that
    /// message the result is forced to 1, whatever DialogHook returned.
    /// </summary>
    [return: THandle]
    public nint FindReplaceDialogHook([THandle] nint Wnd, uint Msg, 
      [THandle] nint WParam, [THandle] nint LParam) 
    {
      nint Result = default;
      Result = DialogHook(Wnd, Msg, WParam, LParam);
      if (Msg == messages.WM_INITDIALOG)
      {
        // With the constructor's -1/-1 nothing moves. If only Left was set to 200, the window goes
        // to x 200 and y -1, because one coordinate other than -1 is enough to trigger the move.
        if (((Left != -1) || (Top != -1)))
        {
          windows.SetWindowPos(Wnd, System.IntPtr.Zero, Left, Top, 0, 0, 
                            (17 | 4));
        }
        // The value being replaced is kept in FOldWindowLong.
        FOldWindowLong = windows.SetWindowLong(Wnd, - 4, FFRWP);
        Result = (1);
      }
      return Result;
    }


    [System.ComponentModel.Browsable(false)]
    public int Left
    {
      get 
      {
        int Result = 0;
        Result = GetLeft();
        return Result;
      }
      set 
      {
        SetLeft(value);
      }
    }

    [System.ComponentModel.Browsable(false)]
    public TPoint Position
    {
      get 
      {
        TPoint Result = default;
        Result = GetPosition();
        return Result;
      }
      set 
      {
        SetPosition(value);
      }
    }
    [System.ComponentModel.Browsable(false)]
    public int Top
    {
      get 
      {
        int Result = 0;
        Result = GetTop();
        return Result;
      }
      set 
      {
        SetTop(value);
      }
    }

    [System.ComponentModel.Browsable(true)]
    public string FindText
    {
      get 
      {
        string Result = default;
        Result = GetFindText();
        return Result;
      }
      set 
      {
        SetFindText(value);
      }
    }

    /// <summary>
    /// The constructor initializes this to frDown; the setter stores any value without checks.
    /// </summary>
    [System.ComponentModel.DefaultValue((short)1)]
    [System.ComponentModel.Browsable(true)]
    public TFindOptions Options
    {
      get 
      {
        TFindOptions Result = default;
        Result = FOptions;
        return Result;
      }
      set 
      {
        FOptions = value;
      }
    }

    public TNotifyEvent get_OnFind()
    {
      TNotifyEvent Result = default;
      Result = FOnFind;
      return Result;
    }

    public void set_OnFind(TNotifyEvent Value)
    {
      FOnFind = Value;
    }

    /// <summary>
    /// Same single-slot add/remove behaviour as OnReplace, but public.
    /// </summary>
    public event TNotifyEvent OnFind
    {
      add
      {
        set_OnFind(value);
      }
      remove
      {
        if (FOnFind == value)
        {
          set_OnFind(null);
        }
      }
    }
  }
}
