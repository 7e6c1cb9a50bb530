/*
 * Registers what the UML 2.0 use case diagram offers in the action system, all from the
 * constructor in a fixed order through the base provider: one menu group, then thirteen actions,
 * then a list of action infos. The create actions come in families. In-package variants serve
 * namespaces and projects. Out variants sit on the diagram in the main menu and toolbar.
 * Toolbox-only palette variants also accept namespaces. Action infos bind shared action ids such
 * as cut, delete or routing to the element kind arrays held as static constants at the end of the
 * class.
 */
using System.Drawing;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions;
using Elrevia.Together.Diagram.Basics.Actions;
using ActionInitializer = Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.Actions
{
	/// <summary>
	/// Keyed to the "UseCaseDiagram20" kind through the base constructor; the group argument comes
	/// from the module and is passed on unchanged.
	/// </summary>
	internal class ActionProvider : BaseActionExtensionProvider
	{
		/// <summary>
		/// The static kind arrays are already set when this runs, because static field initializers
		/// complete before any instance constructor, so AddActionInfos can read them.
		/// </summary>
		public ActionProvider(string group)
			: base("UseCaseDiagram20", group)
		{
			// The group goes in first; the three in-package create actions name
			// "$diagram.usecase20.elements" as their descriptor group.
			this.AddActionGroups();
			this.AddActions();
			this.AddActionInfos();
		}

		private void AddActionGroups()
		{
			// The caption is read through ResProvider under a resource key, and the group names
			// "$diagram.elements" as its last argument.
			base.AddActionGroup(new ActionGroup("$diagram.usecase20.elements", 80, true, base.ResProvider.GetString("menu_text_diagram.use_case20.elements"), "$diagram.elements"));
		}

		private void AddActions()
		{
			// Added in this order: in-package, palette, then out variants, the extension point,
			// the two links and the diagram; GetCreateUsecaseClassifierAction is the out variant
			// for the subject.
			base.AddAction(this.GetCreateSubjectActionIn());
			base.AddAction(this.GetCreateActorActionIn());
			base.AddAction(this.GetCreateUseCaseActionIn());
			base.AddAction(this.GetCreateSubjectActionPalette());
			base.AddAction(this.GetCreateActorActionPalette());
			base.AddAction(this.GetCreateUseCaseActionPalette());
			base.AddAction(this.GetCreateUsecaseClassifierAction());
			base.AddAction(this.GetCreateActorActionOut());
			base.AddAction(this.GetCreateUseCaseActionOut());
			base.AddAction(this.GetCreateExtensionPointAction());
			base.AddAction(this.GetCreateExtendAction());
			base.AddAction(this.GetCreateIncludeAction());
			base.AddAction(this.GetCreateDiagramAction());
		}

		private void AddActionInfos()
		{
			// Association and generalization come from shared ids bound here with the diagram
			// kind, and are bound again further down with toolbar priorities.
			base.AddActionInfo(new ActionInfo("$create_association_link_20", null, new string[] { "UseCaseDiagram20" }));
			base.AddActionInfo(new ActionInfo("$create_generalization_link_20", null, new string[] { "UseCaseDiagram20" }));
			// Cut and copy cover the node kinds and the diagram but no link kind, while paste is
			// narrower, with only use cases, subjects and the diagram.
			base.AddActionInfo(new ActionInfo("$cut", ALL_ELEMENT_KINDS, null));
			base.AddActionInfo(new ActionInfo("$copy", ALL_ELEMENT_KINDS, null));
			base.AddActionInfo(new ActionInfo("$paste", PASTE_ELEMENT_KINDS, null));
			// Delete uses the widest list, which adds classifierBehavior and the five link kinds
			// to the contents of ALL_ELEMENT_KINDS.
			base.AddActionInfo(new ActionInfo("$delete", USECASE_CUSTOMIZED_DELETE_ELEMENT_KINDS, null));

			base.AddActionInfo(new ActionInfo("$delete_from_view", ALL_ELEMENT_KINDS, null));

			// This overload takes a single kind string instead of an array.
			base.AddActionInfo(new ActionInfo("$paste_shortcut", "UseCaseDiagram20"));
			// $create_note is registered twice: here for the diagram, and again below for
			// UseCaseClassifier20.
			base.AddActionInfo(new ActionInfo("$create_note", new string[] { "UseCaseDiagram20" }, new string[] { "UseCaseDiagram20" }));
			base.AddActionInfo(new ActionInfo("$create_note_link", null, new string[] { "UseCaseDiagram20" }));
			base.AddActionInfo(new ActionInfo("$create_note", "UseCaseClassifier20"));
			// Activity and interaction creation are offered only on use cases.
			base.AddActionInfo(new ActionInfo("$create_activity_20", "UseCase20"));
			base.AddActionInfo(new ActionInfo("$create_interaction_20", "UseCase20"));
			base.AddActionInfo(new ActionInfo("$add_as_shortcut", ALL_ELEMENT_KINDS, null));
			base.AddActionInfo(new ActionInfo("$navigate_to_element", ALL_ELEMENT_KINDS, null));
			// USECASE_ELEMENT_KINDS holds only the diagram kind, so $open_diagram applies to the
			// diagram alone.
			base.AddActionInfo(new ActionInfo("$open_diagram", USECASE_ELEMENT_KINDS, null));
			base.AddActionInfo(new ActionInfo("$show_elements_on_diagram", SHOW_HIDE_ELEMENT_KINDS, null));
			base.AddActionInfo(new ActionInfo("$rename_element", SHOW_HIDE_ELEMENT_KINDS, null));
			base.AddActionInfo(new ActionInfo("$rename_diagram", "UseCaseDiagram20"));
			base.AddActionInfo(new ActionInfo("$update_diagram", "UseCaseDiagram20"));
			base.AddActionInfo(new ActionInfo("$edit_custom_properties", USECASE_CUSTOMIZED_DELETE_ELEMENT_KINDS, null));
			base.AddActionInfo(new ActionInfo("$select_element_in_model_view", USECASE_CUSTOMIZED_DELETE_ELEMENT_KINDS, null));
			base.AddActionInfo(new ActionInfo("$select_all", "UseCaseDiagram20"));
			// $hide uses the show/hide list, while $show_hide uses the delete list, which also
			// contains UseCaseDiagram20.
			base.AddActionInfo(new ActionInfo("$hide", SHOW_HIDE_ELEMENT_KINDS));
			base.AddActionInfo(new ActionInfo("$show_hide", USECASE_CUSTOMIZED_DELETE_ELEMENT_KINDS));
			base.AddActionInfo(new ActionInfo("$hyperlinks", ALL_ELEMENT_KINDS, null));
			base.AddActionInfo(new ActionInfo("$hyperlinks.dynamic", ALL_ELEMENT_KINDS, null));
			base.AddActionInfo(new ActionInfo("$hyperlink_to_new_diagram", ALL_ELEMENT_KINDS, null));
			// Size optimizing and routing of selected links take the four node kinds; routing one
			// link and deleting a link point take only Extend20 and Include20.
			base.AddActionInfo(new ActionInfo("$optimize_selected_size", OPTIMIZE_SIZE_ELEMENT_KINDS));
			base.AddActionInfo(new ActionInfo("$do_route_sel_links", DEFAULT_ROUTE_ELEMENT_KINDS));
			base.AddActionInfo(new ActionInfo("$do_route_link", LINE_ELEMENT_KINDS));
			base.AddActionInfo(new ActionInfo("$delete_link_point", LINE_ELEMENT_KINDS));

			// PriorityOnly infos add only a toolbar value: 40 for generalization and 165 for
			// association, set beside the create actions' descriptor values of 10 to 30, 150 and
			// 160.
			UIDescriptorInfo descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "UseCaseDiagram20", 40);
			base.AddActionInfo(new ActionInfo("$create_generalization_link_20", descriptorInfo));

			descriptorInfo = new UIDescriptorInfo(DescriptorInfoType.PriorityOnly, ActionUseArea.InDiagramToolBar, "UseCaseDiagram20", 165);
			base.AddActionInfo(new ActionInfo("$create_association_link_20", descriptorInfo));

			// Alignment actions are registered through the base helper instead of one ActionInfo
			// per id.
			base.RegisterAlignmentActions(ALL_ALIGN_ACTIONS_ELEMENT_KINDS);
			// Both layout actions take the four node kinds, while arranging links takes nodes,
			// classifierBehavior and link kinds but neither ExtensionPoint20 nor the diagram.
			base.AddActionInfo(new ActionInfo("$do_partial_layout", ELEMENTS_WITHOUT_INNER_ELEMENTS, null));
			base.AddActionInfo(new ActionInfo("$layout_inner_substructure", ELEMENTS_WITHOUT_INNER_ELEMENTS, null));

			base.AddActionInfo(new ActionInfo("$arrange_links", USECASE_ELEMENTS_KINDS, null));
		}

		/// <summary>
		/// Out variant for the subject under id "$create_subject_20": main menu and toolbar on use
		/// case diagrams, creating UseCaseClassifier20 with the fixed gray 200,200,200 and
		/// Color.Empty as the second color.
		/// </summary>
		private IAction GetCreateUsecaseClassifierAction()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 15);
			ActionInitializer initializer = new ActionInitializer("$create_subject_20", ActionKind.NodeOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("UseCaseDiagram20");
			initializer.Subjects.Add("UseCaseDiagram20");
			return new BaseCreateNodeActionWithSpecColors(initializer, "UseCaseClassifier20", "uml20", Color.FromArgb(200, 200, 200), System.Drawing.Color.Empty);
		}

		/// <summary>
		/// Toolbox-only twin of the subject action with the same kind and colors, whose subjects
		/// also include namespaces.
		/// </summary>
		private IAction GetCreateSubjectActionPalette()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 15);
			ActionInitializer initializer = new ActionInitializer("$create_subject_20_toolbox", ActionKind.NodeOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("UseCaseDiagram20");
			initializer.Subjects.Add("UseCaseDiagram20");
			initializer.Subjects.Add("rc:design:Namespace20");
			return new BaseCreateNodeActionWithSpecColors(initializer, "UseCaseClassifier20", "uml20", Color.FromArgb(200, 200, 200), System.Drawing.Color.Empty);
		}

		/// <summary>
		/// In-package variant with no diagram restriction, namespaces and projects as subjects, and
		/// the value 15, between actor at 10 and use case at 20, in the use case elements group.
		/// </summary>
		private IAction GetCreateSubjectActionIn()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.usecase20.elements", 15);
			ActionInitializer initializer = new ActionInitializer("$create_subject_20_in_package", ActionKind.NodeOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Subjects.Add("rc:design:Namespace20");
			initializer.Subjects.Add("Project");
			return new CreateUmlNodeAction(initializer, "UseCaseClassifier20", "uml20");
		}

		/// <summary>
		/// Same shape as the in-package subject action, creating Actor20 at value 10.
		/// </summary>
		private IAction GetCreateActorActionIn()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.usecase20.elements", 10);
			ActionInitializer initializer = new ActionInitializer("$create_actor_20_in_package", ActionKind.NodeOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Subjects.Add("rc:design:Namespace20");
			initializer.Subjects.Add("Project");
			return new CreateUmlNodeAction(initializer, "Actor20", "uml20");
		}

		/// <summary>
		/// Creates Actor20 through the plain BaseCreateNodeAction, without the "uml20" argument or
		/// the colors the subject variants pass.
		/// </summary>
		private IAction GetCreateActorActionOut()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 10);
			ActionInitializer initializer = new ActionInitializer("$create_actor_20", ActionKind.NodeOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("UseCaseDiagram20");
			initializer.Subjects.Add("UseCaseDiagram20");
			return new BaseCreateNodeAction(initializer, "Actor20");
		}

		/// <summary>
		/// Toolbox-only twin of the out actor action, with namespaces as an extra subject.
		/// </summary>
		private IAction GetCreateActorActionPalette()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 10);
			ActionInitializer initializer = new ActionInitializer("$create_actor_20_toolbox", ActionKind.NodeOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("UseCaseDiagram20");
			initializer.Subjects.Add("UseCaseDiagram20");
			initializer.Subjects.Add("rc:design:Namespace20");
			return new BaseCreateNodeAction(initializer, "Actor20");
		}

		/// <summary>
		/// All three use case variants go through CreateUsecaseAction, so each also tries to add a
		/// Behavior child and a classifierBehavior link; the palette and out variants accept
		/// UseCaseClassifier20 as a subject.
		/// </summary>
		private IAction GetCreateUseCaseActionPalette()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 20);
			ActionInitializer initializer = new ActionInitializer("$create_usecase_20_toolbox", ActionKind.NodeOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("UseCaseDiagram20");
			initializer.Subjects.Add("UseCaseDiagram20");
			initializer.Subjects.Add("UseCaseClassifier20");
			initializer.Subjects.Add("rc:design:Namespace20");
			return new CreateUsecaseAction(initializer);
		}

		private IAction GetCreateUseCaseActionOut()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 20);
			ActionInitializer initializer = new ActionInitializer("$create_usecase_20", ActionKind.NodeOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("UseCaseDiagram20");
			initializer.Subjects.Add("UseCaseDiagram20");
			initializer.Subjects.Add("UseCaseClassifier20");
			return new CreateUsecaseAction(initializer);
		}

		private IAction GetCreateUseCaseActionIn()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.usecase20.elements", 20);
			ActionInitializer initializer = new ActionInitializer("$create_usecase_20_in_package", ActionKind.NodeOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Subjects.Add("rc:design:Namespace20");
			initializer.Subjects.Add("Project");
			return new CreateUsecaseAction(initializer);
		}

		/// <summary>
		/// Extension points take only UseCase20 as subject and carry no diagram restriction.
		/// </summary>
		private IAction GetCreateExtensionPointAction()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 30);
			ActionInitializer initializer = new ActionInitializer("$create_extension_point_20", ActionKind.NodeOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Subjects.Add("UseCase20");
			return new BaseCreateNodeAction(initializer, "ExtensionPoint20");
		}

		/// <summary>
		/// Link actions are LinkOriented and toolbox-only on use case diagrams: Extend20 at 150
		/// here and Include20 at 160 below.
		/// </summary>
		private IAction GetCreateExtendAction()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 150);
			ActionInitializer initializer = new ActionInitializer("$create_extends_link_20", ActionKind.LinkOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("UseCaseDiagram20");
			return new BaseCreateLinkAction(initializer, "Extend20");
		}

		private IAction GetCreateIncludeAction()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 160);
			ActionInitializer initializer = new ActionInitializer("$create_includes_link_20", ActionKind.LinkOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
			initializer.Diagrams.Add("UseCaseDiagram20");
			return new BaseCreateLinkAction(initializer, "Include20");
		}

		/// <summary>
		/// Offered only in the new-diagram dialog for namespaces and projects, at 105 in the
		/// create-other-diagram group.
		/// </summary>
		private IAction GetCreateDiagramAction()
		{
			ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_other_diagram", 105);
			ActionInitializer initializer = new ActionInitializer("$create_usecase_diagram_20", ActionKind.NodeOriented, descriptor);
			initializer.UseAreas.Add(ActionUseArea.InNewDiagramDialog);
			initializer.Subjects.Add("rc:design:Namespace20");
			initializer.Subjects.Add("Project");
			return new Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions.CreateUml20DiagramAction(initializer, "UseCaseDiagram20");
		}

		#region Constants
		/// <summary>
		/// Node kinds plus the diagram but no link kinds, used by cut, copy, removal from view,
		/// shortcut, navigation and hyperlink actions.
		/// </summary>
		private static string[] ALL_ELEMENT_KINDS = new string[]
        {
            "Actor20",
            "UseCase20",
            "UseCaseClassifier20",
            "Behavior",
            "ExtensionPoint20",
            "UseCaseDiagram20"
        };
		/// <summary>
		/// Used only for $paste.
		/// </summary>
		private static string[] PASTE_ELEMENT_KINDS = new string[]
        {
            "UseCase20",
            "UseCaseClassifier20",
            "UseCaseDiagram20"
        };
		private static string[] USECASE_ELEMENT_KINDS = new string[]
        {
            "UseCaseDiagram20"
        };
		/// <summary>
		/// Nodes, classifierBehavior and the link kinds without the diagram, used for showing,
		/// renaming and hiding.
		/// </summary>
		private static string[] SHOW_HIDE_ELEMENT_KINDS = new string[]
        {
            "Actor20",
            "UseCase20",
            "ExtensionPoint20",
            "UseCaseClassifier20",
            "Behavior",
            "classifierBehavior",
            "Generalization20",
            "Implementation20",
            "KernelAssociation20",
            "Extend20",
            "Include20"
        };
		/// <summary>
		/// This list and the next two with the same four node kinds are separate arrays, one per
		/// action family.
		/// </summary>
		private static string[] ALL_ALIGN_ACTIONS_ELEMENT_KINDS = new string[]
        {
            "Actor20",
            "UseCase20",
            "UseCaseClassifier20",
            "Behavior"
        };
		private static string[] ELEMENTS_WITHOUT_INNER_ELEMENTS = new string[]
        {
            "Actor20",
            "UseCase20",
            "UseCaseClassifier20",
            "Behavior"
        };
		/// <summary>
		/// Matches SHOW_HIDE_ELEMENT_KINDS without ExtensionPoint20 and is used only for
		/// $arrange_links.
		/// </summary>
		private static string[] USECASE_ELEMENTS_KINDS = new string[]
        {
            "Actor20",
            "UseCase20",
            "UseCaseClassifier20",
            "Behavior",
            "classifierBehavior",
            "Generalization20",
            "Implementation20",
            "KernelAssociation20",
            "Extend20",
            "Include20"
        };
		/// <summary>
		/// The widest list, also used for custom properties, model-view selection and $show_hide.
		/// </summary>
		private static string[] USECASE_CUSTOMIZED_DELETE_ELEMENT_KINDS = new string[]
        {
            "Actor20",
            "UseCase20",
            "ExtensionPoint20",
            "UseCaseClassifier20",
            "Behavior",
            "classifierBehavior",
            "Generalization20",
            "Implementation20",
            "KernelAssociation20",
            "Extend20",
            "Include20",
            "UseCaseDiagram20"
        };
		/// <summary>
		/// The same four node kinds again, used only for $optimize_selected_size.
		/// </summary>
		private static string[] OPTIMIZE_SIZE_ELEMENT_KINDS = new string[]
        {
            "Actor20",
            "UseCase20",
            "UseCaseClassifier20",
            "Behavior"
        };
		/// <summary>
		/// The same four node kinds again, used only for $do_route_sel_links.
		/// </summary>
		private static string[] DEFAULT_ROUTE_ELEMENT_KINDS = new string[]
        {
            "Actor20",
            "UseCase20",
            "UseCaseClassifier20",
            "Behavior"
        };
		/// <summary>
		/// Link kinds used for routing a single link and deleting link points.
		/// </summary>
		private static string[] LINE_ELEMENT_KINDS = new string[]
        {
            "Extend20",
            "Include20"
        };
		#endregion
	}
}
