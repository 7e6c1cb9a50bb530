/*
 * Builds three diagram actions (print, save as image and a keyboard-shortcut action) and the three
 * action groups they belong to, and hands them to an ActionExtensionProvider. Each private factory
 * fills an AbstractAction.ActionInitializer with an id, kind, UI resource key, use areas and menu
 * priority. It then wraps the initializer in an action class, together with this assembly and a
 * group id. The group ids given to the actions are the same strings that RegisterActionGroup adds.
 */
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Reflection;

using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.BasicTypes;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Repositories.ModelFramework;
using Elrevia.Together.OpenAPI3.Repositories.ModelFramework.Entities;
using Elrevia.Together.OpenAPI3.Repositories.ModelFramework.Errors;
using Elrevia.Together.OpenAPI3.Repositories.ModelFramework.Members;
using Elrevia.Together.OpenAPI3.Repositories.ModelFramework.Relationships;
using Elrevia.Together.OpenAPI3.Repositories.Core;
using Elrevia.Together.OpenAPI3.Repositories.Core.Elements;
using Elrevia.Together.OpenAPI3.Repositories.Core.Errors;
using Elrevia.Together.OpenAPI3.Repositories.Core.Relationships;
using Elrevia.Together.OpenAPI3.Repositories.Common.Relationships;
using Elrevia.Together.OpenAPI3.Repositories.Common.References;
using Elrevia.Together.OpenAPI3.Repositories.Common.References.Errors;
using Elrevia.Together.OpenAPI3.Common.Utils;
using Elrevia.Together.OpenAPI3.Repositories.Common.References.Links;
using Elrevia.Together.OpenAPI3.Repositories.Common.References.ResourceElements;
using Elrevia.Together.OpenAPI3.Repositories.Common.References.ResourceElements.Errors;
using Elrevia.Together.OpenAPI3.Repositories.Common.References.Links.Errors;
using Elrevia.Together.OpenAPI3.Repositories.Common.References.Nets;
using Elrevia.Together.OpenAPI3.Repositories.Common.References.Nets.Errors;
using Elrevia.Together.OpenAPI3.Repositories.Diagram;
using Elrevia.Together.OpenAPI3.Repositories.Diagram.Elements;
using Elrevia.Together.OpenAPI3.Repositories.Diagram.Relationships;
using Elrevia.Together.OpenAPI3.Repositories.Common.History;
using Elrevia.Together.OpenAPI3.Repositories.Common.Changes;
using Elrevia.Together.OpenAPI3.Repositories.Common.Changes.ResourceElements;
using Elrevia.Together.OpenAPI3.Repositories.Common.Snapshot;
using Elrevia.Together.OpenAPI3.Repositories.Common.Snapshot.Errors;
using Elrevia.Together.OpenAPI3.Repositories.Changes;
using Elrevia.Together.OpenAPI3.Repositories.Changes.Errors;
using Elrevia.Together.OpenAPI3.Repositories.Backups;
using Elrevia.Together.OpenAPI3.Repositories.Backups.Errors;
using Elrevia.Together.OpenAPI3.Repositories.Backups.Entities;
using Elrevia.Together.OpenAPI3.Repositories.Cache;

namespace Elrevia.Together.DiagramExtensions.Actions
{
	internal class DiagramExtensionActions
	{
#region Methods
		/// <summary>
		/// Adds the print, save-as-image and shortcuts actions in that order. Each factory call
		/// creates a new action instance, so calling this twice registers distinct objects.
		/// </summary>
		public static void RegisterActions(ActionExtensionProvider provider)
		{
			provider.AddAction(CreateActionPrint());
			provider.AddAction(CreateActionSaveAsImage());
			provider.AddAction(CreateActionShortcuts());
		}

		public static void RegisterActionGroup(ActionExtensionProvider provider)
		{
			// The first argument of each group is the id that a factory below passes to its
			// action: shortcuts here, export for save as image, and print.
			provider.AddActionGroup(new ActionGroup("$diagram.extension.shortcuts", 100, "$diagram.basic.add"));
			provider.AddActionGroup(new ActionGroup("$diagram.extension.export", 40, "$export"));
			provider.AddActionGroup(new ActionGroup("$diagram.extension.print", 10, "$diagram.basic.view"));
		}

		private static IAction CreateActionPrint()
		{
			IAction action;
			AbstractAction.ActionInitializer action_initializer;

			action = null;
			action_initializer = new AbstractAction.ActionInitializer();
			action_initializer.Id = "$print";
			action_initializer.Kind = ActionKind.Application;
			// The PRIMARY UI descriptor holds a key string rather than literal menu text.
			action_initializer.UIDescriptor[ActionUIResource.PRIMARY] = "dcm_text_print";
			action_initializer.UseAreas.Add(ActionUseArea.DIAGRAM_DOCUMENT_CONTEXTMENU);
			action_initializer.UseAreas.Add(ActionUseArea.QUICK_MENU);
			// Print gets 10 and save as image gets 20, so the two actions have different positions
			// where both appear in the same menu.
			action_initializer.MenuPriority = 10;
			// The action receives this extension's assembly, the print group id, and null for its
			// last argument.
			action = new PrintAction(action_initializer,executing_assembly, "$diagram.extension.print", null);
			return action;
		}

		private static IAction CreateActionSaveAsImage()
		{
			IAction action;
			AbstractAction.ActionInitializer action_initializer;

			action = null;
			action_initializer = new AbstractAction.ActionInitializer();
			action_initializer.Id = "$save_as_image";
			action_initializer.Kind = ActionKind.Application;
			action_initializer.UIDescriptor[ActionUIResource.PRIMARY] = "dcm_text_save_as_image";
			action_initializer.UseAreas.Add(ActionUseArea.DIAGRAM_DOCUMENT_CONTEXTMENU);
			action_initializer.UseAreas.Add(ActionUseArea.QUICK_MENU);
			action_initializer.MenuPriority = 20;
			// Save as image belongs to the export group, not to the print group.
			action = new SaveAsImageAction(action_initializer,executing_assembly, "$diagram.extension.export", null);
			return action;
		}

		private static IAction CreateActionShortcuts()
		{
			IAction action;
			AbstractAction.ActionInitializer action_initializer;

			action = null;
			action_initializer = new AbstractAction.ActionInitializer();
			action_initializer.Id = "$shortcuts";
			action_initializer.Kind = ActionKind.Application;
			action_initializer.UIDescriptor[ActionUIResource.PRIMARY] = "dcm_text_shortcuts";
			// Keys.Control (0x20000) and Keys.Shift (0x10000) are modifier bits that do not
			// overlap the key code Keys.M (77). Adding them therefore gives the same value as a
			// bitwise OR: 196608 + 77 = 196685.
			action_initializer.ShortcutCode = (int)System.Windows.Forms.Keys.Control +
				(int)System.Windows.Forms.Keys.Shift + (int)System.Windows.Forms.Keys.M;
			// Unlike print and save as image, this action is offered only in the diagram context
			// menu and not in the quick menu.
			action_initializer.UseAreas.Add(ActionUseArea.DIAGRAM_DOCUMENT_CONTEXTMENU);
			action_initializer.MenuPriority = 2000;
			// The cast gives the null argument a string type, which matters if the constructor has
			// more than one overload for that parameter.
			action = new ShortcutsAction(action_initializer, executing_assembly, "$diagram.extension.shortcuts", (string)null);
			return action;
		}
#endregion

		/// <summary>
		/// Initialized once when the class is first used. GetExecutingAssembly returns the assembly
		/// that contains this code, which is this extension and not the host application.
		/// </summary>
		private static System.Reflection.Assembly	executing_assembly = System.Reflection.Assembly.GetExecutingAssembly();
	}

}
