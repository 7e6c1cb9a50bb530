/*
 * Keeps a menu item in step with the action it is linked to. AssignClient stores the item as
 * FClient, and every other method reads it. Each Is...Linked check passes only when the base check
 * passes and the item's current value still equals the action's. Each Set... method writes the new
 * value to the item only when its check passes. An item property that has been set to differ from
 * the action's therefore stops following it.
 */
using System;
using System.Runtime.InteropServices;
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
using Elrevia.Vcl.Menus;

namespace Elrevia.Vcl.Menus
{
  public partial class TMenuActionLink : TActionLink
  {
    protected override void AssignClient(object AClient)
    {
      // This is a direct cast, so a client that is not a TMenuItem throws InvalidCastException. A
      // null client is stored as is, and the later checks throw NullReferenceException when they
      // read it.
      FClient = (Elrevia.Vcl.Menus.TMenuItem) AClient;
    }

    protected internal virtual bool IsAutoCheckLinked()
    {
      // Unlike the other checks, this one does not consult the base class and depends only on the
      // two AutoCheck values being equal. Every check throws InvalidCastException if Action is not
      // a TCustomAction.
      return FClient.AutoCheck == ((TCustomAction) Action).AutoCheck;
    }

    protected internal override bool IsCaptionLinked()
    {
      bool result;
      // Captions are compared through SameCaption rather than by the ordinal comparison used for
      // Hint.
      if (base.IsCaptionLinked())
        result = Unit.SameCaption(FClient.Caption, ((TCustomAction) Action).Caption);
      else
        result = false;
      return result;
    }

    protected internal override bool IsCheckedLinked()
    {
      bool result;
      if (base.IsCheckedLinked())
        result = FClient.Checked == ((TCustomAction) Action).Checked;
      else
        result = false;
      return result;
    }

    protected internal override bool IsEnabledLinked()
    {
      bool result;
      if (base.IsEnabledLinked())
        result = FClient.Enabled == ((TCustomAction) Action).Enabled;
      else
        result = false;
      return result;
    }

    protected internal override bool IsHelpContextLinked()
    {
      bool result;
      if (base.IsHelpContextLinked())
        result = FClient.HelpContext == ((TCustomAction) Action).HelpContext;
      else
        result = false;
      return result;
    }

    protected internal override bool IsHintLinked()
    {
      bool result;
      // The ordinal comparison is case-sensitive and culture-independent. Two null hints count as
      // equal, but a null hint and a non-null one do not.
      if (base.IsHintLinked())
        result = string.CompareOrdinal(FClient.Hint, ((TCustomAction) Action).Hint) == 0;
      else
        result = false;
      return result;
    }

    protected internal override bool IsGroupIndexLinked()
    {
      bool result;
      // Only radio items take their group index from the action. For other items the base check is
      // not even called and the result is false.
      if (FClient.RadioItem && base.IsGroupIndexLinked())
        result = FClient.GroupIndex == ((TCustomAction) Action).GroupIndex;
      else
        result = false;
      return result;
    }

    protected internal override bool IsImageIndexLinked()
    {
      bool result;
      if (base.IsImageIndexLinked())
        result = FClient.ImageIndex == ((TCustomAction) Action).ImageIndex;
      else
        result = false;
      return result;
    }

    protected internal override bool IsShortCutLinked()
    {
      bool result;
      if (base.IsShortCutLinked())
        result = FClient.ShortCut == ((TCustomAction) Action).ShortCut;
      else
        result = false;
      return result;
    }

    protected internal override bool IsVisibleLinked()
    {
      bool result;
      if (base.IsVisibleLinked())
        result = FClient.Visible == ((TCustomAction) Action).Visible;
      else
        result = false;
      return result;
    }

    protected override bool IsOnExecuteLinked()
    {
      bool result;
      // The link holds when neither side has a handler, or when the item has one that
      // DelegatesEqual matches to the action's OnExecute. An item with no OnClick is not linked
      // while the action has a handler.
      if (base.IsOnExecuteLinked())
        result = FClient.get_OnClick() == null && Action.get_OnExecute() == null || FClient.get_OnClick() != null && Elrevia.Vcl.Classes.Unit.DelegatesEqual(FClient.get_OnClick() as Delegate, Action.get_OnExecute() as Delegate);
      else
        result = false;
      return result;
    }

    /// <param name="Value">Boolean</param>
    protected internal override void SetAutoCheck(bool Value)
    {
      // Example: if the item's AutoCheck was changed to differ from the action's, the check fails
      // and the new value is ignored.
      if (IsAutoCheckLinked())
        FClient.AutoCheck = Value;
    }

    /// <param name="Value">string</param>
    protected internal override void SetCaption([In] string Value)
    {
      if (IsCaptionLinked())
        FClient.Caption = Value;
    }

    /// <param name="Value">Boolean</param>
    protected internal override void SetChecked(bool Value)
    {
      if (IsCheckedLinked())
        FClient.Checked = Value;
    }

    /// <param name="Value">Boolean</param>
    protected internal override void SetEnabled(bool Value)
    {
      if (IsEnabledLinked())
        FClient.Enabled = Value;
    }

    /// <param name="Value">THelpContext</param>
    protected internal override void SetHelpContext(THelpContext Value)
    {
      if (IsHelpContextLinked())
        FClient.HelpContext = Value;
    }

    /// <param name="Value">string</param>
    protected internal override void SetHint([In] string Value)
    {
      if (IsHintLinked())
        FClient.Hint = Value;
    }

    /// <param name="Value">integer</param>
    protected internal override void SetImageIndex(int Value)
    {
      if (IsImageIndexLinked())
        FClient.ImageIndex = Value;
    }

    /// <param name="Value">TShortCut</param>
    protected internal override void SetShortCut(TShortCut Value)
    {
      if (IsShortCutLinked())
        FClient.ShortCut = Value;
    }

    /// <param name="Value">Boolean</param>
    protected internal override void SetVisible(bool Value)
    {
      if (IsVisibleLinked())
        FClient.Visible = Value;
    }

    /// <param name="Value">TNotifyEvent</param>
    protected override void SetOnExecute(TNotifyEvent Value)
    {
      // The action's execute handler becomes the item's OnClick, but only while the item's current
      // OnClick still matches the action's.
      if (IsOnExecuteLinked())
        FClient.set_OnClick(Value);
    }

    public TMenuActionLink(object AClient)
      : base(AClient)
    {
    }
  }
}
