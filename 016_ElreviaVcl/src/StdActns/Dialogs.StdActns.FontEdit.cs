/*
 * Binds an action to a font dialog. GetDialogClass picks the TFontDialog side for the inherited
 * dialog handling, and GetDialog, surfaced as the read-only Dialog property, returns the inherited
 * FDialog field typed as TFontDialog. Except for Dialog, each property, get_/set_ pair and event
 * accessor passes straight through to the TCommonDialogAction base, which holds all the state. All
 * event accessors and event get_/set_ methods are Synchronized, locking on the action instance for
 * each call. The static constructor makes the unit's class initialization run before the class is
 * first used.
 */
namespace Elrevia.Vcl.StdActns
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using System;
    using System.ComponentModel;
    
    ///<summary>Allows editing of fonts</summary>
    public partial class TFontEdit : TCommonDialogAction {
        /// <summary>
        /// Looks up FDialog afresh on each call. The `as` cast returns null if FDialog is null or
        /// is not a TFontDialog, so users of Dialog must check for null.
        /// </summary>
        internal Elrevia.Vcl.Dialogs.TFontDialog GetDialog() {
            return FDialog as Elrevia.Vcl.Dialogs.TFontDialog;
        }
        
        /// <summary>
        /// Overrides the base's dialog-class choice with the value taken from TFontDialog; the
        /// TAliasType attribute tags the result with the TCommonDialogClass alias.
        /// </summary>
        [return: TAliasType(typeof(TCommonDialogClass))]
        protected internal override Elrevia.Vcl.Dialogs.TCommonDialog.iw GetDialogClass() {
            return Elrevia.Vcl.Dialogs.TFontDialog.kd.cpa;
        }
        
        ///<summary>Defines a caption to show for an action in an action list editor.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public string Caption {
            // Redeclares the base Caption without new and forwards both ways; the value lives only
            // in the base, and Browsable(true) shows it in property grids.
            get {
                return base.Caption;
            }
            // In marks the parameter as input-only for interop marshalling and has no effect on
            // managed calls.
            [param: System.Runtime.InteropServices.In()]
            set {
                base.Caption = value;
            }
        }
        
        ///<summary>Gets the associated dialog</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public Elrevia.Vcl.Dialogs.TFontDialog Dialog {
            // Has no setter, so the dialog cannot be replaced through it; it yields null in the
            // same cases as GetDialog.
            get {
                return GetDialog();
            }
        }
        
        ///<summary>If Enabled is set to false, the action is disabled and any control associated with it is dimmed (unless it is a menu item).  An action's default value for Enabled is true (action is enabled).</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(-1)))]
        public bool Enabled {
            // Straight pass-through; whatever happens on a change is done by the base setter.
            get {
                return base.Enabled;
            }
            set {
                base.Enabled = value;
            }
        }
        
        ///<summary>Help ID associated with an action.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public THelpContext HelpContext {
            // With DefaultValue(0), designers treat 0 as the reset value and do not persist it.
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
            // No validation here; any string, including null, is passed to the base as is.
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
            // Pass-through; the designer default is the enum value cast from short 0.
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
            // Pass-through; the base stores the hint text.
            get {
                return base.Hint;
            }
            [param: System.Runtime.InteropServices.In()]
            set {
                base.Hint = value;
            }
        }
        
        ///<summary>Specifies which buttons in an image list of buttons will be displayed as the default for an action.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((-1))]
        [TImageIndex]
        public new int ImageIndex {
            // Uses new to hide the base ImageIndex but reads and writes the same base value. The
            // TImageIndex attributes mark the property, the getter result and the setter argument
            // as an image index, with -1 as the designer default.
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
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(0)))]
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
        /// The secondary shortcuts appear as get_, set_ and stored_ methods instead of a property;
        /// this returns the base property's value.
        /// </summary>
        public TShortCutList get_SecondaryShortCuts() {
            return base.SecondaryShortCuts;
        }
        
        /// <summary>
        /// The TShortCutList cast changes nothing since the parameter is already that type.
        /// </summary>
        public void set_SecondaryShortCuts([System.Runtime.InteropServices.In()] TShortCutList Value) {
            base.SecondaryShortCuts = ((TShortCutList)(Value));
        }
        
        /// <summary>
        /// Defers entirely to the base on whether the list is persisted.
        /// </summary>
        public bool stored_SecondaryShortCuts() {
            return base.stored_SecondaryShortCuts();
        }
        
        ///<summary>Action defaults to visible.  Calls ActionChanged when value added.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(-1)))]
        public new bool Visible {
            // Hides the base Visible with new while forwarding to it; the designer default is
            // short -1.
            get {
                return base.Visible;
            }
            set {
                base.Visible = value;
            }
        }
        
        /// <summary>
        /// Synchronized takes the instance lock, so this cannot overlap with other synchronized
        /// event members on the same action.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_BeforeExecute() {
            return base.get_BeforeExecute();
        }
        
        /// <summary>
        /// Forwards to the base setter while holding the instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_BeforeExecute(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_BeforeExecute(Value);
        }
        
        ///<summary>Occurs before an action is activated.</summary>
        public event Elrevia.Vcl.Classes.TNotifyEvent BeforeExecute {
            // Both accessors lock the instance, so parallel subscribe and unsubscribe calls on one
            // action run one at a time.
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
        /// Returns the base handler under the instance lock; nothing is kept in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnAccept() {
            return base.get_OnAccept();
        }
        
        /// <summary>
        /// Passes the handler unchanged to the base setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnAccept(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnAccept(Value);
        }
        
        /// <summary>
        /// Handlers are combined into the base OnAccept event, not kept here.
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
        /// Forwards to the base while holding the instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnCancel() {
            return base.get_OnCancel();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCancel(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnCancel(Value);
        }
        
        /// <summary>
        /// Mirrors OnAccept, targeting the base OnCancel event.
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
        /// Typed as THintEvent, unlike the TNotifyEvent members; forwarded under the instance lock.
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
        /// Subscribe and unsubscribe go to the base OnHint event under the instance lock.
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
        /// Forwarded under the instance lock, like the other event getters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate() {
            return base.get_OnUpdate();
        }
        
        /// <summary>
        /// Value is already a TNotifyEvent, so the cast does nothing before the base setter
        /// receives it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnUpdate(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnUpdate(((Elrevia.Vcl.Classes.TNotifyEvent)(Value)));
        }
        
        /// <summary>
        /// Runs the class constructor of Elrevia.Vcl.StdActns.Unit ahead of first use of TFontEdit;
        /// the runtime runs it only once, so repeat calls do nothing.
        /// </summary>
        static TFontEdit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Elrevia.Vcl.StdActns.Unit)).TypeHandle);
        }
        
        /// <summary>
        /// Only forwards the owner to the base constructor; TCommonDialogAction sets up all initial
        /// state.
        /// </summary>
        public TFontEdit(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
    }
}
