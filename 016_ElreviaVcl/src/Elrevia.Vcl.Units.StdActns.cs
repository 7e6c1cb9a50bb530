/*
 * Defines four standard actions: printer setup, page setup, exit, and find text in an edit
 * control. TFilePrintSetup and TFilePageSetup inherit TCommonDialogAction and differ only in the
 * dialog class that GetDialogClass reports and the type that GetDialog casts FDialog to. Most of
 * their other members pass straight through to the base class so designers can see them. TFileExit
 * applies to every target and closes the main form. TSearchAction routes its find dialog's OnFind
 * to Search and remembers the edit control it last ran on in FControl. Free notifications clear
 * FControl when that control is removed, and Destroy unregisters them.
 */
namespace Elrevia.Vcl {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.StdActns")]
    public class TFilePrintSetup : TCommonDialogAction {
        /// <summary>
        /// Returns FDialog cast with "as", so the result is null when FDialog is null or holds some
        /// other dialog type; no exception is raised either way.
        /// </summary>
        internal TPrinterSetupDialog GetDialog() {
            TPrinterSetupDialog _result;
            _result = FDialog as TPrinterSetupDialog;
            return _result;
        }
        /// <summary>
        /// Base-class hook that reports which dialog class the action works with. The value is the
        /// class reference stored at TPrinterSetupDialog.xx.bes, and GetDialog's cast only succeeds
        /// if FDialog was built from a matching class.
        /// </summary>
        protected internal override TCommonDialog.tq GetDialogClass() {
            TCommonDialog.tq _result;
            _result = TPrinterSetupDialog.xx.bes;
            return _result;
        }
        /// <summary>
        /// Redeclares the inherited Caption with Browsable(true) so it appears in the property
        /// grid. Both accessors read and write the base value, so this name and the inherited one
        /// always share one stored value.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string Caption {
            get {
                string _result;
                _result = base.Caption;
                return _result;
            }
            [param: In]set {
                base.Caption = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public TPrinterSetupDialog Dialog {
            get {
                TPrinterSetupDialog _result;
                _result = GetDialog();
                return _result;
            }
        }
        [System.ComponentModel.DefaultValue((Int16)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool Enabled {
            get {
                bool _result;
                _result = base.Enabled;
                return _result;
            }
            set {
                base.Enabled = value;
            }
        }
        /// <summary>
        /// DefaultValue tells designers which value counts as unchanged and need not be serialized;
        /// the value itself lives in the base class.
        /// </summary>
        [System.ComponentModel.DefaultValue((Int32)0)]
        [System.ComponentModel.Browsable(true)]
        public THelpContext HelpContext {
            get {
                THelpContext _result;
                _result = base.HelpContext;
                return _result;
            }
            set {
                base.HelpContext = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public string HelpKeyword {
            get {
                string _result;
                _result = base.HelpKeyword;
                return _result;
            }
            [param: In]set {
                base.HelpKeyword = value;
            }
        }
        [System.ComponentModel.DefaultValue((Int16)0)]
        [System.ComponentModel.Browsable(true)]
        public THelpType HelpType {
            get {
                THelpType _result;
                _result = base.HelpType;
                return _result;
            }
            set {
                base.HelpType = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public string Hint {
            get {
                string _result;
                _result = base.Hint;
                return _result;
            }
            [param: In]set {
                base.Hint = value;
            }
        }
        /// <summary>
        /// DefaultValue(-1) makes -1 the value that designers treat as the default; the index is
        /// stored and checked by the base class, not here.
        /// </summary>
        [TImageIndex]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(-1)]
        public int ImageIndex {
            [return: TImageIndex()]get {
                int _result;
                _result = base.ImageIndex;
                return _result;
            }
            [param: TImageIndex()]set {
                base.ImageIndex = value;
            }
        }
        [System.ComponentModel.DefaultValue((Int16)0)]
        [System.ComponentModel.Browsable(true)]
        public TShortCut ShortCut {
            get {
                TShortCut _result;
                _result = base.ShortCut;
                return _result;
            }
            set {
                base.ShortCut = value;
            }
        }
        /// <summary>
        /// Secondary shortcuts are exposed as a SpecialName accessor pair rather than a C#
        /// property. Reads and writes go straight to base.SecondaryShortCuts, so this class keeps
        /// no copy of the list.
        /// </summary>
        [SpecialName]public TShortCutList get_SecondaryShortCuts() {
            TShortCutList _result;
            _result = base.SecondaryShortCuts;
            return _result;
        }
        [SpecialName]public void set_SecondaryShortCuts([In] TShortCutList Value) {
            base.SecondaryShortCuts = Value;
        }
        /// <summary>
        /// Reports the base class's answer on whether the secondary shortcut list should be written
        /// out when the component is streamed; this class adds no rule of its own.
        /// </summary>
        public bool stored_SecondaryShortCuts() {
            bool _result;
            _result = base.stored_SecondaryShortCuts();
            return _result;
        }
        [System.ComponentModel.DefaultValue((Int16)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool Visible {
            get {
                bool _result;
                _result = base.Visible;
                return _result;
            }
            set {
                base.Visible = value;
            }
        }
        /// <summary>
        /// Synchronized on an instance method locks this object for the whole call. As a result
        /// this getter, its setter and the event accessors below cannot run at the same time on one
        /// action from different threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]public TNotifyEvent get_BeforeExecute() {
            TNotifyEvent _result;
            _result = base.get_BeforeExecute();
            return _result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public void set_BeforeExecute(TNotifyEvent Value) {
            base.set_BeforeExecute(Value);
        }
        /// <summary>
        /// Adding or removing a handler changes the base event's handler list. A handler added here
        /// is therefore also seen by get_BeforeExecute and by code that reaches the event through a
        /// base-typed reference.
        /// </summary>
        public event TNotifyEvent BeforeExecute {
            [MethodImpl(MethodImplOptions.Synchronized)]add {
                base.BeforeExecute += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove {
                base.BeforeExecute -= value;
            }
        }
        /// <summary>
        /// Passes the base class's accept handler through under the instance lock, like the
        /// BeforeExecute pair above.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]public TNotifyEvent get_OnAccept() {
            TNotifyEvent _result;
            _result = base.get_OnAccept();
            return _result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public void set_OnAccept(TNotifyEvent Value) {
            base.set_OnAccept(Value);
        }
        public event TNotifyEvent OnAccept {
            [MethodImpl(MethodImplOptions.Synchronized)]add {
                base.OnAccept += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove {
                base.OnAccept -= value;
            }
        }
        /// <summary>
        /// Passes the base class's cancel handler through under the instance lock; the event below
        /// adds handlers to that same base handler list.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]public TNotifyEvent get_OnCancel() {
            TNotifyEvent _result;
            _result = base.get_OnCancel();
            return _result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public void set_OnCancel(TNotifyEvent Value) {
            base.set_OnCancel(Value);
        }
        public event TNotifyEvent OnCancel {
            [MethodImpl(MethodImplOptions.Synchronized)]add {
                base.OnCancel += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove {
                base.OnCancel -= value;
            }
        }
        /// <summary>
        /// Hint handler pair and event. THintEvent differs from the other handlers only in its
        /// delegate type; storage stays in the base class.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]public THintEvent get_OnHint() {
            THintEvent _result;
            _result = base.get_OnHint();
            return _result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public void set_OnHint(THintEvent Value) {
            base.set_OnHint(Value);
        }
        public event THintEvent OnHint {
            [MethodImpl(MethodImplOptions.Synchronized)]add {
                base.OnHint += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove {
                base.OnHint -= value;
            }
        }
        /// <summary>
        /// Reads base.OnUpdate as a property, not through a get_ method. This class declares no
        /// OnUpdate event, so set_OnUpdate replaces the stored handler instead of adding one.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]public TNotifyEvent get_OnUpdate() {
            TNotifyEvent _result;
            _result = base.OnUpdate;
            return _result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public void set_OnUpdate(TNotifyEvent Value) {
            base.OnUpdate = Value;
        }
        /// <summary>
        /// Forces the StdActns unit's class constructor to run before this type is first used.
        /// RunClassConstructor runs a type initializer at most once, so repeated calls from the
        /// other actions do no extra work.
        /// </summary>
        static TFilePrintSetup() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdActns).TypeHandle);
        }
        /// <summary>
        /// Passes the owner to the base constructor, which is where the action registers and sets
        /// up its dialog.
        /// </summary>
        public TFilePrintSetup(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
    }
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.StdActns")]
    public class TFilePageSetup : TCommonDialogAction {
        /// <summary>
        /// Same pattern as TFilePrintSetup.GetDialog, but typed for the page setup dialog; it
        /// returns null when the cast fails.
        /// </summary>
        internal TPageSetupDialog GetDialog() {
            TPageSetupDialog _result;
            _result = FDialog as TPageSetupDialog;
            return _result;
        }
        /// <summary>
        /// Reports the page setup dialog class reference stored at TPageSetupDialog.xz.beu;
        /// GetDialog's cast depends on FDialog being built from a matching class.
        /// </summary>
        protected internal override TCommonDialog.tq GetDialogClass() {
            TCommonDialog.tq _result;
            _result = TPageSetupDialog.xz.beu;
            return _result;
        }
        [System.ComponentModel.Browsable(true)]
        public string Caption {
            get {
                string _result;
                _result = base.Caption;
                return _result;
            }
            [param: In]set {
                base.Caption = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public TPageSetupDialog Dialog {
            get {
                TPageSetupDialog _result;
                _result = GetDialog();
                return _result;
            }
        }
        [System.ComponentModel.DefaultValue((Int16)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool Enabled {
            get {
                bool _result;
                _result = base.Enabled;
                return _result;
            }
            set {
                base.Enabled = value;
            }
        }
        [System.ComponentModel.DefaultValue((Int32)0)]
        [System.ComponentModel.Browsable(true)]
        public THelpContext HelpContext {
            get {
                THelpContext _result;
                _result = base.HelpContext;
                return _result;
            }
            set {
                base.HelpContext = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public string HelpKeyword {
            get {
                string _result;
                _result = base.HelpKeyword;
                return _result;
            }
            [param: In]set {
                base.HelpKeyword = value;
            }
        }
        [System.ComponentModel.DefaultValue((Int16)0)]
        [System.ComponentModel.Browsable(true)]
        public THelpType HelpType {
            get {
                THelpType _result;
                _result = base.HelpType;
                return _result;
            }
            set {
                base.HelpType = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public string Hint {
            get {
                string _result;
                _result = base.Hint;
                return _result;
            }
            [param: In]set {
                base.Hint = value;
            }
        }
        [TImageIndex]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(-1)]
        public int ImageIndex {
            [return: TImageIndex()]get {
                int _result;
                _result = base.ImageIndex;
                return _result;
            }
            [param: TImageIndex()]set {
                base.ImageIndex = value;
            }
        }
        [System.ComponentModel.DefaultValue((Int16)0)]
        [System.ComponentModel.Browsable(true)]
        public TShortCut ShortCut {
            get {
                TShortCut _result;
                _result = base.ShortCut;
                return _result;
            }
            set {
                base.ShortCut = value;
            }
        }
        /// <summary>
        /// Accessor pair for the secondary shortcut list, passed straight to the base class as in
        /// TFilePrintSetup.
        /// </summary>
        [SpecialName]public TShortCutList get_SecondaryShortCuts() {
            TShortCutList _result;
            _result = base.SecondaryShortCuts;
            return _result;
        }
        [SpecialName]public void set_SecondaryShortCuts([In] TShortCutList Value) {
            base.SecondaryShortCuts = Value;
        }
        public bool stored_SecondaryShortCuts() {
            bool _result;
            _result = base.stored_SecondaryShortCuts();
            return _result;
        }
        [System.ComponentModel.DefaultValue((Int16)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool Visible {
            get {
                bool _result;
                _result = base.Visible;
                return _result;
            }
            set {
                base.Visible = value;
            }
        }
        /// <summary>
        /// Synchronized wrappers around the base handlers, identical in behavior to the matching
        /// members of TFilePrintSetup.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]public TNotifyEvent get_BeforeExecute() {
            TNotifyEvent _result;
            _result = base.get_BeforeExecute();
            return _result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public void set_BeforeExecute(TNotifyEvent Value) {
            base.set_BeforeExecute(Value);
        }
        public event TNotifyEvent BeforeExecute {
            [MethodImpl(MethodImplOptions.Synchronized)]add {
                base.BeforeExecute += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove {
                base.BeforeExecute -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public TNotifyEvent get_OnAccept() {
            TNotifyEvent _result;
            _result = base.get_OnAccept();
            return _result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public void set_OnAccept(TNotifyEvent Value) {
            base.set_OnAccept(Value);
        }
        public event TNotifyEvent OnAccept {
            [MethodImpl(MethodImplOptions.Synchronized)]add {
                base.OnAccept += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove {
                base.OnAccept -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public TNotifyEvent get_OnCancel() {
            TNotifyEvent _result;
            _result = base.get_OnCancel();
            return _result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public void set_OnCancel(TNotifyEvent Value) {
            base.set_OnCancel(Value);
        }
        public event TNotifyEvent OnCancel {
            [MethodImpl(MethodImplOptions.Synchronized)]add {
                base.OnCancel += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove {
                base.OnCancel -= value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public THintEvent get_OnHint() {
            THintEvent _result;
            _result = base.get_OnHint();
            return _result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public void set_OnHint(THintEvent Value) {
            base.set_OnHint(Value);
        }
        public event THintEvent OnHint {
            [MethodImpl(MethodImplOptions.Synchronized)]add {
                base.OnHint += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove {
                base.OnHint -= value;
            }
        }
        /// <summary>
        /// Reads the base OnUpdate property directly. Assigning through set_OnUpdate replaces any
        /// handler already stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]public TNotifyEvent get_OnUpdate() {
            TNotifyEvent _result;
            _result = base.OnUpdate;
            return _result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public void set_OnUpdate(TNotifyEvent Value) {
            base.OnUpdate = Value;
        }
        /// <summary>
        /// Runs the shared StdActns unit initializer before first use, as the other actions in this
        /// unit also do.
        /// </summary>
        static TFilePageSetup() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdActns).TypeHandle);
        }
        public TFilePageSetup(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
    }
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.StdActns")]
    public class TFileExit : TCustomAction {
        /// <summary>
        /// Accepts every target, null included, so this action is never skipped for a lack of a
        /// suitable target.
        /// </summary>
        public override bool HandlesTarget(object Target) {
            bool _result;
            _result = true;
            return _result;
        }
        /// <summary>
        /// Target is ignored. If no main form exists, nothing happens at all, including the help
        /// shutdown.
        /// </summary>
        public override void ExecuteTarget(object Target) {
            // Command code passed to Application.HelpCommand before the main form is closed.
            const int HELP_QUIT = 2;
            if (Elrevia.Vcl.Units.Forms.Application.MainForm != null) {
                // The help command is sent first, so it goes out even if the close that follows is
                // later cancelled by the form.
                Elrevia.Vcl.Units.Forms.Application.HelpCommand(HELP_QUIT, 0);
                // Asks the main form to close. Whether the application then ends depends on the
                // form's own close handling.
                Elrevia.Vcl.Units.Forms.Application.MainForm.Close();
            }
        }
        [System.ComponentModel.Browsable(true)]
        public string Caption {
            get {
                string _result;
                _result = base.Caption;
                return _result;
            }
            [param: In]set {
                base.Caption = value;
            }
        }
        [System.ComponentModel.DefaultValue((Int16)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool Enabled {
            get {
                bool _result;
                _result = base.Enabled;
                return _result;
            }
            set {
                base.Enabled = value;
            }
        }
        [System.ComponentModel.DefaultValue((Int32)0)]
        [System.ComponentModel.Browsable(true)]
        public THelpContext HelpContext {
            get {
                THelpContext _result;
                _result = base.HelpContext;
                return _result;
            }
            set {
                base.HelpContext = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public string HelpKeyword {
            get {
                string _result;
                _result = base.HelpKeyword;
                return _result;
            }
            [param: In]set {
                base.HelpKeyword = value;
            }
        }
        [System.ComponentModel.DefaultValue((Int16)0)]
        [System.ComponentModel.Browsable(true)]
        public THelpType HelpType {
            get {
                THelpType _result;
                _result = base.HelpType;
                return _result;
            }
            set {
                base.HelpType = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public string Hint {
            get {
                string _result;
                _result = base.Hint;
                return _result;
            }
            [param: In]set {
                base.Hint = value;
            }
        }
        [System.ComponentModel.DefaultValue(-1)]
        [TImageIndex]
        [System.ComponentModel.Browsable(true)]
        public int ImageIndex {
            [return: TImageIndex()]get {
                int _result;
                _result = base.ImageIndex;
                return _result;
            }
            [param: TImageIndex()]set {
                base.ImageIndex = value;
            }
        }
        [System.ComponentModel.DefaultValue((Int16)0)]
        [System.ComponentModel.Browsable(true)]
        public TShortCut ShortCut {
            get {
                TShortCut _result;
                _result = base.ShortCut;
                return _result;
            }
            set {
                base.ShortCut = value;
            }
        }
        [SpecialName]public TShortCutList get_SecondaryShortCuts() {
            TShortCutList _result;
            _result = base.SecondaryShortCuts;
            return _result;
        }
        [SpecialName]public void set_SecondaryShortCuts([In] TShortCutList Value) {
            base.SecondaryShortCuts = Value;
        }
        public bool stored_SecondaryShortCuts() {
            bool _result;
            _result = base.stored_SecondaryShortCuts();
            return _result;
        }
        [System.ComponentModel.DefaultValue((Int16)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool Visible {
            get {
                bool _result;
                _result = base.Visible;
                return _result;
            }
            set {
                base.Visible = value;
            }
        }
        /// <summary>
        /// TFileExit exposes only hint and update handlers; it declares no BeforeExecute, OnAccept
        /// or OnCancel wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]public THintEvent get_OnHint() {
            THintEvent _result;
            _result = base.get_OnHint();
            return _result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public void set_OnHint(THintEvent Value) {
            base.set_OnHint(Value);
        }
        public event THintEvent OnHint {
            [MethodImpl(MethodImplOptions.Synchronized)]add {
                base.OnHint += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]remove {
                base.OnHint -= value;
            }
        }
        /// <summary>
        /// Reads the base OnUpdate directly; set_OnUpdate below replaces the stored handler rather
        /// than adding to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]public TNotifyEvent get_OnUpdate() {
            TNotifyEvent _result;
            _result = base.OnUpdate;
            return _result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]public void set_OnUpdate(TNotifyEvent Value) {
            base.OnUpdate = Value;
        }
        /// <summary>
        /// Ensures the StdActns unit initializer has run before TFileExit is used.
        /// </summary>
        static TFileExit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdActns).TypeHandle);
        }
        public TFileExit(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
    }
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.StdActns")]
    public class TSearchAction : TCommonDialogAction {
        /// <summary>
        /// Passed to SearchEdit as its last argument. The constructor sets it to false, and the
        /// code shown here only reads it.
        /// </summary>
        protected internal bool FFindFirst;
        /// <summary>
        /// Calls the base handler first, then drops FControl when that exact component is being
        /// removed. Without this, Search could later pass a released control to SearchEdit.
        /// </summary>
        protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove && object.Equals(AComponent, FControl)) {
                FControl = null;
            }
        }
        /// <summary>
        /// FDialog is read right after the base constructor returns, so it must already hold a
        /// TFindDialog. If it does not, the "as" cast gives null and the set_OnFind call throws.
        /// </summary>
        public TSearchAction(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            (FDialog as TFindDialog).set_OnFind(new TNotifyEvent(Search));
            FFindFirst = false;
        }
        /// <summary>
        /// The Disposed_ guard makes repeated calls harmless. The free notification on FControl is
        /// removed before base.Destroy, so the control no longer calls back into this action while
        /// it is being torn down.
        /// </summary>
        public override void Destroy() {
            if (!Disposed_) {
                if (FControl != null) {
                    FControl.RemoveFreeNotification(this);
                }
                base.Destroy();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Ignores Target and checks the screen's focused control instead. When that is not a
        /// TCustomEdit, it also sets Enabled to false as a side effect. It never sets Enabled back
        /// to true; UpdateTarget does that.
        /// </summary>
        public override bool HandlesTarget(object Target) {
            bool _result;
            _result = Elrevia.Vcl.Units.Forms.Screen.ActiveControl is TCustomEdit;
            if (!_result) {
                Enabled = false;
            }
            return _result;
        }
        /// <summary>
        /// Does nothing when FControl is null, so no message appears. Otherwise the search uses the
        /// dialog's current text and options, and a not-found result shows a message.
        /// </summary>
        public virtual void Search(object Sender) {
            string message;
            object[] args;
            // The FControl check comes first, so SearchEdit is never called with a null control.
            if (FControl != null && !Elrevia.Vcl.Units.StdActns.SearchEdit(FControl, (FDialog as TFindDialog).FindText, (FDialog as TFindDialog).Options, FFindFirst)) {
                // Loads the not-found format string from the Consts resources. Format then puts
                // the search text in as the first argument, for example the text "abc" becomes
                // argument 0.
                message = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:STextNotFound");
                args = new object[1];
                args[0] = (FDialog as TFindDialog).FindText;
                Elrevia.Vcl.Units.Dialogs.ShowMessage(Elrevia.Vcl.Units.SysUtils.Format(message, args));
            }
        }
        /// <summary>
        /// Enables the action only for a TCustomEdit that holds text. An empty edit has length 0,
        /// which gives model 0 and disables the action; an edit with 5 characters gives model 1 and
        /// enables it. A target that is not an edit always disables it.
        /// </summary>
        public override void UpdateTarget(object Target) {
            int model;
            // The "is" test is checked first and the "||" stops early, so GetTextLen is only
            // called when the cast is known to succeed.
            if (!(Target is TCustomEdit) || (Target as TCustomEdit).GetTextLen() <= 0) {
                model = 0;
            } else {
                model = 1;
            }
            Enabled = model != 0;
        }
        /// <summary>
        /// Stores the target as FControl, which is null for anything other than a TCustomEdit,
        /// before the base method runs. FreeNotification makes sure Notification is called if that
        /// control is removed while the dialog is still in use.
        /// </summary>
        public override void ExecuteTarget(object Target) {
            FControl = Target as TCustomEdit;
            if (FControl != null) {
                FControl.FreeNotification(this);
            }
            // The base implementation runs after FControl is set, so a find triggered from it
            // already sees the new control.
            base.ExecuteTarget(Target);
        }
        /// <summary>
        /// Runs the StdActns unit initializer before TSearchAction is first used, matching the
        /// other actions in this unit.
        /// </summary>
        static TSearchAction() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdActns).TypeHandle);
        }
    }
}
