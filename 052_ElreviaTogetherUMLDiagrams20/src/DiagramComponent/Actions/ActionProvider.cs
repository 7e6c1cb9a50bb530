/*
 * Registers with the BaseActionExtensionProvider base everything the ComponentDiagram20 diagram
 * type offers in menus, the toolbar and the new-diagram dialog. The constructor passes the type
 * name to the base. It then adds one menu group, six concrete actions built from ActionInitializer
 * objects, and a long list of ActionInfo descriptors that attach shared actions (cut, paste, port,
 * class, note, layout and others) to component elements. The static string arrays at the end name
 * the element types each shared action applies to, and several of them are aliases of others. Type
 * names are literals repeated throughout, so renaming a type means editing every occurrence.
 */
using System;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;
using Elrevia.Together.UMLDiagrams20.DiagramCommon;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Actions
{
	internal
	class ActionProvider : BaseActionExtensionProvider
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="group">Not used at this level.</param>
		public ActionProvider(String group)
			: base("ComponentDiagram20", group)
		{
			// The group is added first, ahead of the in-package action that names it in its UI
			// descriptor, and the descriptor list comes last.
			AddActionGroups();
			AddActions();
			AddActionInfos();
		}

		/// <summary>
		/// Add groups of actions for the new UML context menu.
		/// </summary>
		private void AddActionGroups()
		{
			// The one group, id "$diagram.component20.elements", sits under "$diagram.elements"
			// with its caption read from a resource key. CreateComponentInPackageAction places its
			// entry in it by that id, at value 10.
			AddActionGroup(
				new ActionGroup(
					"$diagram.component20.elements",
					30,
					true,
					ResProvider.GetString("menu_text_diagram.component20.elements"),
					"$diagram.elements"
				)
			);
		}

		/// <summary>
		/// Dynamically add actions.
		/// </summary>
		private void AddActions()
		{
			// Of the six actions, three use CreateComponentAction and differ only in id, use areas
			// and subject types.
			AddAction(CreateComponentInPackageAction());
			AddAction(CreateComponentToolboxAction());
			AddAction(CreateComponentAction());
			AddAction(CreateAggregationAction());
			AddAction(CreateDelegationConnectorAction());
			AddAction(CreateDiagramAction());
		}

		/// <summary>
		/// Add action descriptors
		/// </summary>
		private void AddActionInfos()
		{
			// The array form pairs the action with two type lists; here Component20 is the first
			// list and ComponentDiagram20 the second.
			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_PORT, new string[] { "Component20" }, new string[] { "ComponentDiagram20" }));

			// Class, interface and instance-specification creation are each registered twice. One
			// entry sets both lists to ComponentDiagram20, and the other uses the single-string
			// overload with Component20.
			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_CLASS, new string[] { "ComponentDiagram20" }, new string[] { "ComponentDiagram20" }));
			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_CLASS, "Component20"));

			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_INTERFACE, new string[] { "ComponentDiagram20" }, new string[] { "ComponentDiagram20" }));
			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_INTERFACE, "Component20"));

			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_INSTANCE_SPECIFICATION_FROM_TOOLBOX, new string[] { "ComponentDiagram20" }, new string[] { "ComponentDiagram20" }));
			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_INSTANCE_SPECIFICATION_FROM_TOOLBOX, "Component20"));

			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_ARTIFACT, new string[] { "ComponentDiagram20" }, new string[] { "ComponentDiagram20" }));

			// The link-creation entries pass null for the first list and name only the diagram
			// type, unlike the node entries above.
			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_PROVIDED_INTERFACE_LINK, null, new string[] { "ComponentDiagram20" }));
			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_REQUIRED_INTERFACE_LINK, null, new string[] { "ComponentDiagram20" }));
			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_ASSOCIATION_LINK, null, new string[] { "ComponentDiagram20" }));
			
		    AddActionInfo(new ActionInfo(DiagramAction20.CREATE_DEPENDENCY_LINK, null, new string[] { "ComponentDiagram20" }));

			// !!!!! Dummy action necessary to allow Toolbox to feed diagram and subject
			// !!!!! Global problem to allow feeding of another Node
			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_INSTANCE_SPECIFICATION, new string[] { "ComponentDiagram20" }, new string[] { "ComponentDiagram20" }));

			// From here on, the shared editing commands take one of the static arrays below as
			// their element list, with null for the other.
			AddActionInfo(new ActionInfo(StandardAction.CUT, CUT_ELEMENTS, null));
			AddActionInfo(new ActionInfo(StandardAction.COPY, COPY_ELEMENTS, null));
			AddActionInfo(new ActionInfo(StandardAction.PASTE, PASTE_ELEMENTS, null));
			AddActionInfo(new ActionInfo(StandardAction.DELETE, DELETE_ELEMENTS, null));
			AddActionInfo(new ActionInfo(DiagramAction.DELETE_FROM_VIEW, DELETE_FROM_VIEW_ELEMENTS, null));
			// PASTE_SHORTCUT, RENAME_DIAGRAM, UPDATE_DIAGRAM and SELECT_ALL use the single-string
			// overload with the diagram type instead of an array.
			AddActionInfo(new ActionInfo(DiagramAction.PASTE_SHORTCUT, "ComponentDiagram20"));
			AddActionInfo(new ActionInfo(StandardAction.RENAME_ELEMENT, RENAME_ELEMENTS, null));
			AddActionInfo(new ActionInfo(StandardAction.RENAME_DIAGRAM, "ComponentDiagram20"));

			AddActionInfo(new ActionInfo(DiagramCreateAction.CREATE_NOTE, new string[] { "ComponentDiagram20" }, new string[] { "ComponentDiagram20" }));
			AddActionInfo(new ActionInfo(DiagramCreateAction.CREATE_NOTE_LINK, null, new string[] { "ComponentDiagram20" }));

			// Not really interesting in diagram area
			// !!!!! Dummy action for treetable on Component
			AddActionInfo(new ActionInfo(DiagramCreateAction.CREATE_NOTE, "Component20"));

			// ADD_AS_SHORTCUT and NAVIGATE_TO_ELEMENT share SHORTCUT_ELEMENTS, which is the same
			// array instance as DELETE_FROM_VIEW_ELEMENTS.
			AddActionInfo(new ActionInfo(StandardAction.ADD_AS_SHORTCUT, SHORTCUT_ELEMENTS, null));
			AddActionInfo(new ActionInfo(DiagramAction.NAVIGATE_TO_ELEMENT, SHORTCUT_ELEMENTS, null));
			AddActionInfo(new ActionInfo(StandardAction.OPEN_DIAGRAM, OPEN_DIAGRAM_ELEMENTS, null));
			AddActionInfo(new ActionInfo(StandardAction.SHOW_ELEMENT_ON_DIAGRAM, REFERENCED_ELEMENTS, null));
			AddActionInfo(new ActionInfo(DiagramAction.UPDATE_DIAGRAM, "ComponentDiagram20"));
			AddActionInfo(new ActionInfo(ElementAction.EDIT_CUSTOM_PROPERTIES, CUSTOM_PROPERTIES_ELEMENTS, null));
			AddActionInfo(new ActionInfo(StandardAction.SELECT_ELEMENT_IN_MODEL_VIEW, MODEL_VIEW_ELEMENTS, null));
			AddActionInfo(new ActionInfo(DiagramAction.SELECT_ALL, "ComponentDiagram20"));
			// HIDE and several entries below use the two-argument overload, with no trailing null.
			AddActionInfo(new ActionInfo(DiagramAction.HIDE, HIDE_ELEMENTS));
			AddActionInfo(new ActionInfo(DiagramAction.SHOW_HIDE, SHOW_HIDE_ELEMENTS));
			AddActionInfo(new ActionInfo(DiagramAction.HYPERLINKS, HYPERLINK_ELEMENTS, null));
			AddActionInfo(new ActionInfo(DiagramAction.HYPERLINKS_DYNAMIC, HYPERLINK_ELEMENTS, null));
			AddActionInfo(new ActionInfo(DiagramAction.HYPERLINKS_TO_NEW_DIAGRAM, HYPERLINK_ELEMENTS, null));
			AddActionInfo(new ActionInfo(DiagramAction.OPTIMIZE_SELECTED_SIZE, OPTIMIZE_SIZE_ELEMENTS));
			AddActionInfo(new ActionInfo(DiagramAction.DO_ROUTE_SEL_LINKS, ROUTE_SEL_LINKS_ELEMENTS));
			AddActionInfo(new ActionInfo(DiagramAction.DO_ROUTE_LINK, ROUTE_LINK_ELEMENTS));
			
			// Deleting a link point reuses ROUTE_LINK_ELEMENTS, so it covers delegation connectors
			// only.
			AddActionInfo(new ActionInfo(DiagramAction.DELETE_LINK_POINT, ROUTE_LINK_ELEMENTS));

            // action groups

			ActionUIDescriptor uiDescriptor =
                new ActionUIDescriptor(DiagramActionGroup.CREATE, 20);

			// The info places the entry in the ComponentDiagram20 toolbar. Across this class,
			// values in DiagramActionGroup.CREATE run: 10 component, 20 port, 25 artifact, 30
			// class, 40 interface, 50 instance specification, 60 delegation connector, 70
			// provided, 80 required, 90 association, 100 aggregation, 110 dependency and 120
			// realization.
			IUIDescriptorInfo info =
				new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "ComponentDiagram20", uiDescriptor);

			// The port tool gets Component20 as its only subject.
			ActionInfo actionInfo = new ActionInfo(DiagramAction20.CREATE_PORT, info);
			actionInfo.AddSubject("Component20");
			AddActionInfo(actionInfo);

			// Each block builds a fresh descriptor and info before reassigning the locals. The
			// objects already handed to AddActionInfo keep their own values.
			uiDescriptor =
                new ActionUIDescriptor(DiagramActionGroup.CREATE, 25);

			info =
				new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "ComponentDiagram20", uiDescriptor);

			// The artifact tool takes only the diagram as subject, while the class, interface and
			// instance-specification tools below take both the diagram and Component20.
			actionInfo = new ActionInfo(DiagramAction20.CREATE_ARTIFACT_FROM_TOOLBOX, info);
			actionInfo.AddSubject("ComponentDiagram20");
			AddActionInfo(actionInfo);
			
			uiDescriptor =
                new ActionUIDescriptor(DiagramActionGroup.CREATE, 30);

			info =
				new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "ComponentDiagram20", uiDescriptor);

			actionInfo = new ActionInfo(DiagramAction20.CREATE_CLASS_FROM_TOOLBOX, info);
			actionInfo.AddSubjects(new String[] { "ComponentDiagram20", "Component20" });
			AddActionInfo(actionInfo);

			uiDescriptor =
                new ActionUIDescriptor(DiagramActionGroup.CREATE, 40);

			info =
				new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "ComponentDiagram20", uiDescriptor);
			
			actionInfo = new ActionInfo(DiagramAction20.CREATE_INTERFACE_FROM_TOOLBOX, info);
			actionInfo.AddSubjects(new String[] { "ComponentDiagram20", "Component20" });
			AddActionInfo(actionInfo);
			
			uiDescriptor =
                new ActionUIDescriptor(DiagramActionGroup.CREATE, 50);

			info =
				new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "ComponentDiagram20", uiDescriptor);

			actionInfo = new ActionInfo(DiagramAction20.CREATE_INSTANCE_SPECIFICATION_FROM_TOOLBOX, info);
			actionInfo.AddSubjects(new String[] { "ComponentDiagram20", "Component20" });
			AddActionInfo(actionInfo);

			uiDescriptor =
                new ActionUIDescriptor(DiagramActionGroup.CREATE, 70);

			info =
				new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "ComponentDiagram20", uiDescriptor);

			// The link tools from here on get no subjects, only the toolbar descriptor.
			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_PROVIDED_INTERFACE_LINK, info));

			uiDescriptor =
				new ActionUIDescriptor(DiagramActionGroup.CREATE, 80);

			info =
				new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "ComponentDiagram20", uiDescriptor);

			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_REQUIRED_INTERFACE_LINK, info));

			uiDescriptor =
                new ActionUIDescriptor(DiagramActionGroup.CREATE, 90);

			info =
				new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "ComponentDiagram20", uiDescriptor);

			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_ASSOCIATION_LINK, info));

			uiDescriptor =
                new ActionUIDescriptor(DiagramActionGroup.CREATE, 110);

			info =
				new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "ComponentDiagram20", uiDescriptor);
			
            AddActionInfo(new ActionInfo(DiagramAction20.CREATE_DEPENDENCY_LINK, info));

			uiDescriptor =
                new ActionUIDescriptor(DiagramActionGroup.CREATE, 120);

			info =
				new UIDescriptorInfo(DescriptorInfoType.Descriptor, ActionUseArea.InDiagramToolBar, "ComponentDiagram20", uiDescriptor);

			AddActionInfo(new ActionInfo(DiagramAction20.CREATE_REALIZATION_LINK, info));

            // element alignment

			RegisterAlignmentActions(ALIGNMENT_ELEMENTS);

			// Other structure layouts !!!!! Must be available on mulitple elements !!!!!
			AddActionInfo(new ActionInfo(DiagramAction.DO_PARTIAL_LAYOUT, PARTIAL_LAYOUT_ELEMENTS, null));
			// This entry and DO_PARTIAL_LAYOUT above take aliases of ALIGNMENT_ELEMENTS, so both
			// cover Component20 alone.
			AddActionInfo(new ActionInfo(DiagramAction.LAYOUT_INNER_SUBSTRUCTURE, INNER_LAYOUT_ELEMENTS, null));

			// manage links

			AddActionInfo(new ActionInfo(DiagramAction.ARRANGE_LINKS, ARRANGE_LINKS_ELEMENTS, null));
		}

		/// <summary>
		/// Creates a component from the diagram context menu or the model view, with either the
		/// diagram or an existing Component20 as subject. It shares value 10 with the toolbar
		/// variant.
		/// </summary>
		private IAction CreateComponentAction()
		{
			ActionUIDescriptor uiDescriptor =
				new ActionUIDescriptor(DiagramActionGroup.CREATE, (int) 10);

			AbstractAction.ActionInitializer initializer =
				new AbstractAction.ActionInitializer(DiagramAction20.CREATE_COMPONENT, ActionKind.NodeOriented, uiDescriptor);

			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

			initializer.Diagrams.Add("ComponentDiagram20");

			initializer.Subjects.Add("ComponentDiagram20");
			initializer.Subjects.Add("Component20");

			return new CreateComponentAction(initializer);
		}

		/// <summary>
		/// The toolbar variant has its own action id and also accepts rc:design:Namespace20 as
		/// subject.
		/// </summary>
		private IAction CreateComponentToolboxAction()
		{
			ActionUIDescriptor uiDescriptor =
				new ActionUIDescriptor(DiagramActionGroup.CREATE, (int) 10);

			AbstractAction.ActionInitializer initializer =
				new AbstractAction.ActionInitializer(DiagramAction20.CREATE_COMPONENT_FROM_TOOLBOX, ActionKind.NodeOriented, uiDescriptor);

			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);

			initializer.Diagrams.Add("ComponentDiagram20");

			initializer.Subjects.Add("ComponentDiagram20");
			initializer.Subjects.Add("Component20");
			initializer.Subjects.Add("rc:design:Namespace20");

			return new CreateComponentAction(initializer);
		}

		/// <summary>
		/// This menu entry goes in the group from AddActionGroups. It names no diagram type and
		/// takes a namespace or the project as subject.
		/// </summary>
		private IAction CreateComponentInPackageAction()
		{
			ActionUIDescriptor uiDescriptor =
				new ActionUIDescriptor("$diagram.component20.elements", (int) 10);

			AbstractAction.ActionInitializer initializer =
				new AbstractAction.ActionInitializer("$create_component_20_in_package", ActionKind.NodeOriented, uiDescriptor);

			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

			initializer.Subjects.Add("rc:design:Namespace20");
			initializer.Subjects.Add("Project");

			return new CreateComponentAction(initializer);
		}

		/// <summary>
		/// The delegation connector needs no subclass. The generic link action is given the
		/// registration class "rc:delegationConnector20", the same string used in the element
		/// arrays below.
		/// </summary>
		private IAction CreateDelegationConnectorAction()
		{
			ActionUIDescriptor uiDescriptor =
				new ActionUIDescriptor(DiagramActionGroup.CREATE, (int) 60);

			AbstractAction.ActionInitializer initializer =
				new AbstractAction.ActionInitializer(DiagramAction20.CREATE_DELEGATION_CONNECTOR_LINK, ActionKind.LinkOriented, uiDescriptor);

			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);

			initializer.Diagrams.Add("ComponentDiagram20");

			return new BaseCreateLinkAction(initializer, "rc:delegationConnector20");
		}

		/// <summary>
		/// Unlike the other factories, this one sets its own captions and images from resource
		/// keys. Description and MenuCaption share one key, and both image sizes share another.
		/// </summary>
		private IAction CreateAggregationAction()
		{
			ActionUIDescriptor uiDescriptor =
				new ActionUIDescriptor(DiagramActionGroup.CREATE, (int) 100);

			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "text_create_aggregation", ResProvider);
            uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_aggregation", ResProvider);
            uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_link_aggregation_20", ResProvider);
            uiDescriptor.SetUIResourceImage(ActionUIResource.LargeImage, "tb_link_aggregation_20", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Hint, "description_create_aggregation_link", ResProvider);

			AbstractAction.ActionInitializer initializer =
				new AbstractAction.ActionInitializer(DiagramAction20.CREATE_AGGREGATES_LINK, ActionKind.LinkOriented, uiDescriptor);

			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);

			initializer.Diagrams.Add("ComponentDiagram20");

			return new CreateAggregatesLinkAction(initializer);
		}

		/// <summary>
		/// This is the entry for the new-diagram dialog, in the OTHER_DIAGRAM group at value 130.
		/// The string passed to CreateUml20DiagramAction is the diagram type name used throughout.
		/// </summary>
		private IAction CreateDiagramAction()
		{
			ActionUIDescriptor uiDescriptor =
				new ActionUIDescriptor(DiagramActionGroup.OTHER_DIAGRAM, (int) 130);

			AbstractAction.ActionInitializer initializer =
				new AbstractAction.ActionInitializer(DiagramAction20.CREATE_COMPONENT_DIAGRAM_20, ActionKind.NodeOriented, uiDescriptor);

			initializer.UseAreas.Add(ActionUseArea.InNewDiagramDialog);

			initializer.Subjects.Add("rc:design:Namespace20");
			initializer.Subjects.Add("Project");

			return new CreateUml20DiagramAction(initializer, "ComponentDiagram20");
		}

		/// <summary>
		/// Static initializers run in textual order, so each alias must follow the array it copies;
		/// a forward reference would read null.
		/// </summary>
		private static String[] CUT_ELEMENTS = new String[] { "Component20", "ComponentDiagram20" };
		/// <summary>
		/// An alias holds the same array instance, not a copy. COPY_ELEMENTS and HYPERLINK_ELEMENTS
		/// are CUT_ELEMENTS, so changing an element through one changes all three.
		/// </summary>
		private static String[] COPY_ELEMENTS = CUT_ELEMENTS;
		/// <summary>
		/// PASTE_ELEMENTS and DELETE_FROM_VIEW_ELEMENTS hold the same values as CUT_ELEMENTS but
		/// are separate arrays, so each can be edited on its own.
		/// </summary>
		private static String[] PASTE_ELEMENTS = new String[] { "Component20", "ComponentDiagram20" };
		private static String[] DELETE_FROM_VIEW_ELEMENTS = new String[] { "Component20", "ComponentDiagram20" };
		/// <summary>
		/// DELETE_ELEMENTS also backs CUSTOM_PROPERTIES_ELEMENTS, MODEL_VIEW_ELEMENTS and
		/// SHOW_HIDE_ELEMENTS. To change only one of these, give it its own array.
		/// </summary>
		private static String[] DELETE_ELEMENTS = new String[] { "Component20", "rc:delegationConnector20", "Realization20", "ComponentDiagram20" };
		private static String[] ALIGNMENT_ELEMENTS = new String[] { "Component20" };
		private static String[] ARRANGE_LINKS_ELEMENTS = new String[] { "Component20", "rc:delegationConnector20" };
		private static String[] PARTIAL_LAYOUT_ELEMENTS = ALIGNMENT_ELEMENTS;
		private static String[] INNER_LAYOUT_ELEMENTS = ALIGNMENT_ELEMENTS;
		private static String[] SHORTCUT_ELEMENTS = DELETE_FROM_VIEW_ELEMENTS;
		private static String[] CUSTOM_PROPERTIES_ELEMENTS = DELETE_ELEMENTS;
		private static String[] HIDE_ELEMENTS = new String[] { "Component20", "Realization20", "rc:delegationConnector20" };
		private static String[] MODEL_VIEW_ELEMENTS = DELETE_ELEMENTS;
		private static String[] OPEN_DIAGRAM_ELEMENTS = new String[] { "ComponentDiagram20" };
		private static String[] SHOW_HIDE_ELEMENTS = DELETE_ELEMENTS;
		/// <summary>
		/// REFERENCED_ELEMENTS is the HIDE_ELEMENTS array itself.
		/// </summary>
		private static String[] REFERENCED_ELEMENTS = HIDE_ELEMENTS;
		private static String[] RENAME_ELEMENTS = new String[] { "Component20", "rc:delegationConnector20", "Realization20" };
		private static String[] HYPERLINK_ELEMENTS = CUT_ELEMENTS;
		private static String[] OPTIMIZE_SIZE_ELEMENTS = new String[] { "Component20" };
		private static String[] ROUTE_SEL_LINKS_ELEMENTS = new String[] { "Component20" };
		/// <summary>
		/// The route and link-point actions apply only to the delegation connector type.
		/// </summary>
		private static String[] ROUTE_LINK_ELEMENTS = new String[] { "rc:delegationConnector20" };
	}

}
