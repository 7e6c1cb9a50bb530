/*
 * Registers the hyperlink actions with the action framework: the three actions, the ActionInfo
 * entries binding their ids to subject metaclasses, and the menu groups they are shown in. The
 * constructor runs the three init steps in order: actions, then infos, then groups. Each action's
 * initializer id ("$hyperlinks", "$hyperlinks.dynamic", "$hyperlink_to_new_diagram") matches one
 * ActionInfo id, and each UI descriptor names a group defined here.
 */
using System;
using System.Text;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.HyperLinks.Actions
{
	class HyperLinkActionsExtensionProvider : ActionExtensionProvider
	{
		/// <summary>
		/// Shared by all three ActionInfo registrations, so every hyperlink action is offered for
		/// the same element and diagram kinds; names with the "rc:" prefix are passed on as
		/// written.
		/// </summary>
		private static String[] _allSubjectMetaclasses =
            new String[] { "Activation", "Activity", "Actor", "Component", "Decision", "Activity Diagram",  "Component Diagram",
                            "Deployment Diagram",  "rc:Sequence Diagram", "rc:Collaboration Diagram", "State Diagram", "Use Case Diagram", 
                            "End State", "Extension Point", "Synchronization Bar", "History", "Node", "Note","Object", "Signal Receipt",
                            "Signal Sending", "Start State", "State", "Conditional Block", "Subsystem", "Swimlane", "System Boundary",
                            "Use Case", "Subsystem", "Component", "Deferred Event", "Internal Transition" };
		
		public HyperLinkActionsExtensionProvider(string group)
			: base(group)
		{
			InitActions();
			InitActionInfos();
			InitActionGroups();
		}


		#region Init New Actions Methods
		private void InitActions()
		{
			AddAction(CreateAddHyperLinkAction());
			AddAction(CreateGoToActions());
			AddAction(CreateAddNewDiagramBasedOnHyperlinkAction());
		}

		private void InitActionInfos()
		{
			AddActionInfo(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionInfo("$hyperlinks", _allSubjectMetaclasses, null));
			AddActionInfo(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionInfo("$hyperlinks.dynamic", _allSubjectMetaclasses, null));
			AddActionInfo(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionInfo("$hyperlink_to_new_diagram", _allSubjectMetaclasses, null));
		}

		private void InitActionGroups()
		{
			// Root "$hyperlink" group with a localized caption; every other group below names it
			// as parent, and HyperLinkGoToReferenceDynamicAction also nests its per-link groups
			// under it.
			AddActionGroup(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup("$hyperlink", 49, true, ResProvider.GetString("dcm_text_hyperlinks")));
			// Child groups of "$hyperlink"; the per-link groups built by
			// HyperLinkGoToReferenceDynamicAction take values from 180 upward, next to these.
			AddActionGroup(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup("$hyperlink.edit", 100, "$hyperlink"));
			AddActionGroup(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup("$hyperlink.goto", 180, "$hyperlink"));
			AddActionGroup(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup("$hyperlink.goto.file", 160, "$hyperlink"));
			AddActionGroup(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup("$hyperlink.goto.url", 170, "$hyperlink"));

			// Group id used by HyperLinkGoToActions.GetMoreAction for the entry shown once an
			// element has more than 20 links.
			AddActionGroup(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup("$hyperlink.more", 1000, "$hyperlink"));
		}
		#endregion

		#region Create Action Methods
		private IAction CreateAddHyperLinkAction()
		{
			// Both edit-group actions share "$hyperlink.edit"; this one has value 2 and the
			// new-diagram action has 1.
			Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor actionUIDescriptor = new Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor("$hyperlink.edit", 2);
			actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, @"dcm_text_hyperlinks_edit", this.ResProvider);
			actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, @"action_description_hyperlink_edit", this.ResProvider);
			// The id "$hyperlinks" binds this action to the first ActionInfo and its metaclass
			// list.
			Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer = new Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer("$hyperlinks", actionUIDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);

			return new HyperLinkEditAction(initializer);
		}

		private IAction CreateAddNewDiagramBasedOnHyperlinkAction()
		{
			Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor actionUIDescriptor = new Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor("$hyperlink.edit", 1);
			actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, @"dcm_text_hyperlinks_add_to_new_diagram", this.ResProvider);
			// The description reuses the edit action's resource key.
			actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, @"action_description_hyperlink_edit", this.ResProvider);
			Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer = new Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer("$hyperlink_to_new_diagram", actionUIDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);

			return new AddHyperlinkToNewDiagramAction(initializer);
		}

		private IAction CreateGoToActions()
		{
			// No caption is set here; HyperLinkGoToActions builds child entries whose captions
			// come from each URL item's text.
			Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor actionUIDescriptor = new Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor("$hyperlink.goto", 0);
			Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer = new Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer("$hyperlinks.dynamic", actionUIDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);

			return new HyperLinkGoToActions(initializer);
		}
		#endregion
	}
}
