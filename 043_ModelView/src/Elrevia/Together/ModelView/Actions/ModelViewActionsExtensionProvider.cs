/*
 * Registers the model view's context-menu and toolbar actions with the action framework. The
 * constructor first adds two action groups, then calls one private creator per action. Each
 * creator builds a UI descriptor that names a group, a position and resource-backed captions or
 * images. It then wraps that descriptor in an initializer with the action ID and the use areas
 * where the action may appear. Some descriptors name groups created here, while others name groups
 * such as "$wizards", "$select", "$edit" and "$default" that this class does not add.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.ModelView.Actions
{
    internal class ModelViewActionsExtensionProvider : ActionExtensionProvider
    {
        private const string ReloadProjectActionGroupID = "reload_project_group";
        private const string ShowOnDiagramGroupID = "show_element_on_diagram_group";
        private const string OpenDiagramActionID = "$open_diagram";
        private const string ReloadProjectActionID = "$reload_project";
        private const string ShowOnDiagramActionID = "$show_elements_on_diagram";
        private const string ShowDestinationOnDiagramActionID = "$show_link_destination_on_diagram";
        private const string AddAsShortcutActionID = "$add_as_shortcut";
        private const string RefreshModelTreeActionID = "$refresh_model_view";

        /// <summary> Access to the Core resource provider. </summary>
        protected IResProvider CoreResProvider
        {
            // The property is looked up on every access rather than cached. Most captions use this
            // core provider, while the inherited ResProvider supplies the reload caption and the
            // shortcut description.
            get { return ResourcesAccess.ResManager.CoreResourceProvider(); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ModelViewActionsExtensionProvider(string group)
            : base(group)
        {
            // This uncaptioned group has priority 100. CreateReloadProjectAction places its action
            // at position 1 in it.
            AddActionGroup(new ActionGroup(ReloadProjectActionGroupID,100));
            // This captioned group gets priority 200, with its text taken from core resources, and
            // is linked to "$source_navigation". That is the same group name ShowOnDiagramAction
            // returns for its single-item case.
            AddActionGroup(new ActionGroup(ShowOnDiagramGroupID, 200, true, CoreResProvider.GetString("mv_menu_text_show_element_on_diagram"), "$source_navigation"));

            // Each creator is private and called only from here, once per action.
            AddAction(CreateOpenDiagramAction());
            AddAction(CreateShowOnDiagramDestinationAction());
            AddAction(CreateAddAsShortcutAction());
            AddAction(CreateRefreshModelTreeAction());
            AddAction(CreateReloadProjectAction());
            AddAction(CreateShowElementInModelViewAction());
            
        }
        #region action creators
        private IAction CreateOpenDiagramAction()
        {
            ActionUIDescriptor uiDescr = new ActionUIDescriptor("$wizards", 1,13);
            uiDescr.SetUIResourceText(ActionUIResource.MenuCaption, "mv_menu_text_open_diagram", CoreResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer(OpenDiagramActionID, uiDescr);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            // The open-diagram action is also registered for ActionUseArea.Undefined.
            // OpenDiagramAction.IsApplicable treats that area specially and rejects
            // ReferenceCollection subjects there.
            initializer.UseAreas.Add(ActionUseArea.Undefined);
            return new OpenDiagramAction(initializer);

        }
        private IAction CreateReloadProjectAction()
        {
            ActionUIDescriptor uiDescr = new ActionUIDescriptor(ReloadProjectActionGroupID, 1);
            // This caption is read from the inherited ResProvider, not from CoreResProvider like
            // the other captions.
            uiDescr.SetUIResourceText(ActionUIResource.MenuCaption, "mv_menu_text_reload_project", ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer(ReloadProjectActionID, uiDescr);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            // The "Project" subject entry limits the registration to project subjects. Together
            // with CanProcessSeveralSubjects in ReloadProjectAction, this allows several selected
            // projects to be reloaded at once.
            initializer.Subjects.Add("Project");
            return new ReloadProjectAction(initializer);
        }
        private IAction CreateShowElementInModelViewAction()
        {
            // No caption is set here, because ShowOnDiagramAction supplies its captions
            // dynamically through its overrides.
            ActionUIDescriptor uiDescr = new ActionUIDescriptor(ShowOnDiagramGroupID, 1);
            
            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer(ShowOnDiagramActionID, uiDescr);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            return new ShowOnDiagramAction(initializer);
        }
        private IAction CreateShowOnDiagramDestinationAction()
        {
            ActionUIDescriptor uiDescr = new ActionUIDescriptor("$select", 16);
            uiDescr.SetUIResourceText(ActionUIResource.MenuCaption, "mv_menu_text_show_link_destination_on_diagram", CoreResProvider);


            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer(ShowDestinationOnDiagramActionID, uiDescr);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            return new ShowOnDiagramDestinationAction(initializer);
        }

        private IAction CreateAddAsShortcutAction()
        {
            ActionUIDescriptor uiDescr = new ActionUIDescriptor("$edit", 100);
            uiDescr.SetUIResourceText(ActionUIResource.MenuCaption, "mv_menu_text_add_as_shortcut", CoreResProvider);
            // The menu caption comes from core resources, but the description comes from
            // ResProvider.
            uiDescr.SetUIResourceText(ActionUIResource.Description, "action_description_paste_shortcut", ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer(AddAsShortcutActionID, uiDescr);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);


            return new AddShortcutAction(initializer);
        }

        private IAction CreateRefreshModelTreeAction()
        {
            ActionUIDescriptor uiDescr = new ActionUIDescriptor("$default", 10);
            // This action is registered only for the model view toolbar. It therefore gets button
            // text and a small image instead of a menu caption.
            uiDescr.SetUIResourceText(ActionUIResource.ButtonText, "mv_toolbar_text_refresh_model_view", CoreResProvider);
            uiDescr.SetUIResourceImage(ActionUIResource.SmallImage, "mv_toolbar_refresh_model_view", CoreResProvider);
            
            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer(RefreshModelTreeActionID, uiDescr);
            initializer.UseAreas.Add(ActionUseArea.InModelViewToolBar);

            return new RefreshModelTreeAction(initializer);

           
        }
        #endregion 
    }
}
