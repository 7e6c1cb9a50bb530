/*
 * Keeps an ordered list of DesignerItem rows that mirrors a Menu's MenuItems, followed by one
 * empty placeholder row. The loading constructor makes one row per existing MenuItem and builds
 * sub-menu designers for items that have children. It runs in csLoading state, so Add creates no
 * components. Then it appends the placeholder and switches to csDesigning. Insert and Delete
 * change the row list and menu.MenuItems at the same index inside a ChangeService notification,
 * and any exception is swallowed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Elrevia.Native;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.MenuDesigner {
    [ComVisible(false)]
    public class DesignerItemList : IDisposable {
        private ArrayList items;
        private Menu menu;
        /// <summary>
        /// Add creates components only in csDesigning state; csLoading lets existing menus be
        /// wrapped without side effects.
        /// </summary>
        private ComponentState state;

        /// <summary>
        /// The designer argument is not stored; each row keeps its own designer.
        /// </summary>
        public DesignerItemList(IMenuDesigner AMenuDesigner) {
            items = new ArrayList();
            menu = null;
            state = ComponentState.csDesigning;
        }

        void IDisposable.Dispose() {
            items.Clear();
            menu = null;
        }

        public DesignerItemList(IMenuDesigner AMenuDesigner, Control ContainerControl, Menu AMenu) :
            this(AMenuDesigner) {
            state = ComponentState.csLoading;
            menu = AMenu;
            // Requires a non-null menu; each MenuItem becomes a row in the same order, so row and
            // menu indexes line up.
            for (int i = 0;i < menu.MenuItems.Count;i++) {
                DesignerItem item = new DesignerItem(AMenuDesigner,menu.MenuItems[i]);
                Add(item);
                if (item.MenuItem != null && item.MenuItem.MenuItems != null) {
                    if (item.MenuItem.MenuItems.Count > 0) {
                        if (item.SubMenuDesigner == null) {
                            item.SubMenuDesigner = (IMenuDesigner)new MenuDesigner(ContainerControl, item, item.MenuItem);
                        }
                    }
                }
            }
            DesignerItem emptyItem = new DesignerItem(AMenuDesigner);
            Add(emptyItem);
            state = ComponentState.csDesigning;
        }

        public Menu Menu {
            get {return menu;}
            set {menu = value;}
        }

        public ComponentState State {
            get {return state;}
            set {state = value;}
        }

        public void Add(DesignerItem Item) {
            items.Add(Item);
            if (state == ComponentState.csDesigning) {
                if (!Item.Empty) {
                    // When the first real item is added to a list with no menu, a MainMenu
                    // component is created and the item's MenuItem is placed in it.
                    if (menu == null) {
                	    ChangeService change = new ChangeService(Item.Designer, menu);
					    menu = (Menu)Item.Designer.DesignerHost.CreateComponent(typeof(MainMenu));
					    menu.MenuItems.Add(Item.MenuItem);
					    change.EndChange();
                    }
                }
            }
        }

        public void Insert(int Index, DesignerItem Item) {
            if (Item != null) {
                try {
                    ChangeService change = new ChangeService(Item.Designer, menu);
                    items.Insert(Index,Item);
                    // Uses the same index as the row list, which matches menu.MenuItems as long as
                    // only real items come before it; the trailing placeholder has no MenuItem.
                    menu.MenuItems.Add(Index,Item.MenuItem);
                    change.EndChange();
                }
                catch {
                }
            }
        }

		public void Delete(int Index) {
            Delete(Index, true);
        }

        /// <summary>
        /// With Serialize false, the row and its MenuItem are detached but the component stays
        /// alive; with true, DesignerItem.Delete also destroys it in a host transaction.
        /// </summary>
        public void Delete(int Index, bool Serialize) {
            DesignerItem Item = Items(Index);
            try {
                ChangeService change = new ChangeService(Item.Designer, menu);
                items.RemoveAt(Index);
                menu.MenuItems.RemoveAt(Index);
                change.EndChange();
                if (Serialize) {
                    Item.Delete();
                }
            }
            catch {
            }
        }

        public void Delete(DesignerItem Item) {
            // Uses reference equality; an item that is not in the list is ignored.
            int Index = Globals.FindItemIndex(this, Item);
            if (Index != -1) {
                Delete(Index);
            }
        }

        public void Delete(DesignerItem Item, bool Serialize) {
            int Index = Globals.FindItemIndex(this, Item);
            if (Index != -1) {
                Delete(Index, Serialize);
            }
        }
        
        public DesignerItem Items(int Index) {
            // Throws for an out-of-range index; returns null for an entry that is not a
            // DesignerItem.
            return items[Index] as DesignerItem;
        }

        /// <summary>
        /// Returns the first row whose rectangle contains the point, or null when no row contains
        /// it.
        /// </summary>
        public DesignerItem GetItemAt(POINT Point) {
            DesignerItem item = null;
            for (int i = 0;i < Count;i++) {
                DesignerItem obj = Items(i);
                if (obj.Size.Contains(Point)) {
                    item = obj;
                    break;
                }
            }
            return item;
        }

        public int Count {
            get {
                return items.Count;
            }
        }
    }
}
