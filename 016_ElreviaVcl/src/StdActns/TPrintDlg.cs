/*
 * Declares a print-dialog action that ties the action to TPrintDialog and re-exposes inherited
 * members with designer attributes. GetDialogClass supplies the dialog class value, and
 * GetPrintDialog reads the inherited FDialog field back as a TPrintDialog for the read-only Dialog
 * property. Every other member hides a base member with new and forwards straight to base, adding
 * only BrowsableAttribute, DefaultValueAttribute or Synchronized locking. None of them keeps state
 * of its own.
 */
namespace Elrevia.Vcl.StdActns {
    using Elrevia.Delphi;
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl;
    using System.ComponentModel;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Dialogs;
    using static Elrevia.Vcl.Dialogs.Unit;
    using static Elrevia.Vcl.StrUtils.Unit;
    
    
    /// <summary>
    /// Represents the Delphi class TPrintDlg.
    /// </summary>
    public partial class TPrintDlg : Elrevia.Vcl.StdActns.TCommonDialogAction {
        
        /// <summary>
        /// Uses as, so the result is null rather than an exception when FDialog is null or holds
        /// some other type. Callers of Dialog must allow for null.
        /// </summary>
        internal Elrevia.Vcl.Dialogs.TPrintDialog GetPrintDialog() => FDialog as Elrevia.Vcl.Dialogs.TPrintDialog;

        /// <summary>
        /// Returns the value found at TPrintDialog.kf.cpc instead of null. This sets the action
        /// apart from TBrowseForFolder, whose override returns null and which runs the shell call
        /// itself.
        /// </summary>
        [return: TAliasTypeAttribute(typeof(Elrevia.Vcl.StdActns.TCommonDialogClass))]
        protected internal override Elrevia.Vcl.Dialogs.TCommonDialog.iw GetDialogClass() {
            return Elrevia.Vcl.Dialogs.TPrintDialog.kf.cpc;
        }

		/// <summary>
		/// Represents the Delphi property Property:TPrintDlg.Dialog.
		/// </summary>
        [BrowsableAttribute(true)]
        public Elrevia.Vcl.Dialogs.TPrintDialog Dialog {
            // Read-only: with no setter, code cannot swap in another dialog through this property,
            // and its value follows FDialog.
            get {
                return GetPrintDialog();
            }
        }
        
		/// <summary>
		/// Initializes a new instance of the <see cref="TPrintDlg"/> class.
        /// </summary>
        /// <param name="AOwner">Component</param>
        public TPrintDlg(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }

        /// <summary>
        /// Represents the Delphi property Property:TPrintDlg.Caption.
        /// </summary>
        [BrowsableAttribute(true)]
        public new string Caption {
            // Caption and the properties after it are re-declared with new to attach designer
            // attributes. Each getter and setter forwards to base, so the values live only in the
            // base class.
            get {
                return base.Caption;
            }
            [param: In]
            set {
                base.Caption = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TPrintDlg.Enabled.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public new bool Enabled {
            // DefaultValueAttribute tells designers and serializers which value counts as the
            // default, so only values that differ from it are written out. Here the default is
            // given as (short)(-1).
            get {
                return base.Enabled;
            }
            set {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TPrintDlg.HelpContext.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(0)]
        public new Elrevia.Vcl.Classes.THelpContext HelpContext {
            // A default of 0 means designers that honour DefaultValueAttribute treat a HelpContext
            // of 0 as unchanged.
            get {
                return base.HelpContext;
            }
            set {
                base.HelpContext = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TPrintDlg.HelpKeyword.
        /// </summary>
        [BrowsableAttribute(true)]
        public new string HelpKeyword {
            // [param: In] on the setter marks the value as input-only for interop marshalling and
            // has no effect on plain managed calls.
            get {
                return base.HelpKeyword;
            }
            [param: In]
            set {
                base.HelpKeyword = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TPrintDlg.HelpType.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new Elrevia.Vcl.Classes.THelpType HelpType {
            get {
                return base.HelpType;
            }
            set {
                base.HelpType = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TPrintDlg.Hint.
        /// </summary>
        [BrowsableAttribute(true)]
        public new string Hint {
            // Because new hides rather than overrides, a caller typed as the base class reaches
            // base.Hint directly. Both paths end in the same base member, but logic added here
            // would run only for callers typed as TPrintDlg.
            get {
                return base.Hint;
            }
            [param: In]
            set {
                base.Hint = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TPrintDlg.ImageIndex.
        /// </summary>
        [BrowsableAttribute(true)]
        [Elrevia.Vcl.ImgList.TImageIndex()]
        [DefaultValueAttribute(- 1)]
        public new int ImageIndex {
            // The TImageIndex attribute sits on the property, the getter's return value and the
            // setter's parameter. The default of -1 is what designers compare against before
            // writing the value.
            [return: Elrevia.Vcl.ImgList.TImageIndex()]
            get {
                return base.ImageIndex;
            }
            [param: Elrevia.Vcl.ImgList.TImageIndex()]
            set {
                base.ImageIndex = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property Property:TPrintDlg.ShortCut.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new Elrevia.Vcl.Classes.TShortCut ShortCut {
            // The ShortCut value passes to base unchanged. A default of (short)0 means a zero
            // shortcut is not written by serializers that honour DefaultValueAttribute.
            get {
                return base.ShortCut;
            }
            set {
                base.ShortCut = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TPrintDlg.SecondaryShortCuts.
        /// </summary>
        public new Elrevia.Vcl.ActnList.TShortCutList get_SecondaryShortCuts() {
            // SecondaryShortCuts appears as a get_, set_ and stored_ method trio instead of a C#
            // property. Each forwards to base, so code elsewhere must call these methods by name.
            return base.SecondaryShortCuts;
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TPrintDlg.SecondaryShortCuts.
        /// </summary>
        public new void set_SecondaryShortCuts([In] Elrevia.Vcl.ActnList.TShortCutList Value) {
            base.SecondaryShortCuts = Value;
        }
        
        /// <summary>
        /// Represents the Delphi IndexedProperty stored:TPrintDlg.SecondaryShortCuts.
        /// </summary>
        public new System.Boolean stored_SecondaryShortCuts() {
            // The stored flag for SecondaryShortCuts comes unchanged from base.
            return base.stored_SecondaryShortCuts();
        }

        /// <summary>
        /// Represents the Delphi property Property:TPrintDlg.Visible.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public new bool Visible {
            get {
                return base.Visible;
            }
            set {
                base.Visible = value;
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TPrintDlg.BeforeExecute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_BeforeExecute() {
            // Synchronized locks on this instance for the whole call. get_BeforeExecute,
            // set_BeforeExecute and the event accessors therefore run one at a time with each
            // other and with every other Synchronized member of the same object.
            return base.get_BeforeExecute();
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TPrintDlg.BeforeExecute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_BeforeExecute([In] Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_BeforeExecute(Value);
        }
        
        /// <summary>
        /// Represents the Delphi event TPrintDlg.BeforeExecute.
        /// </summary>
        public new event Elrevia.Vcl.Classes.TNotifyEvent BeforeExecute {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Add and remove go straight to the base event, so combining and removal follow
                // the base event's rules, unlike the single-handler events of TBrowseForFolder.
                base.BeforeExecute += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.BeforeExecute -= value;
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TPrintDlg.OnAccept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnAccept() {
            // OnAccept, OnCancel and OnHint repeat the BeforeExecute pattern: a synchronized get_
            // and set_ pair plus an event whose accessors forward to base.
            return base.get_OnAccept();
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TPrintDlg.OnAccept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnAccept([In] Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnAccept(Value);
        }
        
        /// <summary>
        /// Represents the Delphi event TPrintDlg.OnAccept.
        /// </summary>
        public new event Elrevia.Vcl.Classes.TNotifyEvent OnAccept {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnAccept += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnAccept -= value;
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TPrintDlg.OnCancel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnCancel() {
            // OnCancel exposes the same base handler through two routes, the get_ and set_ pair
            // and the event, and both lock on this instance.
            return base.get_OnCancel();
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TPrintDlg.OnCancel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnCancel([In] Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnCancel(Value);
        }
        
        /// <summary>
        /// Represents the Delphi event TPrintDlg.OnCancel.
        /// </summary>
        public new event Elrevia.Vcl.Classes.TNotifyEvent OnCancel {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnCancel += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnCancel -= value;
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TPrintDlg.OnHint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.ActnList.THintEvent get_OnHint() {
            // OnHint uses THintEvent rather than TNotifyEvent; the delegate type must match the
            // base member it forwards to.
            return base.get_OnHint();
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TPrintDlg.OnHint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnHint([In] Elrevia.Vcl.ActnList.THintEvent Value) {
            base.set_OnHint(Value);
        }
        
        /// <summary>
        /// Represents the Delphi event TPrintDlg.OnHint.
        /// </summary>
        public new event Elrevia.Vcl.ActnList.THintEvent OnHint {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnHint += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnHint -= value;
            }
        }

        /// <summary>
        /// Represents the Delphi property IndexedProperty:TPrintDlg.OnUpdate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate() {
            // OnUpdate is exposed only as a get_ and set_ pair that forwards Value unchanged, so
            // what a null Value does is decided by base.
            return base.get_OnUpdate();
        }
        
        /// <summary>
        /// Represents the Delphi property IndexedProperty:TPrintDlg.OnUpdate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnUpdate([In] Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnUpdate(Value);
        }
    }
}
