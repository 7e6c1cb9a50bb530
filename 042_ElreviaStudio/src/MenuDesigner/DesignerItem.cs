/*
 * Models one row of the visual menu designer, wrapping an optional MenuItem component. An item
 * with no MenuItem is the empty placeholder row: it shows the type-here caption and turns into a
 * real component the first time its caption is set. Text edits are reported to the host through
 * ChangeService. Between BeginUpdate and EndUpdate, the reports are merged into a single
 * old-to-new change. Selection, editing and sub-menu display work with the owning IMenuDesigner
 * and with the root MenuDesignerSite, which is found through Globals.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Elrevia.Native;

namespace Elrevia.Studio.MenuDesigner {
    [ComVisible(false)]
    public class DesignerItem : IDisposable {
        private IMenuDesigner menuDesigner;
        private IMenuDesigner subMenuDesigner;
        private MenuItem menuItem;
        private bool selected;
        private bool editing;
        /// <summary>
        /// Becomes true whenever Editing is switched on; only the WasEdited setter clears it.
        /// </summary>
        private bool wasEdited;
        private bool dragging;
        private bool dropPoint;
        /// <summary>
        /// Hit-test rectangle checked by DesignerItemList.GetItemAt.
        /// </summary>
        private _Rect size;
        private ChangeService changeService;
        /// <summary>
        /// Text captured by BeginUpdate and reported as the old value by EndUpdate.
        /// </summary>
        private string oldValue;

        public DesignerItem(IMenuDesigner AMenuDesigner) {
            menuDesigner = AMenuDesigner;
            subMenuDesigner = null;
            menuItem = null;
            selected = false;
            editing = false;
            dragging = false;
            dropPoint = false;
            size = new _Rect();
            changeService= null;
            oldValue = "";
        }

        public DesignerItem(IMenuDesigner AMenuDesigner, MenuItem AMenuItem) : this(AMenuDesigner) {
            menuItem = AMenuItem;
        }

        public DesignerItem(IMenuDesigner AMenuDesigner, String Text) : this(AMenuDesigner) {
            // The component is created through the host and its text is set inside one change
            // notification that names no property.
            menuItem = (MenuItem)Designer.DesignerHost.CreateComponent(typeof(MenuItem));
            ChangeService change = new ChangeService(Designer,menuItem);
            menuItem.Text = Text;
            change.EndChange();
        }

        void IDisposable.Dispose() {
            menuItem = null;
        }

        public bool Dragging {
            get {return dragging;}
            set {dragging = value;}
        }

        public bool DropPoint {
            get {return dropPoint;}
            set {dropPoint = value;}
        }

        public _Rect Size {
            get {return size;}
        }

        public int Index {
            // Returns -1 when this item is not in its designer's list.
            get {return Globals.FindItemIndex(Designer.Items, this);}
        }

        public void BeginUpdate() {
            if (menuItem != null) {
                oldValue = menuItem.Text;
            }
            else {
                // An empty item gets a component first, so there is a text to capture and a
                // component for the change notification.
                menuItem = (MenuItem)Designer.DesignerHost.CreateComponent(typeof(MenuItem));
                oldValue = menuItem.Text;
            }
            changeService = new ChangeService(Designer,menuItem,ResourceStrings.TextProperty);
        }

        /// <summary>
        /// Sends a single changed notification from the captured text to the current text; does
        /// nothing unless BeginUpdate came first.
        /// </summary>
        public void EndUpdate() {
            if (changeService != null) {
                changeService.EndChange(oldValue,menuItem.Text);
                oldValue = "";
                changeService = null;
            }
        }

        public virtual String  Caption {
            get {
                try {
                    // Falls back to the type-here caption when there is no item or its text is
                    // null; any exception gives an empty string.
                    if (menuItem != null && menuItem.Text != null) {
                        return menuItem.Text;
                    }
                    return ResourceStrings.TypeHereCaption;
                } catch {
                    // Catch unknown errors
                }
                return "";
            }
            set {
                // The separator text is refused only in the top-level MenuDesignerSite designer.
                if (value == ResourceStrings.Separator && Designer is MenuDesignerSite    ) {
                    // Error
                    MessageBox.Show(ResourceStrings.SeparatorNotAllowed);
                    return;
                }
                if (menuItem != null) {
                   try {
                        // Outside an edit session each set is its own changing/changed pair;
                        // inside one, the notification is left to EndUpdate.
                        if (changeService == null) {
                            ChangeService service = new ChangeService(Designer,menuItem,ResourceStrings.TextProperty);
                            String oldValue = menuItem.Text;
                            menuItem.Text = value;
                            service.EndChange(oldValue,value);
                        } else {
                            menuItem.Text = value;
                        }
                   } catch {
                   }
                   if (SubMenuDesigner != null) {
                        SubMenuDesigner.Refresh();
                    }
                } else {
                    // Placeholder path: a component is created and attached. In the top-level
                    // site, or under a context menu, it goes into the designer's Menu; otherwise
                    // it becomes a child of the parent item's MenuItem. When the designer has no
                    // Menu yet, the new item is added under the parent and also becomes the Menu
                    // of the designer and its list.
                    menuItem = (MenuItem)Designer.DesignerHost.CreateComponent(typeof(MenuItem));
                    menuItem.Text = value;
                    if (Designer.Menu != null) {
                        if (Designer is MenuDesignerSite || Designer.ParentItem.Designer is ContextMenuDesignerSite) {
                            Designer.Menu.MenuItems.Add(menuItem);
                        }
                        else {
                            Designer.ParentItem.MenuItem.MenuItems.Add(menuItem);
                        }
                    }
                    else {
                        MenuItem[] Items = {menuItem};
                        Designer.ParentItem.MenuItem.MenuItems.AddRange(Items);

                        Designer.Menu = menuItem;
                        Designer.Items.Menu = menuItem;
                    }

                    // A fresh placeholder is appended, so the list always ends with an empty row.
                    DesignerItem item = new DesignerItem(Designer);
                    Designer.Items.Add(item);
                    // For example, a sub-menu holding only its placeholder grows to 2 entries
                    // here, so the parent designer is refreshed to show the new sub-menu. Later
                    // additions reach 3 or more and skip this refresh.
                    if (Designer != null && Designer.ParentItem != null && Designer.Items.Count < 3) {
                        Designer.ParentItem.Designer.Refresh();
                    }

                    Select();
                }
                Designer.Refresh();
            }
        }

        public void Delete() {
            if (menuItem != null) {
                // Only the component is destroyed here; removing the row is left to
                // DesignerItemList.Delete.
                DesignerTransaction transaction = Designer.DesignerHost.CreateTransaction();
                Designer.DesignerHost.DestroyComponent(menuItem);
                transaction.Commit();
            }
        }

        public MenuItem MenuItem {
            get {return menuItem;}
            set {menuItem = value;}
        }

        public IMenuDesigner Designer {
            get {return menuDesigner;}
            set {menuDesigner = value;}
        }

        public IMenuDesigner SubMenuDesigner {
            get {return subMenuDesigner;}
            set {subMenuDesigner = value;}
        }
        
        private bool CanHaveSubMenu {
            get {
                bool subMenu = true;
                if (menuItem != null) {
                    // A checked item is not given a sub-menu.
                    if (menuItem.Checked) {
                        subMenu = false;
                    }
                }
                return subMenu;
            }
        }

        public void ShowSubMenuDesigner(int X,int Y) {
            if (CanHaveSubMenu) {
                // The sub-menu designer is built on the root site's container control the first
                // time it is needed, and reused after that.
                if (subMenuDesigner == null) {
                    MenuDesignerSite site = Globals.FindSiteDesigner(Designer);
                    subMenuDesigner = new MenuDesigner(site.ContainerControl, this,MenuItem);
                }
                subMenuDesigner.Show(X,Y);
            }
        }

        public int Height {
            get {
                if (Separator && !Editing) {
                    // 9 for a separator row that is not being edited, 19 for every other row.
                    return 9;
                }
                return 19;
            }
        }

        public bool Editing {
            get {
                return editing;
            }
            set {
                editing = value;
                if (editing) {
                    // Starting an edit also asks the owning designer to show this item's sub-menu.
                    Designer.ShowSubMenuDesigner(this);
                    wasEdited = true;
                }
            }
        }

        public bool WasEdited {
            get {
                return wasEdited;
            }
            set {
                wasEdited = value;
            }
        }

        public bool Empty {
            get {
                if (menuItem == null) {
                    return true;
                }
                return false;
            }
        }

        public virtual void Select() {
            // An empty item has no component for the selection service, so the root site selects
            // the row directly.
            if (Empty) {
                MenuDesignerSite site =  Globals.FindSiteDesigner(Designer);
                site.Select(this);
                Designer.Refresh();
            } else {
                Globals.SelectService(Designer, MenuItem);
            }
        }

        public bool Selected {
            get {
                return selected;
            }
            set {
                selected = value;
                // Setting true clears the selection and editing state of the current designer's
                // selected item, then makes this item's designer current. Setting false only
                // clears the flag.
                if (selected) {

                    MenuDesignerSite site =  Globals.FindSiteDesigner(Designer);
                    if (site.CurrentDesigner != null) {
                          if (site.CurrentDesigner.SelectedItem != null) {
                                site.CurrentDesigner.SelectedItem.Selected = false;
                                site.CurrentDesigner.SelectedItem.Editing = false;
                                site.CurrentDesigner.SelectedItem = null;
                                site.CurrentDesigner.Refresh();
                            }
                        }
                    site.CurrentDesigner = Designer;
                    Designer.SelectedItem = this;
                }
            }
        }

        public bool Separator {
            get {
                // Compares Caption, so an empty item reads as the type-here caption and is not a
                // separator.
                if (Caption == ResourceStrings.Separator) {
            	    return true;
                }
                return false;
            }
        }
    }
}
