/*
 * Represents an entire context menu as one designer item. Its sub-menu designer is built over the
 * given menu at construction, and its caption is a fixed resource string. Selecting it refreshes
 * the owning designer and opens that sub-menu, instead of selecting a component.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.MenuDesigner {
    [ComVisible(false)]
    public class ContextDesignerItem : DesignerItem {
        public ContextDesignerItem(IMenuDesigner AMenuDesigner, Menu AMenu) :
        base(AMenuDesigner) {
            // The cast requires the owning designer to be a MenuDesignerSite; any other
            // IMenuDesigner throws InvalidCastException.
            MenuDesignerSite site = (MenuDesignerSite)AMenuDesigner;
            SubMenuDesigner = new MenuDesigner(site.ContainerControl,this,AMenu);
        }

        public override String Caption {
            get {
                return ResourceStrings.ContextMenu;
            }
        }
        
        public override void Select() {
            Designer.Refresh();
            Designer.ShowSubMenuDesigner(this);
        }
    }
}
