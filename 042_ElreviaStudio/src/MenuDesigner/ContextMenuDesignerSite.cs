using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.MenuDesigner
{
	//
	// ContextMenuDesignerSite - provides common code to the context menu designer
	// site.
	[ComVisible(false)]
	internal class ContextMenuDesignerSite : MenuDesignerSite
	{
		/// <summary>
		/// Its only top-level item is a hidden holder whose submenu carries the real items.
		/// </summary>
		public ContextMenuDesignerSite(Control DesignedControl, System.ComponentModel.Design.IDesignerHost ADesignerHost, Menu AMenu) : base(DesignedControl, ADesignerHost, AMenu)
		{
			// we don't use main menu to create our designer items:
			menuItems = new DesignerItemList(this);

			Update();

			// save our current state and fool it:
			menuItems.State = ComponentState.csLoading;
			// now put our first item in before we fool it:
			DesignerItem item;

			// thru we won't actually need them in this design style, we can copy it over anyway
			item = new ContextDesignerItem(this, AMenu);
			menuItems.Add(item);

			// restore our old state:
			menuItems.State = ComponentState.csDesigning;
		}

		/// <summary>
		/// Returns the delegates' first item's submenu designer's item collection.  The
		/// reason we do this is, we have to add a base object into the designer list to indentify
		/// ourselved, but we don't really want to use it.  The problem is the name of the menuref
		/// item should be the name of the designer, and the headline (hStatText) is visually
		/// distracting for the user.
		/// </summary>
		public new Elrevia.Studio.MenuDesigner.DesignerItemList Items
		{
			get
			{
				// we always have at least one item
				if (menuItems.Count == 1)
				{
					return menuItems.Items(0).SubMenuDesigner.Items;
				}
				return base.Items;
			}
		}

	}
}
