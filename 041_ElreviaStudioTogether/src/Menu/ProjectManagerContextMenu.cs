using System;

using Elrevia.Together.OpenAPI3.Actions;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Together.Menu
{
	/// <summary>
	/// Adds the model support menu item to the project context menu of the project manager.
	/// </summary>
	public class ProjectManagerContextMenu : IOTAProjectMenuCreatorNotifier
	{
		/// <summary>
		/// Handle returned by the registration, needed in Destroyed to unregister this notifier.
		/// </summary>
		private int key;
		private QUAVABEXMenuItem item;

		/// <summary>
		/// Constructor registers the context menu creator at the IOTAProjectManagerMenuServices
		/// </summary>
		public ProjectManagerContextMenu()
		{
			IOTAProjectManagerMenuServices services = (IOTAProjectManagerMenuServices)
				ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices));

			// Registered before item is assigned; a callback arriving during registration would
			// see a null item.
			key = services.AddMenuCreatorNotifier(this);
			// Use the same action as in the Studio main menu
			// Provides an interface to some of the IAction abilities and directly enables use of the xml instead of authoring attributes in C#...
			// ToolsAPI.QUAVABEXActionLinks are for use of native QUAVABEX actions
			item = new QUAVABEXMenuItem("$model_support_dialog", null);

		}

		/// <summary>
		/// Remove the menu creator notifier when QUAVABEX is closed or design packages unloaded
		/// </summary>
		public void Destroyed()
		{
			IOTAProjectManagerMenuServices services = (IOTAProjectManagerMenuServices)
				ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices));
			services.RemoveMenuCreatorNotifier(key);
		}

		// Defines which containers get a new menu
		// Only project is determined here
		public bool CanHandle(string ident)
		{
			// Compared by exact string equality; a null ident throws here.
			return ident.Equals(OTAContainerTypes.sProjectContainer);
		}

		// the main addMenu call back method
		public IOTAMenuItem AddMenu(string Ident)
		{
			// Create the menu item from the item created in the constructor
			IOTAProjectManagerMenuServices services = (IOTAProjectManagerMenuServices)
				ElreviaIDE.GetService(typeof(IOTAProjectManagerMenuServices));
			// A new menu item and adapter are created on every call, so handlers are never shared
			// between context menus.
			IOTAMenuItem menuItem = services.CreateMenuItem(item.Name, item.Text);
			// Register the functionality with the command pattern specific for QUAVABEX style used here

			// only TVS actions are used - therefor MenuItemAdapter and not the QUAVABEXMenuItemAdapter are initiated 
			// The animated icons are not supported...
			MenuItemAdapter menuEventHandler = new MenuItemAdapter(menuItem);
			menuItem.Updated+=new EventHandler(menuEventHandler.Item_Updated);
			menuItem.Executed+=new EventHandler(menuEventHandler.Item_Executed);
			return menuItem;
		}
	}
}
