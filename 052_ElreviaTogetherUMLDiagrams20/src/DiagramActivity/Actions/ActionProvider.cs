/*
 * Registers with the BaseActionExtensionProvider base class the actions offered for an
 * ActivityDiagram20 diagram. These are one menu group, create actions for nodes, links, the
 * activity and the diagram itself, and ActionInfo entries that tie shared commands (cut, paste,
 * delete, hide, rename, layout, routing, hyperlinks) to the element types they accept. The
 * constructor runs three registration passes in a fixed order: the group, then the actions, then
 * the infos. Each create method fills an ActionUIDescriptor and an ActionInitializer with use
 * areas, diagram types and subject types, then wraps them in a create-action class chosen by the
 * kind of element. The static string arrays at the end hold the type lists, and several of them
 * are one array reachable under two names.
 */
using System.Drawing;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Actions
{
 /// <summary>
 /// The class has no instance fields of its own. Everything it builds during construction goes to
 /// the base class through AddActionGroup, AddAction and AddActionInfo.
 /// </summary>
 internal class ActionProvider : BaseActionExtensionProvider
 {
  /// <summary>
  /// The "ActivityDiagram20" string given to the base constructor is the same literal used in every
  /// init.Diagrams entry, in CreateDiagram and in several ActionInfo calls. Renaming the diagram
  /// type means changing all of them together. The group argument is passed through unchanged.
  /// </summary>
  public ActionProvider(string group)
   : base("ActivityDiagram20", group)
  {
   // The elements group is added before the actions, so it is already registered when
   // CreateActivityInPackage names "$diagram.activity20.elements" in its descriptor. The infos
   // come last, after every create action has been added.
   RegisterActionGroups();
   RegisterActions();
   RegisterActionInfos();
  }

  private void RegisterActionGroups()
  {
   // Defines the activity elements group, with its caption read through ResProvider and
   // "$diagram.elements" as its last argument. CreateActivityInPackage is the only action here
   // placed in this group; the others use the basic create groups.
   AddActionGroup(new ActionGroup("$diagram.activity20.elements", 10, true, ResProvider.GetString("menu_text_diagram.activity20.elements"), "$diagram.elements"));
  }

  private void RegisterActions()
  {
   // AddAction receives the actions in the order of these calls, which does not follow the numbers
   // given to the ActionUIDescriptors. For example, the subpartition action (17) is added before
   // the horizontal and vertical partition actions (15 and 16).
   AddAction(CreateActivityInPackage());
   AddAction(CreateActivityToolBox());
   AddAction(CreateActivity());
   AddAction(CreateActivitySubpartition());
   AddAction(CreateActivityPartitionH());
   AddAction(CreateActivityPartitionV());
   AddAction(CreateActivityParameterNode());
   AddAction(CreateAction());
   AddAction(CreateInitialNode());
   AddAction(CreateActivityFinalNode());
   AddAction(CreateDecisionNode());
   AddAction(CreateMergeNode());
   AddAction(CreateForkNode());
   AddAction(CreateJoinNode());
   AddAction(CreateFlowFinalNode());
   AddAction(CreateControlFlow());
   AddAction(CreateInputPin());
   AddAction(CreateOutputPin());
   AddAction(CreateValuePin());
   AddAction(CreateAnonymousObjectNode());
   AddAction(CreateCentralBufferNode());
   AddAction(CreateDataStoneNode());
   AddAction(CreateObjectFlow());
   AddAction(CreateAcceptEvent());
   AddAction(CreateAcceptTimeEvent());
   AddAction(CreateSendSignal());
   AddAction(CreateDiagram());
  }

  private void RegisterActionInfos()
  {
   // Cut and copy share one array. It leaves out ActivityPartition and both flow links, which
   // appear in the delete list but not in this one.
   AddActionInfo(new ActionInfo("$cut", e_CutOrCopySubjectTypes, null));
   AddActionInfo(new ActionInfo("$copy", e_CutOrCopySubjectTypes, null));
   // Paste lists only seven types: the activity, Action20, the three event and signal actions, the
   // anonymous object node and the diagram.
   AddActionInfo(new ActionInfo("$paste", e_PasteSubjectTypes, null));
   // Delete uses the broadest list. Delete-from-view uses a narrower one without the partition,
   // the parameter node, the pins and the flows.
   AddActionInfo(new ActionInfo("$delete", e_DeleteSubjectTypes, null));
   AddActionInfo(new ActionInfo("$delete_from_view", e_DeleteFromViewSubjectTypes, null));
   // This form takes a single type string instead of an array. Here, and in the rename-diagram,
   // update-diagram and select-all entries, that type is the diagram itself.
   AddActionInfo(new ActionInfo("$paste_shortcut", "ActivityDiagram20"));
   // "$create_note" is registered twice: here with ActivityDiagram20 in both arrays, and again a
   // few lines below in the single-type form with Activity20.
   AddActionInfo(new ActionInfo("$create_note", new string[] { "ActivityDiagram20" }, new string[] { "ActivityDiagram20" }));
   // No subjects: the note link is offered on the diagram alone.
   AddActionInfo(new ActionInfo("$create_note_link", null, new string[] { "ActivityDiagram20" }));
   AddActionInfo(new ActionInfo("$create_note", "Activity20"));
   // Add-as-shortcut and navigate-to-element share e_AddAsShortcutSubjectTypes, which is the
   // delete-from-view array itself rather than a copy.
   AddActionInfo(new ActionInfo("$add_as_shortcut", e_AddAsShortcutSubjectTypes, null));
   AddActionInfo(new ActionInfo("$navigate_to_element", e_AddAsShortcutSubjectTypes, null));
   // Open-diagram accepts only the diagram type. Show-elements-on-diagram uses the hide list,
   // which has no diagram entry.
   AddActionInfo(new ActionInfo("$open_diagram", e_OpenDiagramSubjectTypes, null));
   AddActionInfo(new ActionInfo("$show_elements_on_diagram", e_ShowElementsOnDiagramSubjectTypes, null));
   AddActionInfo(new ActionInfo("$rename_element", e_RenameElementSubjectTypes, null));
   AddActionInfo(new ActionInfo("$rename_diagram", "ActivityDiagram20"));
   AddActionInfo(new ActionInfo("$update_diagram", "ActivityDiagram20"));
   // Custom properties, select-in-model-view and show/hide all reuse the delete array. Adding a
   // type to e_DeleteSubjectTypes therefore extends delete and all three of these at once.
   AddActionInfo(new ActionInfo("$edit_custom_properties", e_EditCustomPropertiesSubjectTypes, null));
   AddActionInfo(new ActionInfo("$select_element_in_model_view", e_SelectElementInModelViewSubjectTypes, null));
   AddActionInfo(new ActionInfo("$select_all", "ActivityDiagram20"));
   // Hide and show/hide are registered with one array and no second argument. Their lists differ
   // only in ActivityDiagram20, which show/hide gets through e_DeleteSubjectTypes.
   AddActionInfo(new ActionInfo("$hide", e_HideSubjectTypes));
   AddActionInfo(new ActionInfo("$show_hide", e_ShowHideSubjectTypes));
   // All three hyperlink entries share one list. It includes the partition and the diagram but
   // neither flow link.
   AddActionInfo(new ActionInfo("$hyperlinks", e_HyperlinksSubjectTypes, null));
   AddActionInfo(new ActionInfo("$hyperlinks.dynamic", e_HyperlinksSubjectTypes, null));
   AddActionInfo(new ActionInfo("$hyperlink_to_new_diagram", e_HyperlinksSubjectTypes, null));
   // Alignment registration is handed to the base class with the node-only alignment list. The two
   // layout infos that follow use that same array through their aliases.
   RegisterAlignmentActions(e_AlignmentSubjectTypes);
   AddActionInfo(new ActionInfo("$do_partial_layout", e_DoLayoutActionInfoSubjectTypes, null));
   AddActionInfo(new ActionInfo("$layout_inner_substructure", e_DoLayoutSubstructureActionInfoSubjectTypes, null));
   // Arrange-links uses the alignment entries followed by ControlFlow20 and ObjectFlow20, so it
   // covers nodes and links together.
   AddActionInfo(new ActionInfo("$arrange_links", e_ArrangeLinksActionInfo, null));
   // Optimize-size and route-selected-links use two arrays with identical entries in identical
   // order. They are separate instances, so editing one leaves the other as it is.
   AddActionInfo(new ActionInfo("$optimize_selected_size", e_OptimizeSelectedSizeActionInfoSubjectTypes));
   AddActionInfo(new ActionInfo("$do_route_sel_links", e_RouteSelLinksActionInfoSubjectTypes));
   // Routing a single link and deleting a link point both accept only ControlFlow20 and
   // ObjectFlow20, through one shared array.
   AddActionInfo(new ActionInfo("$do_route_link", e_RouteLinkActionInfoSubjectTypes));
   AddActionInfo(new ActionInfo("$delete_link_point", e_DeleteLinkPointActionInfoSubjectTypes));
  }

  #region Common

  /// <summary>
  /// Unlike CreateActivity, this lists a namespace or the project as subjects, adds no diagram type
  /// and sits in the activity elements group. CreateUmlNodeAction also receives "uml20".
  /// </summary>
  private IAction CreateActivityInPackage()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.activity20.elements", 10);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_activity_20_in_package", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.Subjects.Add("rc:design:Namespace20");
   init.Subjects.Add("Project");
   return new CreateUmlNodeAction(init, "Activity20", "uml20");
  }

  /// <summary>
  /// CreateActivity and CreateActivityToolBox both create Activity20 with BaseCreateNodeAction.
  /// This one is listed for the two context menus only, with the diagram as its subject.
  /// </summary>
  private IAction CreateActivity()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 10);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_activity_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("ActivityDiagram20");
   return new BaseCreateNodeAction(init, "Activity20");
  }

  /// <summary>
  /// Toolbar counterpart of CreateActivity, with its own id. It also accepts rc:design:Namespace20
  /// as a subject, which the context-menu version does not list.
  /// </summary>
  private IAction CreateActivityToolBox()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 10);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_activity_20_toolbox", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("ActivityDiagram20");
   init.Subjects.Add("rc:design:Namespace20");
   return new BaseCreateNodeAction(init, "Activity20");
  }

  /// <summary>
  /// The parameter node takes only Activity20 as its subject, never a partition, and is built with
  /// the plain BaseCreateNodeAction.
  /// </summary>
  private IAction CreateActivityParameterNode()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 20);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_activity_parameter_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   return new BaseCreateNodeAction(init, "ActivityParameterNode20");
  }

  /// <summary>
  /// The horizontal and vertical partition actions differ only in id, descriptor number, caption
  /// resource key and the orientation string given to CreateActivityPartitionAction. Both create
  /// the same "ActivityPartition" type, and neither lists the toolbar use area.
  /// </summary>
  private IAction CreateActivityPartitionH()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 15);
   ui.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_element.activity20.H_Activity_Partition", ResProvider);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_activity_partition_horizontal_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   return new CreateActivityPartitionAction(init, "ActivityPartition", "horizontal");
  }

  private IAction CreateActivityPartitionV()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 16);
   ui.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_element.activity20.V_Activity_Partition", ResProvider);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_activity_partition_vertical_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   return new CreateActivityPartitionAction(init, "ActivityPartition", "vertical");
  }

  /// <summary>
  /// A subpartition is an ActivityPartition created with an existing ActivityPartition as its
  /// subject, through BaseCreateNodeAction and without an orientation argument. Unlike the two
  /// partition actions, it is also listed for the toolbar.
  /// </summary>
  private IAction CreateActivitySubpartition()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 17);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_activity_subpartition_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("ActivityPartition");
   return new BaseCreateNodeAction(init, "ActivityPartition");
  }

  /// <summary>
  /// Action20 accepts an activity or a partition as subject. CreateActivityChildNodeAction builds
  /// most of the nodes with these two subjects; the fork and join nodes use ForkJoinCreateAction,
  /// and the initial node uses a colored variant instead.
  /// </summary>
  private IAction CreateAction()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 30);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_action_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new CreateActivityChildNodeAction(init, "Action20");
  }

  /// <summary>
  /// The initial node passes Color.Black, Color.Empty and "uml20" to
  /// BaseCreateNodeActionWithSpecColors. It is the only create action in this provider that
  /// supplies colors.
  /// </summary>
  private IAction CreateInitialNode()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 40);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_initial_node_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new BaseCreateNodeActionWithSpecColors(init, "InitialNode20", "uml20", Color.Black, Color.Empty);
  }

  private IAction CreateActivityFinalNode()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 50);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_activity_final_node_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new CreateActivityChildNodeAction(init, "ActivityFinalNode20");
  }

  private IAction CreateDecisionNode()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 60);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_decision_node_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new CreateActivityChildNodeAction(init, "DecisionNode20");
  }

  private IAction CreateMergeNode()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 70);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_merge_node_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new CreateActivityChildNodeAction(init, "MergeNode20");
  }

  /// <summary>
  /// Fork and join differ only in id, descriptor number and the "ForkNode20" or "JoinNode20" type
  /// they pass to ForkJoinCreateAction.
  /// </summary>
  private IAction CreateForkNode()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 80);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_fork_node_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new ForkJoinCreateAction(init, "ForkNode20");
  }

  private IAction CreateJoinNode()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 90);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_join_node_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new ForkJoinCreateAction(init, "JoinNode20");
  }

  private IAction CreateFlowFinalNode()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 95);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_flow_final_node_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new CreateActivityChildNodeAction(init, "FlowFinalNode20");
  }

  /// <summary>
  /// Links are LinkOriented and toolbar-only, with no subjects. They are drawn between existing
  /// nodes instead of being created inside a container.
  /// </summary>
  private IAction CreateControlFlow()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 100);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_control_flow_20", ActionKind.LinkOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   // ControlFlow20 and ObjectFlow20 are the only types here built with BaseCreateLinkAction. They
   // appear in the delete, hide, rename, arrange and routing lists but not in cut/copy, paste or
   // delete-from-view.
   return new BaseCreateLinkAction(init, "ControlFlow20");
  }

  /// <summary>
  /// Input, output and value pins share one subject list. It holds the four types created by
  /// CreateAction, CreateAcceptEvent, CreateAcceptTimeEvent and CreateSendSignal, so a pin is
  /// created on one of these rather than on an activity or partition.
  /// </summary>
  private IAction CreateInputPin()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 110);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_input_pin_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Action20");
   init.Subjects.Add("AcceptEventAction20");
   init.Subjects.Add("AcceptTimeEventAction20");
   init.Subjects.Add("SendSignalAction20");
   return new BaseCreateNodeAction(init, "InputPin20");
  }

  private IAction CreateOutputPin()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 120);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_output_pin_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Action20");
   init.Subjects.Add("AcceptEventAction20");
   init.Subjects.Add("AcceptTimeEventAction20");
   init.Subjects.Add("SendSignalAction20");
   return new BaseCreateNodeAction(init, "OutputPin20");
  }

  private IAction CreateValuePin()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 130);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_value_pin_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Action20");
   init.Subjects.Add("AcceptEventAction20");
   init.Subjects.Add("AcceptTimeEventAction20");
   init.Subjects.Add("SendSignalAction20");
   return new BaseCreateNodeAction(init, "ValuePin20");
  }

  private IAction CreateCentralBufferNode()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 150);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_central_buffer_node_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new CreateActivityChildNodeAction(init, "CentralBufferNode20");
  }

  /// <summary>
  /// Creates DataStoreNode20 with the same use areas, subjects and action class as the central
  /// buffer node.
  /// </summary>
  private IAction CreateDataStoneNode()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 160);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_datastore_node_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new CreateActivityChildNodeAction(init, "DataStoreNode20");
  }

  private IAction CreateObjectFlow()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 170);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_object_flow_link_20", ActionKind.LinkOriented, ui);
   // Same shape as CreateControlFlow: toolbar only, no subjects, and BaseCreateLinkAction with
   // ObjectFlow20 as its type.
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   return new BaseCreateLinkAction(init, "ObjectFlow20");
  }

  /// <summary>
  /// The accept-event, accept-time-event and send-signal actions share use areas, subjects and
  /// action class with Action20. They are also pin subjects, so pins can be added to them.
  /// </summary>
  private IAction CreateAcceptEvent()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 180);

   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("create_accept_event_action_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new CreateActivityChildNodeAction(init, "AcceptEventAction20");
  }

  private IAction CreateAcceptTimeEvent()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 190);

   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("create_accept_time_event_action_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new CreateActivityChildNodeAction(init, "AcceptTimeEventAction20");
  }

  private IAction CreateSendSignal()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 200);

   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("create_send_signal_action20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   init.Subjects.Add("ActivityPartition");
   return new CreateActivityChildNodeAction(init, "SendSignalAction20");
  }

  /// <summary>
  /// The anonymous object node accepts only Activity20 as subject, whereas the central buffer and
  /// data store nodes also accept ActivityPartition. It is built with the plain
  /// BaseCreateNodeAction.
  /// </summary>
  private IAction CreateAnonymousObjectNode()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_new", 135);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_object_node_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   init.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
   init.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   init.Diagrams.Add("ActivityDiagram20");
   init.Subjects.Add("Activity20");
   return new BaseCreateNodeAction(init, "AnonymousObjectNode20");
  }

  /// <summary>
  /// Listed only in the new-diagram dialog and the "$diagram.basic.create_other_diagram" group,
  /// with a namespace or the project as subject. CreateUml20DiagramAction gets the same
  /// "ActivityDiagram20" type that the base constructor receives.
  /// </summary>
  private IAction CreateDiagram()
  {
   ActionUIDescriptor ui = new ActionUIDescriptor("$diagram.basic.create_other_diagram", 120);
   AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$create_activity_diagram_20", ActionKind.NodeOriented, ui);
   init.UseAreas.Add(ActionUseArea.InNewDiagramDialog);
   init.Subjects.Add("rc:design:Namespace20");
   init.Subjects.Add("Project");

   return new CreateUml20DiagramAction(init, "ActivityDiagram20");
  }
  #endregion

  #region e_SubjectTypes

  /// <summary>
  /// Every node type, the pins and the parameter node, plus the activity and the diagram, but not
  /// ActivityPartition or either flow link.
  /// </summary>
  private static string[] e_CutOrCopySubjectTypes =
   new string[] {
    "Activity20",
    "ActivityParameterNode20",
    "Action20",
    "InitialNode20", 
    "ActivityFinalNode20", 
    "DecisionNode20", 
    "MergeNode20", 
    "ForkNode20", 
    "JoinNode20", 
    "FlowFinalNode20", 
    "InputPin20", 
    "OutputPin20", 
    "ValuePin20",
    "DataStoreNode20",
    "CentralBufferNode20",
    "AcceptEventAction20",
    "AcceptTimeEventAction20",
    "SendSignalAction20",
    "AnonymousObjectNode20",
    "ActivityDiagram20"};

  private static string[] e_PasteSubjectTypes =
   new string[] {
    "Activity20",
    "Action20",
    "AcceptEventAction20",
    "AcceptTimeEventAction20",
    "SendSignalAction20",
    "AnonymousObjectNode20",
    "ActivityDiagram20"};

  /// <summary>
  /// Shared by reference with e_AddAsShortcutSubjectTypes, so a type added here also extends
  /// add-as-shortcut and navigate-to-element.
  /// </summary>
  private static string[] e_DeleteFromViewSubjectTypes =
   new string[] {
    "Activity20",
    "Action20",
    "InitialNode20", 
    "ActivityFinalNode20", 
    "DecisionNode20", 
    "MergeNode20", 
    "ForkNode20", 
    "JoinNode20", 
    "FlowFinalNode20", 
    "DataStoreNode20",
    "CentralBufferNode20",
    "AcceptEventAction20",
    "AcceptTimeEventAction20",
    "SendSignalAction20",
    "AnonymousObjectNode20",
    "ActivityDiagram20"
   };

  /// <summary>
  /// Among the arrays with their own contents, this is the only one holding the partition, both
  /// flows and the diagram together. e_EditCustomPropertiesSubjectTypes,
  /// e_SelectElementInModelViewSubjectTypes and e_ShowHideSubjectTypes all refer to this same
  /// array.
  /// </summary>
  private static string[] e_DeleteSubjectTypes =
   new string[] {
    "Activity20",
    "ActivityPartition",
    "ActivityParameterNode20",
    "Action20",
    "InitialNode20", 
    "ActivityFinalNode20", 
    "DecisionNode20", 
    "MergeNode20", 
    "ForkNode20", 
    "JoinNode20", 
    "FlowFinalNode20", 
    "InputPin20", 
    "OutputPin20", 
    "ValuePin20",
    "DataStoreNode20",
    "CentralBufferNode20",
    "AcceptEventAction20",
    "AcceptTimeEventAction20",
    "SendSignalAction20",
    "ControlFlow20",
    "ObjectFlow20",
    "AnonymousObjectNode20",
    "ActivityDiagram20"};

  /// <summary>
  /// Node types without the pins, the parameter node, the partition, the flows or the diagram.
  /// </summary>
  private static string[] e_AlignmentSubjectTypes=
   new string[] {
    "Activity20",
    "Action20",
    "InitialNode20", 
    "ActivityFinalNode20", 
    "DecisionNode20", 
    "MergeNode20", 
    "ForkNode20", 
    "JoinNode20", 
    "FlowFinalNode20", 
    "DataStoreNode20",
    "CentralBufferNode20",
    "AcceptEventAction20",
    "AcceptTimeEventAction20",
    "SendSignalAction20",
    "AnonymousObjectNode20"};

  /// <summary>
  /// The same entries as e_AlignmentSubjectTypes followed by the two flow types, held in a separate
  /// array.
  /// </summary>
  private static string[] e_ArrangeLinksActionInfo =
   new string[] {
    "Activity20",
    "Action20",
    "InitialNode20", 
    "ActivityFinalNode20", 
    "DecisionNode20", 
    "MergeNode20", 
    "ForkNode20", 
    "JoinNode20", 
    "FlowFinalNode20", 
    "DataStoreNode20",
    "CentralBufferNode20",
    "AcceptEventAction20",
    "AcceptTimeEventAction20",
    "SendSignalAction20",
    "AnonymousObjectNode20",
    "ControlFlow20",
    "ObjectFlow20"};

  /// <summary>
  /// Static field initializers run in textual order, so each alias here is assigned after the array
  /// it names already exists. Moving an alias above its source would leave it null when
  /// RegisterActionInfos reads it. Aliases share one instance, so a change through either name is
  /// seen by both.
  /// </summary>
  private static string[] e_DoLayoutActionInfoSubjectTypes = e_AlignmentSubjectTypes;

  private static string[] e_DoLayoutSubstructureActionInfoSubjectTypes = e_AlignmentSubjectTypes;

  private static string[] e_AddAsShortcutSubjectTypes = e_DeleteFromViewSubjectTypes;

  private static string[] e_CloneDiagramActionInfoSubjectTypes = e_DeleteSubjectTypes;

  private static string[] e_EditCustomPropertiesSubjectTypes = e_DeleteSubjectTypes;

  /// <summary>
  /// The same set as e_DeleteSubjectTypes without ActivityDiagram20, in a different order. It is
  /// shared by reference with e_ShowElementsOnDiagramSubjectTypes.
  /// </summary>
  private static string[] e_HideSubjectTypes =
    new string[] {
    "Activity20",
    "ActivityParameterNode20",
    "Action20",
    "InitialNode20", 
    "ActivityFinalNode20", 
    "DecisionNode20", 
    "MergeNode20", 
    "ForkNode20", 
    "JoinNode20", 
    "FlowFinalNode20", 
    "InputPin20", 
    "OutputPin20", 
    "ValuePin20",
    "DataStoreNode20",
    "CentralBufferNode20",
    "AcceptEventAction20",
    "AcceptTimeEventAction20",
    "SendSignalAction20",
    "AnonymousObjectNode20",
    "ActivityPartition",
    "ControlFlow20",
    "ObjectFlow20"
    };

  private static string[] e_OpenDiagramSubjectTypes =
    new string[] {
   "ActivityDiagram20"};

  /// <summary>
  /// Rename covers the same types as hide, including the partition and the flows but not the
  /// diagram, which has its own "$rename_diagram" entry.
  /// </summary>
  private static string[] e_RenameElementSubjectTypes =
    new string[] {
    "Activity20",
    "ActivityPartition",
    "ActivityParameterNode20",
    "Action20",
    "InitialNode20", 
    "ActivityFinalNode20", 
    "DecisionNode20", 
    "MergeNode20", 
    "ForkNode20", 
    "JoinNode20", 
    "FlowFinalNode20", 
    "InputPin20", 
    "OutputPin20", 
    "ValuePin20",
    "DataStoreNode20",
    "CentralBufferNode20",
    "AcceptEventAction20",
    "AcceptTimeEventAction20",
    "SendSignalAction20",
    "AnonymousObjectNode20",
    "ControlFlow20",
    "ObjectFlow20"
    };

  private static string[] e_SelectElementInModelViewSubjectTypes = e_DeleteSubjectTypes;

  private static string[] e_ShowElementsOnDiagramSubjectTypes = e_HideSubjectTypes;

  private static string[] e_ShowHideSubjectTypes = e_DeleteSubjectTypes;

  /// <summary>
  /// Node types, including the pins and the parameter node, with no partition, flows or diagram.
  /// </summary>
  private static string[] e_RouteSelLinksActionInfoSubjectTypes =
    new string[] 
   {
    "Activity20",
    "ActivityParameterNode20",
    "Action20",
    "InitialNode20", 
    "ActivityFinalNode20", 
    "DecisionNode20", 
    "MergeNode20", 
    "ForkNode20", 
    "JoinNode20", 
    "FlowFinalNode20", 
    "InputPin20", 
    "OutputPin20", 
    "ValuePin20",
    "DataStoreNode20",
    "CentralBufferNode20",
    "AcceptEventAction20",
    "AcceptTimeEventAction20",
    "SendSignalAction20",
    "AnonymousObjectNode20"
   };

  /// <summary>
  /// Only the two link types. e_DeleteLinkPointActionInfoSubjectTypes below is this same array.
  /// </summary>
  private static string[] e_RouteLinkActionInfoSubjectTypes =
    new string[]
   {
    "ControlFlow20",
    "ObjectFlow20"
   };

  private static string[] e_DeleteLinkPointActionInfoSubjectTypes = e_RouteLinkActionInfoSubjectTypes;

  private static string[] e_HyperlinksSubjectTypes =
    new string[] 
   {
    "Activity20",
    "ActivityParameterNode20",
    "Action20",
    "InitialNode20", 
    "ActivityFinalNode20", 
    "DecisionNode20", 
    "MergeNode20", 
    "ForkNode20", 
    "JoinNode20", 
    "FlowFinalNode20", 
    "InputPin20", 
    "OutputPin20", 
    "ValuePin20",
    "DataStoreNode20",
    "CentralBufferNode20",
    "AcceptEventAction20",
    "AcceptTimeEventAction20",
    "SendSignalAction20",
    "AnonymousObjectNode20",
    "ActivityPartition",
    "ActivityDiagram20"};

  private static string[] e_OptimizeSelectedSizeActionInfoSubjectTypes = 
     new string[] 
   {
    "Activity20",
    "ActivityParameterNode20",
    "Action20",
    "InitialNode20", 
    "ActivityFinalNode20", 
    "DecisionNode20", 
    "MergeNode20", 
    "ForkNode20", 
    "JoinNode20", 
    "FlowFinalNode20", 
    "InputPin20", 
    "OutputPin20", 
    "ValuePin20",
    "DataStoreNode20",
    "CentralBufferNode20",
    "AcceptEventAction20",
    "AcceptTimeEventAction20",
    "SendSignalAction20",
    "AnonymousObjectNode20" 
   };
  #endregion
 }
}
