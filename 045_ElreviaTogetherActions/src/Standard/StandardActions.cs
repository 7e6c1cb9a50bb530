/*
 * Registers the built-in cut, copy, paste, delete and rename actions, and a set of named action
 * groups, with an ActionExtensionProvider. Each private Create method fills a fresh
 * ActionInitializer with an id, a kind, a label key, the model browser and diagram use areas, a
 * menu priority and a shortcut code. It then wraps that initializer in its action class, filed
 * under the "$edit" group. RegisterActions and RegisterActionGroup are separate static entry
 * points, and neither calls the other.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.Actions.Standard
{
    internal class StandardActions
    {
        /// <summary>
        /// Actions are added in the same order as their menu priorities: cut 10, copy 20, paste 30,
        /// delete 40, rename 50.
        /// </summary>
        public static void RegisterActions(ActionExtensionProvider provider)
        {
            provider.AddAction(StandardActions.CreateCutAction());
            provider.AddAction(StandardActions.CreateCopyAction());
			provider.AddAction(StandardActions.CreatePasteAction());
            provider.AddAction(StandardActions.CreateDeleteAction());
            provider.AddAction(StandardActions.CreateRenameAction());
        }

        public static void RegisterActionGroup(ActionExtensionProvider provider)
        {
            // Each group pairs a name with a number. The numbers run from 4 ("$source_navigation")
            // to 55 ("$select") and do not follow the order of these calls, so reordering the
            // calls leaves each group's number unchanged.
            provider.AddActionGroup(new ActionGroup("$default", 30));
            provider.AddActionGroup(new ActionGroup("$create", 10));
            provider.AddActionGroup(new ActionGroup("$edit", 15));
            provider.AddActionGroup(new ActionGroup("$wizards", 5));
            provider.AddActionGroup(new ActionGroup("$export", 35));
			provider.AddActionGroup(new ActionGroup("$select", 55));
            provider.AddActionGroup(new ActionGroup("$source_navigation", 4));
        }

        private static IAction CreateCutAction()
        {
            IAction cutAction = null;
            ActionInitializer cutInitializer = new ActionInitializer();

            // This is the id the action is registered under. The other Create methods use "$copy",
            // "$paste", "$delete" and "$rename_element", so each action in this class has its own
            // id.
            cutInitializer.Id = "$cut";
            cutInitializer.Kind = ActionKind.STANDARD;
            cutInitializer.UIDescriptor[ActionUIResource.COMMON_LABEL] = "menu_text_cut";
            cutInitializer.UseAreas.Add(ActionUseArea.MODEL_BROWSER);
            cutInitializer.UseAreas.Add(ActionUseArea.DIAGRAM);
            cutInitializer.MenuPriority = 10;
            cutInitializer.ShortcutCode = 131160;

            // Cut, copy, paste and delete pass "$edit" for both group arguments of their
            // constructors. Rename passes it once, and its constructor hands null and false to the
            // base for the remaining arguments.
            cutAction = new CutAction(cutInitializer, "$edit", "$edit");

            return cutAction;
        }

        private static IAction CreateCopyAction()
        {
            IAction copyAction = null;
            ActionInitializer copyInitializer = new ActionInitializer();

            copyInitializer.Id = "$copy";
            copyInitializer.Kind = ActionKind.STANDARD;
            copyInitializer.UIDescriptor[ActionUIResource.COMMON_LABEL] = "menu_text_copy";
            copyInitializer.UseAreas.Add(ActionUseArea.MODEL_BROWSER);
            copyInitializer.UseAreas.Add(ActionUseArea.DIAGRAM);
            copyInitializer.ShortcutCode = 131139;
            copyInitializer.MenuPriority = 20;

            copyAction = new CopyAction(copyInitializer, "$edit", "$edit");

            return copyAction;
        }

        private static IAction CreatePasteAction()
        {
            IAction pasteAction = null;
            ActionInitializer pasteInitializer = new ActionInitializer();

            pasteInitializer.Id = "$paste";
            pasteInitializer.Kind = ActionKind.STANDARD;
            pasteInitializer.UIDescriptor[ActionUIResource.COMMON_LABEL] = "menu_text_paste";
            pasteInitializer.UseAreas.Add(ActionUseArea.MODEL_BROWSER);
            pasteInitializer.UseAreas.Add(ActionUseArea.DIAGRAM);
            pasteInitializer.ShortcutCode = 131158;
            pasteInitializer.MenuPriority = 30;

            pasteAction = new PasteAction(pasteInitializer, "$edit", "$edit");

            return pasteAction;
        }

        private static IAction CreateDeleteAction()
        {
            IAction deleteAction = null;
            ActionInitializer deleteInitializer = new ActionInitializer();

            deleteInitializer.Id = "$delete";
            deleteInitializer.Kind = ActionKind.STANDARD;
            deleteInitializer.UIDescriptor[ActionUIResource.COMMON_LABEL] = "btn_text_note";
            // Delete is the only action in this class whose UI descriptor also names a toolbar
            // class and a menu icon.
            deleteInitializer.UIDescriptor[ActionUIResource.TOOLBAR_CLASS] = "tbtn_class";
            deleteInitializer.UIDescriptor[ActionUIResource.COMMON_LABEL] = "menu_text_delete";
            deleteInitializer.UIDescriptor[ActionUIResource.MENU_ICON] = "menu_delete";
            // Shortcut codes are raw integers passed through unchanged, and each action in this
            // class uses a different one.
            deleteInitializer.ShortcutCode = 46;
            deleteInitializer.UseAreas.Add(ActionUseArea.MODEL_BROWSER);
            deleteInitializer.UseAreas.Add(ActionUseArea.DIAGRAM);            
            deleteInitializer.MenuPriority = 40;

            deleteAction = new DeleteAction(deleteInitializer, "$edit", "$edit");

            return deleteAction;
        }

        private static IAction CreateRenameAction()
        {
            IAction renameAction = null;
            ActionInitializer renameInitializer = new ActionInitializer();

            // Unlike the other four ids, rename's id is not just the verb.
            renameInitializer.Id = "$rename_element";
            renameInitializer.Kind = ActionKind.STANDARD;
            renameInitializer.UIDescriptor[ActionUIResource.COMMON_LABEL] = "menu_text_rename";
            renameInitializer.UseAreas.Add(ActionUseArea.MODEL_BROWSER);
            renameInitializer.UseAreas.Add(ActionUseArea.DIAGRAM);
            // Priority 50 places rename after delete (40), making it last among the edit
            // priorities set here.
            renameInitializer.MenuPriority = 50;
            renameInitializer.ShortcutCode = 113;

            renameAction = new RenameAction(renameInitializer, "$edit");

            return renameAction;
        }
    }
}
