/*
 * Registers the menu, toolbar and navigation actions for the class and package diagrams, plus
 * extra metadata for shared command ids. The constructor hands the base class the two diagram
 * kinds and a group, then Initialize adds the "$diagram.class.elements" action group, builds the
 * actions in InitActions, and attaches subject lists and toolbar priorities in InitActionsInfo.
 * Each private Create_ factory fills an ActionUIDescriptor with resource keys read through
 * ResProvider and wraps it in an ActionInitializer that lists use areas, diagram kinds and subject
 * kinds. It then returns a concrete action built from that initializer. The static string arrays
 * at the end hold the subject lists that InitActionsInfo reads, and several of them are aliases of
 * one array.
 */
using System;
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;

namespace Elrevia.Together.DiagramClass.Actions {
	/// <summary>
	/// UML class action extension provider.
	/// </summary>
	internal class ClassDiagramActionsExtensionProvider : BaseActionExtensionProvider {
		/// <summary>
		/// The two diagram kind names passed to the base are the same strings the factories put
		/// into Diagrams and Subjects; group is forwarded unchanged.
		/// </summary>
		public ClassDiagramActionsExtensionProvider(string group)
			: base(new string[] { "Class Diagram", "Package Diagram" }, group) {
			// The base constructor has already run when this body starts, so the base class holds
			// the diagram kinds and group before any action is added. The static subject arrays
			// are also filled by now, because C# runs static field initializers before the first
			// instance constructor.
			Initialize();
		}

		private void Initialize()
		{
			// "$diagram.class.elements" is the group id that every _In_Package_ factory and
			// Create_ModuleAction2 pass as their descriptor group, so renaming it here means
			// renaming it in those factories too. The caption text is looked up by resource key
			// through ResProvider.
			AddActionGroup(new ActionGroup("$diagram.class.elements", 20, true, ResProvider.GetString("menu_text_diagram.class.elements"), "$diagram.elements"));

			// Actions are added through AddAction and metadata through AddActionInfo; the two
			// steps share no local state between them.
			InitActions();
			InitActionsInfo();
		}

		#region Initialization

		/// <summary>
		/// Calls each of the 49 Create_ factories exactly once and passes the result to AddAction.
		/// A new factory has no effect until a call to it is added here. The calls run in blocks:
		/// package-scoped variants, toolbar-only variants, general creation, members, navigation,
		/// diagram and insert actions.
		/// </summary>
		private void InitActions() {
				// Package-scoped variants all use the "$diagram.class.elements" group. The first
				// six list only rc:Namespace as subject, while the function-delegate and module
				// variants list no subjects.
				AddAction(Create_Class_In_Package_Action());
				AddAction(Create_Interface_In_Package_Action());
				AddAction(Create_AssociationClass_In_Package_Action());
				AddAction(Create_Struct_In_Package_Action()); 
				AddAction(Create_Enum_In_Package_Action());
				AddAction(Create_Delegate_In_Package_Action());
				AddAction(Create_FunctionDelegate_In_Package_Action());
				AddAction(Create_ModuleAction2());

				// Toolbar-only variants each use ActionUseArea.InDiagramToolBar alone and the
				// "$create" group, and they set button text rather than a menu caption.
				AddAction(Create_ClassToolBoxAction());
				AddAction(Create_InterfaceToolBoxAction());
				AddAction(Create_AssociationClassToolBoxAction());
				AddAction(Create_StructToolBoxAction());
				AddAction(Create_EnumToolBoxAction());
				AddAction(Create_DelegateToolBoxAction());

				// General creation actions in the "$diagram.basic.create_new" group, offered in
				// diagram and model view context menus; the package one also carries a toolbar
				// descriptor.
				AddAction(Create_Namespace_Action());
				AddAction(Create_ClassAction());
				AddAction(Create_InterfaceAction());
				AddAction(Create_StructAction());
				AddAction(Create_EnumAction());
				AddAction(Create_DelegateAction());

				// Member creation actions whose subjects are the container kinds that receive the
				// new member.
				AddAction(Create_AttributeAction());
				AddAction(Create_OperationAction());
				AddAction(Create_ConstructorAction());
				AddAction(Create_StaticConstructorAction());
				AddAction(Create_DestructorAction());
				AddAction(Create_PropertyAction());
				AddAction(Create_IndexerAction());
				AddAction(Create_EnumValueAction());
				AddAction(Create_EventAction());
				// Source navigation actions. The member kinds and the class-like kinds are split
				// between the declaration factories, and an invisible default action covers both
				// sets.
				AddAction(Create_GotoDeclarationAction());
				AddAction(Create_GotoDefinitionAction());
				AddAction(Create_GotoDeclarationMultiAction());
				AddAction(Create_GotoDefinitionDefaultAction());
				AddAction(Create_ClassDiagramAction());
				AddAction(Create_SelectInModelViewAction());
				// Insert actions whose subjects are member kinds rather than containers.
				AddAction(Create_InsertAttributeAction());
				AddAction(Create_InsertOperationAction());
				AddAction(Create_InsertPropertyAction());
				AddAction(Create_InsertEventAction());
				AddAction(Create_InsertIndexerAction());
				AddAction(Create_InsertConstructorAction());
				AddAction(Create_InsertClassAction());
				AddAction(Create_InsertInterfaceAction());
				// The module, procedure and function-delegate factories set neither Subjects nor
				// Diagrams.
				AddAction(Create_ModuleAction());
				AddAction(Create_ProcAction());
				AddAction(Create_FunctionDelegateAction());
				AddAction(Create_AssociationClassAction());
				AddAction(Create_AssociationEndLinkAction());
				AddAction(Create_InsertEnumValueAction());
		}

		/// <summary>
		/// Attaches subject lists or toolbar priorities to command ids that are not created in this
		/// class: none of these ids is an id given to an ActionInitializer above. One id can get
		/// several entries, e.g. "$create_note" gets three: one per diagram kind and one for
		/// rc:Namespace.
		/// </summary>
		private void InitActionsInfo() {
			// The (id, string[], null) form takes a whole subject array; the (id, string) form
			// used further down names a single subject.
			AddActionInfo(new ActionInfo("$hyperlinks", namespaceNameCol, null));
			AddActionInfo(new ActionInfo("$hyperlinks.dynamic", namespaceNameCol, null));
			AddActionInfo(new ActionInfo("$hyperlink_to_new_diagram", namespaceNameCol, null));
			// $cut reads classNameCol and $copy reads classNameCol1, which is the same array
			// instance. Both commands therefore share one subject set: the element and member
			// kinds plus Class Diagram, without Package Diagram or Object.
			AddActionInfo(new ActionInfo("$cut", classNameCol, null));
			AddActionInfo(new ActionInfo("$copy", classNameCol1, null));
			// $delete reads classNameCol3, the widest list, which adds Object, Package Diagram and
			// six link kinds to the cut/copy set.
			AddActionInfo(new ActionInfo("$delete", classNameCol3, null));
			// Both paste lists include Project and neither includes rc:Delegate. projectNameCol2,
			// used by $add_newitem, also leaves out rc:AssociationClass and
			// rc:AssociationClassLinkAspect.
			AddActionInfo(new ActionInfo("$paste", projectNameCol, null));
			AddActionInfo(new ActionInfo("$add_newitem", projectNameCol2, null));
			AddActionInfo(new ActionInfo("$delete_from_view", classNameCol2, null));
			// Single-subject entries are written once per diagram kind rather than as one array,
			// as here for $paste_shortcut and below for $create_object.
			AddActionInfo(new ActionInfo("$paste_shortcut", "Package Diagram"));
			AddActionInfo(new ActionInfo("$paste_shortcut", "Class Diagram"));
			AddActionInfo(new ActionInfo("$create_object", "Class Diagram"));
			AddActionInfo(new ActionInfo("$create_object", "Package Diagram"));
			AddActionInfo(new ActionInfo("$create_object", "rc:Namespace"));
			// The two-array form is used for notes and constraints. For the *_link ids the first
			// array is null and only the second names the diagram kind.
			AddActionInfo(new ActionInfo("$create_note", new string[] { "Class Diagram" }, new string[] { "Class Diagram" }));
			AddActionInfo(new ActionInfo("$create_note", new string[] { "Package Diagram" }, new string[] { "Package Diagram" }));
			AddActionInfo(new ActionInfo("$create_note", "rc:Namespace"));
			AddActionInfo(new ActionInfo("$create_note_link", null, new string[] { "Class Diagram" }));
			AddActionInfo(new ActionInfo("$create_note_link", null, new string[] { "Package Diagram" }));
			AddActionInfo(new ActionInfo("$create_constraint", new string[] { "Class Diagram" }, new string[] { "Class Diagram" }));
			AddActionInfo(new ActionInfo("$create_constraint_link", null, new string[] { "Class Diagram" }));
			AddActionInfo(new ActionInfo("$create_constraint", new string[] { "Package Diagram" }, new string[] { "Package Diagram" }));
			AddActionInfo(new ActionInfo("$create_constraint_link", null, new string[] { "Package Diagram" }));
			AddActionInfo(new ActionInfo("$create_constraint", "rc:Namespace"));
			// $add_as_shortcut and $navigate_to_element both read aggregationLinkCol, which is
			// classNameCol2: type-level kinds and both diagram kinds, with no members.
			AddActionInfo(new ActionInfo("$add_as_shortcut", aggregationLinkCol, null));
			AddActionInfo(new ActionInfo("$navigate_to_element", aggregationLinkCol, null));
			// $open_diagram applies only to the two diagram kinds and rc:Namespace.
			AddActionInfo(new ActionInfo("$open_diagram", openDiagramActionSubjects, null));
			// $show_elements_on_diagram covers elements, members, Object and five link kinds,
			// while $show_link_destination_on_diagram covers only link kinds, DesignPatternLink
			// among them.
			AddActionInfo(new ActionInfo("$show_elements_on_diagram", displayOnDiagramActionNameCol, null));
			AddActionInfo(new ActionInfo("$show_link_destination_on_diagram", displayLinkDestinationActionNameCol, null));
			// $rename_element gets a subject array, but $rename_diagram names only Class Diagram.
			AddActionInfo(new ActionInfo("$rename_element", renameElementActionSubject, null));
			AddActionInfo(new ActionInfo("$rename_diagram", "Class Diagram"));
			// All three link type entries target rc:sc:AssociationLink; $lollypop is limited to
			// rc:Interface.
			AddActionInfo(new ActionInfo("$link_type.aggregation", "rc:sc:AssociationLink"));
			AddActionInfo(new ActionInfo("$link_type.association", "rc:sc:AssociationLink"));
			AddActionInfo(new ActionInfo("$link_type.composition", "rc:sc:AssociationLink"));
			AddActionInfo(new ActionInfo("$lollypop", "rc:Interface"));
			// Alignment commands are registered by an inherited helper with alignSubjects.
			// partialLayoutSubjects and layoutInnerSubstructureSubjects alias that same array, so
			// the next two entries use identical subjects.
			RegisterAlignmentActions(alignSubjects);
			AddActionInfo(new ActionInfo("$do_partial_layout", partialLayoutSubjects, null));
			AddActionInfo(new ActionInfo("$layout_inner_substructure", layoutInnerSubstructureSubjects, null));
			AddActionInfo(new ActionInfo("$arrange_links", arrangeLinksSubjects, null));
			// The property editor list includes Object and both diagram kinds. The constraint
			// editor list has neither, but it is the only list here that contains rc:Module.
			AddActionInfo(new ActionInfo("$edit_custom_properties", CustomPropertyEditorSubjects, null));
			AddActionInfo(new ActionInfo("$edit_constraints", constraintEditorSubjects, null));
			AddActionInfo(new ActionInfo("$update_diagram", "Class Diagram"));
			AddActionInfo(new ActionInfo("$update_diagram", "Package Diagram"));
			// $select_element_in_model_view reads classNameCol3, so it spans elements, members,
			// Object, both diagrams and the link kinds.
			AddActionInfo(new ActionInfo("$select_element_in_model_view", selectInModelViewSubject, null));
			AddActionInfo(new ActionInfo("$select_all", "Class Diagram"));
			AddActionInfo(new ActionInfo("$select_all", "Package Diagram"));
			// $hide reads hideActionSubjects, which is classNameCol3 without the two diagram
			// kinds, while $show_hide reads classNameCol3 itself. Both use the (id, string[]) form
			// without a trailing null.
			AddActionInfo(new ActionInfo("$hide", hideActionSubjects));
			AddActionInfo(new ActionInfo("$show_hide", show_hideSubjects));
			// The PriorityOnly entries give toolbar priorities per diagram kind: 50 for object
			// creation, 35 for generalization links, 40 for association links and 45 for
			// dependency links. Each value is repeated for Class Diagram and Package Diagram.
			AddActionInfo(new ActionInfo("$create_object",
				new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Class Diagram", 50)));
			AddActionInfo(new ActionInfo("$create_object",
				new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Package Diagram", 50)));
			AddActionInfo(new ActionInfo("$create_generalization_link",
				new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Class Diagram", 35)));
			AddActionInfo(new ActionInfo("$create_generalization_link",
				new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Package Diagram", 35)));
			AddActionInfo(new ActionInfo("$create_association_link",
				new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Class Diagram", 40)));
			AddActionInfo(new ActionInfo("$create_association_link",
				new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Package Diagram", 40)));
			AddActionInfo(new ActionInfo("$create_dependency_link",
				new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Class Diagram", 45)));
			AddActionInfo(new ActionInfo("$create_dependency_link",
				new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "Package Diagram", 45)));
			// $delete_link_point is restricted to the six link kinds in
			// deleteSelectedLinkPointSubjects.
			AddActionInfo(new ActionInfo("$delete_link_point", deleteSelectedLinkPointSubjects));
		}

		#endregion

		#region Create diagram element actions

		/// <summary>
		/// Builds the package creation action, the only factory here that attaches a second
		/// descriptor. uiDescriptor drives the context menus with Ctrl+E, and uiDescriptor1, in the
		/// "$create" group with 10, is bound to InDiagramToolBar through SetUIDescriptor.
		/// </summary>
		private IAction Create_Namespace_Action() {
			// (int)(Keys.Control | Keys.E) packs the modifier and key into one int. Keys.Control
			// is 0x20000 and Keys.E is 0x45, so the value is 0x20045 (131141).
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 165, (int)(Keys.Control | Keys.E));
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_package", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_package16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_package", ResProvider);
			ActionUIDescriptor uiDescriptor1 = new ActionUIDescriptor("$create", 10);
			uiDescriptor1.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_package", ResProvider);
			uiDescriptor1.SetUIResourceImage(ActionUIResource.SmallImage, "tb_package16", ResProvider);
			uiDescriptor1.SetUIResourceText(ActionUIResource.Description, "action_description_create_package", ResProvider);		   
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_package",  ActionKind.NodeOriented, uiDescriptor);
			initializer.SetUIDescriptor(ActionUseArea.InDiagramToolBar, uiDescriptor1);

			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			// InDiagramToolBar is both a use area and the area given uiDescriptor1. The other
			// element kinds reach the toolbar through separate _toolbox actions instead.
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			// Subjects are rc:Namespace and both diagram kinds; unlike the class factories, no
			// class-like container is listed.
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			return new AddNamespaceAction(initializer);
		}

		/// <summary>
		/// General class creation. It shares Ctrl+L (0x20000 | 0x4C = 0x2004C) with
		/// Create_Class_In_Package_Action and Create_InsertClassAction; the three differ in group
		/// and subjects.
		/// </summary>
		private IAction Create_ClassAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 135, (int)(Keys.Control | Keys.L));
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_class", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_class16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_class", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_class", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			// The kind string "rc:Class" is what sets this action apart from the interface,
			// property, indexer and event factories, which build the same
			// BaseCreateCodeElementAction type with other kind strings.
			return new BaseCreateCodeElementAction(initializer, "rc:Class");
		}

		/// <summary>
		/// Toolbar-only twin of Create_ClassAction. It has the same subjects, diagrams and kind
		/// string, but uses the "$create" group with 15, adds no shortcut and has no Language.
		/// </summary>
		private IAction Create_ClassToolBoxAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 15);
			uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_class16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_class", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_class", ResProvider);		   
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_class_toolbox",  ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			return new BaseCreateCodeElementAction(initializer, "rc:Class");
		}

		/// <summary>
		/// Package-scoped class creation. It reuses the resources, the 135 and Ctrl+L of
		/// Create_ClassAction, but lists only rc:Namespace as subject and sets no Diagrams.
		/// </summary>
		private IAction Create_Class_In_Package_Action() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.class.elements", 135, (int)(Keys.Control | Keys.L));
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_class", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_class16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_class", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_class_in_package", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Namespace");
			return new BaseCreateCodeElementAction(initializer, "rc:Class");
		}

		/// <summary>
		/// Ctrl+Shift+L: adding Keys.Shift (0x10000) to Ctrl+L gives 0x3004C (196684).
		/// Create_Interface_In_Package_Action and Create_InsertInterfaceAction use the same
		/// combination. This factory sets no Diagrams, while its toolbox twin names both diagram
		/// kinds.
		/// </summary>
		private IAction Create_InterfaceAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 140, (int)(Keys.Control | Keys.Shift | Keys.L));
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_interface", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_interface", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_interface", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_interface", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			// Language is set to "csharp" here and in the general delegate, indexer, event and
			// attribute factories. The toolbox and package variants of interface and delegate
			// leave it unset.
			initializer.Language = "csharp";
			return new BaseCreateCodeElementAction(initializer, "rc:Interface");
		}

		/// <summary>
		/// Toolbar-only interface creation in the "$create" group with 20. Its subjects match the
		/// general interface action.
		/// </summary>
		private IAction Create_InterfaceToolBoxAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 20);
			uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "t_interface", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_interface", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_interface", ResProvider);		   
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_interface_toolbox",  ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			return new BaseCreateCodeElementAction(initializer, "rc:Interface");
		}

		/// <summary>
		/// Package-scoped interface creation, limited to rc:Namespace, sharing 140 and Ctrl+Shift+L
		/// with the general action.
		/// </summary>
		private IAction Create_Interface_In_Package_Action() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.class.elements", 140, (int)(Keys.Control | Keys.Shift | Keys.L));
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_interface", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_interface", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_interface", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_interface_in_package", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Namespace");
			return new BaseCreateCodeElementAction(initializer, "rc:Interface");		   
		}

		/// <summary>
		/// Sets no caption, image or description resources on its descriptor, unlike every other
		/// "$diagram.basic.create_new" factory here. CreateAssociationClassAction is shared by its
		/// toolbox and package variants.
		/// </summary>
		private IAction Create_AssociationClassAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 142);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_sc_association_class", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			return new CreateAssociationClassAction(initializer);
		}

		private IAction Create_AssociationClassToolBoxAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 25);
			uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_association_class", ResProvider);
			// The button text key has a different form from the tb_text_* keys of the other
			// toolbox factories, and no description is set.
			uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "RegistrationClass.ASSOCIATION_CLASS", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_sc_association_class_toolbox",  ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			return new CreateAssociationClassAction(initializer);
		}

		/// <summary>
		/// Package-scoped association class creation. It uses 142 like the general action, sets no
		/// UI resources and lists only rc:Namespace.
		/// </summary>
		private IAction Create_AssociationClass_In_Package_Action() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.class.elements", 142);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_sc_association_class_in_package", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.Subjects.Add("rc:Namespace");
			return new CreateAssociationClassAction(initializer);		   
		}

		/// <summary>
		/// The only link-oriented factory: ActionKind.LinkOriented with a BaseCreateLinkAction of
		/// kind "rc:association_end". It is toolbar-only, names both diagram kinds, and sets no
		/// Subjects and no text or image resources.
		/// </summary>
		private IAction Create_AssociationEndLinkAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 42);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_sc_association_end_link",  ActionKind.LinkOriented,  uiDescriptor );
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			return new BaseCreateLinkAction(initializer, "rc:association_end");
		}

		/// <summary>
		/// General struct creation with 145 and no shortcut. CreateStructAction is shared by the
		/// toolbox and package variants.
		/// </summary>
		private IAction Create_StructAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 145);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_struct", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_structure", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_struct", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_struct", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(Elrevia.Together.OpenAPI3.Actions.ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(Elrevia.Together.OpenAPI3.Actions.ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			return new CreateStructAction(initializer);
		}

		/// <summary>
		/// Toolbar-only struct creation in the "$create" group with 21. Its subjects and diagrams
		/// match the general struct action.
		/// </summary>
		private IAction Create_StructToolBoxAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 21);
			uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "t_structure", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_struct", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_struct", ResProvider);		   
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_struct_toolbox",  ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			return new CreateStructAction(initializer);
		}

		/// <summary>
		/// Package-scoped struct creation, limited to rc:Namespace and sharing 145 and the menu
		/// resources with the general action.
		/// </summary>
		private IAction Create_Struct_In_Package_Action() {
		    ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.class.elements", 145);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_struct", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_structure", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_struct", ResProvider);
		    AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_struct_in_package", ActionKind.NodeOriented, uiDescriptor);
		    initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
		    initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
		    initializer.Subjects.Add("rc:Namespace");
			return new CreateStructAction(initializer);		   
		}

		/// <summary>
		/// General enum creation with 150 and no shortcut; its subjects are the four class-like
		/// containers, rc:Namespace and both diagram kinds.
		/// </summary>
		private IAction Create_EnumAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 150);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_enum", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_enum", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_enum", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_enum", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			// CreateEnumAction receives the enum kind and the enum value kind. The toolbox and
			// package variants pass the same pair.
			return new CreateEnumAction(initializer, "rc:Enum", "rc:EnumValue");
		}

		/// <summary>
		/// Toolbar-only enum creation in the "$create" group with 22.
		/// </summary>
		private IAction Create_EnumToolBoxAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 22);
			uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "t_enum", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_enum", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_enum", ResProvider);		   
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_enum_toolbox",  ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			return new CreateEnumAction(initializer, "rc:Enum", "rc:EnumValue");
		}

		/// <summary>
		/// Package-scoped enum creation, limited to rc:Namespace and sharing 150 with the general
		/// action.
		/// </summary>
		private IAction Create_Enum_In_Package_Action() {
		    ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.class.elements", 150);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_enum", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_enum", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_enum", ResProvider);
		    AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_enum_in_package", ActionKind.NodeOriented, uiDescriptor);
		    initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
		    initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
		    initializer.Subjects.Add("rc:Namespace");
			return new CreateEnumAction(initializer, "rc:Enum", "rc:EnumValue");
		}

		/// <summary>
		/// Delegate-as-function creation. It shares the t_delegate image with the delegate
		/// factories but has its own caption and description keys, uses 161 and
		/// CreateFunctionDelegateAction, and sets no Subjects, Diagrams or Language.
		/// </summary>
		private IAction Create_FunctionDelegateAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 161);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_delegate_as_function", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_delegate", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_delegate_as_function", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_delegate_as_function", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			return new CreateFunctionDelegateAction(initializer);
		}

		/// <summary>
		/// General delegate creation with 160. It is the delegate variant that sets Language to
		/// "csharp".
		/// </summary>
		private IAction Create_DelegateAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 160);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_delegate", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_delegate", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_delegate", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_delegate", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			initializer.Language = "csharp";
			return new CreateDelegateAction(initializer);
		}

		/// <summary>
		/// Toolbar-only delegate creation in the "$create" group with 23. Its subjects match the
		/// general delegate action.
		/// </summary>
		private IAction Create_DelegateToolBoxAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 23);
			uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "t_delegate", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_delegate", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_delegate", ResProvider);		   
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_delegate_toolbox",  ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("Class Diagram");
			initializer.Subjects.Add("Package Diagram");
			initializer.Diagrams.Add("Class Diagram");
			initializer.Diagrams.Add("Package Diagram");
			return new CreateDelegateAction(initializer);
		}

		/// <summary>
		/// Package-scoped delegate creation, limited to rc:Namespace and sharing 160 with the
		/// general action.
		/// </summary>
		private IAction Create_Delegate_In_Package_Action() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.class.elements", 160);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_delegate", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_delegate", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_delegate", ResProvider);
		    AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_delegate_in_package", ActionKind.NodeOriented, uiDescriptor);
		    initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
		    initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
		    initializer.Subjects.Add("rc:Namespace");
			return new CreateDelegateAction(initializer);		   
		}

		/// <summary>
		/// Package-scoped delegate-as-function creation. Unlike the other package variants except
		/// the module one, it lists no subjects.
		/// </summary>
		private IAction Create_FunctionDelegate_In_Package_Action() {
		    ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.class.elements", 161);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_delegate_as_function", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_delegate", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_delegate_as_function", ResProvider);
		    AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_delegate_as_function_in_package", ActionKind.NodeOriented, uiDescriptor);
		    initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
		    initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			return new CreateFunctionDelegateAction(initializer);		   
		}

		/// <summary>
		/// Property creation with Ctrl+R (0x20000 | 0x52 = 0x20052), shared with
		/// Create_InsertPropertyAction. The subjects are the four type kinds, rc:Interface among
		/// them.
		/// </summary>
		private IAction Create_PropertyAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 120, (int)(Keys.Control | Keys.R));
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_property", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_property16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_property", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_property", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Interface");
			initializer.Subjects.Add("rc:Struct");
			return new BaseCreateCodeElementAction(initializer, "rc:Property");
		}

		/// <summary>
		/// Indexer creation with 125 and no shortcut, for the same four type kinds as property
		/// creation.
		/// </summary>
		private IAction Create_IndexerAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 125);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_indexer", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_indexer16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_indexer", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_indexer", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Interface");
			initializer.Subjects.Add("rc:Struct");
			initializer.Language = "csharp";
			return new BaseCreateCodeElementAction(initializer, "rc:Indexer");
		}

		/// <summary>
		/// Event creation with 130 and no shortcut, for the same four type kinds.
		/// </summary>
		private IAction Create_EventAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 130);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_event", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_event", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_event", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_event", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Interface");
			initializer.Subjects.Add("rc:Struct");
			initializer.Language = "csharp";
			return new BaseCreateCodeElementAction(initializer, "rc:Event");
		}

		/// <summary>
		/// Operation creation with Ctrl+M (0x20000 | 0x4D = 0x2004D), shared with
		/// Create_InsertOperationAction. It returns a CreateOperationAction rather than a
		/// BaseCreateCodeElementAction.
		/// </summary>
		private IAction Create_OperationAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 115, (int)(Keys.Control | Keys.M));
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_operation", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_operation16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_operation", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_operation", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Interface");
			initializer.Subjects.Add("rc:Struct");
			return new CreateOperationAction(initializer);
		}

		/// <summary>
		/// Constructor creation with 117. Unlike the operation subjects, its subjects leave out
		/// rc:Interface.
		/// </summary>
		private IAction Create_ConstructorAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 117);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_constructor", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_operation16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_constructor", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_constructor", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Struct");
			return new AddConstructorAction(initializer);
		}

		/// <summary>
		/// Reuses the constructor caption, image and description keys and 117. It differs in its id
		/// "$create_static_constructor" and its AddStaticConstructorAction, and it lists no
		/// Subjects.
		/// </summary>
		private IAction Create_StaticConstructorAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 117);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_constructor", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_operation16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_constructor", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_static_constructor", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			return new AddStaticConstructorAction(initializer);
		}

		/// <summary>
		/// Destructor creation with 118. It lists no Subjects.
		/// </summary>
		private IAction Create_DestructorAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 118);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_destructor", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_operation16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_destructor", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_destructor", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			return new AddDestructorAction(initializer);
		}

		/// <summary>
		/// Attribute creation with Ctrl+W (0x20000 | 0x57 = 0x20057), shared with
		/// Create_InsertAttributeAction. It builds a BaseCreateNodeAction, and its subjects leave
		/// out rc:Interface.
		/// </summary>
		private IAction Create_AttributeAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 110, (int)(Keys.Control | Keys.W));
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_attribute", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_attribute16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_attribute", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_attribute", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Struct");
			initializer.Language = "csharp";
			return new BaseCreateNodeAction(initializer, "rc:Attribute");
		}

		/// <summary>
		/// Enum value creation with 111. rc:Enum is its only subject, and it builds a
		/// BaseCreateNodeAction of kind "rc:EnumValue".
		/// </summary>
		private IAction Create_EnumValueAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 111);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_enumvalue", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_enumitem", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_enumvalue", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_enumvalue", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Enum");
			return new BaseCreateNodeAction(initializer, "rc:EnumValue");
		}

		#endregion

		#region Diagram, navigation and insert actions

		/// <summary>
		/// Class diagram creation. Unlike the element factories, it sets label and small and large
		/// image resources and adds InNewDiagramDialog. Its subjects are rc:Namespace, Package
		/// Diagram and Project, not Class Diagram.
		/// </summary>
		private IAction Create_ClassDiagramAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_other_diagram", 50);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_class_diagram", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "class_diagram16", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "class_diagram16", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.LargeImage, "class_diagram32", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Label, "label_create_class_diagram", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_add_class_diagram", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_class_diagram", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InNewDiagramDialog);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Namespace");
			initializer.Subjects.Add("Package Diagram");
			initializer.Subjects.Add("Project");
			// The diagram kind passed to CreateUmlDiagramAction is the same "Class Diagram" string
			// given to the base constructor.
			return new CreateUmlDiagramAction(initializer, "Class Diagram", "uml15", false);
		}

		/// <summary>
		/// Uses the two-argument ActionInitializer, with no ActionKind. The subjects are the member
		/// kinds plus rc:Enum and rc:Delegate; the four class-like kinds are the subjects of
		/// Create_GotoDeclarationMultiAction.
		/// </summary>
		private IAction Create_GotoDeclarationAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$source_navigation", 2);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_goto_declaration", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_goto_declaration", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$open_source", uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Enum");
			initializer.Subjects.Add("rc:Delegate");
			initializer.Subjects.Add("rc:Indexer");
			initializer.Subjects.Add("rc:Event");
			initializer.Subjects.Add("rc:EnumValue");
			initializer.Subjects.Add("rc:Attribute");
			initializer.Subjects.Add("rc:Operation");
			initializer.Subjects.Add("rc:Operator");
			initializer.Subjects.Add("rc:Constructor");
			initializer.Subjects.Add("rc:Destructor");
			initializer.Subjects.Add("rc:Property");
			return new GotoDeclarationAction(initializer);
		}

		/// <summary>
		/// Same subjects and group as Create_GotoDeclarationAction. It differs in its id
		/// "$goto_definition", its caption and image keys, and its GotoDefinitionAction.
		/// </summary>
		private IAction Create_GotoDefinitionAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$source_navigation", 2);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_goto_definition", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_goto_definition", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$goto_definition", uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Enum");
			initializer.Subjects.Add("rc:Delegate");
			initializer.Subjects.Add("rc:Indexer");
			initializer.Subjects.Add("rc:Event");
			initializer.Subjects.Add("rc:EnumValue");
			initializer.Subjects.Add("rc:Attribute");
			initializer.Subjects.Add("rc:Operation");
			initializer.Subjects.Add("rc:Operator");
			initializer.Subjects.Add("rc:Constructor");
			initializer.Subjects.Add("rc:Destructor");
			initializer.Subjects.Add("rc:Property");
			return new GotoDefinitionAction(initializer);
		}

		/// <summary>
		/// Its group is "$go_to_declaration" while its id is "$goto_declaration". Its subjects are
		/// only the four class-like kinds that the member-level declaration action leaves out.
		/// </summary>
		private IAction Create_GotoDeclarationMultiAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$go_to_declaration", 2);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_goto_declaration", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_goto_declaration", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$goto_declaration", uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Interface");
			initializer.Subjects.Add("rc:Struct");
			return new GotoDeclarationActionMulti(initializer);
		}

		/// <summary>
		/// Has no caption or image resources. It builds a GotoDeclarationAction whose subjects are
		/// the union of the two declaration lists: the four class-like kinds plus the member, enum
		/// and delegate kinds.
		/// </summary>
		private IAction Create_GotoDefinitionDefaultAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$source_navigation", 2);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$goto_definition_default", uiDescriptor);
			// ActionUseArea.Invisible is the only use area here, so this action names no menu or
			// toolbar area.
			initializer.UseAreas.Add(ActionUseArea.Invisible);
			initializer.Subjects.Add("rc:Class");
			initializer.Subjects.Add("rc:AssociationClass");
			initializer.Subjects.Add("rc:Interface");
			initializer.Subjects.Add("rc:Struct");
			initializer.Subjects.Add("rc:Enum");
			initializer.Subjects.Add("rc:Delegate");
			initializer.Subjects.Add("rc:Indexer");
			initializer.Subjects.Add("rc:Event");
			initializer.Subjects.Add("rc:EnumValue");
			initializer.Subjects.Add("rc:Attribute");
			initializer.Subjects.Add("rc:Operation");
			initializer.Subjects.Add("rc:Operator");
			initializer.Subjects.Add("rc:Constructor");
			initializer.Subjects.Add("rc:Destructor");
			initializer.Subjects.Add("rc:Property");
			return new GotoDeclarationAction(initializer);
		}

		/// <summary>
		/// Model view selection for diagram objects: "Object" is the only subject, in the
		/// "$diagram.basic.object" group with 12.
		/// </summary>
		private IAction Create_SelectInModelViewAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.object", 12);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_select_class_in_model_view", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.select_class_in_model_view", uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.Subjects.Add("Object");
			return new SelectInModelViewAction(initializer);
		}

		/// <summary>
		/// Insert factories list member kinds as subjects, while Create_OperationAction, which
		/// shares Ctrl+M with this one, lists the type kinds.
		/// </summary>
		private IAction Create_InsertOperationAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 10, (int)(Keys.Control | Keys.M));
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_operation", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_operation16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_operation", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_operation", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Operation");
			initializer.Subjects.Add("rc:Attribute");
			initializer.Subjects.Add("rc:Operator");
			initializer.Subjects.Add("rc:Constructor");
			initializer.Subjects.Add("rc:Destructor");
			initializer.Subjects.Add("rc:Event");
			initializer.Subjects.Add("rc:Property");
			initializer.Subjects.Add("rc:Indexer");
			return new InsertOperationAction(initializer);
		}

		/// <summary>
		/// Keys.Insert on its own (0x2D, 45) is shared by the insert constructor, event, indexer
		/// and enum value actions. Each of these four lists only its own kind as subject.
		/// </summary>
		private IAction Create_InsertConstructorAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 16, (int)Keys.Insert);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_constructor", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_operation16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_constructor", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_constructor", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Constructor");
			return new InsertConstructorAction(initializer, "rc:Constructor");
		}

		/// <summary>
		/// Inserts an event through CreateMemberAction with kind "rc:Event", using 17 in the insert
		/// group.
		/// </summary>
		private IAction Create_InsertEventAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 17, (int)Keys.Insert);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_event", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_event", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_event", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_event", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Event");
			return new CreateMemberAction(initializer, "rc:Event");
		}

		/// <summary>
		/// Inserts an indexer through CreateMemberAction with kind "rc:Indexer", using 18 in the
		/// insert group.
		/// </summary>
		private IAction Create_InsertIndexerAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 18, (int)Keys.Insert);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_indexer", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_indexer16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_indexer", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_indexer", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Indexer");
			return new CreateMemberAction(initializer, "rc:Indexer");
		}

		/// <summary>
		/// Inserts an enum value through CreateMemberAction with kind "rc:EnumValue", using 19 in
		/// the insert group.
		/// </summary>
		private IAction Create_InsertEnumValueAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 19, (int)Keys.Insert);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_enum_value", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "t_enumitem", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_add_enum_value", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_enum_value", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:EnumValue");
			return new CreateMemberAction(initializer, "rc:EnumValue");
		}

		/// <summary>
		/// The only insert factory that builds a BaseCreateMemberAction; the other kinds use
		/// CreateMemberAction. It shares Ctrl+W with Create_AttributeAction and uses 15 in the
		/// insert group.
		/// </summary>
		private IAction Create_InsertAttributeAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 15, (int)(Keys.Control | Keys.W));
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_attribute", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_attribute16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_attribute", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_attribute", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Attribute");
			initializer.Subjects.Add("rc:Operation");
			initializer.Subjects.Add("rc:Operator");
			initializer.Subjects.Add("rc:Constructor");
			initializer.Subjects.Add("rc:Destructor");
			initializer.Subjects.Add("rc:Event");
			initializer.Subjects.Add("rc:Property");
			initializer.Subjects.Add("rc:Indexer");
			initializer.Subjects.Add("rc:Operation");
			return new BaseCreateMemberAction(initializer, "rc:Attribute");
		}

		/// <summary>
		/// Inserts a property with Ctrl+R and 12. Its subjects are the member kinds, with
		/// rc:Property listed first.
		/// </summary>
		private IAction Create_InsertPropertyAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 12, (int)(Keys.Control | Keys.R));
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_add_property", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_property16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_property", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_property", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Property");
			initializer.Subjects.Add("rc:Attribute");
			initializer.Subjects.Add("rc:Operation");
			initializer.Subjects.Add("rc:Operator");
			initializer.Subjects.Add("rc:Constructor");
			initializer.Subjects.Add("rc:Destructor");
			initializer.Subjects.Add("rc:Event");
			initializer.Subjects.Add("rc:Indexer");
			return new CreateMemberAction(initializer, "rc:Property");
		}

		/// <summary>
		/// Sets no text or image resources. It inserts through CreateMemberAction with kind
		/// "rc:Class", shares Ctrl+L with the class creation actions, and takes the member subject
		/// list that the attribute insert uses.
		/// </summary>
		private IAction Create_InsertClassAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 20, (int)(Keys.Control | Keys.L));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_class", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Attribute");
			initializer.Subjects.Add("rc:Operation");
			initializer.Subjects.Add("rc:Operator");
			initializer.Subjects.Add("rc:Constructor");
			initializer.Subjects.Add("rc:Destructor");
			initializer.Subjects.Add("rc:Event");
			initializer.Subjects.Add("rc:Property");
			initializer.Subjects.Add("rc:Indexer");
			initializer.Subjects.Add("rc:Operation");
			return new CreateMemberAction(initializer, "rc:Class");
		}

		/// <summary>
		/// Same shape as Create_InsertClassAction but with kind "rc:Interface", 21 and
		/// Ctrl+Shift+L.
		/// </summary>
		private IAction Create_InsertInterfaceAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.insert", 21, (int)(Keys.Control | Keys.Shift | Keys.L));
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$diagram.class.add_interface", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			initializer.Subjects.Add("rc:Attribute");
			initializer.Subjects.Add("rc:Operation");
			initializer.Subjects.Add("rc:Operator");
			initializer.Subjects.Add("rc:Constructor");
			initializer.Subjects.Add("rc:Destructor");
			initializer.Subjects.Add("rc:Event");
			initializer.Subjects.Add("rc:Property");
			initializer.Subjects.Add("rc:Indexer");
			initializer.Subjects.Add("rc:Operation");
			return new CreateMemberAction(initializer, "rc:Interface");
		}

		#endregion

		#region Insert special actions
		/// <summary>
		/// General module creation with 155, built as a CreateModuleAction.
		/// </summary>
		private IAction Create_ModuleAction() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 155);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_module", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_module16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_module", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_module", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			return new CreateModuleAction(initializer);
		}

		/// <summary>
		/// Package-group twin of Create_ModuleAction with the same resources and 155. It differs in
		/// its id "$create_module_in_package" and group, and like the general one it lists no
		/// subjects.
		/// </summary>
		private IAction Create_ModuleAction2() {
			ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.class.elements", 155);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_module", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_module16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_module", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_module_in_package", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			return new CreateModuleAction(initializer);
		}

		/// <summary>
		/// Procedure creation under the id "$create_subroutine" with 116. It reuses the operation
		/// image tb_operation16.
		/// </summary>
		private IAction Create_ProcAction() {
		    ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 116);
			uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_procedure", ResProvider);
			uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_operation16", ResProvider);
			uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_procedure", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_subroutine", ActionKind.NodeOriented, uiDescriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
			return new CreateProcAction(initializer);
		}

		#endregion


		/// <summary>
		/// Static initializers run in textual order, so an alias such as classNameCol1 must stay
		/// below the array it copies; moved above it, the alias would hold null. An alias copies
		/// the reference, not the elements, so changing an element through either name changes
		/// both. This list holds the 17 element and member kinds plus Class Diagram.
		/// </summary>
		private static string[] classNameCol = new string[] { "rc:Class", "rc:AssociationClass", "rc:AssociationClassLinkAspect", "rc:Interface", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Indexer", "rc:Event", "rc:EnumValue", "rc:Attribute", "rc:Property", "rc:Operation", "rc:Operator", "rc:Constructor", "rc:Destructor", "Class Diagram"};
		private static string[] classNameCol1 = classNameCol;
		/// <summary>
		/// The eight type-level kinds and both diagram kinds, with no members; also reached through
		/// aggregationLinkCol.
		/// </summary>
		private static string[] classNameCol2 = new string[] { "rc:Class", "rc:AssociationClass", "rc:AssociationClassLinkAspect", "rc:Interface", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "Class Diagram", "Package Diagram"};
		/// <summary>
		/// The widest list, with 26 entries: classNameCol plus Object, Package Diagram and six link
		/// kinds. It is also reached through selectInModelViewSubject and show_hideSubjects.
		/// </summary>
		private static string[] classNameCol3 = new string[] { "rc:Class", "rc:AssociationClass", "rc:AssociationClassLinkAspect", "rc:Interface", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Indexer", "rc:Event", "rc:EnumValue", "rc:Attribute", "rc:Property", "rc:Operation", "rc:Operator", "rc:Constructor", "rc:Destructor", "Object", "Class Diagram", "Package Diagram", "rc:association_end", "rc:sc:DependencyLink", "rc:sc:AssociationLink", "rc:sc:GeneralizationLink", "rc:sc:ImplementationLink", "rc:sc:AssociationClassConnectorAspect"};
		/// <summary>
		/// The eight type-level kinds, Object and five link kinds;
		/// rc:sc:AssociationClassConnectorAspect is not included.
		/// </summary>
		private static string[] arrangeLinksSubjects = new string[] { "rc:Class", "rc:AssociationClass", "rc:AssociationClassLinkAspect", "rc:Interface", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "Object", "rc:sc:AssociationLink", "rc:association_end", "rc:sc:DependencyLink", "rc:sc:GeneralizationLink", "rc:sc:ImplementationLink"};
		/// <summary>
		/// The eight type-level kinds plus Object. Alignment, partial layout and inner substructure
		/// layout all read this one array.
		/// </summary>
		private static string[] alignSubjects = new string[] { "rc:Class", "rc:AssociationClass", "rc:AssociationClassLinkAspect", "rc:Interface", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "Object"};		
		/// <summary>
		/// The 17 element and member kinds, Object and both diagram kinds. The three hyperlink
		/// entries read this list.
		/// </summary>
		private static string[] namespaceNameCol = new string[] { "rc:Class", "rc:AssociationClass", "rc:AssociationClassLinkAspect", "rc:Interface", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Indexer", "rc:Event", "rc:EnumValue", "rc:Attribute", "rc:Property", "rc:Operation", "rc:Operator", "rc:Constructor", "rc:Destructor", "Object", "Class Diagram", "Package Diagram"};
		/// <summary>
		/// Type kinds other than rc:Delegate, plus Project and both diagram kinds; used by $paste.
		/// </summary>
		private static string[] projectNameCol = new string[] { "rc:Class", "rc:AssociationClass", "rc:AssociationClassLinkAspect", "rc:Interface", "rc:Namespace", "rc:Struct", "rc:Enum", "Project", "Class Diagram", "Package Diagram"};
		private static string[] projectNameCol2 = new string[] { "rc:Class", "rc:Interface", "rc:Struct", "rc:Namespace", "rc:Enum", "Project", "Class Diagram", "Package Diagram"};
		private static string[] aggregationLinkCol = classNameCol2;
		private static string[] asShortcutSubjects = classNameCol3;		
		/// <summary>
		/// Holds the same 20 strings as namespaceNameCol but is a separate array, so editing one
		/// list does not change the other.
		/// </summary>
		private static string[] CustomPropertyEditorSubjects = new string[] { "rc:Class", "rc:AssociationClass", "rc:AssociationClassLinkAspect", "rc:Interface", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Indexer", "rc:Event", "rc:EnumValue", "rc:Attribute", "rc:Property", "rc:Operation", "rc:Operator", "rc:Constructor", "rc:Destructor", "Object", "Class Diagram", "Package Diagram"};
		/// <summary>
		/// The 17 element and member kinds plus rc:Module, with no Object and no diagram kinds.
		/// </summary>
		private static string[] constraintEditorSubjects = new string[] { "rc:Class", "rc:AssociationClass", "rc:AssociationClassLinkAspect", "rc:Interface", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Indexer", "rc:Event", "rc:EnumValue", "rc:Attribute", "rc:Property", "rc:Operation", "rc:Operator", "rc:Constructor", "rc:Destructor", "rc:Module"};
		private static string[] selectInModelViewSubject = classNameCol3;
		private static string[] partialLayoutSubjects = alignSubjects;
		private static string[] layoutInnerSubstructureSubjects = alignSubjects;
		/// <summary>
		/// classNameCol3 without the two diagram kinds: 24 entries covering elements, members,
		/// Object and six link kinds.
		/// </summary>
		private static string[] hideActionSubjects = new string[] { "rc:Class", "rc:AssociationClass", "rc:AssociationClassLinkAspect", "rc:Interface", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Indexer", "rc:Event", "rc:EnumValue", "rc:Attribute", "rc:Property", "rc:Operation", "rc:Operator", "rc:Constructor", "rc:Destructor", "Object", "rc:sc:AssociationLink", "rc:association_end", "rc:sc:DependencyLink", "rc:sc:GeneralizationLink", "rc:sc:ImplementationLink", "rc:sc:AssociationClassConnectorAspect"};
		/// <summary>
		/// Only the six link kinds, rc:sc:AssociationClassConnectorAspect among them.
		/// </summary>
		private static string[] deleteSelectedLinkPointSubjects = new string[] { "rc:sc:AssociationLink", "rc:association_end", "rc:sc:DependencyLink", "rc:sc:GeneralizationLink", "rc:sc:ImplementationLink", "rc:sc:AssociationClassConnectorAspect"};
		private static string[] openDiagramActionSubjects = new string [] {"Class Diagram", "Package Diagram", "rc:Namespace"};
		private static string[] show_hideSubjects  = classNameCol3;
		/// <summary>
		/// The 17 element and member kinds, Object and five link kinds, without
		/// rc:sc:AssociationClassConnectorAspect or diagram kinds.
		/// </summary>
		private static string[] displayOnDiagramActionNameCol = new string[] { "rc:Class", "rc:AssociationClass", "rc:AssociationClassLinkAspect", "rc:Interface", "rc:Namespace", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Indexer", "rc:Event", "rc:EnumValue", "rc:Attribute", "rc:Property", "rc:Operation", "rc:Operator", "rc:Constructor", "rc:Destructor", "Object", "rc:association_end", "rc:sc:AssociationLink", "rc:sc:GeneralizationLink", "rc:sc:DependencyLink", "rc:sc:ImplementationLink"};
		/// <summary>
		/// Five link kinds plus DesignPatternLink; no element kinds.
		/// </summary>
		private static string[] displayLinkDestinationActionNameCol = new string[] { "rc:association_end", "rc:sc:AssociationLink", "rc:sc:GeneralizationLink", "rc:sc:ImplementationLink", "rc:sc:DependencyLink", "DesignPatternLink"};
		/// <summary>
		/// Compared with namespaceNameCol, adds five link kinds and DesignPatternLink and leaves
		/// out both diagram kinds and rc:Operator.
		/// </summary>
		private static string[] renameElementActionSubject = new string [] { "rc:Class", "rc:AssociationClass", "rc:AssociationClassLinkAspect", "rc:Interface", "rc:Struct", "rc:Enum", "rc:Delegate", "rc:Indexer", "rc:Event", "rc:EnumValue", "rc:Namespace", "rc:Attribute", "rc:Property", "rc:Operation", "rc:Constructor", "rc:Destructor", "Object", "rc:association_end", "rc:sc:AssociationLink", "rc:sc:GeneralizationLink", "rc:sc:ImplementationLink", "rc:sc:DependencyLink", "DesignPatternLink"};
	}
}
