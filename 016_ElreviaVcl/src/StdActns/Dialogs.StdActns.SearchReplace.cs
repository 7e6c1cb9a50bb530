/*
 * Drives text replacement through a TReplaceDialog. ExecuteTarget runs the inherited action and
 * then attaches DoReplace as the dialog's OnReplace handler, and DoReplace casts its Sender to
 * TReplaceDialog. DoReplace works on the inherited FControl. It first replaces the current
 * selection when that already equals the find text, then calls Unit.SearchFind with the dialog's
 * find text, options and the inherited FFindFirst flag to reach further matches, looping only
 * while frReplaceAll is set. GetDialogClass and GetDialog tie the inherited FDialog to
 * TReplaceDialog, and the remaining members forward to the TSearchAction base, with synchronized
 * event accessors.
 */
namespace Elrevia.Vcl.StdActns
{
    using System;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    
    ///<summary>Action that replaces selected text in a control.</summary>
    public partial class TSearchReplace : TSearchAction {
        /// <summary>
        /// When FControl is null nothing is searched or replaced, but found stays false and count
        /// stays 0, so the not-found message is still shown. Otherwise Sender must be a
        /// TReplaceDialog or the explicit cast throws InvalidCastException. The replacement text
        /// comes from Sender, while the find text and options passed to Unit.SearchFind come from
        /// Dialog, which is the inherited FDialog.
        /// </summary>
        internal void DoReplace(object Sender) {
            bool found = false;
            int count = 0;
            if (FControl != null) {
                Elrevia.Vcl.Dialogs.TReplaceDialog replaceDialog = ((Elrevia.Vcl.Dialogs.TReplaceDialog)(Sender));
                string selText = FControl.SelText;
                // The selection is replaced directly only when it is non-empty and equals the find
                // text. Without frReplaceAll the check is AnsiCompareText, and with frReplaceAll
                // it is string.CompareOrdinal, an exact character-by-character match. Example:
                // selection "Foo" with find text "Foo" passes in both modes, while selection "Fo"
                // fails both.
                if ((selText != null?selText.Length:0)>0
                 &&((Dialog.Options & Elrevia.Vcl.Dialogs.TFindOptions.frReplaceAll)==0
                 && Elrevia.Vcl.Units.SysUtils.AnsiCompareText(FControl.SelText, replaceDialog.FindText)==0
                 || (Dialog.Options & Elrevia.Vcl.Dialogs.TFindOptions.frReplaceAll)!=0
                 && string.CompareOrdinal(FControl.SelText, replaceDialog.FindText)==0)) {FControl.SelText=replaceDialog.ReplaceText;
                    // After the selection is replaced, this search moves on to the next match. Its
                    // result is not stored, so found is still false afterward.
                    Unit.SearchFind(FControl, Dialog.FindText, Dialog.Options, FFindFirst);
                    // Without frReplaceAll a single replacement is the whole job. Returning here
                    // also skips the not-found message, even when the search above found nothing.
                    if ((Dialog.Options & Elrevia.Vcl.Dialogs.TFindOptions.frReplaceAll)==0) {
                        return ;
                    }
                }
                // Runs at least once. Each pass searches, and on a hit overwrites FControl.SelText
                // with ReplaceText and increments count.
                do {
                    // A true result leads to a replacement; a false result ends the loop and
                    // leaves found false for the message check.
                    found=Unit.SearchFind(FControl, Dialog.FindText, Dialog.Options, FFindFirst);
                    if (found) {FControl.SelText=replaceDialog.ReplaceText;
                        count+=1;
                    }
                }
                // Continues only while the last search succeeded and frReplaceAll is set. Example:
                // with frReplaceAll and three further matches, passes one to three replace and
                // bring count to 3, the fourth search returns false and the loop stops, and
                // because count is 3 no message is shown. Without frReplaceAll the loop stops
                // after one pass.
                while(!(!found ||  (Dialog.Options & Elrevia.Vcl.Dialogs.TFindOptions.frReplaceAll) == 0));}
            // The message needs both a failed final search and zero replacements inside the loop,
            // so a replace-all run that replaced at least one match in the loop stays silent.
            if (!found && count==0) {
                // Loads the STextNotFound resource string, formats it with Dialog.FindText as its
                // single argument, and shows the result with ShowMessage.
                Elrevia.Vcl.Dialogs.Unit.ShowMessage(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadStr(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:STextNotFound").ToString(), new object[] {Dialog.FindText}));
            }
        }
        
        /// <summary>
        /// The `as` cast yields null if FDialog is null or is not a TReplaceDialog, so Dialog and
        /// every DoReplace access through it depend on FDialog holding one.
        /// </summary>
        internal Elrevia.Vcl.Dialogs.TReplaceDialog GetDialog() {
            return FDialog as Elrevia.Vcl.Dialogs.TReplaceDialog;
        }
        
        /// <summary>
        /// Override supplying the dialog class from TReplaceDialog's ReplaceDialogMeta; the
        /// attribute tags the return with the TCommonDialogClass alias.
        /// </summary>
        [return: TAliasType(typeof(TCommonDialogClass))]
        protected internal override Elrevia.Vcl.Dialogs.TCommonDialog.iw GetDialogClass() {
            return Elrevia.Vcl.Dialogs.TReplaceDialog.ReplaceDialogMeta.cpg;
        }
        
        /// <summary>
        /// The base ExecuteTarget runs first, and DoReplace is then set as the OnReplace handler
        /// through set_OnReplace on every execution. FDialog is cast with `as`, so if it is not a
        /// TReplaceDialog at that point, the call on the null result throws NullReferenceException.
        /// </summary>
        public override void ExecuteTarget(object Target) {
            base.ExecuteTarget(Target);
            (FDialog as Elrevia.Vcl.Dialogs.TReplaceDialog).set_OnReplace(new Elrevia.Vcl.Classes.TNotifyEvent(DoReplace));
        }
        
        ///<summary>Define a caption to show for an action in an action list editor.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public string Caption {
            // Forwards to the base Caption; the value is stored there only.
            get {
                return base.Caption;
            }
            // In marks the value as input-only for interop and has no effect on managed callers.
            [param: System.Runtime.InteropServices.In()]
            set {
                base.Caption = value;
            }
        }
        
        ///<summary>Dialog that is used to get text input for an action.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public Elrevia.Vcl.Dialogs.TReplaceDialog Dialog {
            // Read-only; it returns null whenever GetDialog does.
            get {
                return GetDialog();
            }
        }
        
        ///<summary>If Enabled is set to false, the action is disabled and any control associated with it is dimmed (unless it is a menu item).  An action's default value for Enabled is true (action is enabled).</summary>
        [System.ComponentModel.DefaultValueAttribute(((short)(-1)))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool Enabled {
            // Pass-through; changes take effect through the base setter.
            get {
                return base.Enabled;
            }
            set {
                base.Enabled = value;
            }
        }
        
        ///<summary>Help ID associated with an action.</summary>
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public THelpContext HelpContext {
            // With 0 as the designer default, that value is not persisted.
            get {
                return base.HelpContext;
            }
            set {
                base.HelpContext = value;
            }
        }
        
        ///<summary>Used to specify a string that is the key to the topic of an online help file.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public string HelpKeyword {
            // Passes any string, including null, to the base unchanged.
            get {
                return base.HelpKeyword;
            }
            [param: System.Runtime.InteropServices.In()]
            set {
                base.HelpKeyword = value;
            }
        }
        
        ///<summary>Specifies how type help ID for an action is interpreted.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(0)))]
        public THelpType HelpType {
            // Pass-through with short 0 as the designer default.
            get {
                return base.HelpType;
            }
            set {
                base.HelpType = value;
            }
        }
        
        ///<summary>Used to specify help for a specific control or frame.  A hint is a control-tip contextual text that displays for a control when the mouse hovers over it.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public string Hint {
            // Pass-through; the base keeps the hint text.
            get {
                return base.Hint;
            }
            [param: System.Runtime.InteropServices.In()]
            set {
                base.Hint = value;
            }
        }
        
        ///<summary>Specifies which buttons in an image list of buttons will be displayed as the default for an action.</summary>
        [System.ComponentModel.DefaultValueAttribute((-1))]
        [System.ComponentModel.BrowsableAttribute(true)]
        [TImageIndex]
        public new int ImageIndex {
            // Hides the base ImageIndex with new but reads and writes the same base value; -1 is
            // the designer default.
            [return: TImageIndex]
            get {
                return base.ImageIndex;
            }
            [param: TImageIndex]
            set {
                base.ImageIndex = value;
            }
        }
        
        ///<summary>Returns the primary keyboard shortcut.</summary>
        [System.ComponentModel.DefaultValueAttribute(((short)(0)))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TShortCut ShortCut {
            // Pass-through with short 0 as the designer default.
            get {
                return base.ShortCut;
            }
            set {
                base.ShortCut = value;
            }
        }
        
        /// <summary>
        /// The secondary shortcuts are exposed as a get_/set_/stored_ method trio; this returns the
        /// base property's value.
        /// </summary>
        public TShortCutList get_SecondaryShortCuts() {
            return base.SecondaryShortCuts;
        }
        
        /// <summary>
        /// The cast is a no-op since Value is already a TShortCutList.
        /// </summary>
        public void set_SecondaryShortCuts([System.Runtime.InteropServices.In()] TShortCutList Value) {
            base.SecondaryShortCuts = ((TShortCutList)(Value));
        }
        
        /// <summary>
        /// Persistence of the list is decided by the base alone.
        /// </summary>
        public bool stored_SecondaryShortCuts() {
            return base.stored_SecondaryShortCuts();
        }
        
        ///<summary>Action defaults to visible.  Calls ActionChanged when value added.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(-1)))]
        public new bool Visible {
            // Hides the base Visible with new and forwards both ways.
            get {
                return base.Visible;
            }
            set {
                base.Visible = value;
            }
        }
        
        ///<summary>Event occurs before an action activates an associated control.</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_BeforeExecute() {
            // Runs under the instance lock that Synchronized takes.
            return base.get_BeforeExecute();
        }
        
        /// <summary>
        /// Forwards to the base setter while holding the instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_BeforeExecute(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_BeforeExecute(Value);
        }
        
        ///<summary>Event occurs before an action activates an associated control.</summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent BeforeExecute {
            // Add and remove lock the instance, so concurrent subscriptions on one action are
            // serialized.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.BeforeExecute += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.BeforeExecute -= value;
            }
        }
        
        /// <summary>
        /// Returns the base handler under the instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnAccept() {
            return base.get_OnAccept();
        }
        
        /// <summary>
        /// Passes the handler unchanged to the base.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnAccept(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnAccept(Value);
        }
        
        /// <summary>
        /// Handlers are combined into the base OnAccept event.
        /// </summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent OnAccept {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnAccept += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnAccept -= value;
            }
        }
        
        /// <summary>
        /// Forwarded to the base under the instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnCancel() {
            return base.get_OnCancel();
        }
        
        /// <summary>
        /// Hands the handler to the base setter unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCancel(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnCancel(Value);
        }
        
        /// <summary>
        /// Mirrors OnAccept for the base OnCancel event.
        /// </summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent OnCancel {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnCancel += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnCancel -= value;
            }
        }
        
        /// <summary>
        /// Typed as THintEvent; forwarded under the instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.ActnList.THintEvent get_OnHint() {
            return base.get_OnHint();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnHint(Elrevia.Vcl.ActnList.THintEvent Value) {
            base.set_OnHint(Value);
        }
        
        /// <summary>
        /// Subscriptions go to the base OnHint event under the instance lock.
        /// </summary>
        public event Elrevia.Vcl.ActnList.THintEvent OnHint {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnHint += value;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnHint -= value;
            }
        }
        
        /// <summary>
        /// Forwarded under the instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate() {
            return base.get_OnUpdate();
        }
        
        /// <summary>
        /// The cast does nothing because Value is already a TNotifyEvent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnUpdate(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnUpdate(((Elrevia.Vcl.Classes.TNotifyEvent)(Value)));
        }
        
        /// <summary>
        /// Runs the unit's class constructor before first use of TSearchReplace; the runtime runs
        /// it only once.
        /// </summary>
        static TSearchReplace() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Elrevia.Vcl.StdActns.Unit)).TypeHandle);
        }
        
        /// <summary>
        /// Adds no setup, so FControl, FDialog and FFindFirst start as TSearchAction leaves them.
        /// </summary>
        public TSearchReplace(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
    }
}
