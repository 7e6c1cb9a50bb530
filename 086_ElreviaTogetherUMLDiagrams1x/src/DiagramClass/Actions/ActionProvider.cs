/*
 * Registers the editing commands for design class diagrams and design package diagrams with the
 * diagram framework. The constructor passes the two diagram type ids to the base provider and then
 * fills it in three fixed steps: action groups, then actions, then action infos. Each factory
 * method builds an ActionUIDescriptor from a group id and ordering numbers. It wraps that
 * descriptor in an ActionInitializer that lists the UI areas, diagram types and selected element
 * types where the command applies, and returns a concrete action bound to the model element type
 * it creates. The action-info step binds command ids, including ones this class never creates such
 * as $cut, to the static element-type arrays at the bottom. Several of those arrays are aliases of
 * one shared array instance.
 */
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions
{
	/// <summary>
	/// Command provider for the "rc:Design Class Diagram" and "rc:Design Package Diagram" types;
	/// all of its configuration is done once, inside the constructor.
	/// </summary>
	class ActionProvider : BaseActionExtensionProvider
	{         
		#region Constructors
		/// <summary>
		/// The two diagram type ids go to the base provider together with the caller's group; the
		/// same two ids recur throughout as Diagrams filters and as subjects.
		/// </summary>
		public ActionProvider(string group)
			: base(new string[] { "rc:Design Class Diagram",
                                "rc:Design Package Diagram" }, group)
        {
            // Groups are added before the actions whose descriptors name them
            // ($class.action.group.constraint, $diagram.design_class.elements). Infos come last
            // and rely on the static arrays, which the runtime initializes before any instance
            // constructor runs.
            InitActionGroups();
            InitActions();
            InitActionInfos();
		}
		#endregion

        #region initializing action groups
        private void InitActionGroups()
        {
            // Constraint group at position 90; the constraint tool (10), edit (2), update (3) and
            // constraint-link (15) descriptors place their entries inside it.
            AddActionGroup(new ActionGroup("$class.action.group.constraint", 90));
            // Submenu group whose caption is read from the resource provider under
            // "menu_text_diagram.design_class.elements" and which is tied to the
            // "$diagram.elements" group; the three "InPackage" factories place their descriptors
            // here.
            AddActionGroup(new ActionGroup("$diagram.design_class.elements", 20, true, ResProvider.GetString("menu_text_diagram.design_class.elements"), "$diagram.elements"));
        }
        #endregion

        #region initializing actions
        /// <summary>
        /// Each factory returns a fresh IAction that is registered at once; the creation commands
        /// come in up to three variants per element kind (in-package, toolbox, plain) that differ
        /// only in group, use areas, diagram filter and subjects.
        /// </summary>
        private void InitActions()
        {
            // The in-package variants have no Diagrams filter and take Namespace or Project as
            // subject, so they target a selected package or the project rather than an open
            // diagram.
            AddAction(CreateDesignClassInPackageAction());
            AddAction(CreateDesignInterfaceInPackageAction());
            AddAction(CreateAssociationClassInPackageAction());
            // Toolbox variants are limited to the diagram toolbar and add "rc:design:Namespace" to
            // their subjects.
            AddAction(CreateDesignClassToolBoxAction());
            AddAction(CreateDesignInterfaceToolBoxAction());
            AddAction(CreateAssocationClassToolBoxAction());
            AddAction(CreateDesignPackageAction());
            AddAction(CreateDesignClassAction());
            AddAction(CreateDesignInterfaceAction());
            AddAction(CreateDesignAttributeAction());
            AddAction(CreateDesignOperationAction());
            AddAction(AddDesignClassAction());
            AddAction(AddDesignInterfaceAction());
            AddAction(CreateDesignConstructorAction());
            AddAction(CreateDesignClassDiagramAction());
            AddAction(CreateAssocationClassAction());
            AddAction(CreateConstraintAction());
            AddAction(CreateConstraintLinkAction());
            AddAction(CreateAssociationEndLinkAction());
            // The lollypop command sets no subjects here; its element type, "rc:design:Interface",
            // is supplied by the "$lollypop" ActionInfo in InitActionInfos.
            AddAction(LollyPopAction());
            AddAction(EditConstraintAction());
            AddAction(AddDesignAttributeAction());
            AddAction(AddDesignOperationAction());
            AddAction(AddDesignConstructorAction());
            AddAction(UpdateConstraintAction());
            AddAction(ConstraintRenameAction());
        }
        #endregion

        #region initializing action infos
        /// <summary>
        /// Binds command ids to the element types they apply to and sets toolbar descriptors or
        /// priorities for link and node tools that are not built in this class. Several forms are
        /// used: (id, array, null), (id, single type id), (id, subject array, diagram array) and
        /// (id, UIDescriptorInfo).
        /// </summary>
        private void InitActionInfos()
        {
            // Clipboard and delete commands reuse the shared arrays; COPY is the same instance as
            // CUT, so cut and copy always cover the same element types.
            AddActionInfo(new ActionInfo("$cut", CUT, null));
            AddActionInfo(new ActionInfo("$copy", COPY, null));
            AddActionInfo(new ActionInfo("$paste", PASTE, null));
            AddActionInfo(new ActionInfo("$delete", DELETE, null));
            AddActionInfo(new ActionInfo("$delete_from_view", DELETE_FROM_DIAGRAM, null));
            // Diagram-specific commands are registered once per diagram type, with the
            // single-string form naming that diagram type.
            AddActionInfo(new ActionInfo("$paste_shortcut", "rc:Design Class Diagram"));
            AddActionInfo(new ActionInfo("$paste_shortcut", "rc:Design Package Diagram"));
            // The array form passes the diagram type both as subject and as diagram filter.
            // Namespace gets its own single-string registration below.
            AddActionInfo(new ActionInfo("$create_object", new string[] { "rc:Design Class Diagram" }, new string[] { "rc:Design Class Diagram" }));
            AddActionInfo(new ActionInfo("$create_object", new string[] { "rc:Design Package Diagram" }, new string[] { "rc:Design Package Diagram" }));
            AddActionInfo(new ActionInfo("$create_object", "rc:design:Namespace"));
            AddActionInfo(new ActionInfo("$create_note", new string[] { "rc:Design Class Diagram" }, new string[] { "rc:Design Class Diagram" }));
            AddActionInfo(new ActionInfo("$create_note_link", null, new string[] { "rc:Design Class Diagram" }));
            AddActionInfo(new ActionInfo("$create_note", new string[] { "rc:Design Package Diagram" }, new string[] { "rc:Design Package Diagram" }));
            AddActionInfo(new ActionInfo("$create_note_link", null, new string[] { "rc:Design Package Diagram" }));
            AddActionInfo(new ActionInfo("$create_note", "rc:design:Namespace"));
            AddActionInfo(new ActionInfo("$create_constraint", new string[] { "rc:Design Class Diagram" }, new string[] { "rc:Design Class Diagram" }));
            AddActionInfo(new ActionInfo("$create_constraint_link", null, new string[] { "rc:Design Class Diagram" }));
            AddActionInfo(new ActionInfo("$create_constraint", new string[] { "rc:Design Package Diagram" }, new string[] { "rc:Design Package Diagram" }));
            AddActionInfo(new ActionInfo("$create_constraint_link", null, new string[] { "rc:Design Package Diagram" }));
            AddActionInfo(new ActionInfo("$create_constraint", "rc:design:Namespace"));
            // Both ids use ADD_AS_SHORTCUT, which is the DELETE_FROM_DIAGRAM array instance, so
            // any edit to that list changes both commands.
            AddActionInfo(new ActionInfo("$add_as_shortcut", ADD_AS_SHORTCUT, null));
            AddActionInfo(new ActionInfo("$navigate_to_element", ADD_AS_SHORTCUT, null));
            AddActionInfo(new ActionInfo("$open_diagram", OPEN_DIAGRAM, null));
            AddActionInfo(new ActionInfo("$show_elements_on_diagram", SHOW_ELEMENT_ON_DIAGRAM, null));
            AddActionInfo(new ActionInfo("$rename_element", RENAME_ELEMENT, null));
            AddActionInfo(new ActionInfo("$rename_diagram", "rc:Design Class Diagram"));
            AddActionInfo(new ActionInfo("$edit_custom_properties", EDIT_CUSTOM_PROPERTIES, null));
            AddActionInfo(new ActionInfo("$edit_constraints", ADD_OPERATION, null));
            AddActionInfo(new ActionInfo("$update_diagram", "rc:Design Class Diagram"));
            AddActionInfo(new ActionInfo("$update_diagram", "rc:Design Package Diagram"));
            AddActionInfo(new ActionInfo("$edit_custom_properties", EDIT_CUSTOM_PROPERTIES, null));
            AddActionInfo(new ActionInfo("$select_element_in_model_view", MODEL_ELEMENTS, null));
            AddActionInfo(new ActionInfo("$select_all", "rc:Design Class Diagram"));
            AddActionInfo(new ActionInfo("$select_all", "rc:Design Package Diagram"));
            // These two calls use the two-argument array form without a trailing null; hide covers
            // ALL_ELEMENTS, while show/hide covers MODEL_ELEMENTS, the DELETE instance.
            AddActionInfo(new ActionInfo("$hide", ALL_ELEMENTS));
            AddActionInfo(new ActionInfo("$show_hide", MODEL_ELEMENTS));
            AddActionInfo(new ActionInfo("$show_link_destination_on_diagram", SHOW_LINK_DESTINATION_ON_DIAGRAM, null));
            AddActionInfo(new ActionInfo("$hyperlinks", HYPERLINK_OWNERS, null));
            AddActionInfo(new ActionInfo("$hyperlinks.dynamic", HYPERLINK_OWNERS, null));
            AddActionInfo(new ActionInfo("$hyperlink_to_new_diagram", HYPERLINK_OWNERS, null));
            AddActionInfo(new ActionInfo("$lollypop", "rc:design:Interface"));
            AddActionInfo(new ActionInfo("$optimize_selected_size", OPTIMIZE_ELEMENT_SIZE));
            AddActionInfo(new ActionInfo("$do_route_sel_links", DO_ROUTE_SELECTED_LINKS));
            // Both route-link and delete-link-point apply only to
            // "rc:design:AssociationClassConnectorAspect", the single entry of DO_ROUTE_LINK.
            AddActionInfo(new ActionInfo("$do_route_link", DO_ROUTE_LINK));
            AddActionInfo(new ActionInfo("$delete_link_point", DO_ROUTE_LINK));

            // One descriptor instance in the "$create" group at 10 is shared by the package tool
            // entries for both diagram types.
            ActionUIDescriptor generalizationLinkActionDescriptor =
                new ActionUIDescriptor("$create", 10);
            UIDescriptorInfo generalizationLinkDescriptorInfo =
                new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "rc:Design Class Diagram",
                                     generalizationLinkActionDescriptor);
            // The same variable is reassigned before each AddActionInfo, so every ActionInfo
            // receives its own UIDescriptorInfo object even where the wrapped descriptor is
            // shared.
            AddActionInfo(new ActionInfo("$create_design_package", generalizationLinkDescriptorInfo));

            generalizationLinkDescriptorInfo =
                new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "rc:Design Package Diagram",
                                     generalizationLinkActionDescriptor);
            AddActionInfo(new ActionInfo("$create_design_package", generalizationLinkDescriptorInfo));

            // PriorityOnly entries carry only a number. Toolbar values for both diagram types are:
            // object 30, generalization 35, association 40, association end 42, dependency 45.
            generalizationLinkDescriptorInfo =
                new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "rc:Design Class Diagram", 35);
            AddActionInfo(new ActionInfo("$create_generalization_link", generalizationLinkDescriptorInfo));

            generalizationLinkDescriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar,
                                                                    "rc:Design Package Diagram", 35);
            AddActionInfo(new ActionInfo("$create_generalization_link", generalizationLinkDescriptorInfo));

            generalizationLinkDescriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar,
                                                                    "rc:Design Class Diagram", 40);
            AddActionInfo(new ActionInfo("$create_association_link", generalizationLinkDescriptorInfo));

            generalizationLinkDescriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar,
                                                                    "rc:Design Package Diagram", 40);
            AddActionInfo(new ActionInfo("$create_association_link", generalizationLinkDescriptorInfo));

            // Position 42 matches the descriptor in CreateAssociationEndLinkAction, so the
            // info-level and action-level toolbar positions agree; a change to one should be
            // mirrored in the other.
            ActionUIDescriptor associationEndLinkActionDescriptor = new ActionUIDescriptor("$create", 42);
            generalizationLinkDescriptorInfo =
                new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "rc:Design Class Diagram",
                                     associationEndLinkActionDescriptor);
            AddActionInfo(new ActionInfo("$create_association_end_link", generalizationLinkDescriptorInfo));

            generalizationLinkDescriptorInfo =
                new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "rc:Design Package Diagram",
                                     associationEndLinkActionDescriptor);
            AddActionInfo(new ActionInfo("$create_association_end_link", generalizationLinkDescriptorInfo));

            generalizationLinkDescriptorInfo =
                new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "rc:Design Class Diagram", 45);
            AddActionInfo(new ActionInfo("$create_dependency_link", generalizationLinkDescriptorInfo));

            generalizationLinkDescriptorInfo =
                new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "rc:Design Package Diagram", 45);
            AddActionInfo(new ActionInfo("$create_dependency_link", generalizationLinkDescriptorInfo));

            generalizationLinkDescriptorInfo =
               new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "rc:Design Class Diagram", 30);
            AddActionInfo(new ActionInfo("$create_object", generalizationLinkDescriptorInfo));

            generalizationLinkDescriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar,
                                                                    "rc:Design Package Diagram", 30);
            AddActionInfo(new ActionInfo("$create_object", generalizationLinkDescriptorInfo));
            // The base provider registers alignment commands for the CREATE_OBJECT types; the
            // partial-layout and inner-layout entries below use that same array instance through
            // aliases.
            RegisterAlignmentActions(CREATE_OBJECT);
            AddActionInfo(new ActionInfo("$do_partial_layout", ALIGNABLE_ELEMENTS, null));
            AddActionInfo(new ActionInfo("$layout_inner_substructure", PERFORM_INNER_SUBSTRUCTURE_LAYOUT, null));
            // Arranging links covers ARRANGEABLE_ELEMENTS, which, unlike CREATE_OBJECT, includes
            // constraint, association-end, association, generalization and implementation links.
            AddActionInfo(new ActionInfo("$arrange_links", ARRANGEABLE_ELEMENTS, null));
        }
        #endregion

		#region Action Manipulation
        /// <summary>
        /// Builds the create-package command: node-oriented, shown in main menu, diagram context
        /// menu and toolbar, for both diagram types, with diagrams, namespaces or the project as
        /// subject.
        /// </summary>
        private IAction CreateDesignPackageAction()
		{
		    // Arguments are the group id, an ordering number (27) and a third number; the class
		    // factories share their third value 131148 across all three variants, and the
		    // interface ones share 196684.
		    ActionUIDescriptor actionDescr = new ActionUIDescriptor(
                "$diagram.basic.create_new", 
                27, 
                131141);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_design_package", ActionKind.NodeOriented, actionDescr);
		    init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            init.Diagrams.Add("rc:Design Class Diagram");
            init.Diagrams.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:Design Class Diagram");
            init.Subjects.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:design:Namespace");
            init.Subjects.Add("Project");
            // Creates "rc:design:Namespace" elements; the "uml15" string and true flag are passed
            // the same way by every CreateUmlNodeAction factory in this class.
            return new CreateUmlNodeAction(init, "rc:design:Namespace", "uml15", true);
		}
        /// <summary>
        /// Plain create-class command for menus only; as subjects it accepts the two diagram types
        /// and an existing class or association class, but not a namespace.
        /// </summary>
        private IAction CreateDesignClassAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor(
                "$diagram.basic.create_new",
                15,
                131148);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_design_class", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.Diagrams.Add("rc:Design Class Diagram");
            init.Diagrams.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:Design Class Diagram");
            init.Subjects.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:design:Class");
            init.Subjects.Add("rc:design:AssociationClass");
            return new CreateUmlNodeAction(init, "rc:design:Class", "uml15", true);
        }
        /// <summary>
        /// Toolbar twin of CreateDesignClassAction with the same descriptor values; it differs only
        /// in id, use area and the extra Namespace subject.
        /// </summary>
        private IAction CreateDesignClassToolBoxAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor(
                "$diagram.basic.create_new",
                15,
                131148);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_design_class_toolbox", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            init.Diagrams.Add("rc:Design Class Diagram");
            init.Diagrams.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:Design Class Diagram");
            init.Subjects.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:design:Class");
            init.Subjects.Add("rc:design:AssociationClass");
            init.Subjects.Add("rc:design:Namespace");
            return new CreateUmlNodeAction(init, "rc:design:Class", "uml15", true);
        }

        /// <summary>
        /// In-package class creation filed under the "$diagram.design_class.elements" submenu at
        /// 15, the same number the other class variants use in their own groups.
        /// </summary>
        private IAction CreateDesignClassInPackageAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor(
                "$diagram.design_class.elements",
                15,
                131148);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_design_class_in_package", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.Subjects.Add("rc:design:Namespace");
            init.Subjects.Add("Project");
            return new CreateUmlNodeAction(init, "rc:design:Class", "uml15", true);
        }

        /// <summary>
        /// Interface creation mirrors the class factory at position 20, producing
        /// "rc:design:Interface".
        /// </summary>
        private IAction CreateDesignInterfaceAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor(
                "$diagram.basic.create_new",
                20,
                196684);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_design_interface", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.Diagrams.Add("rc:Design Class Diagram");
            init.Diagrams.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:Design Class Diagram");
            init.Subjects.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:design:Class");
            init.Subjects.Add("rc:design:AssociationClass");
            return new CreateUmlNodeAction(init, "rc:design:Interface", "uml15", true);
        }

        private IAction CreateDesignInterfaceToolBoxAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor(
                "$diagram.basic.create_new",
                20,
                196684);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer(
                "$create_design_interface_toolbox", 
                ActionKind.NodeOriented, 
                actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            init.Diagrams.Add("rc:Design Class Diagram");
            init.Diagrams.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:Design Class Diagram");
            init.Subjects.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:design:Class");
            init.Subjects.Add("rc:design:AssociationClass");
            init.Subjects.Add("rc:design:Namespace");
            return new CreateUmlNodeAction(init, "rc:design:Interface", "uml15", true);
        }

        private IAction CreateDesignInterfaceInPackageAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor(
                "$diagram.design_class.elements",
                20,
                196684);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_design_interface_in_package", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.Subjects.Add("rc:design:Namespace");
            init.Subjects.Add("Project");
            return new CreateUmlNodeAction(init, "rc:design:Interface", "uml15", true);
        }

        /// <summary>
        /// Adds an attribute to a selected class, interface or association class through
        /// CreateAttributeAction, at position 25 in the create-new group.
        /// </summary>
        private IAction CreateDesignAttributeAction()
        {
            ActionUIDescriptor actionDescr = 
                new ActionUIDescriptor(
                    "$diagram.basic.create_new", 
                    25, 
                    131159);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_design_attribute", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.Subjects.Add("rc:design:Class");
            init.Subjects.Add("rc:design:Interface");
            init.Subjects.Add("rc:design:AssociationClass");
            return new CreateAttributeAction(init, "rc:design:Attribute");
        }

        /// <summary>
        /// Operation creation uses the generic BaseCreateNodeAction, with the same three owner
        /// types as attributes, at position 30.
        /// </summary>
        private IAction CreateDesignOperationAction()
        {
            ActionUIDescriptor actionDescr = 
                new ActionUIDescriptor(
                    "$diagram.basic.create_new", 
                    30, 
                    131149);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_design_operation", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.Subjects.Add("rc:design:Class");
            init.Subjects.Add("rc:design:Interface");
            init.Subjects.Add("rc:design:AssociationClass");
            return new BaseCreateNodeAction(init, "rc:design:Operation");

        }

        /// <summary>
        /// Constructor creation accepts only classes and association classes as subjects, unlike
        /// attributes and operations, which also accept interfaces.
        /// </summary>
        private IAction CreateDesignConstructorAction()
        {
            ActionUIDescriptor actionDescr =
                new ActionUIDescriptor(
                    "$diagram.basic.create_new", 
                    117);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_design_constructor", ActionKind.NodeOriented, actionDescr);
            // Caption, button text and description are set from resource keys on the descriptor
            // after the initializer has been built around it.
            actionDescr.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_constructor", ResProvider);
            actionDescr.SetUIResourceText(ActionUIResource.ButtonText, "text_create_constructor", ResProvider);
            actionDescr.SetUIResourceText(ActionUIResource.Description, "description_create_constructor", ResProvider);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.Subjects.Add("rc:design:Class");
            init.Subjects.Add("rc:design:AssociationClass");
            return new BaseCreateNodeAction(init, "rc:design:Constructor");
        }

        /// <summary>
        /// Association class creation takes no element type argument; CreateAssociationClassAction
        /// receives only the initializer, and the toolbox and in-package variants follow the same
        /// pattern.
        /// </summary>
        private IAction CreateAssocationClassAction()
        {
            ActionUIDescriptor actionDescr = 
                new ActionUIDescriptor(
                    "$diagram.basic.create_new", 
                    25);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer
                ("$create_association_class", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.Diagrams.Add("rc:Design Class Diagram");
            init.Diagrams.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:Design Class Diagram");
            init.Subjects.Add("rc:Design Package Diagram");
            return new CreateAssociationClassAction(init);
        }

        private IAction CreateAssocationClassToolBoxAction()
        {
            ActionUIDescriptor actionDescr = 
                new ActionUIDescriptor(
                    "$diagram.basic.create_new", 
                    25);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_association_class_toolbox", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            init.Diagrams.Add("rc:Design Class Diagram");
            init.Diagrams.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:Design Class Diagram");
            init.Subjects.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:design:Namespace");
            return new CreateAssociationClassAction(init);
        }

        private IAction CreateAssociationClassInPackageAction()
        {
            ActionUIDescriptor actionDescr = 
                new ActionUIDescriptor(
                    "$diagram.design_class.elements", 
                    25);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer
                ("$create_association_class_in_package", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.Subjects.Add("rc:design:Namespace");
            init.Subjects.Add("Project");
            return new CreateAssociationClassAction(init);
        }

        /// <summary>
        /// The constraint command uses two descriptors: menus see it in the create-new group at
        /// 990, and the diagram toolbar sees the prototype descriptor in the constraint group.
        /// </summary>
        private IAction CreateConstraintAction()
        {
            ActionUIDescriptor actionDescr = 
                new ActionUIDescriptor(
                    "$diagram.basic.create_new", 
                    990);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_constraint", ActionKind.NodeOriented, actionDescr);
            // The toolbar descriptor sits at position 10 in the constraint group, ahead of the
            // constraint-link tool at 15, and takes its text, small image ("tb_constraint") and
            // description from resources.
            ActionUIDescriptor prototypeActionDescr = 
                new ActionUIDescriptor("$class.action.group.constraint", 10);
            prototypeActionDescr.SetUIResourceText(ActionUIResource.ButtonText, "RegistrationClass.CONSTRAINT", ResProvider);
            prototypeActionDescr.SetUIResourceImage(ActionUIResource.SmallImage, "tb_constraint", ResProvider);
            prototypeActionDescr.SetUIResourceText(ActionUIResource.Description, "description_create_constraint", ResProvider);
            // SetUIDescriptor overrides the descriptor for the toolbar area only; InDiagramToolBar
            // must still be added to UseAreas below for the command to appear there.
            init.SetUIDescriptor(ActionUseArea.InDiagramToolBar, prototypeActionDescr);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            init.Diagrams.Add("rc:Design Class Diagram");
            init.Diagrams.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:Design Class Diagram");
            init.Subjects.Add("rc:Design Package Diagram");
            init.Subjects.Add("rc:design:Namespace");
            init.Subjects.Add("Project");
            return new CreateConstraintAction(init);
        }

        /// <summary>
        /// Link-oriented toolbar tool that draws "ConstraintLink" links; it sets diagram types but
        /// no subjects.
        /// </summary>
        private IAction CreateConstraintLinkAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor("$class.action.group.constraint", 15);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_constraint_link", ActionKind.LinkOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            init.Diagrams.Add("rc:Design Class Diagram");
            init.Diagrams.Add("rc:Design Package Diagram");
            return new BaseCreateLinkAction(init, "ConstraintLink");
        }

        /// <summary>
        /// Toolbar tool for "rc:design:association_end" links; its "$create" group position 42 must
        /// stay in step with the matching ActionInfo entries.
        /// </summary>
        private IAction CreateAssociationEndLinkAction()
        {
            ActionUIDescriptor actionDescr = 
                new ActionUIDescriptor("$create", 
                                       42);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_association_end_link", ActionKind.LinkOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            init.Diagrams.Add("rc:Design Class Diagram");
            init.Diagrams.Add("rc:Design Package Diagram");
            return new BaseCreateLinkAction(init, "rc:design:association_end");
        }

        /// <summary>
        /// Creates a "rc:Design Class Diagram" under a namespace, a package diagram or the project;
        /// it is the only factory here that also appears in the model view context menu.
        /// </summary>
        private IAction CreateDesignClassDiagramAction()
        {
            ActionUIDescriptor actionDescr =
                new ActionUIDescriptor(
                    "$diagram.basic.create_other_diagram", 
                    50);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_design_class_diagram", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.Subjects.Add("rc:design:Namespace");
            init.Subjects.Add("rc:Design Package Diagram");
            init.Subjects.Add("Project");
            return new CreateUmlDiagramAction(init, 
                                              "rc:Design Class Diagram", 
                                              "uml15", true);
        }

        /// <summary>
        /// The insert-group commands run from a selected member (operation, attribute or
        /// constructor) and add a sibling element. Positions 1 to 5 order them: operation,
        /// constructor, attribute, class, interface.
        /// </summary>
        private IAction AddDesignOperationAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor(
                "$diagram.basic.insert", 
                1, 
                131149);
            actionDescr.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_operation", ResProvider);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer
                ("$add_design_operation", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.Subjects.Add("rc:design:Operation");
            init.Subjects.Add("rc:design:Attribute");
            init.Subjects.Add("rc:design:Constructor");
            return new BaseCreateMemberAction(init, "rc:design:Operation");
        }

        /// <summary>
        /// Its only subject is an existing constructor, so this entry appears only when a
        /// constructor is selected.
        /// </summary>
        private IAction AddDesignConstructorAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor(
                "$diagram.basic.insert", 
                2, 45);
            actionDescr.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_constructor", ResProvider);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer
                ("$add_design_constructor", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.Subjects.Add("rc:design:Constructor");
            return new BaseCreateMemberAction(init, "rc:design:Constructor");
        }

        /// <summary>
        /// Attribute insertion is the one insert command that uses InsertAttributeAction instead of
        /// BaseCreateMemberAction.
        /// </summary>
        private IAction AddDesignAttributeAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor(
                "$diagram.basic.insert", 
                3, 
                131159);
            actionDescr.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_attribute", ResProvider);
            AbstractAction.ActionInitializer init = 
                new AbstractAction.ActionInitializer("$add_design_attribute", 
                                                     ActionKind.NodeOriented, 
                                                     actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.Subjects.Add("rc:design:Attribute");
            init.Subjects.Add("rc:design:Operation");
            init.Subjects.Add("rc:design:Constructor");
            return new InsertAttributeAction(init, "rc:design:Attribute");
        }

        /// <summary>
        /// Selecting a member offers this insert command, which passes "rc:design:Class" to
        /// BaseCreateMemberAction.
        /// </summary>
        private IAction AddDesignClassAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor(
                "$diagram.basic.insert", 
                4, 
                131148);
            actionDescr.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_class", ResProvider);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer
                ("$add_design_class", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.Subjects.Add("rc:design:Attribute");
            init.Subjects.Add("rc:design:Operation");
            init.Subjects.Add("rc:design:Constructor");
            return new BaseCreateMemberAction(init, "rc:design:Class");
        }

        private IAction AddDesignInterfaceAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor(
                "$diagram.basic.insert", 
                5, 
                196684);
            actionDescr.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_interface", ResProvider);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer
                ("$add_design_interface", ActionKind.NodeOriented, actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.Subjects.Add("rc:design:Attribute");
            init.Subjects.Add("rc:design:Operation");
            init.Subjects.Add("rc:design:Constructor");
            return new BaseCreateMemberAction(init, "rc:design:Interface");
        }

        /// <summary>
        /// Uses the initializer overload without an ActionKind, in the "$default" group at 1, and
        /// is placed only in the main menu.
        /// </summary>
        private IAction LollyPopAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor("$default", 1);
            actionDescr.SetUIResourceText(ActionUIResource.MenuCaption, "text_lollypop", ResProvider);
            actionDescr.SetUIResourceText(ActionUIResource.Description, "action_description_lollypop", ResProvider);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$lollypop", actionDescr);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            return new LollyPopAction(init);
        }

        /// <summary>
        /// Edit-constraints command at position 2 in the constraint group; it sets no subjects
        /// here, so the element types come from the "$edit_constraints" ActionInfo, which uses
        /// ADD_OPERATION.
        /// </summary>
        private IAction EditConstraintAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor("$class.action.group.constraint", 2);
            actionDescr.SetUIResourceText(ActionUIResource.MenuCaption, "text_edit_constraints", ResProvider);
            actionDescr.SetUIResourceText(ActionUIResource.Description, "description_text_edit_constraints", ResProvider);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$edit_constraints", actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            return new EditConstraintsAction(init);
        }

        /// <summary>
        /// Update-constraint command at position 3 in the constraint group, limited to selected
        /// "Constraint" elements.
        /// </summary>
        private IAction UpdateConstraintAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor("$class.action.group.constraint", 3);
            actionDescr.SetUIResourceText(ActionUIResource.MenuCaption, "text_update_constraint", ResProvider);
            actionDescr.SetUIResourceText(ActionUIResource.Description, "description_text_update_constraint", ResProvider);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$update_constraint", actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.Subjects.Add("Constraint");
            return new UpdateConstraintAction(init);
        }

        /// <summary>
        /// Rename entry for constraints, placed in the "$edit" group at 50, with its caption from
        /// the "rename_constraint.rename" resource key.
        /// </summary>
        private IAction ConstraintRenameAction()
        {
            ActionUIDescriptor actionDescr = new ActionUIDescriptor("$edit", 50, 113);
            actionDescr.SetUIResourceText(ActionUIResource.MenuCaption, "rename_constraint.rename", ResProvider);
            AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$rename_constraint", actionDescr);
            init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            init.UseAreas.Add(ActionUseArea.InMainMenu);
            init.Subjects.Add("Constraint");
            return new ConstraintRenameAction(init);
        }
        #endregion

		#region Action IDs
		/// <summary>
		/// Element-type lists used by InitActionInfos. They are static and not readonly, so every
		/// provider instance shares them. Static initializers run in declaration order, so each
		/// alias below must stay after its source or it would be null.
		/// </summary>
		private static string[] CUT = new string[]{
													  "rc:design:Namespace"
													  ,"rc:design:Class"
													  ,"rc:design:Interface"
													  ,"rc:design:Attribute"
													  ,"rc:design:Operation"
													  ,"rc:design:Constructor"
													  ,"rc:design:AssociationClassLinkAspect"
													  ,"rc:design:AssociationClass"
													  ,"Constraint"
                                                      ,"rc:Design Class Diagram"
												  };

		/// <summary>
		/// Alias of the CUT array instance, not a copy.
		/// </summary>
		private static string[] COPY = CUT;			// the same set

		/// <summary>
		/// Paste applies to containers and diagrams: namespaces, classes, association classes and
		/// both diagram types.
		/// </summary>
		private static string[] PASTE = new string[]{
													  "rc:design:Namespace"
													  ,"rc:design:Class"
													  ,"rc:design:AssociationClassLinkAspect"
													  ,"rc:design:AssociationClass" 
													  ,"rc:Design Class Diagram"
                                                      ,"rc:Design Package Diagram"
												 };

		/// <summary>
		/// Node and diagram types that can be removed from a view; also reused as ADD_AS_SHORTCUT.
		/// </summary>
		private static string[] DELETE_FROM_DIAGRAM = new string[]{
													   "rc:design:Namespace"
													  ,"rc:design:Class"
													  ,"rc:design:Interface"
													  ,"rc:design:AssociationClassLinkAspect"
													  ,"rc:design:AssociationClass" 
													  ,"Constraint"
                                                      ,"rc:Design Class Diagram"
                                                      ,"rc:Design Package Diagram"
												 };

        /// <summary>
        /// Delete covers everything in DELETE_FROM_DIAGRAM plus members, connector aspects and link
        /// types; MODEL_ELEMENTS and EDIT_CUSTOM_PROPERTIES point to this same instance.
        /// </summary>
        private static string[] DELETE = new string[]{
                                                       "rc:design:Namespace",
                                                       "rc:design:Class",
                                                       "rc:design:Interface",
                                                       "rc:design:Attribute",
                                                       "rc:design:Operation",
                                                       "rc:design:Constructor",
                                                       "rc:design:AssociationClassLinkAspect",
                                                       "rc:design:AssociationClassConnectorAspect",
                                                       "rc:design:AssociationClass",
                                                       "Constraint",
                                                       "ConstraintLink",
                                                       "rc:design:association_end",
                                                       "rc:Design Class Diagram",
                                                       "rc:Design Package Diagram",
                                                       "rc:design:AssociationLink",
                                                       "rc:design:GeneralizationLink",
                                                       "rc:design:ImplementationLink"
                                                       };
		/// <summary>
		/// Node types used for alignment and, through aliases, for partial and inner-substructure
		/// layout.
		/// </summary>
		private static string[] CREATE_OBJECT = new string[] {
														"rc:design:Namespace"
														,"rc:design:Class"
														,"rc:design:Interface"
														,"rc:design:AssociationClass"
														,"rc:design:AssociationClassLinkAspect"
														,"Constraint"
													};

		/// <summary>
		/// Alias of CREATE_OBJECT; it must be declared after CREATE_OBJECT.
		/// </summary>
		private static string[] ALIGNABLE_ELEMENTS = CREATE_OBJECT;

		/// <summary>
		/// Nodes plus link types that link arrangement applies to.
		/// </summary>
		private static string[] ARRANGEABLE_ELEMENTS = new string[] {
																"rc:design:Namespace"
																,"rc:design:Class"
																,"rc:design:Interface"
																,"rc:design:AssociationClass"
																,"Constraint"
														,"ConstraintLink"
														,"rc:design:association_end"
														,"rc:design:AssociationLink"
														,"rc:design:GeneralizationLink"
														,"rc:design:ImplementationLink"
															};

        /// <summary>
        /// A third name for the CREATE_OBJECT instance.
        /// </summary>
        private static string[] PERFORM_INNER_SUBSTRUCTURE_LAYOUT = CREATE_OBJECT;

		/// <summary>
		/// Alias of DELETE_FROM_DIAGRAM, used for both add-as-shortcut and navigate-to-element.
		/// </summary>
		private static string[] ADD_AS_SHORTCUT = DELETE_FROM_DIAGRAM;

		/// <summary>
		/// Owners and members: class, interface, association class, attribute, operation,
		/// constructor; used by the "$edit_constraints" info.
		/// </summary>
		private static string[] ADD_OPERATION = new string[] {
													 "rc:design:Class"
													  ,"rc:design:Interface"
													  ,"rc:design:AssociationClass"
													  ,"rc:design:Attribute"
													  ,"rc:design:Operation"
													  ,"rc:design:Constructor"
												 };

		/// <summary>
		/// Diagram-opening applies to both diagram types, namespaces and the project.
		/// </summary>
		private static string[] OPEN_DIAGRAM = new string[]{
													   "rc:Design Class Diagram"
													  ,"rc:Design Package Diagram"
													  ,"rc:design:Namespace"
													  ,"Project"
												 };

		/// <summary>
		/// The broadest list, used by hide and show-on-diagram; it adds "Port20" to the types found
		/// in DELETE and omits the two diagram types.
		/// </summary>
		private static string[] ALL_ELEMENTS = new string[]{
													 "rc:design:Namespace"
													  ,"rc:design:Class"
													  ,"rc:design:Interface"
													  ,"rc:design:Attribute"
													  ,"rc:design:Operation"
													  ,"rc:design:Constructor"
													  ,"Port20"
													  ,"rc:design:AssociationClassLinkAspect"
													  ,"rc:design:AssociationClassConnectorAspect"
													  ,"rc:design:AssociationClass"
													  ,"Constraint"
													  ,"ConstraintLink"
													  ,"rc:design:association_end"
													  ,"rc:design:AssociationLink"
													  ,"rc:design:GeneralizationLink"
													  ,"rc:design:ImplementationLink"
												 };

		/// <summary>
		/// Alias of DELETE, used by select-in-model-view and show/hide.
		/// </summary>
		private static string[] MODEL_ELEMENTS = DELETE;

		/// <summary>
		/// Alias of an alias; it resolves to the DELETE instance because MODEL_ELEMENTS is
		/// initialized first.
		/// </summary>
		private static string[] EDIT_CUSTOM_PROPERTIES = MODEL_ELEMENTS;

		/// <summary>
		/// Renameable types include "rc:design:DependencyLink" and "DesignPatternLink", which
		/// appear in none of the delete lists.
		/// </summary>
		private static string[] RENAME_ELEMENT = new string[]{
													 "rc:design:Namespace"
													  ,"rc:design:Class"
													  ,"rc:design:Interface"
													  ,"rc:design:Attribute"
													  ,"rc:design:Operation"
													  ,"rc:design:Constructor"
													  ,"rc:design:AssociationClassLinkAspect"
													  ,"rc:design:AssociationClass"
													  ,"rc:design:association_end"
													  ,"rc:design:AssociationLink"
													  ,"rc:design:GeneralizationLink"
													  ,"rc:design:ImplementationLink"
													  ,"rc:design:DependencyLink"
													  ,"DesignPatternLink"
												 };

		/// <summary>
		/// Alias of ALL_ELEMENTS.
		/// </summary>
		private static string[] SHOW_ELEMENT_ON_DIAGRAM = ALL_ELEMENTS;

		/// <summary>
		/// Node types whose size can be optimized; its contents match DO_ROUTE_SELECTED_LINKS, but
		/// it is a separate array.
		/// </summary>
		private static string[] OPTIMIZE_ELEMENT_SIZE = new string[] {
														   "rc:design:Namespace"
														  ,"rc:design:Class"
														  ,"rc:design:Interface"
														  ,"rc:design:AssociationClass"
														  ,"rc:design:AssociationClassLinkAspect"
													};

		private static string[] DO_ROUTE_SELECTED_LINKS = new string[] {
														   "rc:design:Namespace"
														  ,"rc:design:Class"
														  ,"rc:design:Interface"
														  ,"rc:design:AssociationClass"
														  ,"rc:design:AssociationClassLinkAspect"
													};

		/// <summary>
		/// The single connector-aspect type used for both link routing and link-point deletion.
		/// </summary>
		private static string[] DO_ROUTE_LINK = new string[] { "rc:design:AssociationClassConnectorAspect" };

		/// <summary>
		/// Link types whose far end can be shown on a diagram; it shares the two extra link types
		/// that RENAME_ELEMENT lists.
		/// </summary>
		private static string[] SHOW_LINK_DESTINATION_ON_DIAGRAM = new string[] {
																	 "rc:design:association_end"
																	 ,"rc:design:AssociationLink"
																	 ,"rc:design:GeneralizationLink"
																	 ,"rc:design:ImplementationLink"
																	 ,"rc:design:DependencyLink"
																	 ,"DesignPatternLink"
																};

		/// <summary>
		/// Types that can own hyperlinks, covering both diagram types; it is used by the three
		/// hyperlink commands.
		/// </summary>
		private static string[] HYPERLINK_OWNERS = new string[] {
													   "rc:design:Namespace"
													  ,"rc:design:Class"
													  ,"rc:design:Interface"
													  ,"rc:design:Attribute"
													  ,"rc:design:Operation"
													  ,"rc:design:Constructor"
													  ,"rc:design:AssociationClassLinkAspect"
													  ,"rc:design:AssociationClass"
													  ,"Constraint"
													  ,"rc:Design Class Diagram"
													  ,"rc:Design Package Diagram"
												 };
		#endregion
	}
}
