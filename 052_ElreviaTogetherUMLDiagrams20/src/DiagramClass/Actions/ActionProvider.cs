/*
 * Registers the menu, context-menu and tool-bar actions for the UML 2.0 class and package
 * diagrams. The constructor first adds one action group, then the actions built by the private
 * factory methods, then a long run of ActionInfo entries. Each factory follows the same steps: it
 * builds an ActionUIDescriptor (group id, priority, sometimes a third number), fills an
 * ActionInitializer with use areas, diagram ids and subject ids, and wraps it in a concrete action
 * class together with the metaclass id to create. The ActionInfo entries attach shared action ids,
 * such as cut, delete or rename, to the element-type id arrays kept in the static fields. Several
 * of those fields point at the same array object.
 */
using System.Collections;
using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions;
namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Actions {
  /// <summary>
  /// Provider for the "rc:Design Class Diagram 20" and "rc:Design Package Diagram 20" diagrams.
  /// Everything is registered once, in the constructor. No other members are reachable from
  /// outside, because every factory method is private.
  /// </summary>
  internal class ActionProvider : BaseActionExtensionProvider {
    /// <summary>
    /// The two diagram ids passed to the base constructor are the same strings used in the Diagrams
    /// and Subjects lists below. If a diagram id is renamed, every literal in this class must be
    /// changed to match it.
    /// </summary>
    public ActionProvider(string group) : base(new string[] { "rc:Design Class Diagram 20", "rc:Design Package Diagram 20" }, group) {
      // Adds the "$diagram.class20.elements" group before the actions whose descriptors name it:
      // the six "InPackage" factories. The group's caption comes from the resource key
      // "menu_text_diagram.class20.elements", and "$diagram.elements" is passed as its last
      // argument.
      this.AddActionGroup(new ActionGroup("$diagram.class20.elements", 20, true, this.ResProvider.GetString("menu_text_diagram.class20.elements"), "$diagram.elements"));
      // The six "InPackage" variants list only "rc:design:Namespace20" and "Project" as subjects
      // and add no diagram ids. They are therefore offered on packages and the project, not on a
      // diagram.
      this.AddAction(this.CreateClassInPackageWithQueryAction());
      this.AddAction(this.CreateInterfaceInPackageWithQueryAction());
      this.AddAction(this.CreateEnumerationInPackageWithQueryAction());
      this.AddAction(this.CreateDataTypeInPackageWithQueryAction());
      this.AddAction(this.CreateInstanceSpecificationInPackageWithQueryAction());
      this.AddAction(this.CreateAssociationClassInPackageWithQueryAction());
      // Toolbox variants: each one has InDiagramToolBar as its only use area. Their priorities are
      // 15, 20, 25, 27, 28 and 35, lower than those of their context-menu twins.
      this.AddAction(this.CreateClassQuickAction());
      this.AddAction(this.CreateInterfaceQuickAction());
      this.AddAction(this.CreateEnumerationQuickAction());
      this.AddAction(this.CreateDataTypeQuickAction());
      this.AddAction(this.CreateInstanceSpecificationQuickAction());
      this.AddAction(this.CreateAssociationClassQuickAction());
      // The package action is the only node factory here that lists the context menus, the main
      // menu and the tool bar all at once.
      this.AddAction(this.CreatePackageAction());
      // The "WithQuery" variants are reached from the diagram and model-view context menus and the
      // main menu. Their subjects are the two diagrams, plus, for most of them, classifiers such
      // as Class20 or AssociationClass20.
      this.AddAction(this.CreateClassWithQueryAction());
      this.AddAction(this.CreateInterfaceWithQueryAction());
      this.AddAction(this.CreateEnumerationWithQueryAction());
      // Enumeration literals get their own action because the attribute action below does not list
      // "Enumeration" as a subject.
      this.AddAction(this.CreateEnumerationLiteralQuickAction());
      this.AddAction(this.CreateDataTypeWithQueryAction());
      this.AddAction(this.CreateInstanceSpecificationWithQueryAction());
      // Slots are created only under "InstanceSpecification20" subjects, through the plain
      // BaseCreateNodeAction.
      this.AddAction(this.CreateSlotAction());
      // The attribute, operation and constructor actions act on a selected classifier. None of
      // them lists a diagram id.
      this.AddAction(this.CreateAttributeQuickAction());
      this.AddAction(this.CreateOperationQuickAction());
      this.AddAction(this.CreateConstructorQuickAction());
      // Adds the action that creates a new class diagram. Its subjects are packages, the package
      // diagram and the project, but not the class diagram itself.
      this.AddAction(this.CreateClassDiagramAction());
      this.AddAction(this.CreateAssociationClassWithQueryAction());
      // This is the only link action here whose group is "$create" rather than a diagram.basic
      // group. It also carries its own diagram ids, unlike the links built by CreateLinkAction.
      this.AddAction(this.CreateAssociationEndQuickAction());
      // The UML 2.0 link actions that this provider, the use case, deployment and component
      // providers place on their tool bars by action infos (which give them their diagrams).
      this.AddAction(this.CreateLinkAction("$create_generalization_link_20", 40, "Generalization20"));
      // Priorities 40, 60 and 75 are given again further down in the PriorityOnly infos for both
      // diagrams. If one of them changes, both places should be kept equal.
      this.AddAction(this.CreateLinkAction("$create_association_link_20", 60, "KernelAssociation20"));
      this.AddAction(this.CreateLinkAction("$create_dependency_link_20", 75, "Dependency20"));
      this.AddAction(this.CreateLinkAction("$create_realization_link_20", 120, "Realization20"));
      // The property action adds no subjects and no diagrams. It is also built from the 1x
      // attribute action class, not from CreateAttribute20Action.
      this.AddAction(this.CreatePropertyAction());
      // The "Add…" actions live in the "$diagram.basic.insert" group. Their subjects are member
      // kinds (attribute, operation, constructor), so they apply when a member is selected.
      this.AddAction(this.AddPropertyQuickAction());
      this.AddAction(this.AddOperationQuickAction());
      this.AddAction(this.AddConstructorQuickAction());
      this.AddAction(this.AddClassQuickAction());
      this.AddAction(this.AddInterfaceQuickAction());
      // Two infos, one per diagram, make the port action available on "rc:design:Class20"
      // subjects. Further down, a separate descriptor puts the port action on both tool bars at
      // priority 30.
      this.AddActionInfo(new ActionInfo("$create_port_20", new string[] { "rc:design:Class20" }, new string[] { "rc:Design Class Diagram 20" }));
      this.AddActionInfo(new ActionInfo("$create_port_20", new string[] { "rc:design:Class20" }, new string[] { "rc:Design Package Diagram 20" }));
      // Cut, copy, paste and delete take their element-type lists from the static arrays. The null
      // third argument leaves out the diagram list. COPY_IDS is the same array object as CUT_IDS.
      this.AddActionInfo(new ActionInfo("$cut", ActionProvider.CUT_IDS, null));
      this.AddActionInfo(new ActionInfo("$copy", ActionProvider.COPY_IDS, null));
      this.AddActionInfo(new ActionInfo("$paste", ActionProvider.PASTE_IDS, null));
      this.AddActionInfo(new ActionInfo("$delete", ActionProvider.DELETE_IDS, null));
      this.AddActionInfo(new ActionInfo("$delete_from_view", ActionProvider.DELETE_FROM_VIEW_IDS, null));
      // The two-argument ActionInfo form takes a single id instead of arrays. It is used here once
      // per diagram for pasting shortcuts.
      this.AddActionInfo(new ActionInfo("$paste_shortcut", "rc:Design Class Diagram 20"));
      this.AddActionInfo(new ActionInfo("$paste_shortcut", "rc:Design Package Diagram 20"));
      // Notes use the same diagram id as both subject and diagram, so a note can be created on an
      // empty spot of that diagram. The note link passes null for the subjects and gives only the
      // diagram.
      this.AddActionInfo(new ActionInfo("$create_note", new string[] { "rc:Design Class Diagram 20" }, new string[] { "rc:Design Class Diagram 20" }));
      this.AddActionInfo(new ActionInfo("$create_note_link", null, new string[] { "rc:Design Class Diagram 20" }));
      this.AddActionInfo(new ActionInfo("$create_note", new string[] { "rc:Design Package Diagram 20" }, new string[] { "rc:Design Package Diagram 20" }));
      this.AddActionInfo(new ActionInfo("$create_note_link", null, new string[] { "rc:Design Package Diagram 20" }));
      // A separate single-id entry also lets notes be created on a package.
      this.AddActionInfo(new ActionInfo("$create_note", "rc:design:Namespace20"));
      // Constraints follow exactly the same pattern as notes: one pair of entries per diagram,
      // plus one for packages.
      this.AddActionInfo(new ActionInfo("$create_constraint", new string[] { "rc:Design Class Diagram 20" }, new string[] { "rc:Design Class Diagram 20" }));
      this.AddActionInfo(new ActionInfo("$create_constraint_link", null, new string[] { "rc:Design Class Diagram 20" }));
      this.AddActionInfo(new ActionInfo("$create_constraint", new string[] { "rc:Design Package Diagram 20" }, new string[] { "rc:Design Package Diagram 20" }));
      this.AddActionInfo(new ActionInfo("$create_constraint_link", null, new string[] { "rc:Design Package Diagram 20" }));
      this.AddActionInfo(new ActionInfo("$create_constraint", "rc:design:Namespace20"));
      // Both entries use ADD_AS_SHORTCUT_IDS, which is the DELETE_FROM_VIEW_IDS array itself.
      // Shortcut, navigate and delete-from-view therefore always cover the same node and diagram
      // kinds.
      this.AddActionInfo(new ActionInfo("$add_as_shortcut", ActionProvider.ADD_AS_SHORTCUT_IDS, null));
      this.AddActionInfo(new ActionInfo("$navigate_to_element", ActionProvider.ADD_AS_SHORTCUT_IDS, null));
      // Opening a diagram applies to both diagram kinds and to packages, as listed in
      // OPEN_DIAGRAM_IDS.
      this.AddActionInfo(new ActionInfo("$open_diagram", ActionProvider.OPEN_DIAGRAM_IDS, null));
      // SHOW_ELEMENTS_IDS is the MAP_REMOVE_IDS array, so "$show_elements_on_diagram" and "$hide"
      // share one list.
      this.AddActionInfo(new ActionInfo("$show_elements_on_diagram", ActionProvider.SHOW_ELEMENTS_IDS, null));
      this.AddActionInfo(new ActionInfo("$rename_element", ActionProvider.RENAME_ELEMENT_IDS, null));
      // Rename-diagram is registered here for the class diagram id only, while update-diagram is
      // registered for both diagram kinds.
      this.AddActionInfo(new ActionInfo("$rename_diagram", "rc:Design Class Diagram 20"));
      this.AddActionInfo(new ActionInfo("$update_diagram", "rc:Design Class Diagram 20"));
      this.AddActionInfo(new ActionInfo("$update_diagram", "rc:Design Package Diagram 20"));
      // Custom properties and select-in-model-view both use DELETE_IDS, the widest list. It covers
      // nodes, members, links and both diagrams.
      this.AddActionInfo(new ActionInfo("$edit_custom_properties", ActionProvider.EDIT_CUSTOM_PROPERTIES_IDS, null));
      this.AddActionInfo(new ActionInfo("$edit_constraints", ActionProvider.EDIT_CONSTRAINTS_IDS, null));
      this.AddActionInfo(new ActionInfo("$select_element_in_model_view", ActionProvider.SELECT_IN_MV_IDS, null));
      this.AddActionInfo(new ActionInfo("$select_all", "rc:Design Class Diagram 20"));
      this.AddActionInfo(new ActionInfo("$select_all", "rc:Design Package Diagram 20"));
      // "$hide" and "$show_hide" use the two-argument form that passes only an id array, with no
      // trailing null.
      this.AddActionInfo(new ActionInfo("$hide", ActionProvider.MAP_REMOVE_IDS));
      this.AddActionInfo(new ActionInfo("$show_hide", ActionProvider.SHOW_HIDE_IDS));
      // The three hyperlink actions share HYPERLINK_NODE_IDS. That list has the same entries as
      // CUT_IDS, plus the package diagram id.
      this.AddActionInfo(new ActionInfo("$hyperlinks", ActionProvider.HYPERLINK_NODE_IDS, null));
      this.AddActionInfo(new ActionInfo("$hyperlinks.dynamic", ActionProvider.HYPERLINK_NODE_IDS, null));
      this.AddActionInfo(new ActionInfo("$hyperlink_to_new_diagram", ActionProvider.HYPERLINK_NODE_IDS, null));
      // Resizing and routing selected links apply to node kinds. Routing a single link and
      // deleting a link point apply only to the association-class connector aspect, through
      // DO_ROUTE_LINK_IDS.
      this.AddActionInfo(new ActionInfo("$optimize_selected_size", ActionProvider.OPTIMIZE_SELECTED_IDS));
      this.AddActionInfo(new ActionInfo("$do_route_sel_links", ActionProvider.ROUTE_SELECTED_IDS));
      this.AddActionInfo(new ActionInfo("$do_route_link", ActionProvider.DO_ROUTE_LINK_IDS));
      this.AddActionInfo(new ActionInfo("$delete_link_point", ActionProvider.DO_ROUTE_LINK_IDS));
      // An interaction can be created from a class, an association class or an interface, with one
      // entry per subject id.
      this.AddActionInfo(new ActionInfo("$create_interaction_20", "rc:design:Class20"));
      this.AddActionInfo(new ActionInfo("$create_interaction_20", "rc:design:AssociationClass20"));
      this.AddActionInfo(new ActionInfo("$create_interaction_20", "rc:design:Interface20"));
      // The tool-bar placements below share one descriptor per priority across the two diagrams.
      // When the priority changes, a new ActionUIDescriptor is created instead of changing the
      // existing one.
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 10);
      IUIDescriptorInfo descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "rc:Design Class Diagram 20", descriptor);
      // On the tool bar the package action sits at priority 10. Its own descriptor in
      // CreatePackageAction uses 165, which sets its place in the menus.
      this.AddActionInfo(new ActionInfo("$create_package_20", descriptorInfo));
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "rc:Design Package Diagram 20", descriptor);
      this.AddActionInfo(new ActionInfo("$create_package_20", descriptorInfo));
      descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 30);
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "rc:Design Class Diagram 20", descriptor);
      // Places the port action on both tool bars at priority 30, between the class and interface
      // tool buttons and the association class.
      this.AddActionInfo(new ActionInfo("$create_port_20", descriptorInfo));
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "rc:Design Package Diagram 20", descriptor);
      this.AddActionInfo(new ActionInfo("$create_port_20", descriptorInfo));
      descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 45);
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "rc:Design Class Diagram 20", descriptor);
      // Provided-interface links go on the tool bar at 45 and required-interface links at 50. Both
      // are placed by descriptors here and are not created in this class.
      this.AddActionInfo(new ActionInfo("$create_provided_interface_link_20", descriptorInfo));
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "rc:Design Package Diagram 20", descriptor);
      this.AddActionInfo(new ActionInfo("$create_provided_interface_link_20", descriptorInfo));
      descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 50);
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "rc:Design Class Diagram 20", descriptor);
      this.AddActionInfo(new ActionInfo("$create_required_interface_link_20", descriptorInfo));
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "rc:Design Package Diagram 20", descriptor);
      this.AddActionInfo(new ActionInfo("$create_required_interface_link_20", descriptorInfo));
      // The PriorityOnly infos pass only a priority, with no descriptor. They put the link actions
      // built by CreateLinkAction onto these two tool bars at the priorities those actions were
      // created with.
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "rc:Design Class Diagram 20", 40);
      this.AddActionInfo(new ActionInfo("$create_generalization_link_20", descriptorInfo));
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "rc:Design Package Diagram 20", 40);
      this.AddActionInfo(new ActionInfo("$create_generalization_link_20", descriptorInfo));
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "rc:Design Class Diagram 20", 60);
      this.AddActionInfo(new ActionInfo("$create_association_link_20", descriptorInfo));
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "rc:Design Package Diagram 20", 60);
      this.AddActionInfo(new ActionInfo("$create_association_link_20", descriptorInfo));
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "rc:Design Class Diagram 20", 75);
      this.AddActionInfo(new ActionInfo("$create_dependency_link_20", descriptorInfo));
      descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "rc:Design Package Diagram 20", 75);
      this.AddActionInfo(new ActionInfo("$create_dependency_link_20", descriptorInfo));
      // The alignment actions are registered through the base helper with ALIGNMENT_GROUP_IDS.
      // That same array also drives partial and inner layout below.
      this.RegisterAlignmentActions(ActionProvider.ALIGNMENT_GROUP_IDS);
      this.AddActionInfo(new ActionInfo("$do_partial_layout", ActionProvider.PARTIAL_LAYOUT_GROUP_IDS, null));
      this.AddActionInfo(new ActionInfo("$layout_inner_substructure", ActionProvider.INNER_LAYOUT_GROUP_IDS, null));
      // Link arranging takes ARRANGE_LINK_IDS. That list mixes node kinds with link kinds so both
      // ends and the links themselves qualify.
      this.AddActionInfo(new ActionInfo("$arrange_links", ActionProvider.ARRANGE_LINK_IDS, null));
    }
    /// <summary>
    /// Builds the package-creation action. It uses the "$diagram.basic.create_new" group at
    /// priority 165 and is available in context menus, the main menu and the tool bar. Its subjects
    /// are both diagrams, the project and packages, so a package can be nested in a package.
    /// CreateUmlNodeAction gets the metaclass "rc:design:Namespace20", the profile string "uml20"
    /// and a true flag, the same pair as the other node factories.
    /// </summary>
    private IAction CreatePackageAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 165, 131141);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_package_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Class Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("Project");
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      CreateUmlNodeAction createUmlNodeAction = new CreateUmlNodeAction(actionInitializer, "rc:design:Namespace20", "uml20", true);
      return createUmlNodeAction;
    }
    /// <summary>
    /// Class creation from a package or the project, placed in the "$diagram.class20.elements"
    /// group added in the constructor. The object-initializer syntax calls Add on the initializer's
    /// existing UseAreas and Subjects collections, so it matches the explicit Add calls used
    /// elsewhere. Priority 135 and the third number are the same as in CreateClassWithQueryAction;
    /// only the group and the subjects differ.
    /// </summary>
    private IAction CreateClassInPackageWithQueryAction() {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.class20.elements", 135, 131148);
      CreateUmlNodeAction action = new CreateUmlNodeAction(new AbstractAction.ActionInitializer("$create_class_20_in_package", ActionKind.NodeOriented, descriptor) { 
        UseAreas = {
          ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu,
          ActionUseArea.InMainMenu
        }, 
        Subjects = {
          "rc:design:Namespace20",
          "Project"
        }
      }, "rc:design:Class20", "uml20", true);
      return action;
    }
    /// <summary>
    /// Context-menu class creation on either diagram, or under a selected class or association
    /// class. It uses the same metaclass and flags as the package and toolbox variants.
    /// </summary>
    private IAction CreateClassWithQueryAction() {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 135, 131148);
      CreateUmlNodeAction action = new CreateUmlNodeAction(new AbstractAction.ActionInitializer("$create_class_20", ActionKind.NodeOriented, descriptor) { 
        UseAreas = {
          ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu,
          ActionUseArea.InMainMenu
        }, 
        Diagrams = {
          "rc:Design Class Diagram 20",
          "rc:Design Package Diagram 20"
        }, 
        Subjects = {
          "rc:Design Class Diagram 20",
          "rc:Design Package Diagram 20",
          "rc:design:Class20",
          "rc:design:AssociationClass20"
        }
      }, "rc:design:Class20", "uml20", true);
      return action;
    }
    /// <summary>
    /// Tool-bar class button at priority 15. Unlike the context-menu variant, it also lists
    /// "rc:design:Namespace20" as a subject, so it applies when a package is the target.
    /// </summary>
    private IAction CreateClassQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 15, 131148);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_class_20_toolbox", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Class Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:design:Class20");
      actionInitializer.Subjects.Add("rc:design:AssociationClass20");
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      CreateUmlNodeAction action = new CreateUmlNodeAction(actionInitializer, "rc:design:Class20", "uml20", true);
      return action;
    }
    /// <summary>
    /// Interface creation from a package or the project. CreateInterfaceAction receives no
    /// metaclass string, unlike CreateUmlNodeAction. The descriptor's third number, 196684, is the
    /// same in all three interface factories and in AddInterfaceQuickAction.
    /// </summary>
    private IAction CreateInterfaceInPackageWithQueryAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.class20.elements", 140, 196684);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_interface_20_in_package", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      actionInitializer.Subjects.Add("Project");
      CreateInterfaceAction createInterfaceAction = new CreateInterfaceAction(actionInitializer);
      return createInterfaceAction;
    }
    /// <summary>
    /// Context-menu interface creation. It uses the same diagram and subject lists as
    /// CreateClassWithQueryAction, at priority 140.
    /// </summary>
    private IAction CreateInterfaceWithQueryAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 140, 196684);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_interface_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Class Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:design:Class20");
      actionInitializer.Subjects.Add("rc:design:AssociationClass20");
      CreateInterfaceAction createInterfaceAction = new CreateInterfaceAction(actionInitializer);
      return createInterfaceAction;
    }
    /// <summary>
    /// Tool-bar interface button at priority 20. As with the class button, it adds
    /// "rc:design:Namespace20" to the subjects.
    /// </summary>
    private IAction CreateInterfaceQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 20, 196684);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_interface_20_toolbox", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Class Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:design:Class20");
      actionInitializer.Subjects.Add("rc:design:AssociationClass20");
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      CreateInterfaceAction createInterfaceAction = new CreateInterfaceAction(actionInitializer);
      return createInterfaceAction;
    }
    /// <summary>
    /// Adds an attribute of metaclass "rc:design:Attribute20" through CreateAttribute20Action. Its
    /// subjects are classes, interfaces, association classes and "DataType", but not "Enumeration",
    /// which has its own literal action. It shares its third number, 131159, with the
    /// enumeration-literal and add-attribute actions.
    /// </summary>
    private IAction CreateAttributeQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 110, 131159);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_attribute_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Subjects.Add("rc:design:Class20");
      actionInitializer.Subjects.Add("rc:design:Interface20");
      actionInitializer.Subjects.Add("DataType");
      actionInitializer.Subjects.Add("rc:design:AssociationClass20");
      CreateAttribute20Action createAttribute20Action = new CreateAttribute20Action(actionInitializer, "rc:design:Attribute20");
      return createAttribute20Action;
    }
    /// <summary>
    /// Adds an operation under the same four subject kinds as attributes, at priority 115. It uses
    /// CreateOperation20Action with metaclass "rc:design:Operation20".
    /// </summary>
    private IAction CreateOperationQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 115, 131149);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_operation_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Subjects.Add("rc:design:Class20");
      actionInitializer.Subjects.Add("rc:design:Interface20");
      actionInitializer.Subjects.Add("DataType");
      actionInitializer.Subjects.Add("rc:design:AssociationClass20");
      CreateOperation20Action createOperation20Action = new CreateOperation20Action(actionInitializer, "rc:design:Operation20");
      return createOperation20Action;
    }
    /// <summary>
    /// Reuses CreateOperation20Action with the metaclass "rc:design:Constructor20", so the class
    /// that creates operations also creates constructors. The descriptor has no third number, and
    /// its button text, menu caption and description are set from the text_create_constructor and
    /// description_create_constructor resources. Only classes and association classes are subjects,
    /// so interfaces and data types get no constructor action.
    /// </summary>
    private IAction CreateConstructorQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 117);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_constructor_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "text_create_constructor", this.ResProvider);
      actionUIDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_constructor", this.ResProvider);
      actionUIDescriptor.SetUIResourceText(ActionUIResource.Description, "description_create_constructor", this.ResProvider);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Subjects.Add("rc:design:Class20");
      actionInitializer.Subjects.Add("rc:design:AssociationClass20");
      CreateOperation20Action createOperation20Action = new CreateOperation20Action(actionInitializer, "rc:design:Constructor20");
      return createOperation20Action;
    }
    /// <summary>
    /// Context-menu enumeration creation. The metaclass is the bare "Enumeration", without the
    /// "rc:design:" prefix, and the same string appears in the id arrays below. Interfaces are a
    /// subject here as well as classes.
    /// </summary>
    private IAction CreateEnumerationWithQueryAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 150, 131150);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_enumeration_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Class Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:design:Class20");
      actionInitializer.Subjects.Add("rc:design:AssociationClass20");
      actionInitializer.Subjects.Add("rc:design:Interface20");
      CreateUmlNodeAction createUmlNodeAction = new CreateUmlNodeAction(actionInitializer, "Enumeration", "uml20", true);
      return createUmlNodeAction;
    }
    /// <summary>
    /// Tool-bar enumeration button at priority 27. It has the same subjects as the context-menu
    /// variant, plus packages.
    /// </summary>
    private IAction CreateEnumerationQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 27, 131150);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_enumeration_20_toolbox", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Class Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:design:Class20");
      actionInitializer.Subjects.Add("rc:design:AssociationClass20");
      actionInitializer.Subjects.Add("rc:design:Interface20");
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      CreateUmlNodeAction createUmlNodeAction = new CreateUmlNodeAction(actionInitializer, "Enumeration", "uml20", true);
      return createUmlNodeAction;
    }
    /// <summary>
    /// Enumeration creation from a package or the project, in the class20 elements group at
    /// priority 150.
    /// </summary>
    private IAction CreateEnumerationInPackageWithQueryAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.class20.elements", 150, 131150);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_enumeration_20_in_package", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      actionInitializer.Subjects.Add("Project");
      CreateUmlNodeAction createUmlNodeAction = new CreateUmlNodeAction(actionInitializer, "Enumeration", "uml20", true);
      return createUmlNodeAction;
    }
    /// <summary>
    /// Creates an "EnumerationLiteral" through CreateAttribute20Action, the same class used for
    /// attributes, when "Enumeration" is the only subject. Priority 111 places it right after the
    /// attribute action at 110.
    /// </summary>
    private IAction CreateEnumerationLiteralQuickAction() {
      ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 111, 131159);
      AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_enumeration_literal_20", ActionKind.NodeOriented, descriptor) { 
        UseAreas = {
          ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu,
          ActionUseArea.InMainMenu
        }, 
        Subjects = {
          "Enumeration"
        }
      };
      CreateAttribute20Action action = new CreateAttribute20Action(initializer, "EnumerationLiteral");
      return action;
    }
    /// <summary>
    /// Context-menu data-type creation with metaclass "DataType" at priority 153. The descriptor
    /// has no third number.
    /// </summary>
    private IAction CreateDataTypeWithQueryAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 153);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_datatype_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Class Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:design:Class20");
      actionInitializer.Subjects.Add("rc:design:AssociationClass20");
      actionInitializer.Subjects.Add("rc:design:Interface20");
      CreateUmlNodeAction createUmlNodeAction = new CreateUmlNodeAction(actionInitializer, "DataType", "uml20", true);
      return createUmlNodeAction;
    }
    /// <summary>
    /// Tool-bar data-type button at priority 28, with packages added to the subjects.
    /// </summary>
    private IAction CreateDataTypeQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 28);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_datatype_20_toolbox", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Class Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      actionInitializer.Subjects.Add("rc:design:Class20");
      actionInitializer.Subjects.Add("rc:design:AssociationClass20");
      actionInitializer.Subjects.Add("rc:design:Interface20");
      CreateUmlNodeAction createUmlNodeAction = new CreateUmlNodeAction(actionInitializer, "DataType", "uml20", true);
      return createUmlNodeAction;
    }
    /// <summary>
    /// Data-type creation from a package or the project.
    /// </summary>
    private IAction CreateDataTypeInPackageWithQueryAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.class20.elements", 153);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_datatype_20_in_package", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      actionInitializer.Subjects.Add("Project");
      CreateUmlNodeAction createUmlNodeAction = new CreateUmlNodeAction(actionInitializer, "DataType", "uml20", true);
      return createUmlNodeAction;
    }
    /// <summary>
    /// Context-menu instance-specification creation at priority 960. Its only subjects are the two
    /// diagrams, so it is not offered under a selected classifier.
    /// </summary>
    private IAction CreateInstanceSpecificationWithQueryAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 960);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_instance_specification_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Class Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      CreateUmlNodeAction createUmlNodeAction = new CreateUmlNodeAction(actionInitializer, "InstanceSpecification20", "uml20", true);
      return createUmlNodeAction;
    }
    /// <summary>
    /// Tool-bar instance-specification button at priority 35. Its subjects are the two diagrams and
    /// packages.
    /// </summary>
    private IAction CreateInstanceSpecificationQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 35);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_instance_specification_20_toolbox", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Class Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      CreateUmlNodeAction createUmlNodeAction = new CreateUmlNodeAction(actionInitializer, "InstanceSpecification20", "uml20", true);
      return createUmlNodeAction;
    }
    /// <summary>
    /// Instance-specification creation from a package or the project.
    /// </summary>
    private IAction CreateInstanceSpecificationInPackageWithQueryAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.class20.elements", 960);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_instance_specification_20_in_package", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      actionInitializer.Subjects.Add("Project");
      CreateUmlNodeAction createUmlNodeAction = new CreateUmlNodeAction(actionInitializer, "InstanceSpecification20", "uml20", true);
      return createUmlNodeAction;
    }
    /// <summary>
    /// Creates a "Slot20" inside a selected "InstanceSpecification20" with BaseCreateNodeAction.
    /// That class takes no profile string or flag, unlike CreateUmlNodeAction.
    /// </summary>
    private IAction CreateSlotAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 142);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_slot_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Subjects.Add("InstanceSpecification20");
      BaseCreateNodeAction createSlotAction = new BaseCreateNodeAction(actionInitializer, "Slot20");
      return createSlotAction;
    }
    /// <summary>
    /// Association-class creation takes three metaclass ids: the node, its link aspect and its
    /// connector aspect. All three also appear in the static id arrays, so cut, delete or routing
    /// can reach each part. The profile string "uml20" is passed last.
    /// </summary>
    private IAction CreateAssociationClassWithQueryAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 142);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_association_class_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Class Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      CreateAssociationClassAction createAssociationClassAction = new CreateAssociationClassAction(actionInitializer, "rc:design:AssociationClass20", "rc:design:AssociationClassLinkAspect20", "rc:design:AssociationClassConnectorAspect20", "uml20");
      return createAssociationClassAction;
    }
    /// <summary>
    /// Tool-bar association-class button at priority 25, with packages added to the subjects.
    /// </summary>
    private IAction CreateAssociationClassQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 25);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_association_class_20_toolbox", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Class Diagram 20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      CreateAssociationClassAction createAssociationClassAction = new CreateAssociationClassAction(actionInitializer, "rc:design:AssociationClass20", "rc:design:AssociationClassLinkAspect20", "rc:design:AssociationClassConnectorAspect20", "uml20");
      return createAssociationClassAction;
    }
    /// <summary>
    /// Association-class creation from a package or the project, in the class20 elements group.
    /// </summary>
    private IAction CreateAssociationClassInPackageWithQueryAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.class20.elements", 142);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_association_class_20_in_package", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      actionInitializer.Subjects.Add("Project");
      CreateAssociationClassAction createAssociationClassAction = new CreateAssociationClassAction(actionInitializer, "rc:design:AssociationClass20", "rc:design:AssociationClassLinkAspect20", "rc:design:AssociationClassConnectorAspect20", "uml20");
      return createAssociationClassAction;
    }
    /// <summary>
    /// Link-oriented tool-bar action that creates "rc:design:association_end_20" links on both
    /// diagrams. No subjects are added.
    /// </summary>
    private IAction CreateAssociationEndQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$create", 70);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_association_end_20", ActionKind.LinkOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      actionInitializer.Diagrams.Add("rc:Design Class Diagram 20");
      actionInitializer.Diagrams.Add("rc:Design Package Diagram 20");
      BaseCreateLinkAction createAssociationEndAction = new BaseCreateLinkAction(actionInitializer, "rc:design:association_end_20");
      return createAssociationEndAction;
    }
    /// <summary>
    /// A tool bar link action of the 2.0 diagrams: a link of the metaclass between the two elements
    /// chosen, on the diagrams whose action infos name it.
    /// </summary>
    private IAction CreateLinkAction(string id, int priority, string metaclass) {
      // The caller's priority is used both here and by the PriorityOnly infos in the constructor.
      // The descriptor group is always "$diagram.basic.create_new", whatever link is built.
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", priority);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer(id, ActionKind.LinkOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      return new BaseCreateLinkAction(actionInitializer, metaclass);
    }
    /// <summary>
    /// Creates a new "rc:Design Class Diagram 20" through CreateUml20DiagramAction. It sits in the
    /// "$diagram.basic.create_other_diagram" group at priority 50 and is offered on the tool bar,
    /// in context menus and in the main menu.
    /// </summary>
    private IAction CreateClassDiagramAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_other_diagram", 50);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_class_diagram_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.Subjects.Add("rc:design:Namespace20");
      actionInitializer.Subjects.Add("rc:Design Package Diagram 20");
      actionInitializer.Subjects.Add("Project");
      CreateUml20DiagramAction createUml20DiagramAction = new CreateUml20DiagramAction(actionInitializer, "rc:Design Class Diagram 20");
      return createUml20DiagramAction;
    }
    /// <summary>
    /// The property action uses the 1x CreateAttributeAction, named in full so this exact type is
    /// used, with the 2.0 metaclass "rc:design:Attribute20". It lists no subjects and no diagrams,
    /// unlike the other attribute and operation actions.
    /// </summary>
    private IAction CreatePropertyAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 200);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$create_property_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      UMLDiagrams1x.DiagramClass.Actions.CreateAttributeAction createPropertyAction = new UMLDiagrams1x.DiagramClass.Actions.CreateAttributeAction(actionInitializer, "rc:design:Attribute20");
      return createPropertyAction;
    }
    /// <summary>
    /// Insert-group action at priority 1. It creates an "rc:design:Operation20" through
    /// BaseCreateMemberAction when an operation, attribute or constructor is selected. Its button
    /// text comes from the "text_add_operation" resource.
    /// </summary>
    private IAction AddOperationQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 1, 131149);
      actionUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "text_add_operation", this.ResProvider);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$add_operation_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.Subjects.Add("rc:design:Operation20");
      actionInitializer.Subjects.Add("rc:design:Attribute20");
      actionInitializer.Subjects.Add("rc:design:Constructor20");
      BaseCreateMemberAction addOperationAction = new BaseCreateMemberAction(actionInitializer, "rc:design:Operation20");
      return addOperationAction;
    }
    /// <summary>
    /// Insert-group action at priority 2 that creates a constructor. Its only subject is another
    /// "rc:design:Constructor20", unlike the other add actions.
    /// </summary>
    private IAction AddConstructorQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 2, 45);
      actionUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "text_add_constructor", this.ResProvider);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$add_constructor_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.Subjects.Add("rc:design:Constructor20");
      BaseCreateMemberAction addConstructorAction = new BaseCreateMemberAction(actionInitializer, "rc:design:Constructor20");
      return addConstructorAction;
    }
    /// <summary>
    /// Inserts an attribute next to a selected member through InsertAttributeAction rather than
    /// BaseCreateMemberAction. Attributes, operations and constructors are all subjects.
    /// </summary>
    private IAction AddPropertyQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 3, 131159);
      actionUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "text_add_attribute", this.ResProvider);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$add_attribute_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.Subjects.Add("rc:design:Attribute20");
      actionInitializer.Subjects.Add("rc:design:Operation20");
      actionInitializer.Subjects.Add("rc:design:Constructor20");
      InsertAttributeAction addPropertyAction = new InsertAttributeAction(actionInitializer, "rc:design:Attribute20");
      return addPropertyAction;
    }
    /// <summary>
    /// BaseCreateMemberAction is given "rc:design:Class20" here, so a class is created when a
    /// member is selected. The priority is 3, the same as the add-attribute and add-interface
    /// actions.
    /// </summary>
    private IAction AddClassQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 3, 131148);
      actionUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "text_add_class", this.ResProvider);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$add_class_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.Subjects.Add("rc:design:Attribute20");
      actionInitializer.Subjects.Add("rc:design:Operation20");
      actionInitializer.Subjects.Add("rc:design:Constructor20");
      BaseCreateMemberAction addClassAction = new BaseCreateMemberAction(actionInitializer, "rc:design:Class20");
      return addClassAction;
    }
    /// <summary>
    /// Same as AddClassQuickAction, but the metaclass is "rc:design:Interface20" and the third
    /// number matches the other interface actions.
    /// </summary>
    private IAction AddInterfaceQuickAction() {
      ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 3, 196684);
      actionUIDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "text_add_interface", this.ResProvider);
      AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer("$add_interface_20", ActionKind.NodeOriented, actionUIDescriptor);
      actionInitializer.UseAreas.Add(ActionUseArea.InMainMenu);
      actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu | ActionUseArea.InModelViewContextMenu);
      actionInitializer.Subjects.Add("rc:design:Attribute20");
      actionInitializer.Subjects.Add("rc:design:Operation20");
      actionInitializer.Subjects.Add("rc:design:Constructor20");
      BaseCreateMemberAction addInterfaceAction = new BaseCreateMemberAction(actionInitializer, "rc:design:Interface20");
      return addInterfaceAction;
    }
    /// <summary>
    /// Element kinds that cut (and copy, through the alias below) accept: node kinds, member kinds
    /// and the class diagram, but no links. The declared size must equal the number of
    /// initializers, or the code does not compile. So adding an id means raising the 15 as well.
    /// </summary>
    private static string[] CUT_IDS = new string[15] {
  "rc:design:Namespace20",
  "rc:design:Class20",
  "rc:design:Interface20",
  "rc:design:Attribute20",
  "rc:design:Operation20",
  "rc:design:Constructor20",
  "Enumeration",
  "EnumerationLiteral",
  "DataType",
  "rc:design:AssociationClassLinkAspect20",
  "rc:design:AssociationClass20",
  "Constraint",
  "InstanceSpecification20",
  "Slot20",
  "rc:Design Class Diagram 20"
};
    /// <summary>
    /// Static field initializers run in the order they are written. An alias therefore has to come
    /// after the array it points to, or it would read null. The same rule applies to every alias
    /// field below.
    /// </summary>
    private static string[] COPY_IDS = CUT_IDS;
    /// <summary>
    /// Paste accepts container-like kinds and both diagrams. It lists no members and no link kinds.
    /// </summary>
    private static string[] PASTE_IDS = new string[9] {
  "rc:design:Namespace20",
  "rc:design:Class20",
  "Enumeration",
  "DataType",
  "rc:design:AssociationClassLinkAspect20",
  "rc:design:AssociationClass20",
  "InstanceSpecification20",
  "rc:Design Class Diagram 20",
  "rc:Design Package Diagram 20"
};
    /// <summary>
    /// Node kinds and both diagrams. ADD_AS_SHORTCUT_IDS points at this same array, so an element
    /// or edit here also changes the shortcut and navigate actions.
    /// </summary>
    private static string[] DELETE_FROM_VIEW_IDS = new string[11] {
  "rc:design:Namespace20",
  "rc:design:Class20",
  "rc:design:Interface20",
  "Enumeration",
  "DataType",
  "rc:design:AssociationClassLinkAspect20",
  "rc:design:AssociationClass20",
  "Constraint",
  "InstanceSpecification20",
  "rc:Design Class Diagram 20",
  "rc:Design Package Diagram 20"
};
    /// <summary>
    /// The widest list: nodes, members, every link kind and both diagrams. Custom properties,
    /// select-in-model-view and show/hide all use this same array object, so changing an element
    /// here affects all four actions.
    /// </summary>
    private static string[] DELETE_IDS = new string[28] {
  "rc:design:Namespace20",
  "rc:design:Class20",
  "rc:design:Interface20",
  "rc:design:Attribute20",
  "rc:design:Operation20",
  "rc:design:Constructor20",
  "Enumeration",
  "EnumerationLiteral",
  "DataType",
  "Port20",
  "rc:connector20",
  "Generalization20",
  "Dependency20",
  "KernelAssociation20",
  "Implementation20",
  "RequiredInterface20",
  "ProvidedInterface20",
  "rc:design:AssociationClassLinkAspect20",
  "rc:design:AssociationClassConnectorAspect20",
  "rc:design:AssociationClass20",
  "Constraint",
  "InstanceSpecification20",
  "Slot20",
  "ConstraintLink",
  "rc:design:association_end_20",
  "InstantiatesLink20",
  "rc:Design Class Diagram 20",
  "rc:Design Package Diagram 20"
};
    /// <summary>
    /// Nine node kinds that can be aligned. Partial layout and inner layout share this array
    /// through the aliases below.
    /// </summary>
    private static string[] ALIGNMENT_GROUP_IDS = new string[9] {
  "rc:design:Namespace20",
  "rc:design:Class20",
  "rc:design:Interface20",
  "rc:design:AssociationClass20",
  "rc:design:AssociationClassLinkAspect20",
  "Enumeration",
  "DataType",
  "Constraint",
  "InstanceSpecification20"
};
    /// <summary>
    /// Node kinds plus link kinds, so both a selected node and a selected link qualify for
    /// arranging. It contains neither the diagrams nor the association-class aspects.
    /// </summary>
    private static string[] ARRANGE_LINK_IDS = new string[18] {
  "rc:design:Namespace20",
  "rc:design:Class20",
  "rc:design:Interface20",
  "rc:design:AssociationClass20",
  "Enumeration",
  "DataType",
  "Constraint",
  "InstanceSpecification20",
  "rc:connector20",
  "Generalization20",
  "Dependency20",
  "KernelAssociation20",
  "Implementation20",
  "RequiredInterface20",
  "ProvidedInterface20",
  "ConstraintLink",
  "rc:design:association_end_20",
  "InstantiatesLink20"
};
    /// <summary>
    /// Each alias holds the same array reference, not a copy. Assigning a new array to one field
    /// leaves the others unchanged, but changing an element of the array is seen through all of
    /// them.
    /// </summary>
    private static string[] PARTIAL_LAYOUT_GROUP_IDS = ActionProvider.ALIGNMENT_GROUP_IDS;
    private static string[] INNER_LAYOUT_GROUP_IDS = ActionProvider.ALIGNMENT_GROUP_IDS;
    private static string[] ADD_AS_SHORTCUT_IDS = DELETE_FROM_VIEW_IDS;
    private static string[] EDIT_CUSTOM_PROPERTIES_IDS = DELETE_IDS;
    /// <summary>
    /// Constraint editing covers classifiers and members but no packages, links or diagrams.
    /// </summary>
    private static string[] EDIT_CONSTRAINTS_IDS = new string[9] {
  "rc:design:Class20",
  "rc:design:Interface20",
  "rc:design:Attribute20",
  "rc:design:Operation20",
  "rc:design:Constructor20",
  "rc:design:AssociationClass20",
  "Enumeration",
  "EnumerationLiteral",
  "DataType"
};
    /// <summary>
    /// Used by "$hide" and, through SHOW_ELEMENTS_IDS, by "$show_elements_on_diagram". It has node,
    /// member and link kinds but no diagram ids.
    /// </summary>
    private static string[] MAP_REMOVE_IDS = new string[27] {
  "rc:design:Namespace20",
  "rc:design:Class20",
  "rc:design:Interface20",
  "rc:design:Attribute20",
  "rc:design:Operation20",
  "rc:design:Constructor20",
  "Enumeration",
  "EnumerationLiteral",
  "DataType",
  "Port20",
  "rc:connector20",
  "Generalization20",
  "Dependency20",
  "KernelAssociation20",
  "RequiredInterface20",
  "ProvidedInterface20",
  "rc:design:AssociationClassLinkAspect20",
  "rc:design:AssociationClassConnectorAspect20",
  "rc:design:AssociationClass20",
  "Constraint",
  "InstanceSpecification20",
  "Slot20",
  "Generalization20",
  "Implementation20",
  "ConstraintLink",
  "rc:design:association_end_20",
  "InstantiatesLink20"
};
    private static string[] SELECT_IN_MV_IDS = DELETE_IDS;
    /// <summary>
    /// Packages as well as both diagram kinds can be opened as diagrams.
    /// </summary>
    private static string[] OPEN_DIAGRAM_IDS = new string[3] {
  "rc:Design Package Diagram 20",
  "rc:Design Class Diagram 20",
  "rc:design:Namespace20"
};
    private static string[] SHOW_HIDE_IDS = DELETE_IDS;
    private static string[] SHOW_ELEMENTS_IDS = MAP_REMOVE_IDS;
    /// <summary>
    /// Rename covers nodes, members, ports and links but not "Constraint" or the diagram ids.
    /// Diagrams are renamed through the separate "$rename_diagram" info.
    /// </summary>
    private static string[] RENAME_ELEMENT_IDS = new string[24] {
  "rc:design:Namespace20",
  "rc:design:Class20",
  "rc:design:Interface20",
  "rc:design:Attribute20",
  "rc:design:Operation20",
  "rc:design:Constructor20",
  "Enumeration",
  "EnumerationLiteral",
  "DataType",
  "Port20",
  "rc:design:AssociationClassLinkAspect20",
  "rc:design:AssociationClass20",
  "InstanceSpecification20",
  "Slot20",
  "rc:connector20",
  "Generalization20",
  "Dependency20",
  "KernelAssociation20",
  "Implementation20",
  "RequiredInterface20",
  "ProvidedInterface20",
  "ConstraintLink",
  "rc:design:association_end_20",
  "InstantiatesLink20"
};
    /// <summary>
    /// OPTIMIZE_SELECTED_IDS and ROUTE_SELECTED_IDS hold the same eight ids but are separate
    /// arrays. Editing one leaves the other as it is.
    /// </summary>
    private static string[] OPTIMIZE_SELECTED_IDS = new string[8] {
  "rc:design:Namespace20",
  "rc:design:Class20",
  "rc:design:Interface20",
  "rc:design:AssociationClass20",
  "rc:design:AssociationClassLinkAspect20",
  "InstanceSpecification20",
  "Enumeration",
  "DataType"
};
    private static string[] ROUTE_SELECTED_IDS = new string[8] {
  "rc:design:Namespace20",
  "rc:design:Class20",
  "rc:design:Interface20",
  "rc:design:AssociationClass20",
  "rc:design:AssociationClassLinkAspect20",
  "InstanceSpecification20",
  "Enumeration",
  "DataType"
};
    /// <summary>
    /// The only link kind on which single-link routing and link-point deletion are registered.
    /// </summary>
    private static string[] DO_ROUTE_LINK_IDS = new string[1] {
  "rc:design:AssociationClassConnectorAspect20"
};
    /// <summary>
    /// Same ids, in the same order, as CUT_IDS, with the package diagram id added as a sixteenth
    /// entry.
    /// </summary>
    private static string[] HYPERLINK_NODE_IDS = new string[16] {
  "rc:design:Namespace20",
  "rc:design:Class20",
  "rc:design:Interface20",
  "rc:design:Attribute20",
  "rc:design:Operation20",
  "rc:design:Constructor20",
  "Enumeration",
  "EnumerationLiteral",
  "DataType",
  "rc:design:AssociationClassLinkAspect20",
  "rc:design:AssociationClass20",
  "Constraint",
  "InstanceSpecification20",
  "Slot20",
  "rc:Design Class Diagram 20",
  "rc:Design Package Diagram 20"
};
  }
}
