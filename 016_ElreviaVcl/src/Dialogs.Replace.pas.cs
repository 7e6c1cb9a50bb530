/*
 * Turns the find dialog into a replace dialog by making the replacement text and the OnReplace
 * event public. TFindDialog keeps both internal, and the new members forward straight to the base
 * implementation. No state or behaviour is added.
 */
namespace Elrevia.Vcl
{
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
  public class TReplaceDialog : TFindDialog
  {

    [System.ComponentModel.Browsable(true)]
    public new string ReplaceText
    {
      get 
      {
        string Result = default;
        Result = base.ReplaceText;
        return Result;
      }
      set 
      {
        base.ReplaceText = value;
      }
    }

    public new TNotifyEvent get_OnReplace()
    {
      TNotifyEvent Result = default;
      Result = base.get_OnReplace();
      return Result;
    }

    public new void set_OnReplace(TNotifyEvent Value)
    {
      base.set_OnReplace(Value);
    }

    /// <summary>
    /// Forwarding to the base event keeps its single-slot rule: adding a second handler replaces
    /// the first rather than running both.
    /// </summary>
    public new event TNotifyEvent OnReplace
    {
      add
      {
        base.OnReplace += value;
      }
      remove
      {
        base.OnReplace -= value;
      }
    }

    static TReplaceDialog()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
    }

    /// <summary>
    /// Inherits TFindDialog's initial state: frDown options, empty find and replace texts, and
    /// position -1/-1.
    /// </summary>
    public TReplaceDialog(System.ComponentModel.Component AOwner) : base(AOwner) 
    {
    }
  }
}
