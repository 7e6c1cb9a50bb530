/*
 * Registers the hyperlink feature with the action framework. RegisterActions adds an edit action
 * and a go-to action. RegisterActionInfos ties their ids to the element, diagram and link kinds in
 * hyperLinkedTypes. RegisterActionGroup builds one root menu group with three subgroups. The ids
 * set in the two factory methods equal the ActionInfo ids, and each action names one subgroup, so
 * these strings must be changed together.
 */
using System;
using System.Reflection;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.HyperLinks.Actions {
	internal abstract class HyperLinkActions {

		/// <summary>
		/// Each call builds fresh action objects through the two factory methods below, then hands
		/// them to the provider.
		/// </summary>
		public static void RegisterActions(ActionExtensionProvider provider) {
			provider.AddAction(createHyperLinkEditAction());
			provider.AddAction(createHyperLinkGoToActions());
		}

		public static void RegisterActionInfos(ActionExtensionProvider provider) {
			// Both infos get the same kind list, so the edit and go-to actions are offered for
			// exactly the same elements and diagrams.
			provider.AddActionInfo(new ActionInfo("$hyperlinks", hyperLinkedTypes, null));
			provider.AddActionInfo(new ActionInfo("$hyperlinks.dynamic", hyperLinkedTypes, null));
		}

		public static void RegisterActionGroup(ActionExtensionProvider provider) {
			// This is the root group. The three groups below name "$hyperlink" as their parent, so
			// renaming it means changing all four lines.
			provider.AddActionGroup(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup("$hyperlink", 49, true, "dcm_text_hyperlinks", System.Reflection.Assembly.GetExecutingAssembly()));
			provider.AddActionGroup(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup("$hyperlink.edit", 100, "$hyperlink"));
			provider.AddActionGroup(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup("$hyperlink.goto", 150, "$hyperlink"));
			provider.AddActionGroup(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup("$hyperlink.more", 1000, "$hyperlink"));
		}

		private static Elrevia.Together.OpenAPI3.Actions.IAction createHyperLinkEditAction()
		{
			Elrevia.Together.OpenAPI3.Actions.IAction objActionResult = null;
			Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer objActionInitializer = new Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer();
			// This id must equal the first ActionInfo id registered above.
			objActionInitializer.Id = "$hyperlinks";
			objActionInitializer.Kind = Elrevia.Together.OpenAPI3.Actions.ActionKind.ACTION_PERFORMER;
			objActionInitializer.UIDescriptor[Elrevia.Together.OpenAPI3.Actions.ActionUIResource.MENU_TEXT] = "dcm_text_hyperlinks_edit";
			objActionInitializer.UseAreas.Add(Elrevia.Together.OpenAPI3.Actions.ActionUseArea.DIAGRAM);
			objActionInitializer.UseAreas.Add(Elrevia.Together.OpenAPI3.Actions.ActionUseArea.EXPLORER);
			objActionInitializer.MenuPriority = 1;

			// Placing the action in "$hyperlink.edit" puts it under the root group's edit
			// subgroup. bundle is passed along with it.
			objActionResult = new HyperLinkEditAction(objActionInitializer, bundle, "$hyperlink.edit", null);
			return objActionResult;
		}

		private static Elrevia.Together.OpenAPI3.Actions.IAction createHyperLinkGoToActions()
		{
			Elrevia.Together.OpenAPI3.Actions.IAction objActionResult = null;
			Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer objActionInitializer = new Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer();
            // Unlike the edit action, this one sets no menu text or priority. The id must equal
            // the "$hyperlinks.dynamic" ActionInfo id.
            objActionInitializer.Id = "$hyperlinks.dynamic";
            objActionInitializer.Kind = Elrevia.Together.OpenAPI3.Actions.ActionKind.ACTION_PERFORMER;
            objActionInitializer.UseAreas.Add(Elrevia.Together.OpenAPI3.Actions.ActionUseArea.DIAGRAM);
            objActionInitializer.UseAreas.Add(Elrevia.Together.OpenAPI3.Actions.ActionUseArea.EXPLORER);

            objActionResult = new HyperLinkGoToActions(objActionInitializer, bundle, "$hyperlink.goto", null);
            return objActionResult;
		}

		/// <summary>
		/// Static field initializers run before these fields are first read, so declaring them
		/// after the methods that use them is fine.
		/// </summary>
		private static Assembly bundle = System.Reflection.Assembly.GetExecutingAssembly();

		/// <summary>
		/// These are the metaclass names of elements, diagrams and relationships given to both
		/// ActionInfos.
		/// </summary>
		private static string[] hyperLinkedTypes = {
			"Activation",
			"Activity",
			"Actor",
			"Attribute",
			"Class",
			"Component",
			"Decision",
			"Activity Diagram",
			"Class Diagram",
			"Package Diagram",
			"Component Diagram",
			"Deployment Diagram",
			"Interaction Diagram",
			"State Diagram",
			"Use Case Diagram",
			"End State",
			"Extension Point",
			"Synchronization Bar",
			"History",
			"Interface",
			// relationships
			"Aggregates Link",
			"Association Link",
			"Collaboration Link",
			"Communicates Link",
			"Dependency Link",
			"Extends Link",
			"Generalization Link",
			"Implementation Link",
			"Includes Link",
			"Message Link",
			"Note Link",
			"Object Flow",
			"Return Link",
			"Supports Link",
			"Transition",
			"Node",	
			"Note",
			"Object",
			"Operation",
			"Package",
			"Property",
			"Signal Receipt",
			"Signal Sending",
			"Start State",
			"State",
			"Subsystem",
			"Swimlane",
			"System Boundary",
			"Use Case",
			"Subsystem",
			"Component",
			"Deferred Event",  // statemachine
			"Internal Transition",   // statemachine
		};
	}
}
