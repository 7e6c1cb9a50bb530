/*
 * Builds the four model view actions and registers them with an action provider. Each factory
 * method fills an ActionInitializer with an id, the COMMAND kind, a UI text resource key, a use
 * area and a priority. It then wraps the initializer in the matching action class together with a
 * group name.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelView.Actions2 {
	internal abstract class ModelViewActions {
		/// <summary>
		/// Actions are added in this fixed order, and each call builds new action objects.
		/// </summary>
		public static void RegisterActions(ActionExtensionProvider provider) {
			provider.AddAction(CreateOpenDiagramAction());
			provider.AddAction(CreateShowElementsOnDiagramAction());
			provider.AddAction(CreateAddShortcutAction());
			provider.AddAction(CreateRefresModelTreeAction());
		}
		//#################################################
		/// <summary>
		/// Open Diagram for Shortcut or Rel
		/// </summary>
		//#################################################
		private static IAction CreateOpenDiagramAction() {
			//#################################################
			IAction objResult = null;
			//#################################################
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$open_diagram";
			init.Kind = ActionKind.COMMAND;
			// Menu text is given as a resource key from ModelViewMenuItemText, not as display
			// text.
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = ModelViewMenuItemText.OPEN_DIAGRAM;
			init.UseAreas.Add(ActionUseArea.BROWSER);
			init.MenuPriority = 6;
			// The second argument becomes the menu group name; the action's constructor passes
			// null for the toolbar group.
			objResult = new OpenDiagramAction(init, "$source_navigation");
			return objResult;
		}
		//#################################################
		/// <summary>
		/// Show element on diagram
		/// </summary>
		//#################################################
		private static IAction CreateShowElementsOnDiagramAction() {
			//#################################################
			IAction objResult = null;
			//#################################################
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$show_elements_on_diagram";
			init.Kind = ActionKind.COMMAND;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = ModelViewMenuItemText.SHOW_ELEMENT_ON_DIAGRAM;
			init.UseAreas.Add(ActionUseArea.BROWSER);
			// The three browser commands use menu priorities 6, 15 and 100, which is what
			// distinguishes their placement relative to each other.
			init.MenuPriority = 15;
			objResult = new ShowOnDiagramAction(init, "$select");
			return objResult;
		}
		//#################################################
		/// <summary>
		/// Add element to the active diagram as a shortcut
		/// </summary>
		//#################################################
		private static IAction CreateAddShortcutAction() {
			//#################################################
			IAction objResult = null;
			//#################################################
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			init.Id = "$add_as_shortcut";
			init.Kind = ActionKind.COMMAND;
			init.UIDescriptor[ActionUIResource.MENU_TEXT] = ModelViewMenuItemText.ADD_AS_SHORTCUT;
			init.UseAreas.Add(ActionUseArea.BROWSER);
			init.MenuPriority = 100;
			// Placed in the "$edit" menu group, unlike the navigation and selection groups used by
			// the other two browser commands.
			objResult = new AddShortcutAction(init, "$edit");
			return objResult;
		}
		//#################################################
		/// <summary>
		/// Refresh model tree
		/// </summary>
		//#################################################
		private static IAction CreateRefresModelTreeAction() {
			//#################################################
			IAction objResult = null;
			//#################################################
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer();
			// The id comes from the shared ModelViewAction constant rather than a literal, so
			// other code can refer to this action by the same value.
			init.Id = ModelViewAction.REFRESH_MODEL_VIEW;
			init.Kind = ActionKind.COMMAND;
			init.UIDescriptor[ActionUIResource.TOOLBAR_TEXT] = ModelViewToolbarText.REFRESH_MODEL_VIEW;
			// Toolbar text and tooltip use two different resource keys, although both constants
			// are named REFRESH_MODEL_VIEW in separate structs.
			init.UIDescriptor[ActionUIResource.TOOLTIP_TEXT] = ModelViewToolbar.REFRESH_MODEL_VIEW;
			// Unlike the other three actions, this one targets the MODEL_VIEW area and sets a
			// toolbar priority instead of a menu priority.
			init.UseAreas.Add(ActionUseArea.MODEL_VIEW);
			init.ToolbarPriority = 10;
			// "$default" is the toolbar group name here; RefreshModelTreeAction passes null for
			// the menu group.
			objResult = new RefreshModelTreeAction(init, "$default");
			return objResult;
		}
	}
}
