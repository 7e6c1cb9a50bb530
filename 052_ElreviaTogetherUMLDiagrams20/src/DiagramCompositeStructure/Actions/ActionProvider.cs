/*
 * Registers this composite structure diagram's menu group, its creation actions and the element
 * types that shared actions apply to, all through BaseActionExtensionProvider. The constructor
 * passes the fixed diagram type and the caller's group to the base class, then adds groups,
 * actions and action infos in that order. Each factory method fills an ActionInitializer with a UI
 * descriptor, use areas, diagram types and subject types, then wraps it in a node, link, class
 * member, referenced part or diagram creation action. The static string arrays list the type names
 * each shared action accepts, and several names refer to the same array.
 */
using System;

using Elrevia.Together.Diagram;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions;

namespace Elrevia.Together.UMLDiagrams20.DiagramCompositeStructure.Actions
{
    /// <summary>
    /// Holds no instance state of its own; everything it registers comes from the constant strings
    /// below and the static type arrays, which are initialized before any instance is constructed.
    /// </summary>
    class ActionProvider : BaseActionExtensionProvider
    {
        /// <summary>
        /// The group argument is forwarded unchanged next to the fixed name
        /// "CompositeStructureDiagram20". Groups are added first, so
        /// "$diagram.composite_structure20.elements" is registered before the two package-level
        /// actions that name it in their UI descriptors.
        /// </summary>
        public ActionProvider(String group) : base("CompositeStructureDiagram20", group)
        {
            AddGroups();
            AddActions();
            AddActionInfos();
        }

        private void AddGroups()
        {
            // The only group this provider adds. Its caption is read through ResProvider under
            // "menu_text_diagram.composite_structure20.elements", and the last argument refers to
            // "$diagram.elements".
            AddActionGroup(new ActionGroup("$diagram.composite_structure20.elements", 40, true, ResProvider.GetString("menu_text_diagram.composite_structure20.elements"), "$diagram.elements"));
        }

        private void AddActions() 
        {
            // Fifteen actions are registered. Collaboration and collaboration occurrence each get
            // three variants: package level, toolbox and the diagram's own menus.
            AddAction(CreateCollaboration_in_package());
            AddAction(CreateCollaborationOccurence_in_package());
            AddAction(CreateCollaboration_toolbox());
            AddAction(CreateCollaborationOccurence_toolbox());
            AddAction(CreateCollaboration_new());
            AddAction(CreateCollaborationOccurence_new());
            AddAction(CreatePart());
            AddAction(CreatePort());
            AddAction(CreateRequiredInterfaceLink());
            AddAction(CreateProvidedInterfaceLink());
            AddAction(CreateConnectorLink());
            AddAction(CreateReferencedPart());
            AddAction(CreateRoleBindingLink());
            AddAction(CreateCollaborationRoleLink());
            AddAction(CreateDiagram());

        }

        private void AddActionInfos()
        {
            // Actions for general purposes
            AddActionInfo(new ActionInfo("$create_interface_20", new String[] { "CompositeStructureDiagram20" }, new String[] { "CompositeStructureDiagram20" }));
            AddActionInfo(new ActionInfo("$create_class_20", new String[] { "CompositeStructureDiagram20" }, new String[] { "CompositeStructureDiagram20" }));
            // Class and interface creation are registered a second time with Collaboration20
            // alone, besides the two-array form above that names the diagram.
            AddActionInfo(new ActionInfo("$create_interface_20", "Collaboration20"));
            AddActionInfo(new ActionInfo("$create_class_20", "Collaboration20"));
            // Cut reads dgramTypes1 directly, and copy reads copyCutTypes1, which is the same
            // array, so both always see one list. Paste is narrower and leaves out Part20 and
            // Port20.
            AddActionInfo(new ActionInfo("$cut", dgramTypes1, null));
            AddActionInfo(new ActionInfo("$copy", copyCutTypes1, null));
			AddActionInfo(new ActionInfo("$paste", pasteTypes1, null));
			// Deleting covers every node and link type of this diagram, while removing from the
			// view alone is limited to collaborations, occurrences and the diagram.
			AddActionInfo(new ActionInfo("$delete", deleteTypes, null));
            AddActionInfo(new ActionInfo("$delete_from_view", deleteFromDgramTypes, null));
			AddActionInfo(new ActionInfo("$paste_shortcut", "CompositeStructureDiagram20"));
			
			//Note
			AddActionInfo(new ActionInfo("$create_note", new String[] { "CompositeStructureDiagram20" }, new String[] { "CompositeStructureDiagram20" }));
			// Note links pass null where note creation passes the diagram type, and give the
			// diagram type only in the last argument.
			AddActionInfo(new ActionInfo("$create_note_link", null, new String[] { "CompositeStructureDiagram20" }));
									  
            // Adding as shortcut and navigating share addAsShortcutTypes, which is the
            // delete-from-view array, so a type added there enables both actions.
            AddActionInfo(new ActionInfo("$add_as_shortcut", addAsShortcutTypes, null));
            AddActionInfo(new ActionInfo("$navigate_to_element", addAsShortcutTypes, null));
            AddActionInfo(new ActionInfo("$open_diagram", openDiagramTypes, null));
			AddActionInfo(new ActionInfo("$show_elements_on_diagram", showElementsTypes, null));
			// renameElementTypes equals deleteTypes without the diagram type; the diagram itself
			// is renamed through $rename_diagram on the next line.
			AddActionInfo(new ActionInfo("$rename_element", renameElementTypes, null));
            AddActionInfo(new ActionInfo("$rename_diagram", "CompositeStructureDiagram20"));
            AddActionInfo(new ActionInfo("$update_diagram", "CompositeStructureDiagram20"));
            // Editing custom properties and selecting in the model view both read deleteTypes
            // through their aliases, so they cover the same nodes, links and diagram.
            AddActionInfo(new ActionInfo("$edit_custom_properties", editCustomPropertiesTypes, null));
			AddActionInfo(new ActionInfo("$select_element_in_model_view", selectElementTypes, null));


			AddActionInfo(new ActionInfo("$select_all", "CompositeStructureDiagram20"));
			// $hide gets hideTypes, which has no diagram entry, while $show_hide gets deleteTypes,
			// which includes "CompositeStructureDiagram20".
			AddActionInfo(new ActionInfo("$hide", hideTypes));
			AddActionInfo(new ActionInfo("$show_hide", showHideTypes));

            // All three hyperlink actions read dgramTypes1, the same array as cut and copy, so
            // links are not offered here.
            AddActionInfo(new ActionInfo("$hyperlinks", hyperlinkTypes, null));
            AddActionInfo(new ActionInfo("$hyperlinks.dynamic", hyperlinkTypes, null));
            AddActionInfo(new ActionInfo("$hyperlink_to_new_diagram", hyperlinkTypes, null));

            AddActionInfo(new ActionInfo("$optimize_selected_size", optimizeSelectedSizeTypes));
            // Route-selected-links gets the four node types, while route-link and
            // delete-link-point share doRouteLink, the five link types.
            AddActionInfo(new ActionInfo("$do_route_sel_links", doRouteSelectedLinks));
            AddActionInfo(new ActionInfo("$do_route_link", doRouteLink));
            AddActionInfo(new ActionInfo("$delete_link_point", doRouteLink));
             
            // Actions for toolbar
            ActionUIDescriptor aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 57);
            // The toolbar descriptors below reuse the same local variables, but each info gets
            // newly built objects: the create_new group with its own number, bound to this
            // diagram's toolbar.
            IUIDescriptorInfo info = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "CompositeStructureDiagram20", aUIDescriptor);
            // The $create_port_20 action itself is built in CreatePort; this info only adds a
            // toolbar descriptor for it.
            AddActionInfo(new ActionInfo("$create_port_20", info));

            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 30);
            info = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "CompositeStructureDiagram20", aUIDescriptor);
            ActionInfo actionInfo = new ActionInfo("$create_class_20_toolbox", info);
            // The toolbox class action is given both Collaboration20 and the diagram as subjects,
            // so it can target either one.
            actionInfo.AddSubjects(new String[] { "Collaboration20", "CompositeStructureDiagram20" });
            AddActionInfo(actionInfo);
            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 40);
            info = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "CompositeStructureDiagram20", aUIDescriptor);
            actionInfo = new ActionInfo("$create_interface_20_toolbox", info);
            actionInfo.AddSubjects(new String[] { "Collaboration20", "CompositeStructureDiagram20" });
            AddActionInfo(actionInfo);
            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 58);
            info = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "CompositeStructureDiagram20", aUIDescriptor);
            // Provided and required interface links get their toolbar descriptors here, each with
            // its own number, apart from the ones their actions were built with.
            AddActionInfo(new ActionInfo("$create_provided_interface_link_20", info));
            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 59);
            info = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "CompositeStructureDiagram20", aUIDescriptor);
            AddActionInfo(new ActionInfo("$create_required_interface_link_20", info));

            // Align actions
            RegisterAlignmentActions(align_subjectTypes);

            AddActionInfo(new ActionInfo("$do_partial_layout", layout_subjectTypes, null));
            AddActionInfo(new ActionInfo("$layout_inner_substructure", arrangeCompartment_subjectTypes, null));
			// Arranging links covers the two collaboration node types plus all five link types,
			// but not parts or ports.
			AddActionInfo(new ActionInfo("$arrange_links", arrange_links_subjectTypes, null));
        }

        // Element types the actions apply to.
        private static String[] dgramTypes1 = 
        {
            "Collaboration20", "CollaborationOccurrence20", "Port20", "Part20",
            "CompositeStructureDiagram20"
        };
        /// <summary>
        /// This is an alias of dgramTypes1, not a copy: a change to an element through either name
        /// reaches cut, copy and hyperlinks at once. Static initializers run in textual order, so
        /// an alias must stay below the field it reads; otherwise it is null.
        /// </summary>
        private static String[] copyCutTypes1 = dgramTypes1;
        private static String[] pasteTypes1 = 
        {
            "Collaboration20", "CollaborationOccurrence20",  "CompositeStructureDiagram20"
        };
        private static String[] deleteFromDgramTypes = 
        {
            "Collaboration20", "CollaborationOccurrence20",  "CompositeStructureDiagram20"
        };

        /// <summary>
        /// This is the widest list: every node type, all five link types and the diagram. Four
        /// other names alias it, so editing it changes delete, custom properties, model view
        /// selection and show/hide together.
        /// </summary>
        private static String[] deleteTypes = 
        {
            "Collaboration20", "CollaborationOccurrence20", "Part20", "Port20", "RequiredInterface20",
            "ProvidedInterface20", "rc:connector20", "CollaborationRoleLink20", "RoleBindingLink20",
            "CompositeStructureDiagram20"
        };

        private static String[] align_subjectTypes = { "Collaboration20", "CollaborationOccurrence20" };
        private static String[] arrange_links_subjectTypes = { "Collaboration20", "CollaborationOccurrence20", "RequiredInterface20",
                "ProvidedInterface20", "rc:connector20", "CollaborationRoleLink20", "RoleBindingLink20"};
        /// <summary>
        /// Both aliases read align_subjectTypes, declared above, so layout, inner substructure
        /// layout and alignment always share one list.
        /// </summary>
        private static String[] layout_subjectTypes = align_subjectTypes;
        private static String[] arrangeCompartment_subjectTypes = align_subjectTypes;

        /// <summary>
        /// addAsShortcutTypes, renameTypes, editCustomPropertiesTypes, selectElementTypes and
        /// showHideTypes each alias an array declared earlier, as the initialization order
        /// requires.
        /// </summary>
        private static String[] addAsShortcutTypes = deleteFromDgramTypes;
        private static String[] renameTypes = deleteTypes;
        private static String[] editCustomPropertiesTypes = deleteTypes;
        /// <summary>
        /// This has the same nine types as renameElementTypes in another order: every node and link
        /// type, but not the diagram.
        /// </summary>
        private static String[] hideTypes = 
        {
            "Collaboration20", "CollaborationOccurrence20", "Part20", "Port20", "rc:connector20",
            "RequiredInterface20", "ProvidedInterface20", "CollaborationRoleLink20", "RoleBindingLink20"
        };
        private static String[] selectElementTypes = deleteTypes;
        private static String[] openDiagramTypes = { "CompositeStructureDiagram20" };
        private static String[] showHideTypes = deleteTypes;
        /// <summary>
        /// Showing elements on the diagram reads the hide array, so the two actions cover the same
        /// types.
        /// </summary>
        private static String[] showElementsTypes = hideTypes;
        private static String[] renameElementTypes = 
        {
            "Collaboration20", "CollaborationOccurrence20", "Part20", "Port20", "RequiredInterface20",
            "ProvidedInterface20", "rc:connector20", "CollaborationRoleLink20", "RoleBindingLink20"
        };
        private static String[] hyperlinkTypes = dgramTypes1;
        /// <summary>
        /// These two arrays hold the same four node types but are separate arrays, so one can
        /// change without affecting the other.
        /// </summary>
        private static String[] optimizeSelectedSizeTypes = { "Collaboration20", "CollaborationOccurrence20", "Part20", "Port20" };
        private static String[] doRouteSelectedLinks = { "Collaboration20", "CollaborationOccurrence20", "Part20", "Port20" };
        /// <summary>
        /// "rc:connector20" is the link type created by CreateConnectorLink; link type names here
        /// have to match the names passed to the link actions.
        /// </summary>
        private static String[] doRouteLink = { "RequiredInterface20", "ProvidedInterface20", "rc:connector20", "CollaborationRoleLink20", "RoleBindingLink20" };

        /// <summary>
        /// Package-level collaboration creation sits in the composite structure elements group and
        /// appears in context and main menus for namespaces and the project. It sets no diagram
        /// restriction and is built as a CreateUmlNodeAction with "uml20". It is static and reads
        /// no instance member.
        /// </summary>
        private static IAction CreateCollaboration_in_package()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;
            // Create Collaboration in Package
            aUIDescriptor = new ActionUIDescriptor("$diagram.composite_structure20.elements", 175);
            actionInit = new AbstractAction.ActionInitializer("$create_collaboration_20_in_package", ActionKind.NodeOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInit.UseAreas.Add(ActionUseArea.InMainMenu);
            actionInit.Subjects.Add("rc:design:Namespace20");
            actionInit.Subjects.Add("Project");
            return new CreateUmlNodeAction(actionInit, "Collaboration20", "uml20");
        }
        /// <summary>
        /// Diagram menu variant: it has the same number as the package variant but sits in the
        /// create_new group. It is limited to this diagram and its own subject and built as a plain
        /// BaseCreateNodeAction.
        /// </summary>
        private IAction CreateCollaboration_new()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;

            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 175);
            actionInit = new AbstractAction.ActionInitializer("$create_collaboration_20", ActionKind.NodeOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInit.UseAreas.Add(ActionUseArea.InMainMenu);
            actionInit.Diagrams.Add("CompositeStructureDiagram20");
            actionInit.Subjects.Add("CompositeStructureDiagram20");
            return new BaseCreateNodeAction(actionInit, "Collaboration20");
        }

        /// <summary>
        /// Toolbox variant: it appears only in the diagram toolbar and accepts a namespace as
        /// subject besides the diagram.
        /// </summary>
        private IAction CreateCollaboration_toolbox()
        {

            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;

            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 175);
            actionInit = new AbstractAction.ActionInitializer("$create_collaboration_20_toolbox", ActionKind.NodeOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInit.Diagrams.Add("CompositeStructureDiagram20");
            actionInit.Subjects.Add("CompositeStructureDiagram20");
            actionInit.Subjects.Add("rc:design:Namespace20");
            return new BaseCreateNodeAction(actionInit, "Collaboration20");
        }
        /// <summary>
        /// Occurrences are built through CreateClassMemberAction, with the diagram, a
        /// collaboration, a class or an association class as subject.
        /// </summary>
        private IAction CreateCollaborationOccurence_new()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;

            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 176);
            actionInit = new AbstractAction.ActionInitializer("$create_collaboration _occurence_20", ActionKind.NodeOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInit.UseAreas.Add(ActionUseArea.InMainMenu);
            actionInit.Diagrams.Add("CompositeStructureDiagram20");
            actionInit.Subjects.Add("CompositeStructureDiagram20");
            actionInit.Subjects.Add("Collaboration20");
            actionInit.Subjects.Add("rc:design:Class20");
            actionInit.Subjects.Add("rc:design:AssociationClass20");
            return new CreateClassMemberAction(actionInit, "CollaborationOccurrence20");
        }

        /// <summary>
        /// The toolbox occurrence variant adds a namespace subject to the four subjects of the menu
        /// variant.
        /// </summary>
        private IAction CreateCollaborationOccurence_toolbox()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;

            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 176);
            actionInit = new AbstractAction.ActionInitializer("$create_collaboration _occurence_20_toolbox", ActionKind.NodeOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInit.Diagrams.Add("CompositeStructureDiagram20");
            actionInit.Subjects.Add("CompositeStructureDiagram20");
            actionInit.Subjects.Add("Collaboration20");
            actionInit.Subjects.Add("rc:design:Class20");
            actionInit.Subjects.Add("rc:design:AssociationClass20");
            actionInit.Subjects.Add("rc:design:Namespace20");
            return new CreateClassMemberAction(actionInit, "CollaborationOccurrence20");
        }

        /// <summary>
        /// The package-level occurrence mirrors the package collaboration action with number 176,
        /// for the project and namespaces.
        /// </summary>
        private IAction CreateCollaborationOccurence_in_package()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;

            aUIDescriptor = new ActionUIDescriptor("$diagram.composite_structure20.elements", 176);
            actionInit = new AbstractAction.ActionInitializer("$create_collaboration _occurence_20_in_package", ActionKind.NodeOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInit.UseAreas.Add(ActionUseArea.InMainMenu);
            actionInit.Subjects.Add("Project");
            actionInit.Subjects.Add("rc:design:Namespace20");
            return new CreateUmlNodeAction(actionInit, "CollaborationOccurrence20", "uml20");
        }

        /// <summary>
        /// Ports take parts, classes and association classes as subjects and appear in the context
        /// menu, main menu and toolbar. AddActionInfos also gives $create_port_20 a separate
        /// toolbar descriptor.
        /// </summary>
        private IAction CreatePort()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;

            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 170);
            actionInit = new AbstractAction.ActionInitializer("$create_port_20", ActionKind.NodeOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInit.UseAreas.Add(ActionUseArea.InMainMenu);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInit.Diagrams.Add("CompositeStructureDiagram20");
            actionInit.Subjects.Add("Part20");
            actionInit.Subjects.Add("rc:design:Class20");
            actionInit.Subjects.Add("rc:design:AssociationClass20");
            return new BaseCreateNodeAction(actionInit, "Port20");
        }

        /// <summary>
        /// Link-oriented and toolbar only, this is also enabled on "ComponentDiagram20", so a
        /// change here affects component diagrams too.
        /// </summary>
        private IAction CreateProvidedInterfaceLink()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;

            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 160);
            actionInit = new AbstractAction.ActionInitializer("$create_provided_interface_link_20", ActionKind.LinkOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInit.Diagrams.Add("CompositeStructureDiagram20");
            actionInit.Diagrams.Add("ComponentDiagram20");
            return new BaseCreateLinkAction(actionInit, "ProvidedInterface20");
        }

        /// <summary>
        /// The required interface link has the same use area and diagrams as the provided link,
        /// with number 170 instead of 160.
        /// </summary>
        private IAction CreateRequiredInterfaceLink()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;

            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 170);
            actionInit = new AbstractAction.ActionInitializer("$create_required_interface_link_20", ActionKind.LinkOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInit.Diagrams.Add("CompositeStructureDiagram20");
            actionInit.Diagrams.Add("ComponentDiagram20");
            return new BaseCreateLinkAction(actionInit, "RequiredInterface20");
        }

        /// <summary>
        /// The connector is enabled only on this diagram and creates links of type
        /// "rc:connector20".
        /// </summary>
        private IAction CreateConnectorLink()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;

            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 150);
            actionInit = new AbstractAction.ActionInitializer("$create_connector_link_20", ActionKind.LinkOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInit.Diagrams.Add("CompositeStructureDiagram20");
            return new BaseCreateLinkAction(actionInit, "rc:connector20");
        }

        /// <summary>
        /// Parts are class members created inside collaborations, classes or association classes,
        /// with the same subjects and use areas as referenced parts.
        /// </summary>
        private IAction CreatePart()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;
            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 172);
            actionInit = new AbstractAction.ActionInitializer("$create_part_20", ActionKind.NodeOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInit.UseAreas.Add(ActionUseArea.InMainMenu);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInit.Diagrams.Add("CompositeStructureDiagram20");
            actionInit.Subjects.Add("Collaboration20");
            actionInit.Subjects.Add("rc:design:Class20");
            actionInit.Subjects.Add("rc:design:AssociationClass20");
            return new CreateClassMemberAction(actionInit, "Part20");
        }

        /// <summary>
        /// Referenced parts use their own action class, which takes no type name. This is the only
        /// factory here that sets its menu image, small image, caption, button text and description
        /// from ResProvider keys.
        /// </summary>
        private IAction CreateReferencedPart()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;
            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 174);
            actionInit = new AbstractAction.ActionInitializer("$create_referenced_part_20", ActionKind.NodeOriented, aUIDescriptor);
            aUIDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_referenced_part_20", ResProvider);
            aUIDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_referenced_part_20", ResProvider);
            aUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_referenced_part", ResProvider);
            aUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "text_referenced_part", ResProvider);
            aUIDescriptor.SetUIResourceText(ActionUIResource.Description, "description_create_referenced_part", ResProvider);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            actionInit.UseAreas.Add(ActionUseArea.InMainMenu);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInit.Diagrams.Add("CompositeStructureDiagram20");
            actionInit.Subjects.Add("Collaboration20");
            actionInit.Subjects.Add("rc:design:Class20");
            actionInit.Subjects.Add("rc:design:AssociationClass20");
            return new CreateReferencedPartAction(actionInit);
        }

        /// <summary>
        /// Collaboration role links are toolbar-only link actions on this diagram, with number 200
        /// in the create_new group.
        /// </summary>
        private IAction CreateCollaborationRoleLink()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;

            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 200);
            actionInit = new AbstractAction.ActionInitializer("$create_collaboration_role_link_20", ActionKind.LinkOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInit.Diagrams.Add("CompositeStructureDiagram20");
            return new BaseCreateLinkAction(actionInit, "CollaborationRoleLink20");
        }

        /// <summary>
        /// Role binding links follow the same pattern with number 210, and "RoleBindingLink20" must
        /// match the entries in the type arrays.
        /// </summary>
        private IAction CreateRoleBindingLink()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;

            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 210);
            actionInit = new AbstractAction.ActionInitializer("$create_role_binding_link_20", ActionKind.LinkOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InDiagramToolBar);
            actionInit.Diagrams.Add("CompositeStructureDiagram20");
            return new BaseCreateLinkAction(actionInit, "RoleBindingLink20");
        }

        /// <summary>
        /// The diagram is offered under "create other diagram" for namespaces and the project;
        /// InNewDiagramDialog is the dialog's use area.
        /// </summary>
        private IAction CreateDiagram()
        {
            ActionUIDescriptor aUIDescriptor;
            AbstractAction.ActionInitializer actionInit;
            // Create Diagram Action section
            aUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_other_diagram", 145);
            // The diagram type passed to CreateUml20DiagramAction matches the name given to the
            // base constructor and used in the action infos.
            actionInit = new AbstractAction.ActionInitializer("$create_composite_structure_diagram_20", ActionKind.NodeOriented, aUIDescriptor);
            actionInit.UseAreas.Add(ActionUseArea.InNewDiagramDialog);
            actionInit.Subjects.Add("rc:design:Namespace20");
            actionInit.Subjects.Add("Project");
            return new CreateUml20DiagramAction(actionInit, "CompositeStructureDiagram20");
        }


    }
}
