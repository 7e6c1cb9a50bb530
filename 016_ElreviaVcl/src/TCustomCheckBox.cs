/*
 * Implements a checkbox on a native BUTTON window. The check state lives in FState and is sent to
 * the window with BM_SETCHECK whenever a handle exists, and again after each window creation, so
 * the native mark follows the field. Mouse clicks arrive as CN_COMMAND and accelerator keys as
 * CM_DIALOGCHAR. Both go through Toggle, which assigns State, so a real change raises Click and
 * Changed unless clicks are disabled. Alignment and the Ctl3D setting are fixed into the window
 * style in CreateParams, so changing either one recreates the window.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
  [TUnitName("Elrevia.Vcl.StdCtrls")]
  public class TCustomCheckBox : TButtonControl
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class rm : rh
    {
      static rm()
      {
        ayj = new TCustomCheckBox.rm();
        RuntimeHelpers.RunClassConstructor(typeof(TCustomCheckBox).TypeHandle);
      }

      public rm()
      {
        FInstanceTypeHandle = typeof(TCustomCheckBox).TypeHandle;
        FClassParent = aye;
      }

      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TCustomCheckBox(AOwner);
      }
    }

    /// <summary>
    /// Makes sure the StdCtrls class constructor has run before this type is used.
    /// </summary>
    static TCustomCheckBox()
    {
      RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
    }

    protected internal TLeftRight Alignment
    {
      get
      {
        return FAlignment;
      }
      set
      {
        SetAlignment(value);
      }
    }

    protected internal bool AllowGrayed
    {
      get
      {
        return FAllowGrayed;
      }
      set
      {
        FAllowGrayed = value;
      }
    }

    /// <summary>
    /// Alignment is only applied through the style bits in CreateParams, so a new value needs a
    /// recreated window. The equality check avoids recreating it when nothing changed.
    /// </summary>
    internal void SetAlignment(TLeftRight Value)
    {
      if (FAlignment != Value)
      {
        FAlignment = Value;
        RecreateWnd();
      }
    }

    protected internal TCheckBoxState State
    {
      get
      {
        return FState;
      }
      set
      {
        SetState(value);
      }
    }

    /// <summary>
    /// An unchanged value does nothing, so no Click is raised. Without a handle the message is
    /// skipped, and CreateWnd sends FState later. Code that sets State also raises Click unless
    /// ClicksDisabled is set.
    /// </summary>
    internal void SetState(TCheckBoxState Value)
    {
      if (FState != Value)
      {
        FState = Value;
        if (HandleAllocated())
          Windows.SendMessage(Handle, Messages.BM_SETCHECK, (IntPtr)(int)FState, IntPtr.Zero);
        if (!ClicksDisabled)
          Click();
      }
    }

    [MessageMethod(Messages.WM_SIZE)]
    public virtual void WMSize(ref TWMSize Message)
    {
      base.WMSize(ref Message);
      Invalidate();
    }

    [MessageMethod(Messages.CM_CTL3DCHANGED)]
    public virtual void CMCtl3DChanged(ref TMessage Message)
    {
      RecreateWnd();
    }

    [MessageMethod(Messages.CM_DIALOGCHAR)]
    public virtual void CMDialogChar(ref TWMKey Message)
    {
      // Focus is set first, and the box toggles only if focus actually landed. Result 1 marks the
      // key as handled either way.
      if (Forms.IsAccel(Message.CharCode, Caption) && CanFocus())
      {
        SetFocus();
        if (Focused())
          Toggle();
        Message.Result = (IntPtr)1;
      }
      else
        base.CMDialogChar(ref Message);
    }

    [MessageMethod(Messages.CN_COMMAND)]
    public virtual void CNCommand(ref TWMCommand Message)
    {
      // Notify code 0 is BN_CLICKED. Other notifications are ignored.
      if (Message.NotifyCode == 0)
        Toggle();
    }

    /// <summary>
    /// With AllowGrayed the states cycle unchecked → grayed → checked → unchecked. Without it,
    /// unchecked goes straight to checked. A grayed state that was set from code still moves to
    /// checked.
    /// </summary>
    protected internal virtual void Toggle()
    {
      switch (State)
      {
        case TCheckBoxState.cbUnchecked:
          if (AllowGrayed)
            State = TCheckBoxState.cbGrayed;
          else
            State = TCheckBoxState.cbChecked;
          break;
        case TCheckBoxState.cbChecked:
          State = TCheckBoxState.cbUnchecked;
          break;
        case TCheckBoxState.cbGrayed:
          State = TCheckBoxState.cbChecked;
          break;
      }
    }

    protected internal override void Click()
    {
      Changed();
      base.Click();
    }

    protected internal override void CreateParams(ref TCreateParams Params)
    {
      base.CreateParams(ref Params);
      CreateSubClass(ref Params, "BUTTON");
      // BS_3STATE is the non-automatic style, so the native button never flips its own mark and
      // Toggle decides every state. The alignment bits come from a table whose row is 1 under
      // right-to-left and whose column is FAlignment.
      Params.Style = Params.Style | Windows.BS_3STATE | em.Alignments[UseRightToLeftAlignment() ? 1 : 0, (int)FAlignment];
      // Whole-window redraw on resize is turned off at class level. WMSize calls Invalidate itself
      // instead.
      Params.WindowClass.style &= ~(Windows.CS_VREDRAW | Windows.CS_HREDRAW);
    }

    [UIPermission(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
    protected internal override void CreateWnd()
    {
      base.CreateWnd();
      Windows.SendMessage(Handle, Messages.BM_SETCHECK, (IntPtr)(int)FState, IntPtr.Zero);
    }

    protected internal override bool GetChecked()
    {
      bool result;
      // Grayed counts as not checked.
      result = State == TCheckBoxState.cbChecked;
      return result;
    }

    protected internal override void SetChecked(bool Value)
    {
      if (Value)
        State = TCheckBoxState.cbChecked;
      else
        State = TCheckBoxState.cbUnchecked;
    }

    public TCustomCheckBox(Component AOwner)
      : base(AOwner)
    {
      Width = 97;
      Height = 17;
      TabStop = true;
      ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
      FAlignment = TLeftRight.taRightJustify;
    }

    public override TAlignment GetControlsAlignment()
    {
      TAlignment result;
      // Without right-to-left the result is always taRightJustify, whatever FAlignment is. Under
      // right-to-left a right-justified alignment is mirrored to the left.
      if (!UseRightToLeftAlignment())
        result = TAlignment.taRightJustify;
      else if (FAlignment == TLeftRight.taRightJustify)
        result = TAlignment.taLeftJustify;
      else
        result = TAlignment.taRightJustify;
      return result;
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public new bool TabStop
    {
      get
      {
        bool result;
        result = base.TabStop;
        return result;
      }
      set
      {
        base.TabStop = value;
      }
    }
  }

}
