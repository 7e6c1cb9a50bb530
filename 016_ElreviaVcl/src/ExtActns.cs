/*
 * Defines four designer-visible actions. Two pair a common-dialog action with a picture open or
 * save dialog, one holds a URL and enables itself only while that URL is non-empty, and one
 * launches the URL through the shell. The two dialog actions supply their dialog class through
 * GetDialogClass and read the created dialog back from the inherited field FDialog with a typed
 * cast. TBrowseURL inherits URL storage and the enable rule from TURLAction, and adds BeforeBrowse
 * and AfterBrowse hooks that each hold one handler and bracket the shell call. Most other members
 * re-declare inherited properties and events with new so they are browsable, and forward every
 * read and write to the base.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Action whose dialog is a TOpenPictureDialog. The inherited FDialog holds the dialog object;
    /// this class only names the dialog class to use and exposes that object with its specific
    /// type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ExtActns")]
    public class TOpenPicture : TCommonDialogAction
    {
        /// <summary>
        /// Casts the inherited FDialog with as, so the result is null when no dialog has been
        /// assigned and also when FDialog holds a dialog of another class. Callers of Dialog must
        /// allow for null.
        /// </summary>
        internal new TOpenPictureDialog GetDialog()
        {
            TOpenPictureDialog Result = FDialog as TOpenPictureDialog;
            return Result;
        }

        /// <summary>
        /// Overrides the base hook and returns the shared Instance object of the picture-open
        /// dialog class rather than building a new class object on each call.
        /// </summary>
        protected internal override TCommonDialog.TCommonDialogClass GetDialogClass()
        {
            TCommonDialog.TCommonDialogClass Result = TOpenPictureDialog.TOpenPictureDialogClass.Instance;
            return Result;
        }

        /// <summary>
        /// Shadows the base Dialog with the same underlying object, typed as TOpenPictureDialog so
        /// the picture-specific members are reachable. It has no setter here.
        /// </summary>
        [Browsable(true)]
        public new TOpenPictureDialog Dialog
        {
            get
            {
                return this.GetDialog();
            }
        }

        /// <summary>
        /// This and the following re-declared properties add no behaviour of their own. Each getter
        /// and setter goes straight to the base member, so any check on a value lives in the base.
        /// The re-declaration exists so that Browsable(true) applies to this class.
        /// </summary>
        [Browsable(true)]
        public new string Caption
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

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool Enabled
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
        [DefaultValue(0)]
        public new THelpContext HelpContext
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
        public new string HelpKeyword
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
        [DefaultValue((short)0)]
        public new THelpType HelpType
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
        public new string Hint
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
        /// TImageIndex is applied to the property, its getter's return value and its setter's
        /// parameter. DefaultValue(-1) tells designers and serializers which index counts as
        /// unchanged.
        /// </summary>
        [Browsable(true)]
        [TImageIndex]
        [DefaultValue(-1)]
        public new int ImageIndex
        {
            [return: TImageIndex]
            get
            {
                return base.ImageIndex;
            }
            [param: TImageIndex]
            set
            {
                base.ImageIndex = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TShortCut ShortCut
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

        /// <summary>
        /// These accessor-named methods, marked SpecialName, forward to the base SecondaryShortCuts
        /// property, which this class does not re-declare as a property. Reads and writes go
        /// straight to the base.
        /// </summary>
        [SpecialName]
        public new TShortCutList get_SecondaryShortCuts()
        {
            return base.SecondaryShortCuts;
        }

        [SpecialName]
        public new void set_SecondaryShortCuts([param: In] TShortCutList Value)
        {
            base.SecondaryShortCuts = Value;
        }

        /// <summary>
        /// Returns the base decision on whether the secondary shortcut list should be stored, which
        /// keeps storing in step with the forwarding accessors above.
        /// </summary>
        public new bool stored_SecondaryShortCuts()
        {
            return base.stored_SecondaryShortCuts();
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool Visible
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
        /// Synchronized makes each call take the monitor of this instance. Hint handler reads and
        /// writes are therefore serialized with the other synchronized members of the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new THintEvent get_OnHint()
        {
            return base.get_OnHint();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnHint(THintEvent Value)
        {
            base.set_OnHint(Value);
        }

        /// <summary>
        /// Re-declared event whose add and remove pass to the base OnHint accessors while this
        /// instance's monitor is held.
        /// </summary>
        public new event THintEvent OnHint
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
        /// Reads OnUpdate as a plain value from the base. This class adds only these accessor
        /// methods for OnUpdate and does not re-declare an OnUpdate event.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnUpdate()
        {
            return base.OnUpdate;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnUpdate(TNotifyEvent Value)
        {
            base.OnUpdate = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnAccept()
        {
            return base.get_OnAccept();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnAccept(TNotifyEvent Value)
        {
            base.set_OnAccept(Value);
        }

        /// <summary>
        /// Like OnHint, attaching and detaching pass through to the base OnAccept accessors under
        /// this instance's lock.
        /// </summary>
        public new event TNotifyEvent OnAccept
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnAccept += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnAccept -= value;
            }
        }

        /// <summary>
        /// Cancel counterpart of the accept accessors, forwarding to the base get_OnCancel and
        /// set_OnCancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnCancel()
        {
            return base.get_OnCancel();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnCancel(TNotifyEvent Value)
        {
            base.set_OnCancel(Value);
        }

        public new event TNotifyEvent OnCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnCancel += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnCancel -= value;
            }
        }

        /// <summary>
        /// Forces the static constructor of the ExtActns unit class to run before this type is
        /// first used, so whatever that initializer sets up is in place. The runtime runs a type
        /// initializer at most once, even though every action class here repeats the call.
        /// </summary>
        static TOpenPicture()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtActns).TypeHandle);
        }

        /// <summary>
        /// Passes the owner straight to the base constructor. No dialog setup happens here, because
        /// the dialog class comes from GetDialogClass.
        /// </summary>
        public TOpenPicture(Component AOwner) : base(AOwner)
        {
        }
    }

    /// <summary>
    /// Save counterpart of TOpenPicture. It matches that class member for member, except that the
    /// dialog class and the typed Dialog are TSavePictureDialog.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ExtActns")]
    public class TSavePicture : TCommonDialogAction
    {
        /// <summary>
        /// Same cast rule as the open action: the result is null when FDialog is unset or is not a
        /// TSavePictureDialog.
        /// </summary>
        internal new TSavePictureDialog GetDialog()
        {
            TSavePictureDialog Result = FDialog as TSavePictureDialog;
            return Result;
        }

        /// <summary>
        /// Returns the shared Instance of the save dialog class as this action's dialog class.
        /// </summary>
        protected internal override TCommonDialog.TCommonDialogClass GetDialogClass()
        {
            TCommonDialog.TCommonDialogClass Result = TSavePictureDialog.TSavePictureDialogClass.Instance;
            return Result;
        }

        /// <summary>
        /// Read-only typed view of the inherited dialog. It is null under the same conditions as
        /// GetDialog.
        /// </summary>
        [Browsable(true)]
        public new TSavePictureDialog Dialog
        {
            get
            {
                return this.GetDialog();
            }
        }

        /// <summary>
        /// Forwarding property like the rest of this block; it exists only so the member is
        /// browsable on this class.
        /// </summary>
        [Browsable(true)]
        public new string Caption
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

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool Enabled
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
        [DefaultValue(0)]
        public new THelpContext HelpContext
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
        public new string HelpKeyword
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
        [DefaultValue((short)0)]
        public new THelpType HelpType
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
        public new string Hint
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

        [Browsable(true)]
        [TImageIndex]
        [DefaultValue(-1)]
        public new int ImageIndex
        {
            [return: TImageIndex]
            get
            {
                return base.ImageIndex;
            }
            [param: TImageIndex]
            set
            {
                base.ImageIndex = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TShortCut ShortCut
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

        [SpecialName]
        public new TShortCutList get_SecondaryShortCuts()
        {
            return base.SecondaryShortCuts;
        }

        [SpecialName]
        public new void set_SecondaryShortCuts([param: In] TShortCutList Value)
        {
            base.SecondaryShortCuts = Value;
        }

        public new bool stored_SecondaryShortCuts()
        {
            return base.stored_SecondaryShortCuts();
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool Visible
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
        /// Takes this instance's monitor for the hint handler read, as in TOpenPicture.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new THintEvent get_OnHint()
        {
            return base.get_OnHint();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnHint(THintEvent Value)
        {
            base.set_OnHint(Value);
        }

        public new event THintEvent OnHint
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
        public new TNotifyEvent get_OnUpdate()
        {
            return base.OnUpdate;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnUpdate(TNotifyEvent Value)
        {
            base.OnUpdate = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnAccept()
        {
            return base.get_OnAccept();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnAccept(TNotifyEvent Value)
        {
            base.set_OnAccept(Value);
        }

        public new event TNotifyEvent OnAccept
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnAccept += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnAccept -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnCancel()
        {
            return base.get_OnCancel();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnCancel(TNotifyEvent Value)
        {
            base.set_OnCancel(Value);
        }

        public new event TNotifyEvent OnCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnCancel += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnCancel -= value;
            }
        }

        /// <summary>
        /// Repeats the forced run of the unit's static initializer, here for this type.
        /// </summary>
        static TSavePicture()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtActns).TypeHandle);
        }

        /// <summary>
        /// Only the owner is passed on; the dialog class is decided later through GetDialogClass.
        /// </summary>
        public TSavePicture(Component AOwner) : base(AOwner)
        {
        }
    }

    /// <summary>
    /// Action that carries a URL string in FURL. It accepts any target and enables itself from the
    /// URL's length, and defines no ExecuteTarget of its own; TBrowseURL adds the shell call.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ExtActns")]
    public class TURLAction : TCustomAction
    {
        /// <summary>
        /// Backing field read by both URL and UpdateTarget. It starts as null, which UpdateTarget
        /// treats the same as an empty string.
        /// </summary>
        internal string FURL;

        /// <summary>
        /// The WebPermission Demand attribute asks, under code access security, that callers hold
        /// unrestricted web permission each time this getter runs.
        /// </summary>
        [WebPermission(SecurityAction.Demand, Unrestricted = true)]
        internal new string GetURL()
        {
            string Result = FURL;
            return Result;
        }

        /// <summary>
        /// Carries the same unrestricted web permission demand as the getter, applied to every
        /// write.
        /// </summary>
        [WebPermission(SecurityAction.Demand, Unrestricted = true)]
        internal new void SetURL(string Value)
        {
            // Assigns only when the value differs under the static string.Equals, which is ordinal
            // and treats two nulls as equal. Setting "x" twice writes once. Null and "" count as
            // different, so switching between them does assign.
            if (!string.Equals(Value, FURL))
            {
                FURL = Value;
            }
        }

        /// <summary>
        /// Returns true for every target, including null, so this action never declines a target by
        /// its type.
        /// </summary>
        public override bool HandlesTarget(object Target)
        {
            bool Result = true;
            return Result;
        }

        /// <summary>
        /// Sets Enabled from the URL length. Null gives 0 and disables, an empty string also gives
        /// 0 and disables, and "a" gives 1 and enables. FURL is read directly rather than through
        /// URL, so the demand on GetURL is not involved here.
        /// </summary>
        public override void UpdateTarget(object Target)
        {
            string TempStr1 = FURL;
            Enabled = (TempStr1 != null ? TempStr1.Length : 0) > 0;
        }

        [Browsable(true)]
        public new string Caption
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

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool Enabled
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
        [DefaultValue(0)]
        public new THelpContext HelpContext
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
        public new string HelpKeyword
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
        [DefaultValue((short)0)]
        public new THelpType HelpType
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
        public new string Hint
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

        [Browsable(true)]
        [TImageIndex]
        [DefaultValue(-1)]
        public new int ImageIndex
        {
            [return: TImageIndex]
            get
            {
                return base.ImageIndex;
            }
            [param: TImageIndex]
            set
            {
                base.ImageIndex = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TShortCut ShortCut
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

        [SpecialName]
        public new TShortCutList get_SecondaryShortCuts()
        {
            return base.SecondaryShortCuts;
        }

        [SpecialName]
        public new void set_SecondaryShortCuts([param: In] TShortCutList Value)
        {
            base.SecondaryShortCuts = Value;
        }

        public new bool stored_SecondaryShortCuts()
        {
            return base.stored_SecondaryShortCuts();
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool Visible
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
        /// Routes through GetURL and SetURL, so every read and write carries their permission
        /// demands, and writes go through the change check in SetURL.
        /// </summary>
        [Browsable(true)]
        public new string URL
        {
            get
            {
                return GetURL();
            }
            set
            {
                SetURL(value);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new THintEvent get_OnHint()
        {
            return base.get_OnHint();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnHint(THintEvent Value)
        {
            base.set_OnHint(Value);
        }

        public new event THintEvent OnHint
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
        /// Synchronized plain read of the base OnUpdate. TBrowseURL calls this method from its own
        /// get_OnUpdate.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnUpdate()
        {
            return base.OnUpdate;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnUpdate(TNotifyEvent Value)
        {
            base.OnUpdate = Value;
        }

        /// <summary>
        /// Same forced run of the unit's static initializer, for the URL action type.
        /// </summary>
        static TURLAction()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtActns).TypeHandle);
        }

        /// <summary>
        /// FURL starts null. An UpdateTarget that runs before URL is set therefore disables the
        /// action.
        /// </summary>
        public TURLAction(Component AOwner) : base(AOwner)
        {
        }
    }

    /// <summary>
    /// URL action whose execution opens URL through the shell. An optional handler can run just
    /// before the shell call and another just after it.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ExtActns")]
    public class TBrowseURL : TURLAction
    {
        /// <summary>
        /// Each field holds at most one handler. The BeforeBrowse and AfterBrowse events replace
        /// the stored handler rather than combining with it.
        /// </summary>
        internal TNotifyEvent FAfterBrowse;
        internal TNotifyEvent FBeforeBrowse;

        /// <summary>
        /// The LinkDemand checks only the immediate caller, at link time, for unrestricted web
        /// permission. The URL accessors instead make their demand on every call.
        /// </summary>
        [WebPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public override void ExecuteTarget(object Target)
        {
            // BeforeBrowse runs first, with the action as sender. If it throws, neither the shell
            // call nor AfterBrowse runs.
            if (FBeforeBrowse != null)
            {
                FBeforeBrowse(this);
            }
            // Reads the URL property, so the demand on GetURL applies. The window handle and
            // operation are passed as zero, the parameters and directory as empty strings, and the
            // return value is not inspected.
            Elrevia.Vcl.Units.ShellAPI.ShellExecute(IntPtr.Zero, IntPtr.Zero, URL, "", "", 1);
            // AfterBrowse runs whenever the shell call returns normally, whatever that call
            // reported.
            if (FAfterBrowse != null)
            {
                FAfterBrowse(this);
            }
        }

        [Browsable(true)]
        public new string Caption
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

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool Enabled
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
        [DefaultValue(0)]
        public new THelpContext HelpContext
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
        public new string HelpKeyword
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
        [DefaultValue((short)0)]
        public new THelpType HelpType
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
        public new string Hint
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

        [Browsable(true)]
        [TImageIndex]
        [DefaultValue(-1)]
        public new int ImageIndex
        {
            [return: TImageIndex]
            get
            {
                return base.ImageIndex;
            }
            [param: TImageIndex]
            set
            {
                base.ImageIndex = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public new TShortCut ShortCut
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

        [SpecialName]
        public new TShortCutList get_SecondaryShortCuts()
        {
            return base.SecondaryShortCuts;
        }

        [SpecialName]
        public new void set_SecondaryShortCuts([param: In] TShortCutList Value)
        {
            base.SecondaryShortCuts = Value;
        }

        public new bool stored_SecondaryShortCuts()
        {
            return base.stored_SecondaryShortCuts();
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public new bool Visible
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
        /// Forwards to TURLAction.URL, so writes still pass through the change check in SetURL.
        /// </summary>
        [Browsable(true)]
        public new string URL
        {
            get
            {
                return base.URL;
            }
            set
            {
                base.URL = value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new THintEvent get_OnHint()
        {
            return base.get_OnHint();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnHint(THintEvent Value)
        {
            base.set_OnHint(Value);
        }

        public new event THintEvent OnHint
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
        /// Calls TURLAction's synchronized get_OnUpdate. The monitor is reentrant, so taking it
        /// again in the nested call does not block.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnUpdate()
        {
            return base.get_OnUpdate();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnUpdate(TNotifyEvent Value)
        {
            base.set_OnUpdate(Value);
        }

        /// <summary>
        /// Unlike TURLAction, this class also re-declares OnUpdate as an event, passing add and
        /// remove to the inherited OnUpdate under this instance's lock.
        /// </summary>
        public new event TNotifyEvent OnUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnUpdate += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnUpdate -= value;
            }
        }

        /// <summary>
        /// Plain synchronized accessors for the single stored handler. The BeforeBrowse event's add
        /// and remove also go through them.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeBrowse()
        {
            TNotifyEvent Result = FBeforeBrowse;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeBrowse([param: In] TNotifyEvent Value)
        {
            FBeforeBrowse = Value;
        }

        /// <summary>
        /// Add overwrites any handler already held, so adding A and then B leaves only B. Remove
        /// clears the field only when the given delegate equals the stored one, so removing A after
        /// B was added does nothing. The nested set_BeforeBrowse takes the same instance monitor
        /// again, which the reentrant lock allows.
        /// </summary>
        public event TNotifyEvent BeforeBrowse
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_BeforeBrowse(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FBeforeBrowse == value)
                {
                    set_BeforeBrowse(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_AfterBrowse()
        {
            TNotifyEvent Result = FAfterBrowse;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterBrowse([param: In] TNotifyEvent Value)
        {
            FAfterBrowse = Value;
        }

        /// <summary>
        /// Same rules as BeforeBrowse, for the handler that runs after the shell call: add
        /// replaces, and remove clears only when the delegate matches.
        /// </summary>
        public event TNotifyEvent AfterBrowse
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_AfterBrowse(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FAfterBrowse == value)
                {
                    set_AfterBrowse(null);
                }
            }
        }

        /// <summary>
        /// Forces the unit's static initializer to run before the browse action type is first used.
        /// </summary>
        static TBrowseURL()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtActns).TypeHandle);
        }

        /// <summary>
        /// Both browse hooks start null, so ExecuteTarget makes only the shell call until a handler
        /// is set.
        /// </summary>
        public TBrowseURL(Component AOwner) : base(AOwner)
        {
        }
    }

}
