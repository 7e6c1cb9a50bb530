/*
 * Provides actions that can be shown in the designer: one passes the action's stored text to the
 * MAPI send-mail call, and a family runs selection operations on list controls. TListControlAction
 * can hold a fixed list control in cbw. It registers for free notification so that Notification
 * can drop that reference when the control is removed, and it decides which targets are handled.
 * The list subclasses override ExecuteTarget to call the control's select-all, clear, delete, copy
 * or move operation, and UpdateTarget to set Enabled from the item count, ItemIndex and SelCount.
 * The copy action adds a destination, kept in cbx, which the move action inherits. Most other
 * members re-expose inherited properties and events with Browsable(true), and each reads and
 * writes the base member.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Mapi;
using Elrevia.Vcl.SysUtils;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.ExtActns 
{
  public partial class TSendMail : TCustomAction 
  {
    /// <summary>
    /// Backing list for Text, created on first use. It stays null until GetText or SetText first
    /// runs, so Destroy has to allow for null.
    /// </summary>
    internal TStrings FText;
    /// <summary>
    /// Creates the owned list if it is missing, then hands Value to that list's Assign instead of
    /// storing the caller's reference. FText therefore always stays the list this action created
    /// and later frees.
    /// </summary>
    internal void SetText([In] TStrings Value)
    {
      if (FText == null)
        FText = new TStringList();
      FText.Assign(Value);
    }

    /// <summary>
    /// Creates the list on demand, so callers such as ExecuteTarget never get null from Text, only
    /// a list that is empty until text is set.
    /// </summary>
    internal TStrings GetText()
    {
      if (FText == null)
        FText = new TStringList();
      return FText;
    }

    /// <summary>
    /// The Disposed_ guard turns a second call into a no-op. FText is freed before base.Destroy
    /// runs, and the flag is set only after both steps finish.
    /// </summary>
    public override void Destroy()
    {
      if (!Disposed_)
      {
        if (FText != null)
        {
          // FreeAndNil takes an object reference by ref, so FText passes through an object local,
          // and whatever the call leaves in that local is cast back into the field.
          object fReferenceToObject = (object) FText;
          Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref fReferenceToObject);
          FText = (TStrings) fReferenceToObject;
        }
        base.Destroy();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Re-publishes the inherited Enabled with Browsable(true) so the designer lists it. The
    /// properties and accessor pairs that follow use the same pattern and add no logic of their
    /// own.
    /// </summary>
    [DefaultValue((short)(-1)), Browsable(true)]
    public bool Enabled
    {
      get
      {
        return base.Enabled;
      }

      set
      {
        base.Enabled = value;
      }
    }

    [Browsable(true)]
    public string Caption
    {
      get
      {
        return base.Caption;
      }

      [param: In]
      set
      {
        base.Caption = value;
      }
    }

    [Browsable(true), DefaultValue(-1), TImageIndex()]
    public int ImageIndex
    {
      [return: TImageIndex()]
      get
      {
        return base.ImageIndex;
      }

      [param: TImageIndex()]
      set
      {
        base.ImageIndex = value;
      }
    }

    [Browsable(true)]
    public string Hint
    {
      get
      {
        return base.Hint;
      }

      [param: In]
      set
      {
        base.Hint = value;
      }
    }

    /// <summary>
    /// Passes the storage check for SecondaryShortCuts to the base class. With the SpecialName
    /// get_/set_ pair below, it re-exposes that inherited property.
    /// </summary>
    public bool stored_SecondaryShortCuts()
    {
      return base.stored_SecondaryShortCuts();
    }

    [SpecialName]
    public TShortCutList get_SecondaryShortCuts()
    {
      return base.SecondaryShortCuts;
    }

    [SpecialName]
    public void set_SecondaryShortCuts([In] TShortCutList Value)
    {
      base.SecondaryShortCuts = Value;
    }

    [DefaultValue((short)0), Browsable(true)]
    public TShortCut ShortCut
    {
      get
      {
        return base.ShortCut;
      }

      set
      {
        base.ShortCut = value;
      }
    }

    [Browsable(true), DefaultValue(0)]
    public THelpContext HelpContext
    {
      get
      {
        return base.HelpContext;
      }

      set
      {
        base.HelpContext = value;
      }
    }

    [Browsable(true)]
    public string HelpKeyword
    {
      get
      {
        return base.HelpKeyword;
      }

      [param: In]
      set
      {
        base.HelpKeyword = value;
      }
    }

    [Browsable(true), DefaultValue((short)0)]
    public THelpType HelpType
    {
      get
      {
        return base.HelpType;
      }

      set
      {
        base.HelpType = value;
      }
    }

    /// <summary>
    /// Text goes through GetText and SetText. Reading it never yields null, and assigning it goes
    /// through Assign on the owned list rather than replacing the reference.
    /// </summary>
    [Browsable(true)]
    public TStrings Text
    {
      get
      {
        return GetText();
      }

      [param: In]
      set
      {
        SetText(value);
      }
    }

    [DefaultValue((short)(-1)), Browsable(true)]
    public bool Visible
    {
      get
      {
        return base.Visible;
      }

      set
      {
        base.Visible = value;
      }
    }

    /// <summary>
    /// Synchronized makes the runtime lock on this instance for each call. This accessor pair and
    /// the event below all forward to the inherited OnHint.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public THintEvent get_OnHint()
    {
      return base.get_OnHint();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnHint(THintEvent Value)
    {
      base.set_OnHint(Value);
    }

    public event THintEvent OnHint
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnHint += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnHint -= value;
      }
    }

    /// <summary>
    /// Forwards to the inherited OnUpdate accessors, under the same per-instance lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnUpdate()
    {
      return base.get_OnUpdate();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnUpdate(TNotifyEvent Value)
    {
      base.set_OnUpdate(Value);
    }

    /// <summary>
    /// Adds nothing to the base constructor; FText stays null until Text is first used.
    /// </summary>
    public TSendMail(Component AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Builds a message whose body is Text.Text, with empty subject, type, date and conversation
    /// strings, and with no originator, recipients or attachments (counts zero, pointers
    /// IntPtr.Zero). Every field of the local struct is assigned because C# requires it to be
    /// definitely assigned before it is passed to MapiSendMail.
    /// </summary>
    public override void ExecuteTarget(object Target)
    {
      uint sendResult;
      MapiMessage mapiMessage;
      mapiMessage.ulReserved = 0u;
      mapiMessage.lpszSubject = "";
      mapiMessage.lpszNoteText = Text.Text;
      mapiMessage.lpszMessageType = "";
      mapiMessage.lpszDateReceived = "";
      mapiMessage.lpszConversationID = "";
      mapiMessage.flFlags = 0u;
      mapiMessage.lpOriginator = IntPtr.Zero;
      mapiMessage.nRecipCount = 0u;
      mapiMessage.lpRecips = IntPtr.Zero;
      mapiMessage.nFileCount = 0u;
      mapiMessage.lpFiles = IntPtr.Zero;
      // Passes a zero session handle, the Application window handle as parent, the flag value 11u
      // and a reserved 0 as they stand. Only a zero result counts as success.
      sendResult = Elrevia.Vcl.Mapi.Unit.MapiSendMail(UIntPtr.Zero, Elrevia.Vcl.Forms.Unit.Application.Handle, mapiMessage, 11u, 0u);
      if (sendResult != 0u)
      {
        // On failure the method shows the SSendError resource string in an error dialog and then
        // returns normally, so no exception reaches the caller.
        Elrevia.Vcl.Dialogs.Unit.MessageDlg(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SSendError"), TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
      }
    }

    /// <summary>
    /// Accepts every target, so this action never depends on which control has focus.
    /// </summary>
    public override bool HandlesTarget(object Target)
    {
      return true;
    }

    /// <summary>
    /// Always sets Enabled to true, whatever the target is and whether Text is empty.
    /// </summary>
    public override void UpdateTarget(object Target)
    {
      Enabled = true;
    }
    /// <summary>
    /// Runs Unit's class constructor before any static use of this type, so that unit's static
    /// initialisation has already happened.
    /// </summary>
    static TSendMail()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

  }


  public partial class TListControlAction : TCustomAction 
  {
    /// <summary>
    /// Acts only when the value differs from the stored control. It registers FreeNotification on
    /// the new control so that Notification hears when it is removed. Assigning null just clears
    /// cbw.
    /// </summary>
    internal void SetListControl([In] TCustomListControl Value)
    {
      if (!object.Equals((object) Value, (object) cbw))
      {
        cbw = Value;
        if (Value != null)
          Value.FreeNotification(this);
      }
    }

    /// <summary>
    /// Helper for the subclasses' UpdateTarget. It is true only for a TCustomListControl with at
    /// least one item, and false for any other type or null: an empty list gives false, three items
    /// give true. Because it comes first in the subclasses' &amp;&amp; chains, it also keeps their
    /// later casts from being dereferenced when they are null.
    /// </summary>
    protected internal bool IsEnabled(object Target)
    {
      if (Target is TCustomListControl)
      {
        TCustomListControl o = Target as TCustomListControl;
        return o.GetCount() > 0;
      }
      else
        return false;
    }

    /// <summary>
    /// The base handling runs first. If the removed component is the stored list control, cbw is
    /// cleared so that ListControl and HandlesTarget stop pointing at a freed control.
    /// </summary>
    protected override void Notification(Component AComponent, TOperation Operation)
    {
      base.Notification(AComponent, Operation);
      if (Operation == TOperation.opRemove && object.Equals((object) AComponent, (object) cbw))
        cbw = null;
    }

    /// <summary>
    /// Starts with no fixed list control, so HandlesTarget depends on focus until ListControl is
    /// set.
    /// </summary>
    public TListControlAction(Component AOwner) : base(AOwner)
    {
      cbw = null;
    }

    /// <summary>
    /// When ListControl is set, every target is accepted. Otherwise the target must be a
    /// TCustomListControl that currently has focus; a focused edit box with ListControl null gives
    /// false.
    /// </summary>
    public override bool HandlesTarget(object Target)
    {
      return ListControl != null || Target is TCustomListControl && (Target as TCustomListControl).Focused();
    }

    /// <summary>
    /// Hidden from the designer here. The subclasses re-publish it with Browsable(true), still
    /// going through SetListControl.
    /// </summary>
    [Browsable(false)]
    public TCustomListControl ListControl
    {
      get
      {
        return cbw;
      }

      [param: In]
      set
      {
        SetListControl(value);
      }
    }
    static TListControlAction()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

  }

  public partial class TListControlSelectAll : TListControlAction
  {
    [Browsable(true), DefaultValue((short)(-1))]
    public bool Enabled
    {
      get
      {
        return base.Enabled;
      }

      set
      {
        base.Enabled = value;
      }
    }

    [Browsable(true), DefaultValue(-1), TImageIndex()]
    public int ImageIndex
    {
      [return: TImageIndex()]
      get
      {
        return base.ImageIndex;
      }

      [param: TImageIndex()]
      set
      {
        base.ImageIndex = value;
      }
    }

    [Browsable(true)]
    public string Hint
    {
      get
      {
        return base.Hint;
      }

      [param: In]
      set
      {
        base.Hint = value;
      }
    }

    public bool stored_SecondaryShortCuts()
    {
      return base.stored_SecondaryShortCuts();
    }

    [SpecialName]
    public TShortCutList get_SecondaryShortCuts()
    {
      return base.SecondaryShortCuts;
    }

    [SpecialName]
    public void set_SecondaryShortCuts([In] TShortCutList Value)
    {
      base.SecondaryShortCuts = Value;
    }

    [Browsable(true)]
    public string Caption
    {
      get
      {
        return base.Caption;
      }

      [param: In]
      set
      {
        base.Caption = value;
      }
    }

    [DefaultValue((short)(-1)), Browsable(true)]
    public bool Visible
    {
      get
      {
        return base.Visible;
      }

      set
      {
        base.Visible = value;
      }
    }

    [Browsable(true), DefaultValue((short)0)]
    public THelpType HelpType
    {
      get
      {
        return base.HelpType;
      }

      set
      {
        base.HelpType = value;
      }
    }

    /// <summary>
    /// Re-published so the designer can set it. Writing it goes through the base setter and so
    /// through SetListControl's free-notification registration.
    /// </summary>
    [Browsable(true)]
    public TCustomListControl ListControl
    {
      get
      {
        return base.ListControl;
      }

      [param: In]
      set
      {
        base.ListControl = value;
      }
    }

    [Browsable(true), DefaultValue((short)0)]
    public TShortCut ShortCut
    {
      get
      {
        return base.ShortCut;
      }

      set
      {
        base.ShortCut = value;
      }
    }

    [DefaultValue(0), Browsable(true)]
    public THelpContext HelpContext
    {
      get
      {
        return base.HelpContext;
      }

      set
      {
        base.HelpContext = value;
      }
    }

    [Browsable(true)]
    public string HelpKeyword
    {
      get
      {
        return base.HelpKeyword;
      }

      [param: In]
      set
      {
        base.HelpKeyword = value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public THintEvent get_OnHint()
    {
      return base.get_OnHint();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnHint(THintEvent Value)
    {
      base.set_OnHint(Value);
    }

    public event THintEvent OnHint
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnHint += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnHint -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnUpdate()
    {
      return base.get_OnUpdate();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnUpdate(TNotifyEvent Value)
    {
      base.set_OnUpdate(Value);
    }
    static TListControlSelectAll()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public TListControlSelectAll(Component AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Expects Target to be a TCustomListControl. The as cast gives null for any other type and the
    /// call would then throw, so this relies on the action being run only for list targets.
    /// </summary>
    public override void ExecuteTarget(object Target)
    {
      (Target as TCustomListControl).SelectAll();
    }

    /// <summary>
    /// Enabled only for a multi-select control with MultiSelect turned on, at least one item, and
    /// fewer items selected than exist. With 5 items and 3 selected it is enabled; with 5 of 5
    /// selected, or MultiSelect off, it is disabled. Every other target disables it.
    /// </summary>
    public override void UpdateTarget(object Target)
    {
      if (Target is TCustomMultiSelectListControl)
      {
        TCustomMultiSelectListControl multiSelectListControl = Target as TCustomMultiSelectListControl;
        Enabled = IsEnabled(Target) && multiSelectListControl.MultiSelect && multiSelectListControl.GetCount() > 0 && multiSelectListControl.SelCount < multiSelectListControl.GetCount() ? true : false;
      }
      else
        Enabled = false;
    }

  }
  public partial class TListControlClearSelection : TListControlAction
  {
    [DefaultValue((short)(-1)), Browsable(true)]
    public bool Enabled
    {
      get
      {
        return base.Enabled;
      }

      set
      {
        base.Enabled = value;
      }
    }

    [Browsable(true)]
    public string Caption
    {
      get
      {
        return base.Caption;
      }

      [param: In]
      set
      {
        base.Caption = value;
      }
    }

    [DefaultValue(-1), Browsable(true), TImageIndex()]
    public int ImageIndex
    {
      [return: TImageIndex()]
      get
      {
        return base.ImageIndex;
      }

      [param: TImageIndex()]
      set
      {
        base.ImageIndex = value;
      }
    }

    [Browsable(true)]
    public string Hint
    {
      get
      {
        return base.Hint;
      }

      [param: In]
      set
      {
        base.Hint = value;
      }
    }

    public bool stored_SecondaryShortCuts()
    {
      return base.stored_SecondaryShortCuts();
    }

    [SpecialName]
    public TShortCutList get_SecondaryShortCuts()
    {
      return base.SecondaryShortCuts;
    }

    [SpecialName]
    public void set_SecondaryShortCuts([In] TShortCutList Value)
    {
      base.SecondaryShortCuts = Value;
    }

    [Browsable(true)]
    public string HelpKeyword
    {
      get
      {
        return base.HelpKeyword;
      }

      [param: In]
      set
      {
        base.HelpKeyword = value;
      }
    }

    [DefaultValue((short)0), Browsable(true)]
    public TShortCut ShortCut
    {
      get
      {
        return base.ShortCut;
      }

      set
      {
        base.ShortCut = value;
      }
    }

    [Browsable(true), DefaultValue((short)(-1))]
    public bool Visible
    {
      get
      {
        return base.Visible;
      }

      set
      {
        base.Visible = value;
      }
    }

    [Browsable(true)]
    public TCustomListControl ListControl
    {
      get
      {
        return base.ListControl;
      }

      [param: In]
      set
      {
        base.ListControl = value;
      }
    }

    [Browsable(true), DefaultValue((short)0)]
    public THelpType HelpType
    {
      get
      {
        return base.HelpType;
      }

      set
      {
        base.HelpType = value;
      }
    }

    [Browsable(true), DefaultValue(0)]
    public THelpContext HelpContext
    {
      get
      {
        return base.HelpContext;
      }

      set
      {
        base.HelpContext = value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public THintEvent get_OnHint()
    {
      return base.get_OnHint();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnHint(THintEvent Value)
    {
      base.set_OnHint(Value);
    }

    public event THintEvent OnHint
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnHint += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnHint -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnUpdate()
    {
      return base.get_OnUpdate();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnUpdate(TNotifyEvent Value)
    {
      base.set_OnUpdate(Value);
    }
    static TListControlClearSelection()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public TListControlClearSelection(Component AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Expects Target to be a TCustomListControl, as ExecuteTarget does in the select-all action.
    /// </summary>
    public override void ExecuteTarget(object Target)
    {
      (Target as TCustomListControl).ClearSelection();
    }

    /// <summary>
    /// The cast comes before the type test, so customListControl is null for non-list targets.
    /// IsEnabled returns false first in both branches, so the &amp;&amp; chain stops before any
    /// member is read.
    /// </summary>
    public override void UpdateTarget(object Target)
    {
      TCustomListControl customListControl = Target as TCustomListControl;
      // Multi-select controls need both a current item and SelCount > 0; other list controls need
      // only ItemIndex other than -1. With 4 items, ItemIndex 2 and SelCount 0, a multi-select
      // control is disabled and a single-select control is enabled.
      if (Target is TCustomMultiSelectListControl)
        Enabled = IsEnabled(Target) && customListControl.GetCount() > 0 && customListControl.ItemIndex != -1 && (customListControl as TCustomMultiSelectListControl).SelCount > 0 ? true : false;
      else
        Enabled = IsEnabled(Target) && customListControl.GetCount() > 0 && customListControl.ItemIndex != -1 ? true : false;
    }
  }
  public partial class TListControlDeleteSelection : TListControlAction
  {
    [Browsable(true), DefaultValue((short)(-1))]
    public bool Enabled
    {
      get
      {
        return base.Enabled;
      }

      set
      {
        base.Enabled = value;
      }
    }

    [Browsable(true), DefaultValue(-1), TImageIndex()]
    public int ImageIndex
    {
      [return: TImageIndex()]
      get
      {
        return base.ImageIndex;
      }

      [param: TImageIndex()]
      set
      {
        base.ImageIndex = value;
      }
    }

    [Browsable(true)]
    public string Hint
    {
      get
      {
        return base.Hint;
      }

      [param: In]
      set
      {
        base.Hint = value;
      }
    }

    public bool stored_SecondaryShortCuts()
    {
      return base.stored_SecondaryShortCuts();
    }

    [SpecialName]
    public TShortCutList get_SecondaryShortCuts()
    {
      return base.SecondaryShortCuts;
    }

    [SpecialName]
    public void set_SecondaryShortCuts([In] TShortCutList Value)
    {
      base.SecondaryShortCuts = Value;
    }

    [Browsable(true)]
    public string Caption
    {
      get
      {
        return base.Caption;
      }

      [param: In]
      set
      {
        base.Caption = value;
      }
    }

    [DefaultValue((short)(-1)), Browsable(true)]
    public bool Visible
    {
      get
      {
        return base.Visible;
      }

      set
      {
        base.Visible = value;
      }
    }

    [Browsable(true), DefaultValue(0)]
    public THelpContext HelpContext
    {
      get
      {
        return base.HelpContext;
      }

      set
      {
        base.HelpContext = value;
      }
    }

    [Browsable(true), DefaultValue((short)0)]
    public THelpType HelpType
    {
      get
      {
        return base.HelpType;
      }

      set
      {
        base.HelpType = value;
      }
    }

    [Browsable(true)]
    public string HelpKeyword
    {
      get
      {
        return base.HelpKeyword;
      }

      [param: In]
      set
      {
        base.HelpKeyword = value;
      }
    }

    [Browsable(true)]
    public TCustomListControl ListControl
    {
      get
      {
        return base.ListControl;
      }

      [param: In]
      set
      {
        base.ListControl = value;
      }
    }

    [Browsable(true), DefaultValue((short)0)]
    public TShortCut ShortCut
    {
      get
      {
        return base.ShortCut;
      }

      set
      {
        base.ShortCut = value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public THintEvent get_OnHint()
    {
      return base.get_OnHint();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnHint(THintEvent Value)
    {
      base.set_OnHint(Value);
    }

    public event THintEvent OnHint
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnHint += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnHint -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnUpdate()
    {
      return base.get_OnUpdate();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnUpdate(TNotifyEvent Value)
    {
      base.set_OnUpdate(Value);
    }
    static TListControlDeleteSelection()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public TListControlDeleteSelection(Component AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Expects Target to be a TCustomListControl whose DeleteSelected acts on its own selection.
    /// </summary>
    public override void ExecuteTarget(object Target)
    {
      (Target as TCustomListControl).DeleteSelected();
    }

    /// <summary>
    /// IsEnabled is tested first, so the cast is dereferenced only for a list control that has
    /// items. An ItemIndex of -1 disables the action; SelCount is not consulted.
    /// </summary>
    public override void UpdateTarget(object Target)
    {
      Enabled = IsEnabled(Target) && (Target as TCustomListControl).ItemIndex != -1 ? true : false;
    }
  }
  public partial class TListControlCopySelection : TListControlAction 
  {
    /// <summary>
    /// Works like SetListControl but for the destination in cbx: it runs only on a change and
    /// registers free notification on the new destination.
    /// </summary>
    internal void SetDestination([In] TCustomListControl Value)
    {
      if (!object.Equals((object) Value, (object) cbx))
      {
        cbx = Value;
        if (Value != null)
          Value.FreeNotification(this);
      }
    }

    [DefaultValue((short)(-1)), Browsable(true)]
    public bool Enabled
    {
      get
      {
        return base.Enabled;
      }

      set
      {
        base.Enabled = value;
      }
    }

    [Browsable(true), DefaultValue(-1), TImageIndex()]
    public int ImageIndex
    {
      [return: TImageIndex()]
      get
      {
        return base.ImageIndex;
      }

      [param: TImageIndex()]
      set
      {
        base.ImageIndex = value;
      }
    }

    [Browsable(true)]
    public string Hint
    {
      get
      {
        return base.Hint;
      }

      [param: In]
      set
      {
        base.Hint = value;
      }
    }

    public bool stored_SecondaryShortCuts()
    {
      return base.stored_SecondaryShortCuts();
    }

    [SpecialName]
    public TShortCutList get_SecondaryShortCuts()
    {
      return base.SecondaryShortCuts;
    }

    [SpecialName]
    public void set_SecondaryShortCuts([In] TShortCutList Value)
    {
      base.SecondaryShortCuts = Value;
    }

    [Browsable(true)]
    public string Caption
    {
      get
      {
        return base.Caption;
      }

      [param: In]
      set
      {
        base.Caption = value;
      }
    }

    [Browsable(true), DefaultValue((short)(-1))]
    public bool Visible
    {
      get
      {
        return base.Visible;
      }

      set
      {
        base.Visible = value;
      }
    }

    [Browsable(true), DefaultValue(0)]
    public THelpContext HelpContext
    {
      get
      {
        return base.HelpContext;
      }

      set
      {
        base.HelpContext = value;
      }
    }

    [Browsable(true)]
    public string HelpKeyword
    {
      get
      {
        return base.HelpKeyword;
      }

      [param: In]
      set
      {
        base.HelpKeyword = value;
      }
    }

    [DefaultValue((short)0), Browsable(true)]
    public THelpType HelpType
    {
      get
      {
        return base.HelpType;
      }

      set
      {
        base.HelpType = value;
      }
    }

    [Browsable(true), DefaultValue((short)0)]
    public TShortCut ShortCut
    {
      get
      {
        return base.ShortCut;
      }

      set
      {
        base.ShortCut = value;
      }
    }

    [Browsable(true)]
    public TCustomListControl ListControl
    {
      get
      {
        return base.ListControl;
      }

      [param: In]
      set
      {
        base.ListControl = value;
      }
    }

    /// <summary>
    /// With Destination null, HandlesTarget rejects every target, so the action cannot run until a
    /// destination is set.
    /// </summary>
    [Browsable(true)]
    public TCustomListControl Destination
    {
      get
      {
        return cbx;
      }

      [param: In]
      set
      {
        SetDestination(value);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public THintEvent get_OnHint()
    {
      return base.get_OnHint();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnHint(THintEvent Value)
    {
      base.set_OnHint(Value);
    }

    public event THintEvent OnHint
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnHint += value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnHint -= value;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnUpdate()
    {
      return base.get_OnUpdate();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnUpdate(TNotifyEvent Value)
    {
      base.set_OnUpdate(Value);
    }
    static TListControlCopySelection()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    public TListControlCopySelection(Component AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Copies from the fixed ListControl, or else from the focused Target, into the destination
    /// held in cbx.
    /// </summary>
    public override void ExecuteTarget(object Target)
    {
      // A fixed ListControl takes priority as the source; otherwise the handled Target is copied
      // from. Both copy into cbx.
      if (ListControl != null)
        ListControl.CopySelection(cbx);
      else
        (Target as TCustomListControl).CopySelection(cbx);
    }

    /// <summary>
    /// Checks in three stages: the base rule (fixed control or focused list), then a non-null
    /// destination, then a current item in the source. For example, with ListControl null, a
    /// focused list at ItemIndex 0 and cbx set, the result is true; at ItemIndex -1 it is false.
    /// </summary>
    public override bool HandlesTarget(object Target)
    {
      bool flag = base.HandlesTarget(Target) && cbx != null ? true : false;
      if (flag)
      {
        if (ListControl != null)
          flag = ListControl.ItemIndex != -1;
        else
        {
          // This branch runs only when ListControl is null. There the base method returned true
          // only for a focused TCustomListControl, so the direct cast matches that type.
          TCustomListControl customListControl = (TCustomListControl)Target;
          flag = customListControl.ItemIndex != -1;
        }
      }
      return flag;
    }

    /// <summary>
    /// Follows the clear-selection rule with ItemIndex &gt;= 0 in place of != -1. Multi-select
    /// controls also need SelCount &gt; 0, and other list controls need only a current item.
    /// </summary>
    public override void UpdateTarget(object Target)
    {
      TCustomListControl customListControl = Target as TCustomListControl;
      if (Target is TCustomMultiSelectListControl)
        Enabled = IsEnabled(Target) && customListControl.GetCount() > 0 && customListControl.ItemIndex >= 0 && (customListControl as TCustomMultiSelectListControl).SelCount > 0 ? true : false;
      else
        Enabled = IsEnabled(Target) && customListControl.GetCount() > 0 && customListControl.ItemIndex >= 0 && customListControl.ItemIndex >= 0 ? true : false;
    }

  }
  public partial class TListControlMoveSelection : TListControlCopySelection
  {
    /// <summary>
    /// Moves from Target itself into cbx and does not consult ListControl as the inherited
    /// ExecuteTarget does. HandlesTarget and UpdateTarget are inherited, so a destination is still
    /// required.
    /// </summary>
    public override void ExecuteTarget(object Target)
    {
      (Target as TCustomListControl).MoveSelection(cbx);
    }
    /// <summary>
    /// Runs Unit's class constructor before static use, as the other action types do.
    /// </summary>
    static TListControlMoveSelection()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }

    /// <summary>
    /// Adds nothing to the copy action's constructor, so Destination starts unset and no target is
    /// handled until it is assigned.
    /// </summary>
    public TListControlMoveSelection(Component AOwner) : base(AOwner)
    {
    }

  }
}
