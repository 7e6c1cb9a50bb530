using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.MenuDesigner
{
	/// <summary>
	/// Summary description for DesignerSiteFactory - which creates the
	/// appropriate sites for us.
	/// </summary>
	/// 
	[ComVisible(false)]
	internal class DesignerSiteFactory
	{
		/// <summary>
		/// Returns null for any menu that is neither MainMenu nor ContextMenu, so callers must
		/// check for null.
		/// </summary>
		public static MenuDesignerSite CreateInstance(Control ParentControl, System.ComponentModel.Design.IDesignerHost ADesignerHost, Menu AMenu)
		{
			MenuDesignerSite site = null;

			// other menu types get no site
			if (AMenu is MainMenu)
			{
				site = new MainMenuDesignerSite(ParentControl, ADesignerHost, AMenu);
			}
			else if (AMenu is ContextMenu)
			{
				site = new ContextMenuDesignerSite(ParentControl, ADesignerHost, AMenu);
			}

			return site;
		}
	}
}
