using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Studio.Together.Document;

namespace Elrevia.Studio.Together.Menu
{
	/// <summary>
	/// Helper class to add TVS menu items to QUAVABEX menus
	/// </summary>
	public class MenuHelper
	{
		/// <summary>
		/// Lazily created by Instance; the getter has no locking, so it relies on being called from
		/// a single (UI) thread.
		/// </summary>
		private static MenuHelper menuHelper;
		// Menu items to be added after the XMLSupport stuff has been initialized
		// and after the other menu items has been added
		private IList delayedItems = new QUAVABEXMenuItem[]
			{
				new QUAVABEXMenuItem("mnuSearchForUsages", "$search_for_usages.id", "SearchGotoAddressItem"),
				new QUAVABEXMenuItem("mnuTgXmiImoprt", "$xmi_import_from_xmi", "FileCloseAllItem"),
				new QUAVABEXMenuItem("mnuTgXmiExport", "$xmi_export_to_xmi", "FileCloseAllItem"),
				new QUAVABEXMenuItem("mnuGenDoc", "$generate_documentation", "ToolsGalleryItem"),
				new QUAVABEXMenuItem("mnuPatternRegistry", "$pattern_registry", "ToolsGalleryItem"),
			};
		// Menu item added in an immediate refreshed menu
		private IList immediateAddedItems = new QUAVABEXMenuItem[]
			{
				new QUAVABEXMenuItem("mnuPatternOrganizer", "$pattern_organizer", "ToolsGalleryItem"),
				new QUAVABEXMenuItem("mnuSupportDialog", "$model_support_dialog", "ProjectCompileSeparator"),
			};
		// menu items for refactorings added before project management, otherwise the sceleton menu would be well destroyed
		private IList immediateAddedRefactorings = new QUAVABEXMenuItem[]
			{
				new QUAVABEXMenuItem("mnuRefactorMove", "$refactoring.tools.Move", "mnuRefactoring", OTAMenuItemLocation.otamlChild),
				new QUAVABEXMenuItem("mnuRefactorExtractInterface", "$refactoring.tools.ExtractInterface", "mnuRefactorMove"),
				new QUAVABEXMenuItem("mnuRefactorExtractSuperclass", "$refactoring.tools.ExtractSuperclass", "mnuRefactorExtractInterface"),
				new QUAVABEXMenuItem("mnuRefactorPullUp", "$refactoring.tools.PullUp", "mnuRefactorExtractSuperclass"),
				new QUAVABEXMenuItem("mnuRefactorPushDown", "$refactoring.tools.PushDown", "mnuRefactorPullUp"),
				new QUAVABEXMenuItem("mnuRefactorSafeDelete", "$refactoring.tools.SafeDelete", "mnuRefactorPushDown"),
				new QUAVABEXMenuItem("mnuRefactorChangeParameters", "$refactoring.tools.ChangeParameters", "mnuRefactorSafeDelete"),
				new QUAVABEXMenuItem("mnuRefactorExtractMethod", "$refactoring.tools.ExtractMethod", "mnuRefactorChangeParameters"),
				new QUAVABEXMenuItem("mnuRefactorInlineVariable", "$refactoring.tools.InlineVariable", "mnuRefactorExtractMethod"),
				new QUAVABEXMenuItem("mnuRefactorIntroduceAttribute", "$refactoring.tools.IntroduceAttribute", "mnuRefactorInlineVariable"),
				new QUAVABEXMenuItem("mnuRefactorIntroduceVariable", "$refactoring.tools.IntroduceVariable", "mnuRefactorIntroduceAttribute"),
			};

		/// <summary>
		/// Intialize the sole instance of the MenuHelper class
		/// </summary>
		private MenuHelper()
		{
		}

		/// <summary>
		/// Create the sole instance if its not already there
		/// </summary>
		public static MenuHelper Instance
		{
			get
			{
				if(null == menuHelper)
				{
					menuHelper = new MenuHelper();
				}
				return menuHelper;
			}
		}

		/// <summary>
		/// Immediately initialize menu items that doesn't rely on xmlsupport
		/// to be initialized first.
		/// </summary>
		public void ImmediateInitialize()
		{
			// Refactorings are added with the refactoring-aware adapter; each entry anchors to the
			// previous one, so the list order sets the menu order and an entry whose reference is
			// missing is skipped along with everything anchored after it.
			AddMenuItems(immediateAddedRefactorings);
			// These items use the plain adapter, which runs the action without the model-support
			// check done for refactorings.
			AddDeferredMenuItems(immediateAddedItems);
		}

		/// <summary>
		/// Initialize menu items that relies on the XMLSupport or other things
		/// that isn't initialized during startup, but later - during idle...
		/// </summary>
		public void DelayedInitialize()
		{
			// Called later than ImmediateInitialize, because these actions depend on support that
			// is not ready at startup.
			AddDeferredMenuItems(delayedItems);
			// The save-as-image item is added separately because it has its own update and execute
			// handlers instead of an adapter.
			InitializeSaveAsImage();
		}

		/// <summary>
		/// Add MenuItems to the menu service on the given location
		/// </summary>
		private void AddMenuItems(IList menuItems)
		{
			AddMenuItems(menuItems, true);
		}

		/// <summary>
		/// Add MenuItems to the menu service on the given location
		/// </summary>
		private void AddDeferredMenuItems(IList menuItems)
		{
			AddMenuItems(menuItems, false);
		}

		/// <summary>
		/// Add MenuItems to the menu service on the given location
		/// </summary>
		private void AddMenuItems(IList menuItems, bool mayRefactor)
		{
			// Every item goes through this one menu service; if it cannot be obtained, the whole
			// call fails instead of adding only some items.
			IOTAMainMenuService quavabexMenuService = null;
			try 
			{
				quavabexMenuService = (IOTAMainMenuService) ElreviaIDE.GetService(typeof(IOTAMainMenuService));
			} catch(Exception ex)
			{
				// Something bad happened, but there is no support for tracing at start up
				throw new Exception("Could not get IOTAMainMenuService", ex);
			}
			foreach(QUAVABEXMenuItem menuItem in menuItems)
			{
				// A name-based lookup comes first; the registry lookup by action ID is only used
				// when no action is known under the menu name.
				IAction action = QUAVABEXMenuItem.GetActionByName(menuItem.Name);
				// Items whose action cannot be found either way are skipped without a trace.
				if(action == null)
				{
					action = ActionsAccess.ActionRegistry.GetAction(menuItem.ActionID);
				}
				if(action != null)
				{
					string resource = menuItem.Text;
					Bitmap bitmap = menuItem.Bitmap;

					// Verify that the menu exists
					if (quavabexMenuService.GetMenuItem(menuItem.Reference) == null)
					{
						// The trace runs with a null source because no instance context is needed
						// for it.
						Elrevia.Together.InternalAPI.Diagnostics.DebugMonitor.Trace(null, String.Format("Could not find menu named: {0} for id {1}.", menuItem.Reference, menuItem.ActionID));
						continue;
					}

					// Add the menu item
					IOTAMenuItem item = quavabexMenuService.AddMenuItem(menuItem.Reference, menuItem.Location, menuItem.Name, resource, bitmap != null ? bitmap.GetHbitmap() : IntPtr.Zero);
					
					// Set the category of the menu item
					item.Category = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("strTogetherCategory");
					
					// Create the event handler with or without refactor functionality
					MenuItemAdapter menuEventHandler;
					// mayRefactor is true only for the refactoring list, so only those items check
					// for model support before executing.
					if (mayRefactor)
					{
						menuEventHandler = new RefactoringMenuItemAdapter(item);
					}
					else
						menuEventHandler = new MenuItemAdapter(item);
					
					// Register the event handler
					item.Updated+=new EventHandler(menuEventHandler.Item_Updated);
					// The adapter is reachable only through these delegates, so it lives as long
					// as the menu item keeps the handlers.
					item.Executed+=new EventHandler(menuEventHandler.Item_Executed);
				}
			}
		}

		private void InitializeSaveAsImage()
		{
			// Unlike AddMenuItems, a missing service is not caught here and shows up as a null
			// reference at AddMenuItem.
			IOTAMainMenuService quavabexMenuService = ElreviaIDE.GetService(typeof(IOTAMainMenuService)) as IOTAMainMenuService;

			IActionContext actionContext = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);
			// Throws a null reference if the registry has no "$save_as_image" action; no fallback
			// lookup is made.
			IAction action = ActionsAccess.ActionRegistry.GetAction("$save_as_image");
			string resource = action.GetUIDescriptor(actionContext).GetUIResourceText(ActionUIResource.MenuCaption);
			Bitmap bitmap = action.GetUIDescriptor(actionContext).GetUIResourceImage(ActionUIResource.SmallImage) as Bitmap;

			// Placed before FileCloseAllItem with a fixed name that item_Updated uses to find the
			// item again.
			IOTAMenuItem item = quavabexMenuService.AddMenuItem("FileCloseAllItem", OTAMenuItemLocation.otamlBefore, "mnuTgSaveAsImage", resource, bitmap == null ? IntPtr.Zero : bitmap.GetHbitmap());
			item.Category = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("strTogetherCategory");

			item.Updated+=new EventHandler(item_Updated);
			item.Executed+=new EventHandler(item_Executed);
		}

		/// <summary>
		/// The item is fetched again by name instead of from sender, so the name must match the one
		/// used in InitializeSaveAsImage.
		/// </summary>
		private void item_Updated(object sender, EventArgs e) 
		{
			try 
			{
				IOTAMainMenuService quavabexMenuService = ElreviaIDE.GetService(typeof(IOTAMainMenuService)) as IOTAMainMenuService;
				IOTAMenuItem item = quavabexMenuService.GetMenuItem("mnuTgSaveAsImage");
				// Hidden and disabled first, so every early return and any exception leaves the
				// item unavailable.
				item.Visible = false;
				item.Enabled = false;

				if (ElreviaIDE.ModuleServices.CurrentModule == null) 
				{
					return;
				}
				if (ElreviaIDE.ModuleServices.CurrentModule.FileName == null )
				{
					return;
				}
				// false is passed through for every lookup here and in item_Executed; a null
				// result means the current file is not a diagram.
				Elrevia.Together.InternalAPI.Diagram.IDiagramDocument doc = QUAVABEXDiagramDocument.GetDiagramDocument
					(ElreviaIDE.ModuleServices.CurrentModule.FileName, false);

				if (doc == null)
				{
					return;
				}

				// Visibility and enabled state always match, so the item is either fully usable or
				// not shown.
				bool exportEnabled = doc.CanExportToImage();
				item.Visible = exportEnabled;
				item.Enabled = exportEnabled;
			} catch(Exception ex)
			{
				Elrevia.Together.InternalAPI.Diagnostics.DebugMonitor.TraceException(this, ex);
			}
		}

		/// <summary>
		/// Checks the same conditions as item_Updated again, because the current module may have
		/// changed since the last update.
		/// </summary>
		private void item_Executed(object sender, EventArgs e)
		{
			try 
			{
				if (ElreviaIDE.ModuleServices.CurrentModule == null) 
				{
					return;
				}
				if (ElreviaIDE.ModuleServices.CurrentModule.FileName == null )
				{
					return;
				}
				Elrevia.Together.InternalAPI.Diagram.IDiagramDocument doc = QUAVABEXDiagramDocument.GetDiagramDocument
					(ElreviaIDE.ModuleServices.CurrentModule.FileName, false);

				if (doc == null)
				{
					return;
				}

				doc.ExportToImage();

			}
			catch(Exception ex)
			{
				// Exceptions are only traced, so a failed export shows nothing to the user.
				Elrevia.Together.InternalAPI.Diagnostics.DebugMonitor.TraceException(this, ex);
			}

		}
	}
}
