/*
 * Registers the common diagram actions for one group. These cover note and object creation,
 * association, dependency and generalization link creation, three association link-type switches,
 * custom-property editing and note renaming, plus two ActionInfo records. Each Get method builds
 * an ActionUIDescriptor with resource keys for caption, image and description, then wraps it in an
 * ActionInitializer. The initializer carries an id, an optional kind, use areas, subject
 * metaclasses and diagram names, and the method returns a new action object over it. The
 * constructor runs both registration methods once and passes every built action to AddAction.
 */
namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
    using Elrevia.Together.OpenAPI3.Actions;
    using Elrevia.Together.OpenAPI3.Actions.Utils;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Utils;
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    internal class CommonActionsExtensionProvider : ActionExtensionProvider
    {
        /// <summary>
        /// Both registration calls run inside the constructor, after base(group), so the provider
        /// is populated as soon as it exists. Every Get method reads ResProvider while they run.
        /// </summary>
        public CommonActionsExtensionProvider(string group) : base(group)
        {
            // Actions are added before the ActionInfo records, because registerUseAreaActions runs
            // first.
            this.registerUseAreaActions();
            this.registerUseAreaActionInfos();
        }


        /// <summary>
        /// Each call builds a fresh action and hands it to AddAction. The order is: the creation
        /// actions first, then the three link-type switches, then custom-property editing and note
        /// renaming.
        /// </summary>
        private void registerUseAreaActions()
        {
            //
            //Create Note
            //
            AddAction(getActionCreateNote());
            //
            //Create Link Note
            //
            AddAction(getActionCreateNoteLink());
            //
            //Create New Object
            //
            AddAction(getActionCreateObject());
            // 
            // Create Association Link
            // 
            AddAction(GetCreateAssociationLinkAction());
            // 
            // Create Dependency Link
            // 
            AddAction(GetCreateDependencyLinkAction());
            //
            //Create Generalization Link
            //
            AddAction(GetCreateGeneralizationLinkAction());
            // 
            // Set Aggregation Type Association Link
            // 
            AddAction(GetLinkAggregationAction());
            // 
            // Set Composition Type Association Link
            // 
            AddAction(GetLinkCompositionAction());
            // 
            // Set Association Type Association Link
            // 
            AddAction(GetLinkAssociationAction());
            AddAction(GetEditCustomPropertyAction());
            
            AddAction(GetRenameNoteAction());
        }

        /// <summary>
        /// Adds ActionInfo records for two ids that none of this class's Get methods create.
        /// "$add_new_diagram" gets two subject strings. "$show_elements_on_diagram" gets "Note" and
        /// an empty second array.
        /// </summary>
        private void registerUseAreaActionInfos()
        {
            AddActionInfo(new ActionInfo("$add_new_diagram", new string[] { "rc:Design Package Diagram", "rc:design:Namespace" }));
            AddActionInfo(new ActionInfo("$show_elements_on_diagram", new string[] { "Note" }, new string[] { }));
        }

        /// <summary>
        /// Note rename is offered only in the diagram and model-view context menus, on "Note"
        /// subjects. It has no ActionKind and uses a single descriptor in the "$edit" group;
        /// NoteRenameAction does the work.
        /// </summary>
        private IAction GetRenameNoteAction()
        {
            ActionUIDescriptor actionUIDescriptorEx = new ActionUIDescriptor("$edit", 50, 113);
            actionUIDescriptorEx.SetUIResourceText(ActionUIResource.MenuCaption, "rename_note.rename", ResProvider);
            actionUIDescriptorEx.SetUIResourceText(ActionUIResource.Description, "action_description.rename", ResProvider);
            AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$rename_note", actionUIDescriptorEx);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            actionInitializer.Subjects.Add("Note");
            return new NoteRenameAction(actionInitializer);
        }

        /// <summary>
        /// Note creation uses two descriptors. The menu one (caption, menu image, description) is
        /// the default passed to the initializer. The second carries button text and a small image
        /// and is bound only to the diagram toolbar.
        /// </summary>
        private IAction getActionCreateNote()
        {
            ActionUIDescriptor actionUIDescriptorEx = new ActionUIDescriptor("$diagram.basic.create_new", 1010);
            actionUIDescriptorEx.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_create_note", ResProvider);
            actionUIDescriptorEx.SetUIResourceImage(ActionUIResource.MenuImage, "tb_note16", ResProvider);
            actionUIDescriptorEx.SetUIResourceText(ActionUIResource.Description, "action_description_text_create_note", ResProvider);
            ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.note", 10);
            uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_note", ResProvider);
            uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_note16", ResProvider);
            uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_text_create_note", ResProvider);
            // NodeOriented kind with id "$create_note". CreateNoteAction, returned below, writes
            // an empty "$note_text" on the created entity once base creation has produced one.
            AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_note", ActionKind.NodeOriented, actionUIDescriptorEx);
            // Binds the toolbar descriptor to InDiagramToolBar only; the two context-menu use
            // areas keep the menu descriptor given to the initializer.
            actionInitializer.SetUIDescriptor(ActionUseArea.InDiagramToolBar, uiDescriptor);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInitializer.Subjects.Add("Project");
            actionInitializer.Diagrams.Add("Eco Class Diagram");
            actionInitializer.Subjects.Add("Eco State Diagram");
            actionInitializer.Diagrams.Add("Eco State Diagram");
            return new CreateNoteAction(actionInitializer);
        }

        /// <summary>
        /// The note link is toolbar-only and LinkOriented, so its single descriptor is the default
        /// and there is no SetUIDescriptor call. Unlike note creation, it adds no "Project"
        /// subject.
        /// </summary>
        private IAction getActionCreateNoteLink()
        {
            ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.note", 15);
            uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_note_link", ResProvider);
            uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_note_link16", ResProvider);
            uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_note_link", ResProvider);
            // The id "$create_note_link" is paired with CreateNoteLinkAction from the diagram
            // basics namespace, not with a class from this namespace.
            AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_note_link", ActionKind.LinkOriented, uiDescriptor);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInitializer.Diagrams.Add("Eco Class Diagram");
            actionInitializer.Subjects.Add("Eco State Diagram");
            actionInitializer.Diagrams.Add("Eco State Diagram");
            return new Elrevia.Together.Diagram.Basics.Actions.CreateNoteLinkAction(actionInitializer);
        }
		
        /// <summary>
        /// Object creation follows the note pattern. A menu descriptor in
        /// "$diagram.basic.create_new" is the default, and a descriptor in "$create" is bound to
        /// InDiagramToolBar. No Diagrams are listed; "Project" is the only subject.
        /// </summary>
        private IAction getActionCreateObject()
        {
            ActionUIDescriptor actionUIDescriptorEx = new ActionUIDescriptor("$diagram.basic.create_new", 960);
			actionUIDescriptorEx.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_create_object", ResProvider);
            actionUIDescriptorEx.SetUIResourceImage(ActionUIResource.MenuImage, "tb_object16", ResProvider);
            actionUIDescriptorEx.SetUIResourceText(ActionUIResource.Description, "action_description_text_create_object", ResProvider);
            ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 960);
            uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_object16", ResProvider);
            uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_object", ResProvider);
            uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_text_create_object", ResProvider);
            AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_object", ActionKind.NodeOriented, actionUIDescriptorEx);
            actionInitializer.SetUIDescriptor(ActionUseArea.InDiagramToolBar, uiDescriptor);
            actionInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInitializer.Subjects.Add("Project");
            // The three-argument CreateUmlNodeAction constructor sets its profile-only flag. As a
            // result IsApplicable skips the design-project check and needs a parent Project whose
            // "$profile" matches "uml15".
            return new CreateUmlNodeAction(actionInitializer, "Object", "uml15");
        }

        /**
         * Create "Generalization Link" action
         * 
         */
        private IAction GetCreateGeneralizationLinkAction()
        {
            // The three link-creation actions share one shape: a "$create" descriptor,
            // LinkOriented kind, toolbar use only, and "Class Diagram" and "Package Diagram" as
            // diagrams. Each returns a BaseCreateLinkAction given a link metaclass string.
            ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 500);
            uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_generalization_link", ResProvider);

            uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_generalization_link16", ResProvider);
            uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_generalization_link", ResProvider);
            AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_generalization_link", ActionKind.LinkOriented, uiDescriptor);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInitializer.Diagrams.Add("Class Diagram");
            actionInitializer.Diagrams.Add("Package Diagram");
            // Among the three link actions, only this metaclass string, the id, the resource keys
            // and the descriptor number (500, 510, 520) differ.
            return new Elrevia.Together.Diagram.Basics.Actions.BaseCreateLinkAction(actionInitializer,
                                                                      "rc:design:GeneralizationLink");
        }

        /**
         * Create "Association Link" action
         * 
         */
        private IAction GetCreateAssociationLinkAction()
        {
            ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 510);
            uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_association_link", ResProvider);

            uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_association_link16", ResProvider);
            uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_association_link", ResProvider);
            AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_association_link", ActionKind.LinkOriented, uiDescriptor);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInitializer.Diagrams.Add("Class Diagram");
            actionInitializer.Diagrams.Add("Package Diagram");
            // Same construction as the generalization action, with "rc:design:AssociationLink" as
            // the metaclass.
            return new Elrevia.Together.Diagram.Basics.Actions.BaseCreateLinkAction(actionInitializer, "rc:design:AssociationLink");
        }

        /**
         * Create "Dependency Link" action
         * 
         */
        private IAction GetCreateDependencyLinkAction()
        {
            ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 520);
            uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_dependency_link", ResProvider);

            uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_dependency_link16", ResProvider);
            uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_dependency_link", ResProvider);
            AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_dependency_link", ActionKind.LinkOriented, uiDescriptor);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInitializer.Diagrams.Add("Class Diagram");
            actionInitializer.Diagrams.Add("Package Diagram");
            // Same construction again, with "rc:design:DependencyLink" as the metaclass.
            return new Elrevia.Together.Diagram.Basics.Actions.BaseCreateLinkAction(actionInitializer, "rc:design:DependencyLink");
        }

        /**
         * Get "Aggregation" type of Association Link action. No Toolbar
         * 
         */
        private IAction GetLinkAggregationAction()
        {
            // The three link-type actions have no ActionKind and no toolbar entry. They appear in
            // the diagram and model-view context menus for "rc:design:AssociationLink" subjects,
            // and each passes SetLinkTypeAction the value to store.
            ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.link_type", 1);
            uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_aggregation", ResProvider);
            uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_text_aggregation", ResProvider);
            AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$link_type.aggregation", uiDescriptor);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            actionInitializer.Subjects.Add("rc:design:AssociationLink");
            return new SetLinkTypeAction(actionInitializer,"aggregation");
        }

        /**
         * Get "Composition" type of Association Link action. No Toolbar
         * 
         */
        private IAction GetLinkCompositionAction()
        {
            ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.link_type", 2);
            uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_composition", ResProvider);
            uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_text_composition", ResProvider);
            AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$link_type.composition", uiDescriptor);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            actionInitializer.Subjects.Add("rc:design:AssociationLink");
            // Composition is stored as "aggregationByValue", not "composition", even though its
            // menu key names composition. The sibling actions pass "aggregation" and
            // "association".
            return new SetLinkTypeAction(actionInitializer, "aggregationByValue");
        }

        /**
         * Get "Association" type of Association Link action. No Toolbar
         * 
         */
        private IAction GetLinkAssociationAction()
        {
            ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.link_type", 3);
            uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_association", ResProvider);
            uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_text_association", ResProvider);
            AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$link_type.association", uiDescriptor);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            actionInitializer.Subjects.Add("rc:design:AssociationLink");
            return new SetLinkTypeAction(actionInitializer, "association");
        }

        /// <summary>
        /// Custom-property editing adds no Subjects or Diagrams, unlike the other actions built
        /// here. It is offered in both context menus through EditCustomPropertiesAction.
        /// </summary>
        private IAction GetEditCustomPropertyAction()
        {
            ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.properties", 1);
            uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_edit_custom_properties", ResProvider);
            uiDescriptor.SetUIResourceText(ActionUIResource.Description, "description_text_edit_custom_properties", ResProvider);
            AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$edit_custom_properties", uiDescriptor);
            actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            return new EditCustomPropertiesAction(actionInitializer);
        }
    }
}
