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
    using Elrevia.Vcl.StdCtrls;
    
    ///<summary>Displays the last search command with its specified search criteria duplicated.</summary>
    public partial class TSearchFindNext : TCustomAction {
        /// <summary>
        /// The master find action whose dialog and options this action reuses; it may be null.
        /// </summary>
        internal TSearchFind FSearchFind;
        
        public TSearchFindNext(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            // The action stays enabled without an OnExecute handler; HandlesTarget and
            // UpdateTarget control Enabled instead.
            DisableIfNoHandler=false;
        }
        
        /// <summary>
        /// Handles a target only when a master is set, the master is enabled, and its dialog holds
        /// a non-empty find text. As a side effect, Enabled is set to the result.
        /// </summary>
        public override bool HandlesTarget(object Target) {
            bool handles;
            // A null or empty find text counts as length zero, so nothing can be repeated. Dialog
            // is read without a null check.
            if (FSearchFind != null
             && FSearchFind.Enabled
             && (FSearchFind.Dialog.FindText != null?FSearchFind.Dialog.FindText.Length:0)!=0) {handles=true;
            }
            else {
                handles=false;
            }
            Enabled=handles;
            return handles;
        }
        
        public override void UpdateTarget(object Target) {
            if (FSearchFind != null) {
                // Uses the same rule as HandlesTarget, so the enabled state matches whether a
                // repeat search is possible.
                Enabled=FSearchFind.Enabled && (FSearchFind.Dialog.FindText != null?FSearchFind.Dialog.FindText.Length:0)!=0;
            }
            else {
                Enabled=false;
            }
        }
        
        public override void ExecuteTarget(object Target) {
            if (FSearchFind != null) {
                // Points the master at this target before searching; a target that is not a
                // TCustomEdit sets FControl to null.
                FSearchFind.FControl=Target as TCustomEdit;
                FSearchFind.Search(Target);
            }
        }
        
        ///<summary>Defines a caption to show for an action in an action list editor.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public string Caption {
            get {
                return base.Caption;
            }
            [param: System.Runtime.InteropServices.In()]
            set {
                base.Caption = value;
            }
        }
        
        ///<summary>If Enabled is set to false, the action is disabled and any control associated with it is dimmed (unless it is a menu item).  An action's default value for Enabled is true.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(-1)))]
        public bool Enabled {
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
            get {
                return base.HelpContext;
            }
            set {
                base.HelpContext = value;
            }
        }
        
        ///<summary>Specifies a particular topic in the default help topic box.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public string HelpKeyword {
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
            [return: TImageIndex]
            get {
                return base.ImageIndex;
            }
            [param: TImageIndex]
            set {
                base.ImageIndex = value;
            }
        }
        
        ///<summary>TSearchFind which this action uses as a master.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TSearchFind SearchFind {
            get {
                return FSearchFind;
            }
            // Stored as given; the master is not checked or validated here.
            set {
                FSearchFind=value;
            }
        }
        
        ///<summary>Returns the primary keyboard shortcut.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(0)))]
        public TShortCut ShortCut {
            get {
                return base.ShortCut;
            }
            set {
                base.ShortCut = value;
            }
        }
        
        public TShortCutList get_SecondaryShortCuts() {
            return base.SecondaryShortCuts;
        }
        
        public void set_SecondaryShortCuts([System.Runtime.InteropServices.In()] TShortCutList Value) {
            base.SecondaryShortCuts = ((TShortCutList)(Value));
        }
        
        public bool stored_SecondaryShortCuts() {
            return base.stored_SecondaryShortCuts();
        }
        
        ///<summary>Action defaults to visible.  Calls ActionChanged when value added.</summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(-1)))]
        public new bool Visible {
            get {
                return base.Visible;
            }
            set {
                base.Visible = value;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.ActnList.THintEvent get_OnHint() {
            return base.get_OnHint();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnHint(Elrevia.Vcl.ActnList.THintEvent Value) {
            base.set_OnHint(Value);
        }
        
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
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate() {
            return base.get_OnUpdate();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnUpdate(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnUpdate(((Elrevia.Vcl.Classes.TNotifyEvent)(Value)));
        }
        
        /// <summary>
        /// Forces the Unit class constructor to run before this class is used.
        /// </summary>
        static TSearchFindNext() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor((typeof(Elrevia.Vcl.StdActns.Unit)).TypeHandle);
        }
    }
}
