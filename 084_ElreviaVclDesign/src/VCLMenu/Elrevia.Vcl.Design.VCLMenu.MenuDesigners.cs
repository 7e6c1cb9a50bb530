/*
 * Gives the form designer native editor windows for menus. TVCLSiteDesigner drives a TSiteEditor
 * for the horizontal menu bar. TContextMenuDesigner limits that designer to TPopupMenu instances.
 * TPopupMenuDesigner drives a TMenuEditor for vertical drop-downs. Each constructor finds the host
 * control's window, parents a new editor window to that window's parent, and routes the editor's
 * kill-focus event back to the designer. Redraw lays out the editor, then positions and redraws
 * the open child drop-down, so redraws cascade down the open chain. On focus loss, the global site
 * designer is hidden unless focus moved into one of its menu designers.
 */
namespace Elrevia.Vcl.Design.VCLMenu {
    using System;
    using Elrevia.Delphi.System;
    using System.Xml.Serialization;
    using Elrevia.Vcl;
    using System.ComponentModel;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    using System.Drawing;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Design.VCLMenuDesigner;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.ShlObj;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Studio.ToolsAPI;
    using Elrevia.Vcl.Design.DesignInterfaces;
    using Elrevia.Vcl.Design.VCLMenuEditor;
    
    
    /// <summary>
    /// Site designer for a form's main menu: it owns a Elrevia.Vcl.Design.VCLMenuDesigner.TSiteEditor window and forwards
    /// visibility, activation and editing state to it, while most other members just pass through
    /// to TSiteDesigner.
    /// </summary>
    public class TVCLSiteDesigner : Elrevia.Vcl.Design.VCLMenuDesigner.TSiteDesigner, IVCLWin32MenuDesigner, IVCLWin32Menu, Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface, Elrevia.Vcl.Design.VCLMenuDesigner.ISize, Elrevia.Vcl.Design.VCLMenuDesigner.IMenuDesigner {
        
        /// <summary>
        /// Native window that renders this designer. It is created in the constructor and freed in
        /// Dispose. GetActive, SetActive, SetEditedItem, SetVisible and GetHandle all delegate to
        /// it.
        /// </summary>
        internal Elrevia.Vcl.Design.VCLMenuDesigner.TSiteEditor MenuEditor;
        
        /// <summary>
        /// Menu currently bound to this designer. SetMenu compares against it so that setting the
        /// same menu again does nothing.
        /// </summary>
        internal TMenu currentMenu;
        
        /// <summary>
        /// Window handle that received focus. DoKillFocus records it so CheckKillFocus can compare
        /// each designer's surface handle against it.
        /// </summary>
        internal int focusHandle;
        
        /// <summary>
        /// CheckKillFocus sets this when the focused window belongs to one of the menu designers.
        /// DoKillFocus resets it at the start of each check.
        /// </summary>
        internal bool focusInSubMenu;
        
        /// <summary>
        /// Creates and wires the editor window, then registers four callbacks with the manager's
        /// control: parent activation, size calculation, container repaint and parent move. This
        /// lets events on the host control reach this designer.
        /// </summary>
        public TVCLSiteDesigner(Elrevia.Vcl.Design.VCLMenuDesigner.IMenuManager AManager) : 
                base(AManager) {
            this.currentMenu = null;
            object control = ((object)(AManager.Control));
            bool supported;
            int parentHandle;
            Elrevia.Vcl.Design.VCLMenuDesigner.ICallback callback;
            Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface surface;
            object surfaceObject;
            // The editor is created only when the host control exposes IWindowsSurface and its
            // window has a non-zero parent. The editor is reparented to that parent, so it is a
            // sibling of the host control's window rather than a child of it.
            supported = Elrevia.Vcl.Units.SysUtils.Supports(control, typeof(Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface).TypeHandle, out surfaceObject);
            surface = ((Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface)(surfaceObject));
            if (supported) {
                parentHandle = ((int)(Elrevia.Vcl.Windows.Unit.GetParent(((uint)(surface.Handle)))));
                if ((parentHandle != 0)) {
                    this.MenuEditor = new Elrevia.Vcl.Design.VCLMenuDesigner.TSiteEditor();
                    Elrevia.Vcl.Windows.Unit.SetParent(this.MenuEditor.Handle, ((uint)(parentHandle)));
                }
            }
            this.MenuEditor.BringToFront();
            this.MenuEditor.Designer = ((Elrevia.Vcl.Design.VCLMenuDesigner.IMenuDesigner)(this));
            // Routes the editor's focus loss to DoKillFocus, which decides whether the whole menu
            // designer hides.
            this.MenuEditor.set_OnKillFocus(new Elrevia.Vcl.Design.VCLMenuDesigner.TKillFocusEvent(this.DoKillFocus));
            // Masks out only the csLoading flag, leaving the other ComponentState flags as they
            // were.
            this.MenuEditor.ComponentState = (this.MenuEditor.ComponentState & ~Elrevia.Vcl.Classes.TComponentState.csLoading);
            // Each callback is given this designer before registration so it has a designer to
            // call back into.
            callback = ((Elrevia.Vcl.Design.VCLMenuDesigner.ICallback)(new Elrevia.Vcl.Design.VCLMenuDesigner.TParentActivateCallback()));
            callback.Designer = ((Elrevia.Vcl.Design.VCLMenuDesigner.ISiteDesigner)(this));
            this.Manager.Control.RegisterCallback(callback);
            callback = ((Elrevia.Vcl.Design.VCLMenuDesigner.ICallback)(new Elrevia.Vcl.Design.VCLMenuDesigner.TCalcSizeCallback()));
            callback.Designer = ((Elrevia.Vcl.Design.VCLMenuDesigner.ISiteDesigner)(this));
            this.Manager.Control.RegisterCallback(callback);
            callback = ((Elrevia.Vcl.Design.VCLMenuDesigner.ICallback)(new Elrevia.Vcl.Design.VCLMenuDesigner.TContainerRepaintCallback()));
            callback.Designer = ((Elrevia.Vcl.Design.VCLMenuDesigner.ISiteDesigner)(this));
            this.Manager.Control.RegisterCallback(callback);
            callback = ((Elrevia.Vcl.Design.VCLMenuDesigner.ICallback)(new Elrevia.Vcl.Design.VCLMenuDesigner.TParentMoveCallback()));
            callback.Designer = ((Elrevia.Vcl.Design.VCLMenuDesigner.ISiteDesigner)(this));
            this.Manager.Control.RegisterCallback(callback);
        }
        
        /// <summary>
        /// Frees the editor window before the base teardown. The Disposed_ flag turns repeated
        /// Dispose calls into no-ops.
        /// </summary>
        public override void Dispose() {
            if ((this.Disposed_ == false)) {
                this.MenuEditor.Free();
                base.Dispose();
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Run per designer by DoKillFocus. Sets focusInSubMenu when the designer's window surface
        /// handle equals the recorded focusHandle. Designers that don't expose IWindowsSurface
        /// never set the flag.
        /// </summary>
        public void CheckKillFocus(Elrevia.Vcl.Design.VCLMenuDesigner.IMenuDesigner Designer) {
            object designerObject = ((object)(Designer));
            bool supported;
            Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface surface;
            object surfaceObject;
            supported = Elrevia.Vcl.Units.SysUtils.Supports(designerObject, typeof(Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface).TypeHandle, out surfaceObject);
            surface = ((Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface)(surfaceObject));
            if ((supported && (this.focusHandle == surface.Handle))) {
                this.focusInSubMenu = true;
            }
        }
        
        /// <summary>
        /// Handles the editor losing focus, where ActiveHandle is the window that now has focus.
        /// Every submenu designer of the global site designer, and the site designer itself, is
        /// checked against it. If focus moved to an open drop-down whose handle matches,
        /// focusInSubMenu becomes true and the menu stays shown. If focus moved to an unrelated
        /// window, nothing matches and the site designer is hidden.
        /// </summary>
        public void DoKillFocus(int ActiveHandle) {
            this.focusInSubMenu = false;
            Elrevia.Vcl.Design.VCLMenuDesigner.ISiteDesigner siteDesigner = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetMenuDesigner();
            // Must be stored before the checks below, because CheckKillFocus reads it.
            this.focusHandle = ActiveHandle;
            siteDesigner.ForEachSubMenuDesigner(new Elrevia.Vcl.Design.VCLMenuDesigner.TDesignerEvent(this.CheckKillFocus));
            this.CheckKillFocus(siteDesigner);
            if ((this.focusInSubMenu == false)) {
                siteDesigner.Visible = false;
            }
        }
        
        public override void SetSelectedItem(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Value) {
            base.SetSelectedItem(Value);
        }
        
        /// <summary>
        /// The editor's editing mode follows whether an item is being edited: a non-null item turns
        /// it on, null turns it off.
        /// </summary>
        public override void SetEditedItem(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Value) {
            base.SetEditedItem(Value);
            if ((Value == null)) {
                this.MenuEditor.Editing = false;
            }
            else {
                this.MenuEditor.Editing = true;
            }
        }
        
        /// <summary>
        /// Acts only on a real change, so repeated calls with the same value neither re-show nor
        /// re-hide the editor. The base state is updated before the window is shown or hidden.
        /// </summary>
        public override void SetVisible(bool Value) {
            bool showValue = true;
            if ((this.Visible != Value)) {
                if ((Value == showValue)) {
                    base.SetVisible(Value);
                    this.MenuEditor.Show();
                }
                else {
                    base.SetVisible(Value);
                    this.MenuEditor.Hide();
                }
            }
        }
        
        public override bool GetActive() {
            return this.MenuEditor.Active;
        }
        
        public override void SetActive(bool Value) {
            this.MenuEditor.Active = Value;
        }
        
        /// <summary>
        /// Resizes the editor and finds the item whose drop-down is visible. It places that
        /// drop-down under the item and redraws it, then refreshes this editor. If several items
        /// have visible drop-downs, the last one in the list is used.
        /// </summary>
        public override void Redraw() {
            bool visibleValue = true;
            int lastIndex;
            int index;
            Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem item;
            Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem openItem = null;
            this.MenuEditor.DoResize();
            int firstIndex = 0;
            lastIndex = (this.Items.Count() - 1);
            index = firstIndex;
            // With an empty list, lastIndex is -1, the loop is skipped and no drop-down is
            // positioned. Otherwise lastIndex becomes one past the end, so 3 items visit indices
            // 0, 1 and 2.
            if ((lastIndex >= index)) {
                lastIndex = (lastIndex + 1);
                do {
                    item = this.Items[index];
                    if (((item.SubMenuDesigner != null) 
                                && (item.SubMenuDesigner.Visible == visibleValue))) {
                        openItem = item;
                    }
                    index = (index + 1);
                }
                while ((index != lastIndex));
            }
            if ((openItem != null)) {
                // Menu-bar drop-downs open below their item: left is the designer's left plus the
                // item's left, and top is the designer's top plus the item's height. Example: a
                // designer at (10, 40) and an item at left 60 with height 20 put the drop-down at
                // (70, 60).
                openItem.SubMenuDesigner.Left = (openItem.Designer.Left + openItem.Left);
                openItem.SubMenuDesigner.Top = (openItem.Designer.Top + openItem.Height);
                openItem.SubMenuDesigner.Redraw();
            }
            this.MenuEditor.Refresh();
        }
        
        public void Select(Elrevia.Vcl.Menus.TMenuItem MenuItem) {
            Unit.ContainsItemInDesigner(this.Items, MenuItem);
        }
        
        public virtual TMenu GetMenu() {
            return this.currentMenu;
        }
        
        /// <summary>
        /// Rebinding happens only when the menu actually changes. If the item list implements
        /// IVCLWin32MenuItem, it is pointed at the new menu's root Items, read back through the
        /// virtual GetMenu.
        /// </summary>
        public virtual void SetMenu(TMenu Value) {
            if ((object.Equals(this.currentMenu, Value) == false)) {
                this.currentMenu = Value;
                object itemsObject = ((object)(this.Items));
                bool supported;
                IVCLWin32MenuItem menuItem;
                object menuItemObject;
                supported = Elrevia.Vcl.Units.SysUtils.Supports(itemsObject, typeof(IVCLWin32MenuItem).TypeHandle, out menuItemObject);
                menuItem = ((IVCLWin32MenuItem)(menuItemObject));
                if (supported) {
                    menuItem.MenuItem = this.Menu.Items;
                }
            }
        }
        
        /// <summary>
        /// Hidden from the property inspector. Reads and writes go through the virtual GetMenu and
        /// SetMenu, so a subclass can filter which menus are accepted.
        /// </summary>
        [Browsable(false)]
        public TMenu Menu {
            get {
                return this.GetMenu();
            }
            set {
                this.SetMenu(value);
            }
        }
        
        /// <summary>
        /// Returns the editor window's unsigned handle cast to int.
        /// </summary>
        public int GetHandle() {
            return ((int)(this.MenuEditor.Handle));
        }
        
        [Browsable(false)]
        public int Handle {
            get {
                return this.Handle;
            }
        }
        
        /// <summary>
        /// Forces Unit's static constructor to run before this type is used, so unit-level
        /// initialization is complete first.
        /// </summary>
        static TVCLSiteDesigner() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// From here to the end of the class, each member forwards unchanged to the TSiteDesigner
        /// implementation.
        /// </summary>
        public bool GetVisible() {
            return base.GetVisible();
        }

        public bool GetMarked() {
            return base.GetMarked();
        }

        public override void SetMarked(bool Value) {
            base.SetMarked(Value);
        }

        public Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem GetParent() {
            return base.GetParent();
        }

        public override void SetParent(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Value) {
            base.SetParent(Value);
        }

        public Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItemList GetItems() {
            return base.GetItems();
        }

        public Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem GetSelectedItem() {
            return base.GetSelectedItem();
        }

        public Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem GetEditedItem() {
            return base.GetEditedItem();
        }

        public Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem GetDragItem() {
            return base.GetDragItem();
        }

        public void SetDragItem(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Value) {
            base.SetDragItem(Value);
        }

        public Elrevia.Vcl.Design.VCLMenuDesigner.IMenuManager GetManager() {
            return base.GetManager();
        }

        public void SetManager(Elrevia.Vcl.Design.VCLMenuDesigner.IMenuManager Value) {
            base.SetManager(Value);
        }

        public override void Activate(Elrevia.Vcl.Design.VCLMenuDesigner.IMenuDesigner Designer, System.Boolean Active) {
            base.Activate(Designer, Active);
        }

        public void OnBeginDrag(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem DragItem, ref System.Boolean Accept) {
            base.OnBeginDrag(DragItem, ref Accept);
        }

        public override void OnDragOver(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem DragItem, Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem OverItem, ref System.Boolean Accept) {
            base.OnDragOver(DragItem, OverItem, ref Accept);
        }

        public override void OnDragDrop(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem DragItem, Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem OverItem) {
            base.OnDragDrop(DragItem, OverItem);
        }

        public void OnKeyPress(Elrevia.Vcl.Design.VCLMenuDesigner.TKey Key, Elrevia.Vcl.Classes.TShiftState Shift) {
            base.OnKeyPress(Key, Shift);
        }

        public void OnDoubleClick(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Item) {
            base.OnDoubleClick(Item);
        }

        public void OnClick(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Item) {
            base.OnClick(Item);
        }

        /// <summary>
        /// These position and size accessors back the ISize interface, and Assign copies another
        /// ISize through the base.
        /// </summary>
        public override System.Int32 GetLeft() {
            return base.GetLeft();
        }

        public override void SetLeft(System.Int32 Value) {
            base.SetLeft(Value);
        }

        public override System.Int32 GetTop() {
            return base.GetTop();
        }

        public override void SetTop(System.Int32 Value) {
            base.SetTop(Value);
        }

        public override System.Int32 GetWidth() {
            return base.GetWidth();
        }

        public override void SetWidth(System.Int32 Value) {
            base.SetWidth(Value);
        }

        public override System.Int32 GetHeight() {
            return base.GetHeight();
        }

        public override void SetHeight(System.Int32 Value) {
            base.SetHeight(Value);
        }

        public override void Assign(Elrevia.Vcl.Design.VCLMenuDesigner.ISize Size) {
            base.Assign(Size);
        }
    }
    
    /// <summary>
    /// Site designer limited to popup menus. SetMenu ignores any menu whose runtime type is not
    /// exactly TPopupMenu, and everything else is inherited from TVCLSiteDesigner.
    /// </summary>
    public class TContextMenuDesigner : TVCLSiteDesigner {
        
        public TContextMenuDesigner(Elrevia.Vcl.Design.VCLMenuDesigner.IMenuManager AManager) : 
                base(AManager) {
        }
        
        public override void SetVisible(bool Value) {
            if ((this.Visible != Value)) {
                base.SetVisible(Value);
            }
        }
        
        public override void Redraw() {
            base.Redraw();
        }
        
        /// <summary>
        /// Has the same signature as the base Select without overriding it, so it hides that
        /// method. Calls made through a TVCLSiteDesigner reference reach the base version.
        /// </summary>
        public void Select(TMenuItem MenuItem) {
            Unit.ContainsItemInDesigner(this.Items, MenuItem);
        }
        
        /// <summary>
        /// Compares exact runtime types, so a subclass of TPopupMenu is rejected just like a main
        /// menu. A rejected value leaves the current menu unchanged.
        /// </summary>
        public override void SetMenu(TMenu Value) {
            if (object.Equals(Value.GetType(), typeof(Elrevia.Vcl.Menus.TPopupMenu))) {
                base.SetMenu(Value);
            }
        }
        
        /// <summary>
        /// Same static initialization step as in TVCLSiteDesigner.
        /// </summary>
        static TContextMenuDesigner() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
    
    /// <summary>
    /// Drop-down submenu designer backed by a Elrevia.Vcl.Design.VCLMenuDesigner.TMenuEditor window, with the same creation and
    /// kill-focus rules as TVCLSiteDesigner.
    /// </summary>
    public class TPopupMenuDesigner : Elrevia.Vcl.Design.VCLMenuDesigner.TMenuDesigner, IVCLWin32MenuDesigner, Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface, Elrevia.Vcl.Design.VCLMenuDesigner.ISize, Elrevia.Vcl.Design.VCLMenuDesigner.IMenuDesigner {
        
        /// <summary>
        /// Drop-down editor window, owned the same way as MenuEditor: created in the constructor
        /// and freed in Dispose.
        /// </summary>
        internal Elrevia.Vcl.Design.VCLMenuDesigner.TMenuEditor PopupEditor;
        
        /// <summary>
        /// Focused window handle recorded by DoKillFocus for CheckKillFocus to compare against.
        /// </summary>
        internal int popupFocusHandle;
        
        /// <summary>
        /// CheckKillFocus sets this when the focused window is one of the menu designers. It is
        /// reset at the start of each DoKillFocus.
        /// </summary>
        internal bool popupFocusInSubMenu;
        
        /// <summary>
        /// Creates the window the same way as TVCLSiteDesigner but registers no manager callbacks.
        /// The parent designer's Redraw positions this drop-down instead.
        /// </summary>
        public TPopupMenuDesigner(Elrevia.Vcl.Design.VCLMenuDesigner.IMenuManager AManager) : 
                base(AManager) {
            object control = ((object)(AManager.Control));
            bool supported;
            int parentHandle;
            Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface surface;
            object surfaceObject;
            supported = Elrevia.Vcl.Units.SysUtils.Supports(control, typeof(Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface).TypeHandle, out surfaceObject);
            surface = ((Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface)(surfaceObject));
            if (supported) {
                parentHandle = ((int)(Elrevia.Vcl.Windows.Unit.GetParent(((uint)(surface.Handle)))));
                if ((parentHandle != 0)) {
                    this.PopupEditor = new Elrevia.Vcl.Design.VCLMenuDesigner.TMenuEditor();
                    Elrevia.Vcl.Windows.Unit.SetParent(this.PopupEditor.Handle, ((uint)(parentHandle)));
                }
            }
            this.PopupEditor.BringToFront();
            this.PopupEditor.Designer = ((Elrevia.Vcl.Design.VCLMenuDesigner.IMenuDesigner)(this));
            this.PopupEditor.set_OnKillFocus(new Elrevia.Vcl.Design.VCLMenuDesigner.TKillFocusEvent(this.DoKillFocus));
            this.PopupEditor.ComponentState = (this.PopupEditor.ComponentState & ~Elrevia.Vcl.Classes.TComponentState.csLoading);
        }
        
        /// <summary>
        /// Frees the editor window first. The Disposed_ flag makes later calls no-ops.
        /// </summary>
        public override void Dispose() {
            if ((this.Disposed_ == false)) {
                this.PopupEditor.Free();
                base.Dispose();
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Marks popupFocusInSubMenu when the given designer's surface handle equals
        /// popupFocusHandle. Designers without IWindowsSurface never set it.
        /// </summary>
        public void CheckKillFocus(Elrevia.Vcl.Design.VCLMenuDesigner.IMenuDesigner Designer) {
            object designerObject = ((object)(Designer));
            bool supported;
            Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface surface;
            object surfaceObject;
            supported = Elrevia.Vcl.Units.SysUtils.Supports(designerObject, typeof(Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface).TypeHandle, out surfaceObject);
            surface = ((Elrevia.Vcl.Design.DesignInterfaces.IWindowsSurface)(surfaceObject));
            if ((supported && (this.popupFocusHandle == surface.Handle))) {
                this.popupFocusInSubMenu = true;
            }
        }
        
        /// <summary>
        /// Applies the same rule as TVCLSiteDesigner.DoKillFocus using this designer's own fields.
        /// The global site designer is what gets hidden, so focus leaving a drop-down for an
        /// outside window closes the whole menu designer.
        /// </summary>
        public void DoKillFocus(int ActiveHandle) {
            this.popupFocusInSubMenu = false;
            Elrevia.Vcl.Design.VCLMenuDesigner.ISiteDesigner siteDesigner = Elrevia.Vcl.Design.VCLMenuDesigner.Unit.GetMenuDesigner();
            this.popupFocusHandle = ActiveHandle;
            siteDesigner.ForEachSubMenuDesigner(new Elrevia.Vcl.Design.VCLMenuDesigner.TDesignerEvent(this.CheckKillFocus));
            this.CheckKillFocus(siteDesigner);
            if ((this.popupFocusInSubMenu == false)) {
                siteDesigner.Visible = false;
            }
        }
        
        public override void SetSelectedItem(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Value) {
            base.SetSelectedItem(Value);
        }
        
        /// <summary>
        /// Turns the editor's editing mode on while an item is being edited and off when the edited
        /// item becomes null.
        /// </summary>
        public override void SetEditedItem(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Value) {
            base.SetEditedItem(Value);
            if ((Value == null)) {
                this.PopupEditor.Editing = false;
            }
            else {
                this.PopupEditor.Editing = true;
            }
        }
        
        /// <summary>
        /// Hiding goes further than in the site designer. It also clears the selection and hides
        /// every child drop-down, redrawing each one first. When the children are
        /// TPopupMenuDesigner instances, each runs this same method, so the whole open chain below
        /// is closed.
        /// </summary>
        public override void SetVisible(bool Value) {
            bool showValue = true;
            if ((this.Visible != Value)) {
                base.SetVisible(Value);
                if ((Value == showValue)) {
                    this.PopupEditor.Show();
                }
                else {
                    this.PopupEditor.Hide();
                    this.SelectedItem = null;
                    int firstIndex = 0;
                    int lastIndex = (this.Items.Count() - 1);
                    int index = firstIndex;
                    if ((lastIndex >= index)) {
                        lastIndex = (lastIndex + 1);
                        do {
                            Elrevia.Vcl.Design.VCLMenuDesigner.IMenuDesigner subDesigner = this.Items[index].SubMenuDesigner;
                            if ((subDesigner != null)) {
                                subDesigner.Redraw();
                                subDesigner.Visible = false;
                            }
                            index = (index + 1);
                        }
                        while ((index != lastIndex));
                    }
                }
            }
        }
        
        public override bool GetActive() {
            return this.PopupEditor.Active;
        }
        
        public override void SetActive(bool Value) {
            this.PopupEditor.Active = Value;
        }
        
        /// <summary>
        /// Sizes the drop-down from its items: height is 3 plus 21 per item, and width is 17 plus
        /// the widest item. Example: four items with widths 50, 80, 65 and 70 give height 87 and
        /// width 97.
        /// </summary>
        public override void Redraw() {
            bool visibleValue = true;
            int lastIndex;
            int maxWidth;
            int index;
            Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem item;
            Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem openItem = null;
            this.PopupEditor.DoResize();
            this.Height = ((3 + (21 * this.Items.Count())));
            maxWidth = 0;
            int firstIndex = 0;
            lastIndex = (this.Items.Count() - 1);
            index = firstIndex;
            // With no items the loop is skipped, leaving height 3, width 17 and no child drop-down
            // to position.
            if ((lastIndex >= index)) {
                lastIndex = (lastIndex + 1);
                do {
                    item = this.Items[index];
                    if ((item.Width > maxWidth)) {
                        maxWidth = item.Width;
                    }
                    if (((item.SubMenuDesigner != null) 
                                && (item.SubMenuDesigner.Visible == visibleValue))) {
                        openItem = item;
                    }
                    index = (index + 1);
                }
                while ((index != lastIndex));
            }
            this.Width = (((17 + maxWidth) + 0));
            // Refreshes before positioning the child drop-down, whereas TVCLSiteDesigner refreshes
            // after.
            this.PopupEditor.Refresh();
            if ((openItem != null)) {
                // Child drop-downs open to the right: left is the item's designer left plus its
                // width, and top is that designer's top plus the item's top. Example: a designer
                // at (70, 60) with width 97 and an item at top 24 place the child at (167, 84).
                openItem.SubMenuDesigner.Left = (openItem.Designer.Left + openItem.Designer.Width);
                openItem.SubMenuDesigner.Top = (openItem.Designer.Top + openItem.Top);
                openItem.SubMenuDesigner.Redraw();
            }
        }
        
        public void Select(Elrevia.Vcl.Menus.TMenuItem MenuItem) {
            Unit.ContainsItemInDesigner(this.Items, MenuItem);
        }
        
        /// <summary>
        /// Returns the drop-down editor's unsigned handle cast to int.
        /// </summary>
        public int GetHandle() {
            return ((int)(this.PopupEditor.Handle));
        }
        
        [Browsable(false)]
        public int Handle {
            get {
                return this.Handle;
            }
        }
        
        /// <summary>
        /// Runs Unit's static initializer before this type is used, as in the other designers.
        /// </summary>
        static TPopupMenuDesigner() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// From here to the end of the class, each member forwards unchanged to the TMenuDesigner
        /// implementation.
        /// </summary>
        public bool GetVisible() {
            return base.GetVisible();
        }

        public bool GetMarked() {
            return base.GetMarked();
        }

        public override void SetMarked(bool Value) {
            base.SetMarked(Value);
        }

        public Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem GetParent() {
            return base.GetParent();
        }

        public override void SetParent(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Value) {
            base.SetParent(Value);
        }

        public Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItemList GetItems() {
            return base.GetItems();
        }

        public Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem GetSelectedItem() {
            return base.GetSelectedItem();
        }

        public Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem GetEditedItem() {
            return base.GetEditedItem();
        }

        public Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem GetDragItem() {
            return base.GetDragItem();
        }

        public void SetDragItem(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Value) {
            base.SetDragItem(Value);
        }

        public Elrevia.Vcl.Design.VCLMenuDesigner.IMenuManager GetManager() {
            return base.GetManager();
        }

        public void SetManager(Elrevia.Vcl.Design.VCLMenuDesigner.IMenuManager Value) {
            base.SetManager(Value);
        }

        public override void Activate(Elrevia.Vcl.Design.VCLMenuDesigner.IMenuDesigner Designer, System.Boolean Active) {
            base.Activate(Designer, Active);
        }

        public void OnBeginDrag(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem DragItem, ref System.Boolean Accept) {
            base.OnBeginDrag(DragItem, ref Accept);
        }

        public override void OnDragOver(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem DragItem, Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem OverItem, ref System.Boolean Accept) {
            base.OnDragOver(DragItem, OverItem, ref Accept);
        }

        public override void OnDragDrop(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem DragItem, Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem OverItem) {
            base.OnDragDrop(DragItem, OverItem);
        }

        public void OnKeyPress(Elrevia.Vcl.Design.VCLMenuDesigner.TKey Key, Elrevia.Vcl.Classes.TShiftState Shift) {
            base.OnKeyPress(Key, Shift);
        }

        public void OnDoubleClick(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Item) {
            base.OnDoubleClick(Item);
        }

        public void OnClick(Elrevia.Vcl.Design.VCLMenuDesigner.IDesignerItem Item) {
            base.OnClick(Item);
        }

        public override System.Int32 GetLeft() {
            return base.GetLeft();
        }

        public override void SetLeft(System.Int32 Value) {
            base.SetLeft(Value);
        }

        public override System.Int32 GetTop() {
            return base.GetTop();
        }

        public override void SetTop(System.Int32 Value) {
            base.SetTop(Value);
        }

        public override System.Int32 GetWidth() {
            return base.GetWidth();
        }

        public override void SetWidth(System.Int32 Value) {
            base.SetWidth(Value);
        }

        public override System.Int32 GetHeight() {
            return base.GetHeight();
        }

        public override void SetHeight(System.Int32 Value) {
            base.SetHeight(Value);
        }

        public override void Assign(Elrevia.Vcl.Design.VCLMenuDesigner.ISize Size) {
            base.Assign(Size);
        }
    }
}
