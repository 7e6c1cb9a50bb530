/*
 * Registers the deployment-diagram action set with the base provider under the name "Deployment
 * Diagram" and the caller's group. The constructor runs three fill steps: it adds one menu group,
 * then five created action objects, then ActionInfo entries. Those entries attach action codes to
 * subject names, either through the static string arrays declared below or through toolbar
 * priority descriptors. Each action factory builds a UI descriptor from resource keys and wraps it
 * in an ActionInitializer with use areas, diagrams and subjects. It then hands the initializer to
 * a concrete action class. Only the package-level node action depends on the license check.
 */
using System.ComponentModel;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.InternalAPI.License;
using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Actions;
using Elrevia.Together.UMLDiagrams1x.DiagramComponent.Actions;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;

namespace Elrevia.Together.UMLDiagrams1x.DiagramDeployment.Actions{
 /**
 * Contains actions for work with Deployment diagrams.
 */
 internal class DeploymentDiagramActionsExtensionProvider : BaseActionExtensionProvider{

  // ctor
  public DeploymentDiagramActionsExtensionProvider(string group)
  : base("Deployment Diagram", group){
   // The group is registered before the actions, so the "$diagram.deployment.elements" code used
   // by the package-level node descriptor already exists when that action is added.
   FillActionGroups();
   FillActions();
   FillActionInfos();
  }

  #region actions info init methods
  /**
  * Fills group of actions.
  */
  private void FillActionGroups(){
   // Adds the group as a child of "$diagram.elements" with rank 40 and a localized caption read
   // from the resource key.
   AddActionGroup(
     new ActionGroup(
     "$diagram.deployment.elements", /** code */
     40, /** rank */
     true, /** collect */
     ResProvider.GetString("menu_text_diagram.deployment.elements"), /** text */
     "$diagram.elements" /** parent group */
    )
   );
  }
  /**
  * Fills actions.
  */
  private void FillActions(){

   // Only the package-level node action is gated by the license. The toolbox node, menu node,
   // diagram creation and aggregation link actions are added regardless of the check.
   if (LicenseManagerAccess.LicenseManager.IsDiagramAllowed("Deployment Diagram")){
    AddAction(CreateNodeInPackage());
   }
   AddAction(CreateNodeToolbox());
   AddAction(CreateNode());
   AddAction(CreateDeploymentDiagramAction());
   AddAction(CreateAggregatesLink());
  }

  /**
  * Fills actions info.
  */
  private void FillActionInfos(){

   // Most entries from here pair an action code with one of the static subject arrays below,
   // several of which share a single array instance.
   AddActionInfo(new ActionInfo("$cut", CreateAction, null));

   AddActionInfo(new ActionInfo("$copy", CreateAction, null));

   AddActionInfo(new ActionInfo("$paste", PasteAction, null));

   AddActionInfo(new ActionInfo("$delete", DeleteAction, null));

   AddActionInfo(new ActionInfo("$delete_from_view", DeleteFromViewAction, null));

   AddActionInfo(new ActionInfo("$add_newitem", AddAndCreateNewItemAction, null));

   AddActionInfo(new ActionInfo("$paste_shortcut", "Deployment Diagram"));

   // Passes "Deployment Diagram" in two separate arrays in the second and third positions, while
   // the note-link entry below supplies only the third.
   AddActionInfo(new ActionInfo(
    "$create_note",
    new string[] { "Deployment Diagram" },
    new string[] { "Deployment Diagram" }
   ));

   AddActionInfo(new ActionInfo("$create_note_link", null, new string[] { "Deployment Diagram" }));

   AddActionInfo(new ActionInfo("$create_object", "Deployment Diagram"));

   AddActionInfo(new ActionInfo("$create_component", "Deployment Diagram"));

   AddActionInfo(new ActionInfo("$create_component_interface", "Deployment Diagram"));

   AddActionInfo(new ActionInfo("$add_as_shortcut", navigate_to_element, null));

   AddActionInfo(new ActionInfo("$navigate_to_element", navigate_to_element, null));

   AddActionInfo(new ActionInfo("$open_diagram", open_diagram, null));

   AddActionInfo(new ActionInfo("$show_elements_on_diagram", show_elements_on_diagram, null));

   AddActionInfo(new ActionInfo("$rename_element", rename_element, null));

   AddActionInfo(new ActionInfo("$rename_diagram", "Deployment Diagram"));

   AddActionInfo(new ActionInfo("$update_diagram", "Deployment Diagram"));

   AddActionInfo(new ActionInfo("$edit_custom_properties", edit_custom_properties, null));

   AddActionInfo(new ActionInfo("$select_element_in_model_view", select_element_in_model_view, null));

   AddActionInfo(new ActionInfo("$select_all", "Deployment Diagram"));

   // "$create_object" is registered several times: earlier for the diagram, here for Node and
   // Component, and later with a toolbar descriptor. Each call adds a separate ActionInfo.
   AddActionInfo(new ActionInfo("$create_object", "Node"));

   AddActionInfo(new ActionInfo("$create_object", "Component"));

   AddActionInfo(new ActionInfo("$create_component", "Node"));
   AddActionInfo(new ActionInfo("$create_component_interface", "Node"));

   AddActionInfo(new ActionInfo("$hide", hide));

   AddActionInfo(new ActionInfo("$show_hide", show_hide));

   // The last argument is the toolbar priority. Toolbar entries in this class use 10 (node
   // toolbox), 15, 20, 35, 40, 45 (aggregates link, via its own descriptor), 50 and 55, so a new
   // entry needs a value of its own among these.
   IUIDescriptorInfo uiDescriptorInfo = new UIDescriptorInfo(
    DescriptorInfoType.PriorityOnly,
    ActionUseArea.InDiagramToolBar,
    "Deployment Diagram",
    15
   );
   // Unlike the later toolbar entries, this one and the interface entry below also get "Deployment
   // Diagram" as a subject through AddSubjects.
   ActionInfo actionInfo = new ActionInfo("$create_component_toolbox", uiDescriptorInfo);
   actionInfo.AddSubjects(new string[]{"Deployment Diagram"});
   AddActionInfo(actionInfo);

   uiDescriptorInfo = new UIDescriptorInfo(
    DescriptorInfoType.PriorityOnly,
    ActionUseArea.InDiagramToolBar,
    "Deployment Diagram",
    20
   );
   actionInfo = new ActionInfo("$create_component_interface_toolbox", uiDescriptorInfo);
   actionInfo.AddSubjects(new string[]{"Deployment Diagram"});
   AddActionInfo(actionInfo);

   uiDescriptorInfo = new UIDescriptorInfo(
    DescriptorInfoType.PriorityOnly,
    ActionUseArea.InDiagramToolBar,
    "Deployment Diagram",
    50
   );
   AddActionInfo(new ActionInfo("$create_object", uiDescriptorInfo));

   uiDescriptorInfo = new UIDescriptorInfo(
     DescriptorInfoType.PriorityOnly,
     ActionUseArea.InDiagramToolBar,
     "Deployment Diagram",
     55
    );
   AddActionInfo(new ActionInfo("$create_dependency_link", uiDescriptorInfo));

   uiDescriptorInfo = new UIDescriptorInfo(
     DescriptorInfoType.PriorityOnly,
     ActionUseArea.InDiagramToolBar,
     "Deployment Diagram",
     40
    );
   AddActionInfo(new ActionInfo("$create_association_link", uiDescriptorInfo));

   uiDescriptorInfo = new UIDescriptorInfo(
     DescriptorInfoType.PriorityOnly,
     ActionUseArea.InDiagramToolBar,
     "Deployment Diagram",
     35
    );
   AddActionInfo(new ActionInfo("$create_supports_link", uiDescriptorInfo));

   // Alignment, partial layout and inner-substructure layout all resolve to the alignment_actions
   // array, so they apply to the same Node-only subject list.
   RegisterAlignmentActions(alignment_actions);

   AddActionInfo(new ActionInfo("$do_partial_layout", do_partial_layout, null));
   AddActionInfo(new ActionInfo("$layout_inner_substructure", layout_inner_substructure, null));
   AddActionInfo(new ActionInfo("$arrange_links", arrange_links, null));
  }
  #endregion

  #region actions info contexts
  /// <summary>
  /// Static fields initialize in textual order, so arrays that are aliased later
  /// (alignment_actions, DeleteAction, DeleteFromViewAction) must stay declared above the fields
  /// that copy their references. If one were moved below its alias, the alias would be null.
  /// </summary>
  private static string[] alignment_actions = new string[]{
   "Node"
  };

  private static string[] arrange_links = new string[]{
   "Node"
  };

  private static string[] CreateAction = new string[]{
   "Node",
   "Deployment Diagram"
  };

  private static string[] PasteAction = new string[]{
   "Node",
   "Deployment Diagram"
  };

  /// <summary>
  /// Assigns the same array object, not a copy. An element change made through either field is seen
  /// by both.
  /// </summary>
  private static string[] do_partial_layout = alignment_actions;

  private static string[] layout_inner_substructure = alignment_actions;

  private static string[] AddAndCreateNewItemAction = new string[]{
   "Deployment Diagram"
  };

  private static string[] hide = new string[]{
   "Node"
  };

  private static string[] DeleteAction = new string[]{
   "Node",
   "Deployment Diagram"
  };

  /// <summary>
  /// Edit-custom-properties, select-in-model-view and show/hide all share the DeleteAction array,
  /// that is Node plus Deployment Diagram.
  /// </summary>
  private static string[] edit_custom_properties = DeleteAction;

  private static string[] rename_element = new string[]{
   "Node"
  };

  private static string[] DeleteFromViewAction = new string[]{
   "Node",
   "Deployment Diagram"
  };

  /// <summary>
  /// Both navigation and add-as-shortcut are registered with this alias of the delete-from-view
  /// array.
  /// </summary>
  private static string[] navigate_to_element = DeleteFromViewAction;

  private static string[] select_element_in_model_view = DeleteAction;

  private static string[] open_diagram = new string[]{
   "Deployment Diagram"
  };

  private static string[] show_elements_on_diagram = new string[]{
   "Node"
  };

  private static string[] show_hide = DeleteAction;
  #endregion

  #region actions init methods
  private IAction CreateAggregatesLink(){
   // Group "$create" with priority 45; the node toolbox action uses the same group with priority
   // 10.
   IActionUIDescriptorEx descriptor = new ActionUIDescriptor("$create", 45);
   descriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_aggregates_link", ResProvider);
   descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_aggregates_link16", ResProvider);
   descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_aggregates_link", ResProvider);

   // This is link oriented, unlike the node and diagram actions, which are node oriented.
   AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_aggregates_link", ActionKind.LinkOriented, descriptor);
   // Appears only in the diagram toolbar and is limited to deployment diagrams. Unlike the
   // node-oriented factories, it adds no subjects.
   initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   initializer.Diagrams.Add("Deployment Diagram");

   return new CreateAggregatesLinkAction(initializer);
  }

  /// <summary>
  /// Creates diagram
  /// </summary>
  private IAction CreateDeploymentDiagramAction(){
   // Goes into the shared create-other-diagram group at 57 with small and large icons. The action
   // is offered in the main menu for both namespace kinds and the project.
   IActionUIDescriptorEx descriptor = new ActionUIDescriptor("$diagram.basic.create_other_diagram", 57);
   descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "deployment_diagram16", ResProvider);
   descriptor.SetUIResourceImage(ActionUIResource.LargeImage, "deployment_diagram32", ResProvider);
   descriptor.SetUIResourceText(ActionUIResource.MenuCaption, "label_create_deployment_diagram", ResProvider);
   descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_deployment_diagram", ResProvider);

   AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_deployment_diagram", ActionKind.NodeOriented, descriptor);
   initializer.UseAreas.Add(ActionUseArea.InMainMenu);
   initializer.Subjects.Add("rc:Namespace");
   initializer.Subjects.Add("rc:design:Namespace");
   initializer.Subjects.Add("Project");

   // BaseCreateDiagramAction receives "Deployment Diagram" as the diagram type argument.
   return new BaseCreateDiagramAction(initializer, "Deployment Diagram");
  }

  /// <summary>
  /// Creates Node
  /// </summary>
  private IAction CreateNode(){
   // Menu variant of node creation: group "$diagram.basic.create_new" at 315, shown in the main
   // and context menus of deployment diagrams with the diagram or a Node as subject.
   IActionUIDescriptorEx descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 315);
   descriptor.SetUIResourceText(ActionUIResource.Label, "text_create_node", ResProvider);
   descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_node16", ResProvider);
   descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_node16", ResProvider);
   descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_node", ResProvider);

   AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_node", ActionKind.NodeOriented, descriptor);
   initializer.UseAreas.Add(ActionUseArea.InMainMenu);
   initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   initializer.Diagrams.Add("Deployment Diagram");
   initializer.Subjects.Add("Deployment Diagram");
   initializer.Subjects.Add("Node");

   return new BaseCreateNodeAction(initializer, "Node");
  }

  /// <summary>
  /// Toolbar variant of node creation. It shares the description and icon keys of the menu variant,
  /// but also lists the two namespace subjects.
  /// </summary>
  private IAction CreateNodeToolbox()
  {
   IActionUIDescriptorEx descriptor = new ActionUIDescriptor("$create", 10);
   descriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_node", ResProvider);
   descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_node16", ResProvider);
   descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_node", ResProvider);

   AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_node_toolbox", ActionKind.NodeOriented, descriptor);
   initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
   initializer.Diagrams.Add("Deployment Diagram");
   initializer.Subjects.Add("Deployment Diagram");
   initializer.Subjects.Add("Node");
   initializer.Subjects.Add("rc:design:Namespace");
   initializer.Subjects.Add("rc:Namespace");

   return new BaseCreateNodeAction(initializer, "Node");
  }

  /// <summary>
  /// Package-level variant, added only when licensed. It targets namespaces and the project, sets
  /// no Diagrams entry, and uses CreateUmlNodeAction with the extra "uml15" argument instead of
  /// BaseCreateNodeAction.
  /// </summary>
  private IAction CreateNodeInPackage()
  {
   IActionUIDescriptorEx descriptor = new ActionUIDescriptor("$diagram.deployment.elements", 315);
   descriptor.SetUIResourceText(ActionUIResource.Label, "text_create_node", ResProvider);
   descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_node16", ResProvider);
   descriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_node16", ResProvider);
   descriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_node", ResProvider);

   AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_node_in_package", ActionKind.NodeOriented, descriptor);
   initializer.UseAreas.Add(ActionUseArea.InMainMenu);
   initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
   initializer.Subjects.Add("rc:design:Namespace");
   initializer.Subjects.Add("rc:Namespace");
   initializer.Subjects.Add("Project");

   return new CreateUmlNodeAction(initializer, "Node", "uml15");
  }
  #endregion
  
  /// <summary>
  /// Returns a resource provider for the assembly that defines ComponentDiagramSmallImages, fetched
  /// from the resource manager on each access rather than cached.
  /// </summary>
  protected IResProvider ComponentResProvider
  {
   get{
    return ResourcesAccess.ResManager.AssemblyResourceProvider(typeof(ComponentDiagramSmallImages).Assembly);
   }
  }
 }
}
