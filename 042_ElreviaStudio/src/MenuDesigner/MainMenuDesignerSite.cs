using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.MenuDesigner
{
	//
	// MainMenuDesignerSite - provides common code to the main menu designer
	// site.
	[ComVisible(false)]
	internal class MainMenuDesignerSite : MenuDesignerSite
	{
		public MainMenuDesignerSite(Control DesignedControl, System.ComponentModel.Design.IDesignerHost ADesignerHost, Menu AMenu) : base(DesignedControl, ADesignerHost, AMenu)
		{
			// Items are built from the container control and the menu itself.
			menuItems = new DesignerItemList(this, containerControl, currentMenu);		// fix for the submenu problem
			Update();
		}
	}
}
