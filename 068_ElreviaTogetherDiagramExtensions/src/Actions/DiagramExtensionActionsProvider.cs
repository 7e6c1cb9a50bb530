/*
 * Registers the diagram extension's print, save-as-image and shortcuts actions, plus the three
 * action groups they belong to, with the base action provider. The constructor builds all the
 * actions first and then the groups. Each action is built the same way: an ActionUIDescriptor
 * names its group id and an integer, and gets its menu caption from ResProvider. An
 * ActionInitializer then gives the action its id and the use areas where it may appear. The
 * finished initializer is passed to the action's constructor.
 */
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramExtensions.Actions
{
	/// <summary>
	/// Provides the diagram extension actions.
	/// </summary>
	internal class DiagramExtensionActionsProvider : ActionExtensionProvider
	{
		/// <summary>
		/// Initializes the DiagramExtensionActionsProvider.
		/// </summary>
		/// <param name="group"></param>
		public DiagramExtensionActionsProvider (string group) : base (group)
		{
			InitActions ();
			InitActionGroups ();
		}

		private void InitActions ()
		{
			// Actions are added in print, save-as-image, shortcuts order; each factory returns a
			// fresh instance.
			this.AddAction (CreatePrintAction ());
			this.AddAction (CreateSaveAsImageAction ());
			this.AddAction (CreateShortcutsAction ());
		}

		void InitActionGroups ()
		{
			// These group ids are the strings passed as the first ActionUIDescriptor argument in
			// the factories below, so renaming one here requires renaming it there as well.
			base.AddActionGroup (new ActionGroup ("$diagram.extension.shortcuts", 100, "$diagram.basic.add"));
			base.AddActionGroup (new ActionGroup ("$diagram.extension.export", 40, "$export"));
			base.AddActionGroup (new ActionGroup ("$diagram.extension.print", 10, "$diagram.basic.view"));
		}

		private IAction CreatePrintAction ()
		{
			ActionUIDescriptor uiActionDescriptor;
			AbstractAction.ActionInitializer actionInitializer;

			uiActionDescriptor = new ActionUIDescriptor ("$diagram.extension.print", 10);
			uiActionDescriptor.SetUIResourceText (ActionUIResource.MenuCaption, "dcm_text_print", ResProvider);
			actionInitializer = new AbstractAction.ActionInitializer ("$print", uiActionDescriptor);
			// Only the misc toolbar is listed, which matches the toolbar special case in
			// PrintAction.IsApplicable.
			actionInitializer.UseAreas.Add (Elrevia.Together.OpenAPI3.Actions.ActionUseArea.InDiagramToolBar);

			return new PrintAction (actionInitializer);
		}

		private IAction CreateSaveAsImageAction ()
		{
			ActionUIDescriptor uiActionDescriptor;
			AbstractAction.ActionInitializer actionInitializer;

			// Places the action in the export group; its caption and small image are both resolved
			// through ResProvider by key.
			uiActionDescriptor = new ActionUIDescriptor ("$diagram.extension.export", 20);
			uiActionDescriptor.SetUIResourceText (ActionUIResource.MenuCaption, "dcm_text_save_as_image", ResProvider);
			uiActionDescriptor.SetUIResourceImage (ActionUIResource.SmallImage, "mn_export_image", ResProvider);
			actionInitializer = new AbstractAction.ActionInitializer ("$save_as_image", uiActionDescriptor);
			// This action is offered in three areas: main menu, diagram context menu and diagram
			// toolbar.
			actionInitializer.UseAreas.Add (Elrevia.Together.OpenAPI3.Actions.ActionUseArea.InMainMenu);
			actionInitializer.UseAreas.Add (Elrevia.Together.OpenAPI3.Actions.ActionUseArea.InDiagramContextMenu);
			actionInitializer.UseAreas.Add (Elrevia.Together.OpenAPI3.Actions.ActionUseArea.InDiagramToolBar);

			return new SaveAsImageAction (actionInitializer);
		}

		private IAction CreateShortcutsAction ()
		{
			ActionUIDescriptor uiActionDescriptor;
			AbstractAction.ActionInitializer actionInitializer;

			// The Keys flags are OR-ed and cast to int, so the descriptor stores Ctrl+Shift+M as a
			// single integer key code.
			uiActionDescriptor = new ActionUIDescriptor ("$diagram.extension.shortcuts", 2000, (int) (Keys.Control | Keys.Shift | Keys.M) );
			uiActionDescriptor.SetUIResourceText (ActionUIResource.MenuCaption, "dcm_text_shortcuts", ResProvider);
			uiActionDescriptor.SetUIResourceText (Elrevia.Together.OpenAPI3.Actions.ActionUIResource.Description, "action_description_shortcuts", ResProvider);
			actionInitializer = new AbstractAction.ActionInitializer ("$shortcuts", uiActionDescriptor);
			// No toolbar use area is listed, so this action appears only in the main menu and the
			// diagram context menu.
			actionInitializer.UseAreas.Add (Elrevia.Together.OpenAPI3.Actions.ActionUseArea.InMainMenu);
			actionInitializer.UseAreas.Add (Elrevia.Together.OpenAPI3.Actions.ActionUseArea.InDiagramContextMenu);

			return new ShortcutsAction (actionInitializer);
		}
	}
}
