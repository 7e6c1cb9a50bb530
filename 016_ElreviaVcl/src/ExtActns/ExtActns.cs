/*
 * Launches files through the Windows shell, and toggles character styles, bullets and paragraph
 * alignment in a focused rich edit control. TCustomFileRun holds the launch settings. Its
 * ExecuteTarget picks an owner window handle and can ask the user for a file through an open
 * dialog that the action owns; it then calls ShellExecute, stores the result in HInst and throws
 * for results of 32 or less. TFileRun only republishes those settings as browsable. The rich edit
 * actions share TRichEditAction, which limits targets to a focused rich edit and toggles style
 * bits on the current selection; each subclass's UpdateTarget recomputes Enabled and Checked from
 * the target's formatting.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Consts;
using System.ComponentModel;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ShellAPI;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ComCtrls;

namespace Elrevia.Vcl.ExtActns
{
    #region Ported declarations from unit 'ExtActns'

    public partial class TCustomFileRun : Elrevia.Vcl.ActnList.TCustomAction
    {
        /// <summary>
        /// When true, ExecuteTarget ignores FFileName and runs the file the user picks in the
        /// browse dialog, and UpdateTarget keeps the action enabled even with an empty FFileName.
        /// </summary>
        internal bool FBrowse;
        internal string FDirectory;
        internal string FFileName;
        /// <summary>
        /// Raw ShellExecute result of the last run; values of 32 or less make ExecuteTarget throw,
        /// but the value is stored first and stays readable through HInst.
        /// </summary>
        internal int FHInst;
        /// <summary>
        /// Fallback owner window for ShellExecute, used only when no ParentControl is set and
        /// IsWindow confirms the handle still names a window.
        /// </summary>
        internal int FParentHandle;
        internal string FParameters;
        internal string FOperation;
        /// <summary>
        /// Used as an index into TShowCommands.ShowCommands, which supplies the show-window value
        /// passed to ShellExecute.
        /// </summary>
        internal TShowCmd FShowCmd;
        /// <summary>
        /// Passing null does not clear the dialog; it builds a fresh owned one through
        /// SetupBrowseDialog, so ExecuteTarget always has a dialog to show. Passing another dialog
        /// frees the current one first, but only when this action owns it, so a dialog owned by a
        /// form is left to that form.
        /// </summary>
        internal void SetBrowseDlg([In] Elrevia.Vcl.Dialogs.TOpenDialog Value)
        {
            // Without this identity check, assigning the owned dialog to itself would free it and
            // then store the freed instance.
            if (!object.ReferenceEquals(Value, FBrowseDlg))
            {
                if (Value == null)
                    SetupBrowseDialog();
                else
                {
                    if (object.ReferenceEquals(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(FBrowseDlg), this))
                    {
                        // FreeAndNil takes an object by reference, so the field goes through a
                        // local and the nulled result is written back before the new dialog is
                        // stored.
                        object t = FBrowseDlg;
                        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref t);
                        FBrowseDlg = t as Elrevia.Vcl.Dialogs.TOpenDialog;
                    }
                    FBrowseDlg = Value;
                }
            }
        }
        /// <summary>
        /// FreeNotification makes the control report its destruction to Notification, so the stored
        /// reference is dropped before ExecuteTarget could read a freed control.
        /// </summary>
        internal void SetParentControl([In] Elrevia.Vcl.Controls.TWinControl Value)
        {
            if (!object.ReferenceEquals(FParentControl, Value))
            {
                FParentControl = Value;
                if (FParentControl != null)
                    FParentControl.FreeNotification(this);
            }
        }
        /// <summary>
        /// Pairs with SetParentControl: when the parent control is removed, the reference is
        /// cleared, and ExecuteTarget then falls back to FParentHandle.
        /// </summary>
        protected override void Notification(System.ComponentModel.Component AComponent, Elrevia.Vcl.Classes.TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if ((Operation == TOperation.opRemove) && object.ReferenceEquals(AComponent, FParentControl))
                FParentControl = null;
        }
        public TCustomFileRun(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            FBrowse = false;
            FHInst = 0;
            FParentHandle = 0;
            FOperation = "open";
            FParameters = "";
            FDirectory = "";
            FFileName = "";
            FShowCmd = TShowCmd.scShowNormal;
            // The browse dialog exists from construction on, so ExecuteTarget uses FBrowseDlg
            // without a null check.
            SetupBrowseDialog();
        }
        public override void ExecuteTarget(object Target)
        {
            // A ParentControl wins, but yields 0 if its window has not been created yet, without
            // trying FParentHandle. Otherwise FParentHandle is used if IsWindow accepts it. Else 0
            // is passed, meaning no owner window.
            int Handle;
            if (FParentControl != null)
                if (FParentControl.HandleAllocated())
                    Handle = (int)FParentControl.Handle;
                else
                    Handle = 0;
            else if (Elrevia.Vcl.Windows.Unit.IsWindow((uint)FParentHandle) != 0)
                Handle = FParentHandle;
            else Handle = 0;
            if (FBrowse)
            {
                // Cancelling the dialog returns before ShellExecute, so HInst keeps the result of
                // the previous run and no exception is raised.
                if (!FBrowseDlg.Execute())
                {
                    return;
                }
                // The picked file is launched with the same operation, parameters, directory and
                // show command as the FileName path; FFileName itself is not changed.
                FHInst = Elrevia.Vcl.ShellAPI.Unit.ShellExecute((uint)Handle, FOperation, FBrowseDlg.FileName, FParameters, FDirectory, TShowCommands.ShowCommands[(byte)FShowCmd]);
            }
            else
                FHInst = Elrevia.Vcl.ShellAPI.Unit.ShellExecute((uint)Handle, FOperation, FFileName, FParameters, FDirectory, TShowCommands.ShowCommands[(byte)FShowCmd]);
            // ShellExecute reports failure with values of 32 or less. Example: a result of 2 is
            // not above 32, so the exception carries the system message for code 2; a result of 42
            // passes.
            if (FHInst <= 32)
                throw new System.Exception(Elrevia.Vcl.Units.SysUtils.SysErrorMessage(FHInst));
        }

        /// <summary>
        /// Any target is accepted, so the action works whichever control has focus.
        /// </summary>
        public override bool HandlesTarget(object Target) => true;

        /// <summary>
        /// Creates an open dialog owned by this action and marks it as a subcomponent of the
        /// action. The name taken from the class name minus its first character is replaced by the
        /// later assignment, so the dialog keeps the name FileRunBrowseDlg. SetBrowseDlg also calls
        /// this when given null.
        /// </summary>
        public void SetupBrowseDialog()
        {
            FBrowseDlg = new Elrevia.Vcl.Dialogs.TOpenDialog(this);
            string DialogClassName = TCommonDialog.ClassName(Elrevia.Vcl.Dialogs.TOpenDialog.ka.cox);
            Elrevia.Vcl.Classes.TComponentHelper.set_Name(FBrowseDlg, DialogClassName.Substring(1));
            FBrowseDlg.SetSubComponent(true);
            FBrowseDlg.Title = Elrevia.Vcl.Consts.Unit.SFileRunDialogTitle;
            Elrevia.Vcl.Classes.TComponentHelper.set_Name(FBrowseDlg, "FileRunBrowseDlg");
        }


        /// <summary>
        /// Read-only view of the last ShellExecute result; 0 until the first run.
        /// </summary>
        [Browsable(false)]
        public int HInst
        {
            [return: Elrevia.Vcl.Windows.HINST]
            get => FHInst;
        }

        /// <summary>
        /// A null FileName counts as empty. Example: Browse false with FileName "" gives disabled;
        /// setting Browse true enables it without a file name.
        /// </summary>
        public override void UpdateTarget(object Target)
        {
            Enabled = FBrowse || ((FFileName ?? "").Length > 0);
        }

        [Browsable(false)]
        public bool Browse
        {
            get => FBrowse;
            set => FBrowse = value;
        }

        [Browsable(false)]
        public Elrevia.Vcl.Dialogs.TOpenDialog BrowseDlg
        {
            get => FBrowseDlg;
            [param: In]
            set => SetBrowseDlg(value);
        }

        [Browsable(false)]
        public string Directory
        {
            [return: Elrevia.Vcl.SysUtils.TFileName]
            get => FDirectory;
            [param: Elrevia.Vcl.SysUtils.TFileName]
            set => FDirectory = value;
        }

        [Browsable(false)]
        public string FileName
        {
            [return: Elrevia.Vcl.SysUtils.TFileName]
            get => FFileName;
            [param: Elrevia.Vcl.SysUtils.TFileName]
            set => FFileName = value;
        }

        [Browsable(false)]
        public string Operation
        {
            get => FOperation;
            set => FOperation = value;
        }

        [Browsable(false)]
        public Elrevia.Vcl.Controls.TWinControl ParentControl
        {
            get => FParentControl;
            [param: In]
            set => SetParentControl(value);
        }

        [Browsable(false)]
        public string Parameters
        {
            get => FParameters;
            set => FParameters = value;
        }

        [Browsable(false)]
        public TShowCmd ShowCmd
        {
            get => FShowCmd;
            set => FShowCmd = value;
        }
        /// <summary>
        /// Forces the static constructor of Unit to run before this class is first used, so that
        /// unit's initialization always comes first; every class below does the same.
        /// </summary>
        static TCustomFileRun()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }


    public partial class TFileRun : TCustomFileRun
    {
        /// <summary>
        /// TFileRun adds no behavior: each member below hides the inherited one with new, is marked
        /// Browsable(true) and forwards to the base, so designers list settings that TCustomFileRun
        /// keeps hidden.
        /// </summary>
        [Browsable(true)]
        public new bool Browse
        {
            get => base.Browse;
            set => base.Browse = value;
        }

        [Browsable(true)]
        public new Elrevia.Vcl.Dialogs.TOpenDialog BrowseDlg
        {
            get => base.BrowseDlg;
            [param: In]
            set => base.BrowseDlg = value;
        }

        [Browsable(true)]
        public new string Caption
        {
            get => base.Caption;
            [param: In]
            set => base.Caption = value;
        }

        [Elrevia.Vcl.SysUtils.TFileName]
        [Browsable(true)]
        public new string Directory
        {
            [return: Elrevia.Vcl.SysUtils.TFileName]
            get => base.Directory;
            [param: Elrevia.Vcl.SysUtils.TFileName]
            set => base.Directory = value;
        }

        [DefaultValue((short)-1)]
        [Browsable(true)]
        public new bool Enabled
        {
            get => base.Enabled;
            set => base.Enabled = value;
        }

        [Browsable(true)]
        [Elrevia.Vcl.SysUtils.TFileName]
        public new string FileName
        {
            [return: Elrevia.Vcl.SysUtils.TFileName]
            get => base.FileName;
            [param: Elrevia.Vcl.SysUtils.TFileName]
            set => base.FileName = value;
        }

        [Browsable(true)]
        [DefaultValue((int)0)]
        public new Elrevia.Vcl.Classes.THelpContext HelpContext
        {
            get => base.HelpContext;
            set => base.HelpContext = value;
        }

        [Browsable(true)]
        public new string Hint
        {
            get => base.Hint;
            [param: In]
            set => base.Hint = value;
        }

        [Elrevia.Vcl.ImgList.TImageIndex]
        [Browsable(true)]
        [DefaultValue((int)-1)]
        public new int ImageIndex
        {
            [return: Elrevia.Vcl.ImgList.TImageIndex]
            get => base.ImageIndex;
            [param: Elrevia.Vcl.ImgList.TImageIndex]
            set => base.ImageIndex = value;
        }

        [Browsable(true)]
        public new string Operation
        {
            get => base.Operation;
            set => base.Operation = value;
        }

        [Browsable(true)]
        public new Elrevia.Vcl.Controls.TWinControl ParentControl
        {
            get => base.ParentControl;
            [param: In]
            set => base.ParentControl = value;
        }

        [Browsable(true)]
        public new string Parameters
        {
            get => base.Parameters;
            set => base.Parameters = value;
        }

        [Browsable(true)]
        public new TShowCmd ShowCmd
        {
            get => base.ShowCmd;
            set => base.ShowCmd = value;
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public new Elrevia.Vcl.Classes.TShortCut ShortCut
        {
            get => base.ShortCut;
            set => base.ShortCut = value;
        }

        /// <summary>
        /// Method-style accessors for SecondaryShortCuts and the event handlers, each forwarding to
        /// the base implementation.
        /// </summary>
        public new Elrevia.Vcl.ActnList.TShortCutList get_SecondaryShortCuts() => base.SecondaryShortCuts;

        public new void set_SecondaryShortCuts([In] Elrevia.Vcl.ActnList.TShortCutList Value) => base.SecondaryShortCuts = Value;

        public new bool stored_SecondaryShortCuts() => base.stored_SecondaryShortCuts();

        [DefaultValue((short)-1)]
        [Browsable(true)]
        public new bool Visible
        {
            get => base.Visible;
            set => base.Visible = value;
        }

        public new TNotifyEvent get_OnUpdate() => base.get_OnUpdate();

        public new void set_OnUpdate(Elrevia.Vcl.Classes.TNotifyEvent Value) => base.set_OnUpdate(Value);

        public new THintEvent get_OnHint() => base.get_OnHint();

        public new void set_OnHint(THintEvent Value) => base.set_OnHint(Value);

        /// <summary>
        /// Add and remove pass the handler straight to the base OnHint event, so the handler is
        /// stored by the base class.
        /// </summary>
        public event THintEvent OnHint
        {
            add
            {
                base.OnHint += value;
            }
            remove
            {
                base.OnHint -= value;
            }
        }

        /// <summary>
        /// All defaults, including the owned browse dialog, come from the TCustomFileRun
        /// constructor.
        /// </summary>
        public TFileRun(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
        static TFileRun()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }


    public class TRichEditAction : Elrevia.Vcl.StdActns.TEditAction
    {
        /// <summary>
        /// Every style read and write below goes through this, so each call acts on the editor's
        /// current selection attributes.
        /// </summary>
        protected internal Elrevia.Vcl.ComCtrls.TTextAttributes CurrText(Elrevia.Vcl.ComCtrls.TCustomRichEdit Edit)
        {
            return Edit.SelAttributes;
        }

        /// <summary>
        /// Toggles one style on the selection: if bit 1 &lt;&lt; Style is set it is cleared,
        /// otherwise it is set. Example: with bold text selected, calling with fsBold removes bold,
        /// and a second call adds it back. A null edit does nothing.
        /// </summary>
        protected internal void SetFontStyle(Elrevia.Vcl.ComCtrls.TCustomRichEdit Edit, Elrevia.Vcl.Graphics.TFontStyle Style)
        {
            if (Edit != null)
            {
                // Ordinals of 8 or more skip the bit test and take the setting branch.
                if (((byte)Style < 8) && ((CurrText(Edit).Style & (Elrevia.Vcl.Graphics.TFontStyles)(1 << (byte)Style)) != 0))
                    CurrText(Edit).Style = CurrText(Edit).Style & ~(Elrevia.Vcl.Graphics.TFontStyles)(byte)(1u << (byte)Style);
                else
                    CurrText(Edit).Style = CurrText(Edit).Style | (Elrevia.Vcl.Graphics.TFontStyles)(byte)(1u << (byte)Style);
            }
        }

        public TRichEditAction(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // AutoCheck flips Checked on each execute; the subclasses' UpdateTarget then resets it
            // from the target's real formatting.
            AutoCheck = true;
        }

        /// <summary>
        /// With a Control linked, the target must be that control; without one, any rich edit
        /// qualifies. Either way the target must also have focus, and Focused is tested only after
        /// the first test passes.
        /// </summary>
        public override bool HandlesTarget(object Target) => ((((Control != null) && object.Equals(Target, Control)) || ((Control == null) && (Target is Elrevia.Vcl.ComCtrls.TCustomRichEdit))) && (Target as Elrevia.Vcl.StdCtrls.TCustomEdit).Focused());
        static TRichEditAction()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }


    public partial class TRichEditBold : Elrevia.Vcl.ExtActns.TRichEditAction
    {
        /// <summary>
        /// The direct cast throws for a target that is not a rich edit; HandlesTarget screens
        /// targets before the action is executed on them.
        /// </summary>
        public override void ExecuteTarget(object Target)
        {
            SetFontStyle((TCustomRichEdit)Target, Elrevia.Vcl.Graphics.TFontStyle.fsBold);
        }

        /// <summary>
        /// Only this action runs the inherited UpdateTarget first; Enabled and Checked are then set
        /// here. Checked short-circuits on Enabled, so the as-cast is used only on a rich edit.
        /// </summary>
        public override void UpdateTarget(object Target)
        {
            base.UpdateTarget(Target);
            Enabled = Target is Elrevia.Vcl.ComCtrls.TCustomRichEdit;
            Checked = Enabled && (((Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).SelAttributes.Style & Elrevia.Vcl.Graphics.TFontStyles.fsBold) != 0);
        }
        static TRichEditBold()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TRichEditBold(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
    }


    public partial class TRichEditItalic : Elrevia.Vcl.ExtActns.TRichEditAction
    {
        /// <summary>
        /// Same toggle as bold, for the italic bit.
        /// </summary>
        public override void ExecuteTarget(object Target)
        {
            SetFontStyle((Elrevia.Vcl.ComCtrls.TCustomRichEdit)Target, Elrevia.Vcl.Graphics.TFontStyle.fsItalic);
        }

        public override void UpdateTarget(object Target)
        {
            // Checked is true only when the selection's italic bit is set; the && keeps the cast
            // away from other targets.
            Enabled = Target is Elrevia.Vcl.ComCtrls.TCustomRichEdit;
            Checked = Enabled && (((Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).SelAttributes.Style & Elrevia.Vcl.Graphics.TFontStyles.fsItalic) != 0);
        }
        static TRichEditItalic()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TRichEditItalic(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
    }


    public partial class TRichEditUnderline : Elrevia.Vcl.ExtActns.TRichEditAction
    {
        /// <summary>
        /// Same toggle as bold, for the underline bit.
        /// </summary>
        public override void ExecuteTarget(object Target)
        {
            SetFontStyle((Elrevia.Vcl.ComCtrls.TCustomRichEdit)Target, Elrevia.Vcl.Graphics.TFontStyle.fsUnderline);
        }

        public override void UpdateTarget(object Target)
        {
            Enabled = Target is Elrevia.Vcl.ComCtrls.TCustomRichEdit;
            Checked = Enabled && (((Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).SelAttributes.Style & Elrevia.Vcl.Graphics.TFontStyles.fsUnderline) != 0);
        }
        static TRichEditUnderline()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TRichEditUnderline(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
    }


    public partial class TRichEditStrikeOut : Elrevia.Vcl.ExtActns.TRichEditAction
    {
        /// <summary>
        /// The type check makes a target that is not a rich edit a no-op rather than a failed cast.
        /// </summary>
        public override void ExecuteTarget(object Target)
        {
            if (Target is TCustomRichEdit)
                SetFontStyle((Elrevia.Vcl.ComCtrls.TCustomRichEdit)Target, Elrevia.Vcl.Graphics.TFontStyle.fsStrikeOut);
        }

        /// <summary>
        /// For a target that is not a rich edit, Enabled becomes false but Checked keeps its
        /// previous value.
        /// </summary>
        public override void UpdateTarget(object Target)
        {
            Enabled = Target is Elrevia.Vcl.ComCtrls.TCustomRichEdit;
            if (Target is TCustomRichEdit)
                Checked = ((Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).SelAttributes.Style & Elrevia.Vcl.Graphics.TFontStyles.fsStrikeOut) != 0;
        }
        static TRichEditStrikeOut()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TRichEditStrikeOut(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
    }


    public partial class TRichEditBullets : Elrevia.Vcl.ExtActns.TRichEditAction
    {
        /// <summary>
        /// Toggles bullets: nsNone becomes nsBullet, and any other numbering becomes nsNone.
        /// Targets that are not rich edits are ignored.
        /// </summary>
        public override void ExecuteTarget(object Target)
        {
            if (Target is TCustomRichEdit)
                if ((Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).Paragraph.Numbering == Elrevia.Vcl.ComCtrls.TNumberingStyle.nsNone)
                    (Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).Paragraph.Numbering = Elrevia.Vcl.ComCtrls.TNumberingStyle.nsBullet;
                else (Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).Paragraph.Numbering = Elrevia.Vcl.ComCtrls.TNumberingStyle.nsNone;
        }

        public override void UpdateTarget(object Target)
        {
            Enabled = Target is Elrevia.Vcl.ComCtrls.TCustomRichEdit;
            // Checked only for nsBullet, so a paragraph with another numbering style shows
            // unchecked.
            Checked = Enabled && ((Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).Paragraph.Numbering == Elrevia.Vcl.ComCtrls.TNumberingStyle.nsBullet);
        }
        static TRichEditBullets()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TRichEditBullets(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
    }


    public partial class TRichEditAlignLeft : Elrevia.Vcl.ExtActns.TRichEditAction
    {
        /// <summary>
        /// Checked is set after the type check, so it turns true even for a target that is not a
        /// rich edit, until the next UpdateTarget recomputes it.
        /// </summary>
        public override void ExecuteTarget(object Target)
        {
            if (Target is TCustomRichEdit)
                (Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).Paragraph.Alignment = Elrevia.Vcl.Classes.TAlignment.taLeftJustify;
            Checked = true;
        }

        public override void UpdateTarget(object Target)
        {
            Enabled = Target is Elrevia.Vcl.ComCtrls.TCustomRichEdit;
            // Checked mirrors the paragraph alignment, so of the three alignment actions only the
            // one matching the target shows checked.
            Checked = Enabled && ((Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).Paragraph.Alignment == Elrevia.Vcl.Classes.TAlignment.taLeftJustify);
        }
        static TRichEditAlignLeft()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TRichEditAlignLeft(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
    }


    public partial class TRichEditAlignRight : Elrevia.Vcl.ExtActns.TRichEditAction
    {
        /// <summary>
        /// Same as the left-align action, with right justification.
        /// </summary>
        public override void ExecuteTarget(object Target)
        {
            if (Target is TCustomRichEdit)
                (Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).Paragraph.Alignment = Elrevia.Vcl.Classes.TAlignment.taRightJustify;
            Checked = true;
        }

        public override void UpdateTarget(object Target)
        {
            Enabled = Target is Elrevia.Vcl.ComCtrls.TCustomRichEdit;
            Checked = Enabled && ((Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).Paragraph.Alignment == Elrevia.Vcl.Classes.TAlignment.taRightJustify);
        }
        static TRichEditAlignRight()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TRichEditAlignRight(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
    }


    public partial class TRichEditAlignCenter : Elrevia.Vcl.ExtActns.TRichEditAction
    {
        /// <summary>
        /// Same as the left-align action, with centering.
        /// </summary>
        public override void ExecuteTarget(object Target)
        {
            if (Target is TCustomRichEdit)
                (Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).Paragraph.Alignment = Elrevia.Vcl.Classes.TAlignment.taCenter;
            Checked = true;
        }

        public override void UpdateTarget(object Target)
        {
            Enabled = Target is Elrevia.Vcl.ComCtrls.TCustomRichEdit;
            Checked = Enabled && ((Target as Elrevia.Vcl.ComCtrls.TCustomRichEdit).Paragraph.Alignment == Elrevia.Vcl.Classes.TAlignment.taCenter);
        }
        static TRichEditAlignCenter()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        public TRichEditAlignCenter(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
    }
    #endregion
}
