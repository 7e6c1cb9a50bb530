using System;
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.UI;
using Elrevia.Together.OpenAPI3.Actions;
using static Elrevia.Together.OpenAPI3.Actions.ActionsAccess;
using Elrevia.Together.OpenAPI3.Actions.ToolBox;
using Elrevia.Together.OpenAPI3.Actions.Menu;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Undo;

namespace Elrevia.Together.InternalAPI.Util {
	/// <summary>
	/// Utility methods to work with actions.
	/// </summary>
	public class ActionsUtil {

		/// <summary>
		/// Selects the appropriate tab in the UML Toolbox.
		/// </summary>
		/// <param name="refColId">RefCollectionID of current element.</param>
		public static void SelectToolboxPanel(int refColId) {
			IToolboxPane pane = null;
			// A null element skips the lookup, so the selected pane is cleared to null and the
			// toolbox still refreshes.
			Element elem = ModelAccess.getInstance().findElement(refColId);
			if (elem != null) {
				// The element's parent is cast to Element and read without a null check, so an
				// element with no parent throws here.
				Element owner = (Element) elem.getParent();
				if (owner.getMetaInfo().TheRegistrationClass == "eco:Package") {
					String metaclass = elem.getUniqueName().getMetaclass();
					switch (metaclass) {
						case "Class Diagram":
						case "Package Diagram":
							break;
						default:
							String regClass = ((PropertyMap) elem).getPropertyValue("$registrationClass");
							break;
					}
				} else {
					String regClass = ((PropertyMap) elem).getPropertyValue("$registrationClass");
				}
				String lang = ((PropertyMap) elem.getParent()).getPropertyValue("$language");
				// The element is cast to ReferenceCollection, so the id must resolve to a
				// diagram-like element or this cast throws.
				IActionContext toolboxContext = ContextCreator.CreateDiagramContextForToolbox((ReferenceCollection) elem);
				pane = ToolboxManager.GetToolboxPane(toolboxContext);
			}
			ToolboxManager.SelectedPane = pane;
			ToolboxManager.Refresh();
		}

		/// <summary>
		/// Creates a menu tree from the specified menu and context.
		/// </summary>
		/// <param name="menu">The given menu.</param>
		/// <param name="context">The action context.</param>
		public static void BuildMenu(Menu menu, IActionContext context) {
			// Menu building and item creation both see the unmodifiable wrapper, so no menu action
			// can change the caller's context while the menu is built.
			IActionContext unmodifiableContext = ContextCreator.CreateUnmodifiableContext(context);
			IActionMenu actionMenu = MenuBuilder.BuildMenu(unmodifiableContext);
			CreateSWTMenuItems(actionMenu, menu, unmodifiableContext);
		}

		/// <summary>
		/// Creates a menu tree from the specified action menu.
		/// </summary>
		/// <param name="actionMenu">The action menu that contains menu items.</param>
		/// <param name="menu">The given menu.</param>
		/// <param name="context">The action context.</param>
		private static void CreateSWTMenuItems(IActionMenu actionMenu, Menu menu, IActionContext context) {
			// Walks the action menu in order and recurses into submenus, so the Windows Forms tree
			// mirrors the action menu's nesting.
			for (int i = 0; i < actionMenu.Count; i++) {
				if (actionMenu[i].IsSubmenu) {
					VsStyleMenuItem submenu;
					submenu = new VsStyleMenuItem(actionMenu[i].Caption);
					menu.MenuItems.Add(submenu);
					CreateSWTMenuItems((IActionMenu) actionMenu[i].Submenu, submenu, context);
				} else if (actionMenu[i].IsSeparator) {
					// A caption of "-" is the Windows Forms convention for a separator item.
					menu.MenuItems.Add(new VsStyleMenuItem("-"));
				} else {
					menu.MenuItems.Add(BuildMenuItem(actionMenu[i]));
				}
			}
		}

		/// <summary>
		/// Creates a menu item from the specified action item.
		/// </summary>
		/// <param name="item">The given action item.</param>
		/// <returns>A context menu item for the specified action.</returns>
		private static VsStyleMenuItem BuildMenuItem(IActionMenuItem item) {
			VsStyleMenuItem mi = new VsStyleMenuItem(item.Caption, item.EventHandler);
			mi.Enabled = item.Enabled;
			mi.ShortcutCode = item.ShortcutCode;
			mi.Checked = item.Checked;
			// Only Bitmap icons are shown; any other Image type leaves the item without an icon.
			System.Drawing.Bitmap bitmap = item.Icon as System.Drawing.Bitmap;
			if (bitmap != null) {
				// Pure green (0, 255, 0) is treated as the transparent key colour; this changes
				// the shared bitmap in place.
				bitmap.MakeTransparent(System.Drawing.Color.FromArgb(0, 255, 0));
				mi.Icon = bitmap;
			}

			return mi;
		}

		/// <summary>
		/// Executes the IAction using the IActionContext using Modifiable mode. 
		/// Also, executes the associated post-processing code. 
		/// </summary>
		/// <param name="action">The given action to apply.</param>
		/// <param name="context">An action context.</param>
		public static void ExecuteUndoableAction(IAction action, IActionContext context) {
			// The action runs inside the command processor so it can be undone; PostApply runs
			// afterwards, outside the undoable command.
			CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new Command(action, context));
			action.PostApply(context);
		}

		/// <summary>
		/// Finds diagrams owning the specified elements.
		/// </summary>
		/// <param name="elements">The array of elements.</param>
		/// <returns>The array of diagrams.</returns>
		public static ReferenceCollection[] GetDiagramsForElements(Element[] elements) {
			// A set is used so that several elements on the same diagram yield that diagram only
			// once.
			Hashset hSet = new Hashset();
			foreach (Element el in elements) {
				Entity entity = ModelSearchHelper.GetEntity(el);
				ReferenceCollection diagram = ModelSearchHelper.FindDiagramForEntity(entity, true) as ReferenceCollection;
				// Hashset ignores null, so an element with no diagram adds nothing to the result.
				hSet.Add(diagram);
			}

			// The array order follows the hash set's order, not the order of the input elements.
			ReferenceCollection[] diagrams = new ReferenceCollection[hSet.Count];
			hSet.CopyTo(diagrams, 0);
			return diagrams;
		}



		#region Nested classes

		// Represents a command.
		class Command : IUndoableCommand {
			IAction action;
			IActionContext context;
			string description;
			static IUndoContext[] emptyArray = new IUndoContext[0];
			public Command(IAction action, IActionContext context) {
				this.action = action;
				this.context = context;
				// The undo description falls back from description to label to tooltip, skipping
				// null or blank text, and ends as "" rather than null.
				description = action.GetUIDescriptor(this.context).GetUIResourceText(ActionUIResource.Description);
				if (description == null || description.Trim().Length == 0) {
					description = action.GetUIDescriptor(this.context).GetUIResourceText(ActionUIResource.Label);
				}
				if (description == null || description.Trim().Length == 0) {
					description = action.GetUIDescriptor(this.context).GetUIResourceText(ActionUIResource.Hint);
				}
				if (description == null) {
					description = "";
				}
			}
			public void Execute() {
				action.Apply(context);
			}
			public String Description {
				get {
					return description;
				}
			}
			/// <summary>
			/// Undo is scoped to the action's diagram; without a diagram an empty, shared array is
			/// returned.
			/// </summary>
			public IUndoContext[] GetUndoContexts() {
				IUndoContext[] list = null;
				ReferenceCollection col = context.Diagram;
				if (col != null) {
					list = new IUndoContext[] { Undo.UndoContext.CreateContextForDiagram(col) };
				} else {
					list = emptyArray;
				}
				return list;
			}
		} // end of class Command

		#endregion Nested classes




	} // end of class ActionsUtil
} // end of namespace Elrevia.Together.InternalAPI.Util
