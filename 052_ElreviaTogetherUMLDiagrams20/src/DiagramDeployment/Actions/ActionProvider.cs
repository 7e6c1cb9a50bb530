/*
 * Registers the deployment diagram's menu group, its create actions and the ActionInfo records
 * that bind shared commands to its element types, all through methods inherited from
 * BaseActionExtensionProvider. The constructor passes the diagram id "DeploymentDiagram20" and the
 * caller's group to the base, then runs three steps in a fixed order: the elements group, the
 * concrete actions, and the ActionInfo records. Each node-like element type gets three create
 * actions that differ in where they appear and which subjects they list, while each link type gets
 * only a toolbar action. Static string arrays at the end hold the element type ids each shared
 * command applies to, and several of them are aliases of one another.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Actions
{
	using Elrevia.Together.Diagram.Basics.Actions;
	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Actions.Utils;
	using Elrevia.Together.UMLDiagrams1x.Common.Actions;
	using Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions;

	internal class ActionProvider : BaseActionExtensionProvider
	{
		/// <summary>
		/// The steps run in this order so the "$diagram.deployment20.elements" group is added
		/// before the in-package actions whose descriptors name it. CreateActionInfos reads the
		/// static arrays, which are already set because static field initializers run before the
		/// first instance is built.
		/// </summary>
		public ActionProvider(string group) : base("DeploymentDiagram20", group)
		{
			CreateActionGroups();
			CreateActions();
			CreateActionInfos();
		}

		private void CreateActionGroups()
		{
			// Adds a child group under "$diagram.elements" and takes its display text from
			// resources by key. Its id is the one the in-package create actions pass to their
			// ActionUIDescriptor.
			AddActionGroup(
				new ActionGroup("$diagram.deployment20.elements",
					50,
					true,
					ResProvider.GetString("menu_text_diagram.deployment20.elements"),
					"$diagram.elements"));
		}

		private void CreateActions()
		{
			// Node-like types are added in three families: in-package actions filed under the
			// elements group for a namespace or the Project, toolbar actions, and diagram
			// context-menu actions. The link actions and the diagram-creation action follow them.
			AddAction(CreateNewNodeElement());

			AddAction(CreateDeviceInPackage());
			AddAction(CreateExecutionEnvironmentInPackage());
			AddAction(CreateArtifactInPackage());
			AddAction(CreateDeploymentSpecificationInPackage());

			AddAction(CreateNewNodeElementToolbox());
			AddAction(CreateDeviceToolbox());
			AddAction(CreateExecutionEnvironmentToolbox());
			AddAction(CreateArtifactToolbox());
			AddAction(CreateDeploymentSpecificationToolbox());

			AddAction(CreateNode());
			AddAction(CreateDevice());
			AddAction(CreateExecutionEnvironment());
			AddAction(CreateArtifact());
			AddAction(CreateDeploymentSpecification());
			AddAction(CreateDeploymentLink());
			AddAction(CreateCommunicationPathLink());
			AddAction(CreateManifestationLink());
			AddAction(CreateDiagram());
		}

		private void CreateActionInfos()
		{
			// These three ids get an entry here with null and the diagram list. Each id is
			// registered again further down with a toolbar descriptor, so every one of them ends
			// up with two ActionInfo entries.
			AddActionInfo(new ActionInfo(
				"$create_association_link_20",
				null,
				new string[] { "DeploymentDiagram20" }));
			AddActionInfo(new ActionInfo(
				"$create_generalization_link_20",
				null,
				new string[] { "DeploymentDiagram20" }));
			AddActionInfo(new ActionInfo(
				"$create_dependency_link_20",
				null,
				new string[] { "DeploymentDiagram20" }));

			// Shared editing commands are bound to the type arrays at the end of the class. Ids
			// that pass the same array, such as the three hyperlink ids, apply to exactly the same
			// types.
			AddActionInfo(new ActionInfo("$cut", m_ActionForCut, null));
			AddActionInfo(new ActionInfo("$copy", m_ActionForCopy, null));
			AddActionInfo(new ActionInfo("$paste", m_ActionForPaste, null));
			AddActionInfo(new ActionInfo("$delete", m_ActionForDelete, null));
			AddActionInfo(new ActionInfo("$delete_from_view", m_ActionForDeleteFromView, null));
			AddActionInfo(new ActionInfo("$paste_shortcut", "DeploymentDiagram20"));
			// $create_note is registered twice: once here with diagram arrays, and once with
			// m_ActionsForCreateNote, which is the same array instance as m_ActionForPaste.
			AddActionInfo(new ActionInfo("$create_note", new string[] { "DeploymentDiagram20" }, new string[] { "DeploymentDiagram20" }));
			AddActionInfo(new ActionInfo("$create_note_link", null, new string[] { "DeploymentDiagram20" }));
			AddActionInfo(new ActionInfo("$create_note", m_ActionsForCreateNote));
			// Properties and operations are offered only for the two types in
			// m_ActionForCreateMember: Artifact20 and DeploymentSpecification20.
			AddActionInfo(new ActionInfo("$create_property_20", m_ActionForCreateMember));
			AddActionInfo(new ActionInfo("$create_operation_20", m_ActionForCreateMember));
			AddActionInfo(new ActionInfo("$create_instance_specification_20", new string[] { "DeploymentDiagram20" }, new string[] { "DeploymentDiagram20" }));
			AddActionInfo(new ActionInfo("$add_as_shortcut", m_ActionForAddAsShortcut, null));
			// $navigate_to_element passes m_ActionForAddAsShortcut, which is the
			// m_ActionForDeleteFromView array: the five node-like types plus the diagram.
			AddActionInfo(new ActionInfo("$navigate_to_element", m_ActionForAddAsShortcut, null));
			AddActionInfo(new ActionInfo("$open_diagram", m_ActionForOpenDiagram, null));
			AddActionInfo(new ActionInfo("$show_elements_on_diagram", m_ActionForShowElementsOnDiagram, null));
			AddActionInfo(new ActionInfo("$rename_element", m_ActionForRenameElement, null));
			AddActionInfo(new ActionInfo("$rename_diagram", "DeploymentDiagram20"));
			AddActionInfo(new ActionInfo("$update_diagram", "DeploymentDiagram20"));
			AddActionInfo(new ActionInfo("$edit_custom_properties", m_ActionForEditCustomProperties, null));
			AddActionInfo(new ActionInfo("$select_element_in_model_view", m_ActionForSelectElementInModelView, null));
			AddActionInfo(new ActionInfo("$select_all", "DeploymentDiagram20"));
			AddActionInfo(new ActionInfo("$hide", m_ActionForHide));
			AddActionInfo(new ActionInfo("$show_hide", m_ActionForShowHide));
			AddActionInfo(new ActionInfo("$hyperlinks", m_ActionForHyperlinks, null));
			AddActionInfo(new ActionInfo("$hyperlinks.dynamic", m_ActionForHyperlinks, null));
			AddActionInfo(new ActionInfo("$hyperlink_to_new_diagram", m_ActionForHyperlinks, null));
			// Size optimization and routing of selected links use the five node-like types.
			// Routing one link and deleting a link point use only Deployment20 and
			// Manifestation20.
			AddActionInfo(new ActionInfo("$optimize_selected_size", m_ActionForOptimizeSize));
			AddActionInfo(new ActionInfo("$do_route_sel_links", m_ActionForRouteSelLinks));
			AddActionInfo(new ActionInfo("$do_route_link", m_ActionForRouteLink));
			AddActionInfo(new ActionInfo("$delete_link_point", m_ActionForRouteLink));

			// This instance specification entry exists only on the toolbar. Its descriptor is in
			// "$diagram.basic.create_new" with value 250, and its subjects are the diagram and
			// "Component20", a type listed nowhere else in this class.
			ActionUIDescriptor descriptorActionCreateDeploymentInstance = new ActionUIDescriptor(
				"$diagram.basic.create_new", 250);
			IUIDescriptorInfo infoActionCreateDeploymentInstanceToolbox = new UIDescriptorInfo(DescriptorInfoType.Descriptor,
				ActionUseArea.InDiagramToolBar, "DeploymentDiagram20", descriptorActionCreateDeploymentInstance);
			ActionInfo actionCreateDeploymentInstanceToolbox = new ActionInfo(
				"$create_instance_specification_20_toolbox", infoActionCreateDeploymentInstanceToolbox);
			actionCreateDeploymentInstanceToolbox.AddSubjects("DeploymentDiagram20", "Component20");
			AddActionInfo(actionCreateDeploymentInstanceToolbox);

			// The generalization, association and dependency toolbar entries use values 263, 265
			// and 267. These fall between 260 for the deployment link and 270 and 275 for the
			// manifestation and communication path links created in CreateActions.
			ActionUIDescriptor descriptorActionCreateGeneralizationLink = new ActionUIDescriptor(
				"$diagram.basic.create_new", 263);
			IUIDescriptorInfo infoActionCreateGeneralizationLink = new UIDescriptorInfo(DescriptorInfoType.Descriptor,
				ActionUseArea.InDiagramToolBar, "DeploymentDiagram20", descriptorActionCreateGeneralizationLink);
			AddActionInfo(
				new ActionInfo("$create_generalization_link_20", infoActionCreateGeneralizationLink));

			ActionUIDescriptor descriptorActionCreateAssociationLink = new ActionUIDescriptor(
				"$diagram.basic.create_new", 265);
			IUIDescriptorInfo infoActionAssociationGeneralizationLink = new UIDescriptorInfo(DescriptorInfoType.Descriptor,
				ActionUseArea.InDiagramToolBar, "DeploymentDiagram20", descriptorActionCreateAssociationLink);
			AddActionInfo(
				new ActionInfo("$create_association_link_20", infoActionAssociationGeneralizationLink));

			ActionUIDescriptor descriptorActionCreateDependencyLink = new ActionUIDescriptor(
				"$diagram.basic.create_new", 267);
			IUIDescriptorInfo infoActionestCreateDependencyLink = new UIDescriptorInfo(DescriptorInfoType.Descriptor,
				ActionUseArea.InDiagramToolBar, "DeploymentDiagram20", descriptorActionCreateDependencyLink);
			AddActionInfo(
				new ActionInfo("$create_dependency_link_20", infoActionestCreateDependencyLink));

			// Alignment, partial layout and inner-substructure layout all use the same five-type
			// array. Arranging links also covers the three link types.
			RegisterAlignmentActions(m_SelectionForActionsAlignment);
			AddActionInfo(new ActionInfo("$do_partial_layout", m_SelectionForPartialLayout, null));
			AddActionInfo(new ActionInfo("$layout_inner_substructure", m_ActionForLayoutInnerSubstructure, null));
			AddActionInfo(new ActionInfo("$arrange_links", m_ActionForArrangeLinks, null));
		}

		/// <summary>
		/// Context-menu create action for a node on a deployment diagram. Its subjects are the
		/// diagram and the node, device and execution environment types, and BaseCreateNodeAction
		/// receives "Node20" as the type to create.
		/// </summary>
		private IAction CreateNode()
		{
			ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 210);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer("$create_node_20", ActionKind.NodeOriented, actionUIDescriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			// Diagrams names DeploymentDiagram20 here, whereas the in-package variant adds no
			// diagram.
			actionInitializer.Diagrams.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("Node20");
			actionInitializer.Subjects.Add("Device20");
			actionInitializer.Subjects.Add("ExecutionEnvironment20");

			return new BaseCreateNodeAction(actionInitializer, "Node20");
		}

		/// <summary>
		/// Toolbar twin of CreateNode. It has the same descriptor value 210 and created type, but
		/// uses InDiagramToolBar and adds "rc:design:Namespace20" as a fifth subject.
		/// </summary>
		private IAction CreateNewNodeElementToolbox()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor(
				"$diagram.basic.create_new", 210);
			AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer(
				"$create_node_20_toolbox",
				ActionKind.NodeOriented,
				descriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			actionInitializer.Diagrams.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("Node20");
			actionInitializer.Subjects.Add("Device20");
			actionInitializer.Subjects.Add("ExecutionEnvironment20");
			actionInitializer.Subjects.Add("rc:design:Namespace20");

			return new BaseCreateNodeAction(actionInitializer, "Node20");
		}

		/// <summary>
		/// In-package variant. Its descriptor names the group from CreateActionGroups, its subjects
		/// are a namespace or the Project, and it builds a CreateUmlNodeAction that receives
		/// "uml20" along with "Node20" instead of a BaseCreateNodeAction.
		/// </summary>
		private IAction CreateNewNodeElement()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.deployment20.elements", 210);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer(
					"$create_node_20_in_package", ActionKind.NodeOriented, descriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

			actionInitializer.Subjects.Add("rc:design:Namespace20");
			actionInitializer.Subjects.Add("Project");

			return new CreateUmlNodeAction(actionInitializer, "Node20", "uml20");
		}

		/// <summary>
		/// Same pattern as CreateNode, with value 212 and type "Device20". The subject list holds
		/// the same four entries: the diagram and the three node-like types.
		/// </summary>
		private IAction CreateDevice()
		{
			ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor(
				"$diagram.basic.create_new", 212);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer("$create_device_20", ActionKind.NodeOriented, actionUIDescriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.Diagrams.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("Node20");
			actionInitializer.Subjects.Add("Device20");
			actionInitializer.Subjects.Add("ExecutionEnvironment20");

			return new BaseCreateNodeAction(actionInitializer, "Device20");
		}

		/// <summary>
		/// Toolbar twin of CreateDevice, with the namespace subject added.
		/// </summary>
		private IAction CreateDeviceToolbox()
		{
			ActionUIDescriptor descriptor =
				new ActionUIDescriptor("$diagram.basic.create_new", 212);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer(
					"$create_device_20_toolbox", ActionKind.NodeOriented, descriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			actionInitializer.Diagrams.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("Node20");
			actionInitializer.Subjects.Add("Device20");
			actionInitializer.Subjects.Add("ExecutionEnvironment20");
			actionInitializer.Subjects.Add("rc:design:Namespace20");

			return new BaseCreateNodeAction(actionInitializer, "Device20");
		}

		/// <summary>
		/// In-package variant for devices, built the same way as CreateNewNodeElement with value
		/// 212.
		/// </summary>
		private IAction CreateDeviceInPackage()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.deployment20.elements", 212);
			AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer(
				"$create_device_20_in_package", ActionKind.NodeOriented, descriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

			actionInitializer.Subjects.Add("rc:design:Namespace20");
			actionInitializer.Subjects.Add("Project");

			return new CreateUmlNodeAction(actionInitializer, "Device20", "uml20");
		}

		/// <summary>
		/// Value 214 and type "ExecutionEnvironment20", with the same four subjects as the node and
		/// device actions.
		/// </summary>
		private IAction CreateExecutionEnvironment()
		{
			ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor(
				"$diagram.basic.create_new", 214);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer("$create_execution_environment_20", ActionKind.NodeOriented, actionUIDescriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.Diagrams.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("Node20");
			actionInitializer.Subjects.Add("Device20");
			actionInitializer.Subjects.Add("ExecutionEnvironment20");

			return new BaseCreateNodeAction(actionInitializer, "ExecutionEnvironment20");
		}

		/// <summary>
		/// Toolbar twin of CreateExecutionEnvironment, with the namespace subject added.
		/// </summary>
		private IAction CreateExecutionEnvironmentToolbox()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor(
				"$diagram.basic.create_new", 214);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer("$create_execution_environment_20_toolbox",
				ActionKind.NodeOriented,
				descriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			actionInitializer.Diagrams.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("Node20");
			actionInitializer.Subjects.Add("Device20");
			actionInitializer.Subjects.Add("ExecutionEnvironment20");
			actionInitializer.Subjects.Add("rc:design:Namespace20");

			return new BaseCreateNodeAction(actionInitializer, "ExecutionEnvironment20");
		}

		/// <summary>
		/// In-package variant for execution environments, using value 214 under the elements group.
		/// </summary>
		private IAction CreateExecutionEnvironmentInPackage()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.deployment20.elements", 214);
			AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer(
				"$create_execution_environment_20_in_package", ActionKind.NodeOriented, descriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

			actionInitializer.Subjects.Add("rc:design:Namespace20");
			actionInitializer.Subjects.Add("Project");

			return new CreateUmlNodeAction(actionInitializer, "ExecutionEnvironment20",
				"uml20");
		}

		/// <summary>
		/// Artifacts use value 220 and a different subject list: the diagram,
		/// DeploymentSpecification20 and Artifact20, with none of the node-like types.
		/// </summary>
		private IAction CreateArtifact()
		{
			ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor(
				"$diagram.basic.create_new", 220);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer("$create_artifact_20", ActionKind.NodeOriented, actionUIDescriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.Diagrams.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentSpecification20");
			actionInitializer.Subjects.Add("Artifact20");

			return new BaseCreateNodeAction(actionInitializer, "Artifact20");
		}

		/// <summary>
		/// Toolbar twin of CreateArtifact, with the namespace subject added to its three subjects.
		/// </summary>
		private IAction CreateArtifactToolbox()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor(
				"$diagram.basic.create_new", 220);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer("$create_artifact_20_toolbox",
				ActionKind.NodeOriented,
				descriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			actionInitializer.Diagrams.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentSpecification20");
			actionInitializer.Subjects.Add("Artifact20");
			actionInitializer.Subjects.Add("rc:design:Namespace20");

			return new BaseCreateNodeAction(actionInitializer, "Artifact20");
		}

		/// <summary>
		/// In-package variant for artifacts, using value 220 under the elements group.
		/// </summary>
		private IAction CreateArtifactInPackage()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.deployment20.elements", 220);
			AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer(
				"$create_artifact_20_in_package", ActionKind.NodeOriented, descriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

			actionInitializer.Subjects.Add("rc:design:Namespace20");
			actionInitializer.Subjects.Add("Project");

			return new CreateUmlNodeAction(actionInitializer, "Artifact20", "uml20");
		}

		/// <summary>
		/// Deployment specifications use value 230 and have the longest subject list: the diagram,
		/// artifacts, deployment specifications and all three node-like types.
		/// </summary>
		private IAction CreateDeploymentSpecification()
		{
			ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor(
				"$diagram.basic.create_new", 230);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer("$create_deployment_specification_20",
				ActionKind.NodeOriented,
				actionUIDescriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.Diagrams.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentSpecification20");
			actionInitializer.Subjects.Add("Artifact20");
			actionInitializer.Subjects.Add("Node20");
			actionInitializer.Subjects.Add("Device20");
			actionInitializer.Subjects.Add("ExecutionEnvironment20");

			return new BaseCreateNodeAction(actionInitializer, "DeploymentSpecification20");
		}

		/// <summary>
		/// Toolbar twin of CreateDeploymentSpecification, bringing the subject count to seven with
		/// the namespace.
		/// </summary>
		private IAction CreateDeploymentSpecificationToolbox()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor(
				"$diagram.basic.create_new", 230);
			AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer(
				"$create_deployment_specification_20_toolbox",
				ActionKind.NodeOriented,
				descriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			actionInitializer.Diagrams.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentDiagram20");
			actionInitializer.Subjects.Add("DeploymentSpecification20");
			actionInitializer.Subjects.Add("Artifact20");
			actionInitializer.Subjects.Add("Node20");
			actionInitializer.Subjects.Add("Device20");
			actionInitializer.Subjects.Add("ExecutionEnvironment20");
			actionInitializer.Subjects.Add("rc:design:Namespace20");

			return new BaseCreateNodeAction(actionInitializer, "DeploymentSpecification20");
		}

		/// <summary>
		/// In-package variant for deployment specifications, using value 230 under the elements
		/// group.
		/// </summary>
		private IAction CreateDeploymentSpecificationInPackage()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.deployment20.elements", 230);
			AbstractAction.ActionInitializer actionInitializer = new AbstractAction.ActionInitializer(
				"$create_deployment_specification_20_in_package",
				ActionKind.NodeOriented, descriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

			actionInitializer.Subjects.Add("rc:design:Namespace20");
			actionInitializer.Subjects.Add("Project");

			return new CreateUmlNodeAction(
				actionInitializer,
				"DeploymentSpecification20",
				"uml20");
		}

		/// <summary>
		/// Link actions use ActionKind.LinkOriented, exist only in the toolbox, and have no subjects. They
		/// are scoped to the diagram alone.
		/// </summary>
		private IAction CreateDeploymentLink()
		{
			// Value 260 in the create-new group. The created link type "Deployment20" also appears
			// in the delete, rename, hide, route-link and arrange-links arrays.
			ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor(
				"$diagram.basic.create_new", 260);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer("$create_deployment_link_20", ActionKind.LinkOriented, actionUIDescriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			actionInitializer.Diagrams.Add("DeploymentDiagram20");

			return new BaseCreateLinkAction(actionInitializer, "Deployment20");
		}

		/// <summary>
		/// Manifestation link at 270. "Manifestation20" appears in the same arrays as Deployment20,
		/// including m_ActionForRouteLink.
		/// </summary>
		private IAction CreateManifestationLink()
		{
			ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor(
				"$diagram.basic.create_new", 270);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer("$create_manifestation_link_20", ActionKind.LinkOriented, actionUIDescriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			actionInitializer.Diagrams.Add("DeploymentDiagram20");

			return new BaseCreateLinkAction(actionInitializer, "Manifestation20");
		}

		/// <summary>
		/// Communication path link at 275. "CommunicationPath20" is absent from m_ActionForHide and
		/// m_ActionForRouteLink, but appears in the delete, rename and arrange-links arrays.
		/// </summary>
		private IAction CreateCommunicationPathLink()
		{
			ActionUIDescriptor actionUIDescriptor = new ActionUIDescriptor(
				"$diagram.basic.create_new", 275);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer("$create_communication_path_link_20",
				ActionKind.LinkOriented,
				actionUIDescriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			actionInitializer.Diagrams.Add("DeploymentDiagram20");

			return new BaseCreateLinkAction(actionInitializer, "CommunicationPath20");
		}

		/// <summary>
		/// Diagram-creation action, shown in the model view context menu under
		/// "$diagram.basic.create_other_diagram" at 135 when a namespace or the Project is the
		/// subject. CreateUml20DiagramAction is given "DeploymentDiagram20" as the diagram to
		/// create.
		/// </summary>
		private IAction CreateDiagram()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor(
				"$diagram.basic.create_other_diagram", 135);
			AbstractAction.ActionInitializer actionInitializer =
				new AbstractAction.ActionInitializer(
					"$create_deployment_diagram_20",
					ActionKind.NodeOriented,
					descriptor);
			actionInitializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

			actionInitializer.Subjects.Add("rc:design:Namespace20");
			actionInitializer.Subjects.Add("Project");

			return new CreateUml20DiagramAction(actionInitializer, "DeploymentDiagram20");
		}

		/// <summary>
		/// Static fields are initialized in declaration order, so an alias such as m_ActionForCopy
		/// must stay below the array it refers to; moving it above m_ActionForCut would leave it
		/// null. Aliases share one array instance, so changing an element through one name changes
		/// it for every name.
		/// </summary>
		private static string[] m_ActionForCut = new[] {
			"Node20",
			"Artifact20",
			"Device20",
			"ExecutionEnvironment20",
			"DeploymentSpecification20",
			"DeploymentDiagram20" };

		private static string[] m_ActionForCopy = m_ActionForCut;

		/// <summary>
		/// This has the same contents as m_ActionForCut but is a separate array, so
		/// m_ActionsForCreateNote, which aliases it, is not tied to the cut list.
		/// </summary>
		private static string[] m_ActionForPaste = new[] {
			"Node20",
			"Artifact20",
			"Device20",
			"ExecutionEnvironment20",
			"DeploymentSpecification20",
			"DeploymentDiagram20" };

		/// <summary>
		/// The widest list: five node-like types, three link types and the diagram. Four later
		/// fields alias this array.
		/// </summary>
		private static string[] m_ActionForDelete = new[] {
			"Node20",
			"Artifact20",
			"Device20",
			"ExecutionEnvironment20",
			"DeploymentSpecification20",
			"Deployment20",
			"CommunicationPath20",
			"Manifestation20",
			"DeploymentDiagram20" };

		/// <summary>
		/// Only these two types accept new properties and operations.
		/// </summary>
		private static string[] m_ActionForCreateMember = new[] {
			"Artifact20",
			"DeploymentSpecification20" };

		/// <summary>
		/// Node-like types plus the diagram. m_ActionForAddAsShortcut aliases this array, and that
		/// alias is passed for both $add_as_shortcut and $navigate_to_element.
		/// </summary>
		private static string[] m_ActionForDeleteFromView = new[] {
			"Node20",
			"Artifact20",
			"Device20",
			"ExecutionEnvironment20",
			"DeploymentSpecification20",
			"DeploymentDiagram20" };
		private static string[] m_ActionForAddAsShortcut = m_ActionForDeleteFromView;
		private static string[] m_ActionsForCreateNote = m_ActionForPaste;
		private static string[] m_ActionForNavigateToElement = m_ActionForDelete;
		/// <summary>
		/// Every node and link type but not the diagram, which is handled by the separate
		/// $rename_diagram entry.
		/// </summary>
		private static string[] m_ActionForRenameElement = new[] {
			"Node20",
			"Artifact20",
			"Device20",
			"ExecutionEnvironment20",
			"DeploymentSpecification20",
			"Deployment20",
			"CommunicationPath20",
			"Manifestation20" };
		private static string[] m_ActionForEditCustomProperties = m_ActionForDelete;
		private static string[] m_ActionForOpenDiagram = new[] {
			"DeploymentDiagram20" };

		/// <summary>
		/// Node-like types plus Deployment20 and Manifestation20, without CommunicationPath20 or
		/// the diagram. m_ActionForShowElementsOnDiagram aliases this array.
		/// </summary>
		private static string[] m_ActionForHide = new[] {
			"Node20",
			"Artifact20",
			"Device20",
			"ExecutionEnvironment20",
			"DeploymentSpecification20",
			"Deployment20",
			"Manifestation20" };
		/// <summary>
		/// $select_element_in_model_view and $show_hide use the full delete list, so they also
		/// cover CommunicationPath20 and the diagram.
		/// </summary>
		private static string[] m_ActionForSelectElementInModelView = m_ActionForDelete;
		private static string[] m_ActionForShowHide = m_ActionForDelete;
		private static string[] m_ActionForShowElementsOnDiagram = m_ActionForHide;

		/// <summary>
		/// The hyperlink commands use the cut list: the node-like types and the diagram.
		/// </summary>
		private static string[] m_ActionForHyperlinks = m_ActionForCut;

		/// <summary>
		/// Size optimization and routing of selected links each have their own array with the same
		/// five node-like types.
		/// </summary>
		private static string[] m_ActionForOptimizeSize = new[] {
			"Node20",
			"Artifact20",
			"Device20",
			"ExecutionEnvironment20",
			"DeploymentSpecification20",
		};
		private static string[] m_ActionForRouteSelLinks = new[] {
			"Node20",
			"Artifact20",
			"Device20",
			"ExecutionEnvironment20",
			"DeploymentSpecification20",
		};
		/// <summary>
		/// Only these two link types accept routing of a single link and deletion of a link point.
		/// </summary>
		private static string[] m_ActionForRouteLink = new[] {
			"Deployment20",
			"Manifestation20"};

		/// <summary>
		/// RegisterAlignmentActions reads this array in CreateActionInfos. The two aliases declared
		/// below it reuse it for partial layout and inner-substructure layout.
		/// </summary>
		private static string[] m_SelectionForActionsAlignment = new[] {
			"Node20",
			"Artifact20",
			"Device20",
			"ExecutionEnvironment20",
			"DeploymentSpecification20"
		};
		private static string[] m_SelectionForPartialLayout = m_SelectionForActionsAlignment;
		private static string[] m_ActionForLayoutInnerSubstructure = m_SelectionForActionsAlignment;
		/// <summary>
		/// Node-like types plus the three link types, without the diagram.
		/// </summary>
		private static string[] m_ActionForArrangeLinks = new[] {
			"Node20",
			"Artifact20",
			"Device20",
			"ExecutionEnvironment20",
			"DeploymentSpecification20",
			"Deployment20",
			"CommunicationPath20",
			"Manifestation20"
		};
	}
}
