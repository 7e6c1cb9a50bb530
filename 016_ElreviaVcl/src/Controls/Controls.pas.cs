/*
 * Pairs drag objects and actions with the controls and menus they serve, passing state changes on
 * to the parties involved. A drag object holds its control and reports the end of a drag to it; on
 * a rejected drop it first tells the control the drag was cancelled and then ends it with no
 * target. The custom control action keeps its dropdown menu, popup menu and dropdown flag in step
 * with every client link of type TControlActionLink, and re-registers for free notifications
 * whenever a menu changes. The published action class only re-exposes inherited members as
 * browsable and forwards each call to the base. Every static constructor forces the Unit class
 * constructor to run before the type is first used.
 */
namespace Elrevia.Vcl.Controls {
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.SysUtils;
    
    
    public partial class TBaseDragControlObject : TDragObject {
        
        /// <summary>
        /// Control whose drag this object represents; EndDrag skips its notification when this is
        /// null.
        /// </summary>
        internal TControl FControl;
        
        /// <summary>
        /// Passes the drop target and coordinates on to the control's DoEndDrag; does nothing when
        /// no control is set.
        /// </summary>
        protected internal virtual void EndDrag(object Target, int X, int Y) {
            if ((object)FControl != null) {
                FControl.DoEndDrag(Target, X, Y);
            }
        }
        
        /// <summary>
        /// The cancel notice comes before EndDrag, so the control sees the cancellation before the
        /// end event. For example, a rejected drop on target T at (10, 20) calls DragCanceled and
        /// then DoEndDrag(null, 10, 20).
        /// </summary>
        protected internal override void Finished(object Target, int X, int Y, bool Accepted) {
            if (!Accepted) {
                FControl.DragCanceled();
                Target = null;
            }
            this.EndDrag(Target, X, Y);
        }
        
        /// <summary>
        /// Reads and writes the field directly, so replacing the control sends no notification to
        /// either the old or the new one.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public TControl Control {
            get {
                return FControl;
            }
            set {
                FControl = value;
            }
        }
        
        /// <summary>
        /// The control may be assigned later through the Control property.
        /// </summary>
        public TBaseDragControlObject(TControl AControl) {
            FControl = AControl;
        }
        
        /// <summary>
        /// The base copies the shared drag state first. The control is copied only from another
        /// TBaseDragControlObject; any other source leaves FControl as it was.
        /// </summary>
        public override void Assign(TDragObject Source) {
            base.Assign(Source);
            if (Source is TBaseDragControlObject) {
                FControl = (Source as TBaseDragControlObject).Control;
            }
        }
        /// <summary>
        /// Runs the Unit class constructor before this type is first used, so unit-level setup
        /// always comes first.
        /// </summary>
        static TBaseDragControlObject() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

    }
}
namespace Elrevia.Vcl.Controls {
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.SysUtils;
    
    
    /// <summary>
    /// Action that controls can show with a dropdown menu and a popup menu. Each change is pushed
    /// to all TControlActionLink clients, and the action stays registered for free notifications on
    /// the menus it currently holds.
    /// </summary>
    public class TCustomControlAction : TCustomAction {
        
        /// <summary>
        /// Backing field for EnableDropdown; it is changed only through SetEnableDropdown, which
        /// first passes the new value on to the links.
        /// </summary>
        internal bool FEnableDropdown;
        
        /// <summary>
        /// Menu currently shown as the dropdown; while it is non-null, the action is registered for
        /// its free notification.
        /// </summary>
        internal TPopupMenu FDropdownMenu;
        
        /// <summary>
        /// Popup menu counterpart of FDropdownMenu, kept the same way.
        /// </summary>
        internal TPopupMenu FPopupMenu;
        
        /// <summary>
        /// Assigning an equal menu does nothing. Otherwise the old menu's free notification is
        /// dropped, each control link gets the new menu, the field is stored, the action registers
        /// with the new menu, and Change fires. Passing null clears the menu and registers with
        /// nothing.
        /// </summary>
        internal void SetDropdownMenu(TPopupMenu Value) {
            if (!object.Equals(FDropdownMenu, Value)) {
                if ((object)FDropdownMenu != null) {
                    FDropdownMenu.RemoveFreeNotification(this);
                }
                // Client entries that are not TControlActionLink are skipped and keep their
                // current menu.
                for (int i = 0; i <= (FClients.Count - 1); i++) {
                    if (FClients[i] is TControlActionLink) {
                        TControlActionLink Link = FClients[i] as TControlActionLink;
                        if ((object)Link != null) {
                            Link.SetDropdownMenu(Value);
                        }
                    }
                }
                // The field is stored only after every link has been updated.
                FDropdownMenu = Value;
                if ((object)FDropdownMenu != null) {
                    FDropdownMenu.FreeNotification(this);
                }
                // Change comes last, so listeners read the new menu from the field.
                this.Change();
            }
        }
        
        /// <summary>
        /// Works like SetDropdownMenu but needs no free notifications. Switching from false to true
        /// calls SetEnableDropdown(true) on each link, stores true and fires Change; setting true
        /// again does nothing.
        /// </summary>
        internal void SetEnableDropdown(bool Value) {
            if ((FEnableDropdown != Value)) {
                for (int i = 0; i <= (FClients.Count - 1); i++) {
                    if (FClients[i] is TControlActionLink) {
                        TControlActionLink Link = FClients[i] as TControlActionLink;
                        if ((object)Link != null) {
                            Link.SetEnableDropdown(Value);
                        }
                    }
                }
                FEnableDropdown = Value;
                this.Change();
            }
        }
        
        /// <summary>
        /// Same order of steps as SetDropdownMenu: unregister from the old menu, update the links,
        /// store the menu, register with the new one, then fire Change.
        /// </summary>
        internal void SetPopupMenu(TPopupMenu Value) {
            if (!object.Equals(FPopupMenu, Value)) {
                if ((object)FPopupMenu != null) {
                    FPopupMenu.RemoveFreeNotification(this);
                }
                for (int i = 0; i <= (FClients.Count - 1); i++) {
                    if (FClients[i] is TControlActionLink) {
                        TControlActionLink Link = FClients[i] as TControlActionLink;
                        if ((object)Link != null) {
                            Link.SetPopupMenu(Value);
                        }
                    }
                }
                FPopupMenu = Value;
                if ((object)FPopupMenu != null) {
                    FPopupMenu.FreeNotification(this);
                }
                this.Change();
            }
        }
        
        /// <summary>
        /// These properties are hidden from browsing; each setter goes through its Set method, so
        /// the client links and free notifications stay in step.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public TPopupMenu DropdownMenu {
            get {
                return FDropdownMenu;
            }
            set {
                this.SetDropdownMenu(value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool EnableDropdown {
            get {
                return FEnableDropdown;
            }
            set {
                this.SetEnableDropdown(value);
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public TPopupMenu PopupMenu {
            get {
                return FPopupMenu;
            }
            set {
                this.SetPopupMenu(value);
            }
        }
        /// <summary>
        /// The owner goes straight to the base action; the menus start null and dropdown starts
        /// false until they are set.
        /// </summary>
        public TCustomControlAction(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        /// <summary>
        /// Same forced Unit initialization as in the drag object.
        /// </summary>
        static TCustomControlAction() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

    }
}
namespace Elrevia.Vcl.Controls {
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.SysUtils;
    
    
    public partial class TControlAction : TCustomControlAction {
        
        /// <summary>
        /// Each property in this class makes an inherited member browsable and reads or writes the
        /// base member unchanged; the DefaultValue attributes are metadata only and set nothing.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(0)))]
        public bool AutoCheck {
            get {
                return base.AutoCheck;
            }
            set {
                base.AutoCheck = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public string Caption {
            get {
                return base.Caption;
            }
            set {
                base.Caption = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(((short)(0)))]
        public bool Checked {
            get {
                return base.Checked;
            }
            set {
                base.Checked = value;
            }
        }
        
        /// <summary>
        /// Writing through here still reaches SetDropdownMenu, so the links and notifications are
        /// updated as in the base class.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TPopupMenu DropdownMenu {
            get {
                return base.DropdownMenu;
            }
            set {
                base.DropdownMenu = value;
            }
        }
        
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
        
        /// <summary>
        /// Forwards to the base property, which only acts when the value actually changes.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(((short)(0)))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool EnableDropdown {
            get {
                return base.EnableDropdown;
            }
            set {
                base.EnableDropdown = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public int GroupIndex {
            get {
                return base.GroupIndex;
            }
            set {
                base.GroupIndex = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public THelpContext HelpContext {
            get {
                return base.HelpContext;
            }
            set {
                base.HelpContext = value;
            }
        }
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public string HelpKeyword {
            get {
                return base.HelpKeyword;
            }
            set {
                base.HelpKeyword = value;
            }
        }
        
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
        
        [System.ComponentModel.BrowsableAttribute(true)]
        public string Hint {
            get {
                return base.Hint;
            }
            set {
                base.Hint = value;
            }
        }
        
        /// <summary>
        /// Carries the TImageIndex attribute on the property, on the getter's return value and on
        /// the setter's parameter.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(-1)]
        [Elrevia.Vcl.ImgList.TImageIndex()]
        public int ImageIndex {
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
        /// Forwards to the base property, so SetPopupMenu updates the links and re-registers
        /// notifications.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public TPopupMenu PopupMenu {
            get {
                return base.PopupMenu;
            }
            set {
                base.PopupMenu = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(((short)(0)))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TShortCut ShortCut {
            get {
                return base.ShortCut;
            }
            set {
                base.ShortCut = value;
            }
        }
        
        /// <summary>
        /// Get and set methods stand in place of a property and pass the list straight to the base.
        /// </summary>
        public TShortCutList get_SecondaryShortCuts() {
            return base.SecondaryShortCuts;
        }
        
        public void set_SecondaryShortCuts(TShortCutList Value) {
            base.SecondaryShortCuts = Value;
        }
        
        /// <summary>
        /// Returns the base's decision on whether the secondary shortcuts are stored.
        /// </summary>
        public bool stored_SecondaryShortCuts() {
            return base.stored_SecondaryShortCuts();
        }
        
        [System.ComponentModel.DefaultValueAttribute(((short)(-1)))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool Visible {
            get {
                return base.Visible;
            }
            set {
                base.Visible = value;
            }
        }
        
        /// <summary>
        /// Synchronized on an instance method locks the action object, so these event accessors run
        /// one at a time per instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnExecute() {
            return base.get_OnExecute();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnExecute(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnExecute(Value);
        }
        
        /// <summary>
        /// Declared new, which hides the base accessors when called through this type; the calls
        /// still reach the base handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Elrevia.Vcl.ActnList.THintEvent get_OnHint() {
            return base.get_OnHint();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnHint(Elrevia.Vcl.ActnList.THintEvent Value) {
            base.set_OnHint(Value);
        }
        
        /// <summary>
        /// Adding and removing handlers goes through the base OnHint event, so both types share one
        /// handler list.
        /// </summary>
        public event Elrevia.Vcl.ActnList.THintEvent OnHint {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                base.OnHint += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                base.OnHint -= value;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate() {
            return base.get_OnUpdate();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnUpdate(Elrevia.Vcl.Classes.TNotifyEvent Value) {
            base.set_OnUpdate(Value);
        }
        /// <summary>
        /// Adds no state of its own; all setup happens in the base constructor.
        /// </summary>
        public TControlAction(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        static TControlAction() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

    }
}
namespace Elrevia.Vcl.Controls {
    using Elrevia.Vcl;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Delphi;
    
    
    /// <summary>
    /// Alias type whose only job is to report the type it stands for.
    /// </summary>
    public class TControlActionLinkClass : TAliasTypeBase {
        public TControlActionLinkClass() {
        }
        
        /// <summary>
        /// Always returns the nested type TControlActionLink.gc.
        /// </summary>
        public System.Type GetOriginalType() {
            return typeof(TControlActionLink.gc);
        }
    }
}
