/*
 * Builds and shows the form designer's context menus for one design surface. The constructor
 * registers Properties-window, help, undo, redo and show-code commands with the surface's menu
 * command service. It also maps each public static CommandID of StandardCommands to its field
 * name, which later keys the item's label and icon resources. ShowContextMenu lays out commands,
 * separators and current designer verbs for one of four menu IDs and passes the list to the IDE's
 * interop popup-menu service. Any failure there is shown as an error instead of propagating.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Runtime.InteropServices.ComTypes;
using System.Drawing;
using Elrevia.Globalization;
using Elrevia.Studio.Host;
using Elrevia.Studio.Host.Serialization;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
	internal class ElreviaPopupMenuService : IElreviaPopupMenuService, IDisposable
	{
		private IMenuCommandService menuCommandService = null;
		private DesignSurface designSurface = null;
		private IUIService uiService = null;
		private ResourceStringManager formDesignerStrings;
		private ResourceManager formDesignerIcons;
		private CommandID showCodeId;
		private IInteropPopupMenuService interopMenu = null;
		private IElreviaUndoRedo elreviaUndoRedo = null;
		/// <summary>
		/// Maps a CommandID to its resource key, e.g. StandardCommands.Paste to "Paste".
		/// </summary>
		private IDictionary localizedStrings = new Hashtable();
		private IElreviaUndoRedo ElreviaUndoRedo
		{
			get 
			{
				// Cached only once found, so a missing undo service is looked up again on each
				// access.
				if (elreviaUndoRedo == null) 
				{
					elreviaUndoRedo = designSurface.GetService(typeof(IElreviaUndoRedo)) as IElreviaUndoRedo;
				}
				return elreviaUndoRedo;
			}
		}
		public ElreviaPopupMenuService (DesignSurface designSurface) 
		{
			this.designSurface = designSurface;
			menuCommandService = (IMenuCommandService) designSurface.GetService(typeof(IMenuCommandService));

			Assembly asm = this.GetType().Assembly;
		
			formDesignerStrings = new ResourceStringManager("Elrevia.Studio.Interop.Strings.FormDesigner", asm);
			formDesignerIcons = new ResourceManager("Elrevia.Studio.Interop.Icons.FormDesigner", asm);

			StandardCommands stdCommands = new StandardCommands();
			// GetValue ignores the instance for static fields; only CommandID-typed fields are
			// taken below.
			System.Reflection.FieldInfo[] fields = stdCommands.GetType().GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public); 
			foreach (System.Reflection.FieldInfo field in fields)
			{
				if (field.FieldType == typeof(CommandID))
				{
					CommandID key = (CommandID)field.GetValue(stdCommands);
					// Hashtable.Add throws on a duplicate key, so each CommandID can be mapped
					// only once.
					localizedStrings.Add(key, field.Name);
				}
			}

			menuCommandService.AddCommand(new MenuCommand(new EventHandler(OnShowPropertiesWindow), StandardCommands.PropertiesWindow));
			menuCommandService.AddCommand(new MenuCommand(new EventHandler(OnShowHelp), StandardCommands.F1Help));
			// Undo and Redo use StandardMenuCommandImpl so their Enabled value is recomputed from
			// the undo service on every read.
			menuCommandService.AddCommand(new StandardMenuCommandImpl(new EventHandler(OnUndo), new StatusEventHandler(OnCanUndo), StandardCommands.Undo));
			menuCommandService.AddCommand(new StandardMenuCommandImpl(new EventHandler(OnRedo), new StatusEventHandler(OnCanRedo), StandardCommands.Redo));
			{
				// Show-code has no StandardCommands field, so its ID is built in the
				// selection-menu group and given the key "ShowCode" by hand.
				showCodeId = new CommandID(MenuCommands.SelectionMenu.Guid, 4098);
				menuCommandService.AddCommand(new MenuCommand(new EventHandler(OnShowCode), showCodeId));
				localizedStrings.Add(showCodeId, "ShowCode");
			}
		}
		#region Standard Command Handlers
		private void OnUndo(object sender, EventArgs args)
		{
			if (ElreviaUndoRedo != null)
				ElreviaUndoRedo.Undo();
		}
		/// <summary>
		/// Serves as the Undo command's Enabled value, so Undo is disabled whenever no
		/// IElreviaUndoRedo service exists.
		/// </summary>
		private bool OnCanUndo(object sender, EventArgs args)
		{
			if (ElreviaUndoRedo == null)
				return false;

			return ElreviaUndoRedo.CanUndo;
		}
		private void OnRedo(object sender, EventArgs args)
		{
			if (ElreviaUndoRedo != null)
				ElreviaUndoRedo.Redo();
		}
		private bool OnCanRedo(object sender, EventArgs args)
		{
			if (ElreviaUndoRedo == null)
				return false;

			return ElreviaUndoRedo.CanRedo;
		}
		
		private void OnShowCode(object sender, EventArgs args)
		{
			IEventBindingService eventService = (IEventBindingService)designSurface.GetService(typeof(IEventBindingService));
			if (eventService != null)
			{
				eventService.ShowCode();
			}
		}
		private void OnShowHelp (object sender, EventArgs args) 
		{
			IHelpService helpService = (IHelpService)designSurface.GetService(typeof(IHelpService));
			ISelectionService selSvc = (ISelectionService)designSurface.GetService(typeof(ISelectionService));
			// Does nothing without a help service or a primary selection.
			if (helpService != null && selSvc != null && selSvc.PrimarySelection != null)
			{
				// For a selected System.Windows.Forms.Button the keyword is
				// "System.Windows.Forms.Button"; if the formatted request throws,
				// "System.Windows.Forms.Button class" is tried, then the bare name, and a third
				// failure propagates.
				string keyword = selSvc.PrimarySelection.GetType().ToString();
				try 
				{
					string helpString = GlobalResources.GetString("strShowHelpFromKeyword");
					helpService.ShowHelpFromKeyword(String.Format(helpString, keyword));
				}
				catch 
				{
					try {
						helpService.ShowHelpFromKeyword(keyword + " class");
					}
					catch {
						helpService.ShowHelpFromKeyword(keyword);
					}
				}
			}
		}
		
		private void OnShowPropertiesWindow(object sender, EventArgs args)
		{
			// The UI service is fetched on first use and kept.
			if (uiService == null)
				uiService = (IUIService)designSurface.GetService (typeof(IUIService));
			uiService.ShowToolWindow (System.ComponentModel.Design.StandardToolWindows.PropertyBrowser);
		}
		#endregion
		#region Utility Methods
		private struct MenuInfo
		{
			public Bitmap Bitmap;
			public string Text;
		}
		private MenuInfo GetMenuInfo (string commandName) 
		{
			MenuInfo mi;
			if (commandName != null) 
			{
				// ResourceManager.GetObject yields null for a missing resource, so an item may
				// have no icon.
				mi.Bitmap = (Bitmap)formDesignerIcons.GetObject(commandName);

				mi.Text = formDesignerStrings.GetString(commandName);
				if (mi.Text == null)
				{
					// With no localized string the key itself becomes the label, e.g. "TabOrder".
					mi.Text = commandName;
				}
			} 
			else 
			{
				mi.Bitmap = null;
				mi.Text = null;
			}
			return mi;
		}
		private MenuInfo GetMenuInfo (CommandID commandID) 
		{
			// The indexer returns null for an unmapped ID, giving null text and no bitmap.
			string commandName = (string)localizedStrings[commandID] ;
			return GetMenuInfo(commandName);
		}
		private void AddToMenuList (ArrayList menuItems, CommandID[] commandItems) 
		{
			for (int i = 0; i < commandItems.Length; i++) 
			{
                AddToMenuList(menuItems, commandItems[i]);
			}
		}
    	private void AddToMenuList (ArrayList menuItems, CommandID commandItem) 
		{
			MenuCommand menuCommand = menuCommandService.FindCommand(commandItem);
			// Commands the service does not know are skipped, so only commands the current
			// designer registers appear; the surrounding separators are still added.
			if (menuCommand != null) 
			{
				MenuInfo info = GetMenuInfo(commandItem);

				menuItems.Add(new InteropMenuCommand(
					(IDesignerHost)designSurface.GetService(typeof(IDesignerHost)), 
					menuCommand, 
					info.Text, 
					info.Bitmap));
			}
		}
		private void AddCurrentVerbs(ArrayList menuItems) 
		{
			DesignerVerbCollection verbs = menuCommandService.Verbs;
			for (int i = 0; i < verbs.Count; i++) 
			{
				// Every verb the service currently offers is added, in the collection's order.
				menuItems.Add(new InteropDesignerVerb((IDesignerHost)designSurface.GetService(typeof(IDesignerHost)), (DesignerVerb)verbs[i]));
			}
		}
		#endregion
		public void ShowContextMenu(CommandID menuID, int x, int y) 
		{
			try 
			{
				ArrayList menuItems = new ArrayList();
				// CommandID does not overload ==, so this compares references and matches only
				// when the caller passes these same MenuCommands instances.
				if (menuID == MenuCommands.ComponentTrayMenu)
				{
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList (menuItems, StandardCommands.TabOrder);
					AddToMenuList (menuItems, StandardCommands.Paste);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddCurrentVerbs(menuItems);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList(menuItems, StandardCommands.LineupIcons);
					AddToMenuList(menuItems, StandardCommands.ShowLargeIcons);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList(menuItems, StandardCommands.Properties);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList(menuItems, showCodeId);
				}
				else if (menuID == MenuCommands.ContainerMenu)
				{
					AddToMenuList (menuItems, StandardCommands.LockControls);
					AddToMenuList (menuItems, StandardCommands.TabOrder);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddCurrentVerbs(menuItems);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList (menuItems, StandardCommands.Paste);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList(menuItems, StandardCommands.Properties);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList(menuItems, showCodeId);
				}
				else if (menuID == MenuCommands.SelectionMenu)
				{
					AddToMenuList (menuItems, StandardCommands.BringToFront);
					AddToMenuList (menuItems, StandardCommands.SendToBack);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList (menuItems, StandardCommands.AlignToGrid);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList (menuItems, StandardCommands.LockControls);
					AddToMenuList (menuItems, StandardCommands.TabOrder);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddCurrentVerbs(menuItems);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList (menuItems, StandardCommands.Cut);
					AddToMenuList (menuItems, StandardCommands.Copy);
					AddToMenuList (menuItems, StandardCommands.Paste);
					AddToMenuList (menuItems, StandardCommands.Delete);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList(menuItems, StandardCommands.Properties);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList(menuItems, showCodeId);
				}
				else if (menuID == MenuCommands.TraySelectionMenu)
				{
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList (menuItems, StandardCommands.Cut);
					AddToMenuList (menuItems, StandardCommands.Copy);
					AddToMenuList (menuItems, StandardCommands.Paste);
					AddToMenuList (menuItems, StandardCommands.Delete);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddCurrentVerbs(menuItems);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList(menuItems, StandardCommands.LineupIcons);
					AddToMenuList(menuItems, StandardCommands.ShowLargeIcons);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList(menuItems, StandardCommands.Properties);
					menuItems.Add(new InteropSeperatorMenuCommand());
					AddToMenuList(menuItems, showCodeId);
				}
				else
				{
					string errorMsg = GlobalResources.GetString("strCantShowContextMenu");
					// An unknown menu ID is reported through the catch below rather than reaching
					// the caller.
					throw new Exception(String.Format(errorMsg, menuID));
				}
				if (interopMenu == null) 
				{
					// Looked up once from the IDE and reused for later menus.
					interopMenu = (IInteropPopupMenuService)ElreviaIDE.GetService(typeof(IInteropPopupMenuService));
				}
				interopMenu.ShowPopupMenu(menuItems, x, y);
			} 
			catch (Exception e) 
			{
				// Uses the IDE's UI service, not the one cached from the design surface.
				IUIService ss = (IUIService)ElreviaIDE.GetService(typeof(IUIService));
				ss.ShowError(e);
			}
		}
		/// <summary>
		/// Returns the Enabled value of a command, so Undo and Redo report state without setting
		/// it.
		/// </summary>
		private delegate bool StatusEventHandler(object sender, EventArgs args);
		private class StandardMenuCommandImpl : MenuCommand
		{
			private StatusEventHandler statusHandler;
			public StandardMenuCommandImpl(EventHandler handler, StatusEventHandler statusHandler, CommandID id) : base (handler, id) 
			{
				this.statusHandler = statusHandler;
			}
			public override bool Enabled
			{
				// Calls the handler on every read, so the state always reflects the undo service
				// at that moment.
				get {return statusHandler(this, EventArgs.Empty);}
				// Ignored, so Enabled cannot be forced from outside.
				set {}
			}
		}
		public void Dispose() 
		{
			// Releases the surface and the cached undo service; the commands registered in the
			// constructor are not removed.
			designSurface = null;
			elreviaUndoRedo = null;
		}
	}
}
