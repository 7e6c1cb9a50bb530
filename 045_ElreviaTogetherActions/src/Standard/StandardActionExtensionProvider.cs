using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.Actions.Standard
{
    /// <summary>
    /// The actions module's standard actions (ActionsModule registers it as its action provider).
    /// The edit actions (cut, copy, paste, delete, rename) are 044's; this provider holds the one
    /// standard action that stands only here, the add new item, which the language and diagram
    /// plug-ins make apply to their elements by action infos ("$add_newitem").
    /// </summary>
    internal class StandardActionExtensionProvider : ActionExtensionProvider
    {
        public StandardActionExtensionProvider() : base("Module.Actions")
        {
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 10);
            descriptor.SetUIResourceText(ActionUIResource.MenuCaption, MenuCaption.ADDNEWITEM, ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage, MenuImage.ADDNEWITEM, ResProvider);
            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer(StandardAction.ADDNEWITEM, ActionKind.Universal, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InMainMenu);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            AddAction(new AddNewItemAction(initializer));
        }
    }
}
