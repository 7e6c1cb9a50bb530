/*
 * Registers the use case diagram's creation actions with the base provider, along with the
 * per-type lists that say which shared editing commands apply to which elements. The constructor
 * works in three steps. First it adds the use case elements menu group. Then it builds and adds
 * each creation action. Last it adds ActionInfo entries that map shared command ids, such as cut,
 * delete or rename, to the metaclass names they accept. Actor, use case and system boundary each
 * get three creation actions: an on-diagram context menu entry, a diagram toolbar button, and an
 * in-package entry for namespaces and projects, which is the only one gated by the license check.
 * Several of the static type arrays at the end are the same array object under another name.
 */
using System;
using System.Drawing;
using Elrevia.Together.Diagram.Basics.Actions;
using static Elrevia.Together.InternalAPI.License.LicenseManagerAccess;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Actions
{
    /// <summary>
    /// Every factory method below follows one pattern: fill an ActionUIDescriptor from resource
    /// keys, fill an ActionInitializer with use areas, diagrams and subjects, then wrap both in a
    /// create-node, create-link or create-diagram action.
    /// </summary>
    class UseCaseDiagramActionsExtensionProvider : BaseActionExtensionProvider
    {
        /// <summary>
        /// Used in three roles: as the diagram filter in initializer.Diagrams, as a subject type in
        /// initializer.Subjects, and as an element type in the ActionInfo lists.
        /// </summary>
        private const string DIAGRAM_TYPE = "Use Case Diagram";
        /// <summary>
        /// These metaclass names are passed to the create actions and fill the static type arrays,
        /// so each string must match the name the element type is registered under.
        /// </summary>
        private const string METACLASS_ACTOR = "Actor";
        private const string METACLASS_USECASE = "Use Case";
        private const string METACLASS_SYSTEMBOUNDARY = "System Boundary";
        private const string METACLASS_EXTENSION_POINT = "Extension Point";
        private const string METACLASS_EXTENDS_LINK = "Extends Link";
        private const string METACLASS_INCLUDES_LINK = "Includes Link";
        /// <summary>
        /// Passed only to CreateUmlNodeAction and BaseCreateNodeActionWithSpecColors; the plain
        /// BaseCreateNodeAction and link actions take no profile id.
        /// </summary>
        private const string DEFAULT_PROFILE_ID = "uml15";

        /// <summary>
        /// The literal passed to the base constructor equals DIAGRAM_TYPE. The group is added
        /// before the actions so that the package actions, which name "$diagram.use_case.elements"
        /// as their descriptor group, come after the group they refer to.
        /// </summary>
        public UseCaseDiagramActionsExtensionProvider(String group) : base("Use Case Diagram", group)
        {
            RegisterActionsGroup();
            RegisterActions();
            RegisterActionInfo();
        }

        private void RegisterActionsGroup()
        {
            // The three in-package factories below use this group id for their descriptors; its
            // caption comes from the resource provider.
            base.AddActionGroup(new ActionGroup("$diagram.use_case.elements", 70, true,
                base.ResProvider.GetString("menu_text_diagram.use_case.elements"), "$diagram.elements"));
        }

        private void RegisterActions()
        {
            // Only the in-package actions depend on this check. When IsDiagramAllowed returns
            // false, every action from here on down is still registered: the toolbar, on-diagram,
            // extension point, link and new-diagram actions.
            if (LicenseManager.IsDiagramAllowed(DIAGRAM_TYPE))
            {
                base.AddAction(this.CreateActorInPackageAction());
                base.AddAction(this.CreateUsecaseInPackageAction());
                base.AddAction(this.CreateSystemBoundaryInPackageAction());
            }


            // Registered unconditionally, whatever the license check returned.
            base.AddAction(this.CreateActorInToolboxAction());
            base.AddAction(this.CreateUsecaseInToolboxAction());
            base.AddAction(this.CreateSystemBoundaryInToolboxAction());
            base.AddAction(this.CreateActorOnDiagramAction());
            base.AddAction(this.CreateUsecaseOnDiagramAction());
            base.AddAction(this.CreateSystemBoundaryOnDiagramAction());
            base.AddAction(this.CreateExtensionPointAction());
            base.AddAction(this.CreateUseCaseDiagramAction());
            base.AddAction(this.CreateCommunicatesLinkAction());
            base.AddAction(this.CreateExtendsLinkAction());
            base.AddAction(this.CreateIncludesLinkAction());
        }

        private void RegisterActionInfo()
        {
            // Most entries pass a type array first and null second; copy and paste get their lists
            // from cutTypes and pasteTypes, which hold the same five names in two separate arrays.
            AddActionInfo(new ActionInfo("$cut", cutTypes, null));

            AddActionInfo(new ActionInfo("$copy", copyTypes, null));

            AddActionInfo(new ActionInfo("$paste", pasteTypes, null));

            AddActionInfo(new ActionInfo("$delete", deleteTypes, null));

            AddActionInfo(new ActionInfo("$delete_from_view", deleteFromViewTypes, null));

            AddActionInfo(new ActionInfo("$add_newitem", addNewItemTypes, null));

            // Single-type overload: the command applies only to the diagram itself.
            AddActionInfo(new ActionInfo("$paste_shortcut", DIAGRAM_TYPE));

            // "$create_note" is registered twice, here with the diagram type in both array
            // positions and again below for system boundaries through the single-string overload.
            AddActionInfo(new ActionInfo("$create_note", new string[] { DIAGRAM_TYPE }, new string[] { DIAGRAM_TYPE }));

            AddActionInfo(new ActionInfo("$create_note", METACLASS_SYSTEMBOUNDARY));

            // Here the first array is null and the diagram type goes in the second position, the
            // reverse of most entries above.
            AddActionInfo(new ActionInfo("$create_note_link",
                null, new string[] { DIAGRAM_TYPE }));

            // shortcutTypes is the deleteFromViewTypes array, so shortcuts and navigation cover
            // actors, use cases, system boundaries and the diagram, but not extension points or
            // links.
            AddActionInfo(new ActionInfo("$add_as_shortcut", shortcutTypes, null));

            AddActionInfo(new ActionInfo("$navigate_to_element", shortcutTypes, null));

            AddActionInfo(new ActionInfo("$open_diagram", openDiagramTypes, null));

            AddActionInfo(new ActionInfo("$show_elements_on_diagram", showOnDiagramTypes, null));

            AddActionInfo(new ActionInfo("$edit_custom_properties", customPropertiesTypes, null));

            AddActionInfo(new ActionInfo("$update_diagram", DIAGRAM_TYPE));

            AddActionInfo(new ActionInfo("$rename_element", renameTypes, null));

            AddActionInfo(new ActionInfo("$rename_diagram", DIAGRAM_TYPE));

            AddActionInfo(new ActionInfo("$select_element_in_model_view",
                selectInModelViewTypes, null));

            AddActionInfo(new ActionInfo("$select_all", DIAGRAM_TYPE));

            // Hide and show/hide use the one-array overload. showHideTypes is deleteTypes and so
            // includes the diagram type, while hideTypes does not.
            AddActionInfo(new ActionInfo("$hide", hideTypes));

            AddActionInfo(new ActionInfo("$show_hide", showHideTypes));

            // The generalization link has no factory method here. This descriptor places the
            // shared "$create_generalization_link" action on this diagram's toolbar, giving it its
            // own text, icon and description. Its second argument, 50, falls between the includes
            // link (45) and the system boundary (55) in the "$create" series.
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 50);

            descriptor.SetUIResourceText(ActionUIResource.ButtonText,
                "tb_text_create_generalization_link", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "tb_generalization_link16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_generalization_link", base.ResProvider);

            // Ties the descriptor to the diagram toolbar of this diagram type only.
            IUIDescriptorInfo uiInfo = new UIDescriptorInfo(DescriptorInfoType.Descriptor,
                ActionUseArea.InDiagramToolBar, DIAGRAM_TYPE, descriptor);

            AddActionInfo(new ActionInfo("$create_generalization_link", uiInfo));

            // Base-class helper, given only the three node shapes: actor, use case and system
            // boundary.
            RegisterAlignmentActions(alignmentTypes);

            // partialLayoutTypes and innerSubstructureLayoutTypes are both the alignmentTypes
            // array.
            AddActionInfo(new ActionInfo("$do_partial_layout", partialLayoutTypes, null));

            AddActionInfo(new ActionInfo("$layout_inner_substructure", innerSubstructureLayoutTypes, null));
        }

        /// <summary>
        /// On-diagram variant. It sits in the diagram and model view context menus, is limited to
        /// this diagram type through Diagrams, takes the diagram as its subject, and creates
        /// through BaseCreateNodeAction with no profile id.
        /// </summary>
        private IAction CreateActorOnDiagramAction()
        {
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 210);

            descriptor.SetUIResourceText(ActionUIResource.MenuCaption,
                "text_create_actor", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.MenuImage,
                "tb_actor16", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "tb_actor16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_actor", base.ResProvider);

            // The id differs from the toolbox and in-package variants by its suffix, so all three
            // actor actions can be registered side by side.
            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_actor",
                ActionKind.NodeOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

            initializer.Diagrams.Add(DIAGRAM_TYPE);
            initializer.Subjects.Add(DIAGRAM_TYPE);

            return new BaseCreateNodeAction(initializer, METACLASS_ACTOR);
        }

        /// <summary>
        /// Toolbox variant. It appears only on the diagram toolbar and, besides the diagram, lists
        /// the two namespace subject strings. It uses ButtonText rather than MenuCaption.
        /// </summary>
        private IAction CreateActorInToolboxAction()
        {
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 10);
            
            descriptor.SetUIResourceText(ActionUIResource.ButtonText, 
                "tb_text_create_actor", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage, 
                "tb_actor16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_actor", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_actor_toolbox",
                ActionKind.NodeOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);

            initializer.Diagrams.Add(DIAGRAM_TYPE);
            initializer.Subjects.Add(DIAGRAM_TYPE);
            // These subject strings are copied as they stand into several factories; a change here
            // has to be repeated in each one.
            initializer.Subjects.Add("rc:design:Namespace");
            initializer.Subjects.Add("rc:Namespace");

            return new BaseCreateNodeAction(initializer, METACLASS_ACTOR);
        }

        /// <summary>
        /// In-package variant. It has no Diagrams entry, so it is not tied to a diagram. Its
        /// subjects are namespaces and "Project", and it creates through CreateUmlNodeAction with
        /// DEFAULT_PROFILE_ID. It reuses 210, the same second argument as the on-diagram actor, but
        /// in the use case elements group.
        /// </summary>
        private IAction CreateActorInPackageAction()
        {
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.use_case.elements", 210);

            descriptor.SetUIResourceText(ActionUIResource.MenuCaption,
                "text_create_actor", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.MenuImage,
                "tb_actor16", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "tb_actor16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_actor", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_actor_in_package",
                ActionKind.NodeOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

            initializer.Subjects.Add("rc:design:Namespace");
            initializer.Subjects.Add("rc:Namespace");
            initializer.Subjects.Add("Project");

            return new CreateUmlNodeAction(initializer, METACLASS_ACTOR, DEFAULT_PROFILE_ID);
        }

        /// <summary>
        /// The use case variants add the system boundary metaclass as a subject, which the actor
        /// variants do not. That offers use case creation where a system boundary is the subject as
        /// well as on the diagram.
        /// </summary>
        private IAction CreateUsecaseOnDiagramAction()
        {
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 215);

            descriptor.SetUIResourceText(ActionUIResource.MenuCaption,
                "text_create_usecase", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.MenuImage,
                "tb_usecase16", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "tb_usecase16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_usecase", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_usecase",
                ActionKind.NodeOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

            initializer.Diagrams.Add(DIAGRAM_TYPE);
            initializer.Subjects.Add(DIAGRAM_TYPE);
            initializer.Subjects.Add(METACLASS_SYSTEMBOUNDARY);

            // Same create-node class as the actor; only the metaclass name differs.
            return new BaseCreateNodeAction(initializer, METACLASS_USECASE);
        }

        /// <summary>
        /// Toolbox use case: 15 in the "$create" series, right after the actor's 10.
        /// </summary>
        private IAction CreateUsecaseInToolboxAction()
        {
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 15);

            descriptor.SetUIResourceText(ActionUIResource.ButtonText,
                "tb_text_create_usecase", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "tb_usecase16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_usecase", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_usecase_toolbox",
                ActionKind.NodeOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);

            initializer.Diagrams.Add(DIAGRAM_TYPE);
            initializer.Subjects.Add(DIAGRAM_TYPE);
            initializer.Subjects.Add(METACLASS_SYSTEMBOUNDARY);
            initializer.Subjects.Add("rc:design:Namespace");
            initializer.Subjects.Add("rc:Namespace");

            return new BaseCreateNodeAction(initializer, METACLASS_USECASE);
        }

        /// <summary>
        /// The subjects are the same three as the in-package actor's, and 215 matches the
        /// on-diagram use case.
        /// </summary>
        private IAction CreateUsecaseInPackageAction()
        {
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.use_case.elements", 215);

            descriptor.SetUIResourceText(ActionUIResource.MenuCaption,
                "text_create_usecase", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.MenuImage,
                "tb_usecase16", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "tb_usecase16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_usecase", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_usecase_in_package",
                ActionKind.NodeOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

            initializer.Subjects.Add("rc:design:Namespace");
            initializer.Subjects.Add("rc:Namespace");
            initializer.Subjects.Add("Project");

            return new CreateUmlNodeAction(initializer, METACLASS_USECASE, DEFAULT_PROFILE_ID);
        }

        /// <summary>
        /// System boundary uses BaseCreateNodeActionWithSpecColors. Color.FromArgb(200, 200, 200)
        /// is an opaque gray with alpha 255, and Color.Empty is the library's empty color. The
        /// toolbox variant passes the identical profile id and colors, so the two should be kept in
        /// step.
        /// </summary>
        private IAction CreateSystemBoundaryOnDiagramAction()
        {
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.basic.create_new", 220);

            descriptor.SetUIResourceText(ActionUIResource.MenuCaption,
                "text_create_system_boundary", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.MenuImage,
                "tb_system_boundary16", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "tb_system_boundary16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_system_boundary", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_system_boundary",
                ActionKind.NodeOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

            initializer.Diagrams.Add(DIAGRAM_TYPE);
            initializer.Subjects.Add(DIAGRAM_TYPE);

            return new BaseCreateNodeActionWithSpecColors(initializer, METACLASS_SYSTEMBOUNDARY, DEFAULT_PROFILE_ID,
                Color.FromArgb(200,200,200), Color.Empty);
        }

        private IAction CreateSystemBoundaryInToolboxAction()
        {
            // 55 is the highest number in the "$create" toolbar series, after the generalization
            // link's 50.
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 55);


            descriptor.SetUIResourceText(ActionUIResource.ButtonText,
                "tb_text_create_system_boundary", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "tb_system_boundary16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_system_boundary", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_system_boundary_toolbox",
                ActionKind.NodeOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);

            initializer.Diagrams.Add(DIAGRAM_TYPE);
            initializer.Subjects.Add(DIAGRAM_TYPE);
            initializer.Subjects.Add("rc:design:Namespace");
            initializer.Subjects.Add("rc:Namespace");

            // Same arguments as the on-diagram variant.
            return new BaseCreateNodeActionWithSpecColors(initializer, METACLASS_SYSTEMBOUNDARY,
                DEFAULT_PROFILE_ID, Color.FromArgb(200, 200, 200), Color.Empty);
        }

        /// <summary>
        /// Unlike the other two system boundary variants, this one creates through
        /// CreateUmlNodeAction, so no colors are passed.
        /// </summary>
        private IAction CreateSystemBoundaryInPackageAction()
        {
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$diagram.use_case.elements", 220);

            descriptor.SetUIResourceText(ActionUIResource.MenuCaption,
                "text_create_system_boundary", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.MenuImage,
                "tb_system_boundary16", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "tb_system_boundary16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_system_boundary", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_system_boundary_in_package",
                ActionKind.NodeOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

            // Same three subjects as the other in-package actions, listed in a different order.
            initializer.Subjects.Add("Project");
            initializer.Subjects.Add("rc:design:Namespace");
            initializer.Subjects.Add("rc:Namespace");

            return new CreateUmlNodeAction(initializer, METACLASS_SYSTEMBOUNDARY, DEFAULT_PROFILE_ID);
        }

        /// <summary>
        /// Extension point has only this one variant, with no toolbar button and no Diagrams entry.
        /// Its only subject is the use case metaclass, and only a MenuImage is set, with no
        /// SmallImage.
        /// </summary>
        private IAction CreateExtensionPointAction()
        {
            ActionUIDescriptor descriptor= new ActionUIDescriptor("$diagram.basic.create_new", 225);
            
            descriptor.SetUIResourceText(ActionUIResource.MenuCaption,
                "text_create_extension_point", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.MenuImage,
                "tb_extension_point16", base.ResProvider);
           
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_extension_point", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_extension_point",
                ActionKind.NodeOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

            // Limits the action to use case subjects.
            initializer.Subjects.Add(METACLASS_USECASE);

            return new BaseCreateNodeAction(initializer, METACLASS_EXTENSION_POINT);
        }

        /// <summary>
        /// New-diagram dialog entry. It sets Label and LargeImage where the other factories set
        /// MenuCaption, and it is offered for namespaces and projects.
        /// </summary>
        private IAction CreateUseCaseDiagramAction()
        {
            ActionUIDescriptor descriptor = 
                new ActionUIDescriptor("$diagram.basic.create_other_diagram", 51);

            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "usecase_diagram16", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.LargeImage,
                "usecase_diagram32", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Label,
                "label_create_usecase_diagram", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_usecase_diagram", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_use_case_diagram",
                ActionKind.NodeOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InNewDiagramDialog);

            initializer.Subjects.Add("rc:Namespace");
            initializer.Subjects.Add("rc:design:Namespace");
            initializer.Subjects.Add("Project");

            // The string literal equals DIAGRAM_TYPE and names the diagram type to create.
            return new BaseCreateDiagramAction(initializer, "Use Case Diagram");
        }

        /// <summary>
        /// Link tools are ActionKind.LinkOriented and live only on the toolbar of this diagram; they
        /// have no subjects because the endpoints are chosen by dragging.
        /// </summary>
        private IAction CreateCommunicatesLinkAction()
        {
            // 35 puts the communicates link first among the link tools, ahead of extends (40) and
            // includes (45).
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 35);

            descriptor.SetUIResourceText(ActionUIResource.ButtonText,
                "tb_text_create_communicates_link", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "tb_communicates_link16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_communicates_link", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_communicates_link",
                ActionKind.LinkOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);

            initializer.Diagrams.Add(DIAGRAM_TYPE);

            // Unlike the extends and includes links, this action class receives no metaclass name
            // from here.
            return new CreateComminicatesLinkAction(initializer);
        }

        /// <summary>
        /// Extends link: a generic BaseCreateLinkAction given METACLASS_EXTENDS_LINK.
        /// </summary>
        private IAction CreateExtendsLinkAction()
        {
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 40);

            descriptor.SetUIResourceText(ActionUIResource.ButtonText,
                "tb_text_create_extends_link", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "tb_extends_link16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_extends_link", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_extends_link",
                ActionKind.LinkOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);

            initializer.Diagrams.Add(DIAGRAM_TYPE);

            return new BaseCreateLinkAction(initializer, METACLASS_EXTENDS_LINK);
        }

        /// <summary>
        /// Includes link: same construction as extends, with METACLASS_INCLUDES_LINK.
        /// </summary>
        private IAction CreateIncludesLinkAction()
        {
            ActionUIDescriptor descriptor = new ActionUIDescriptor("$create", 45);

            descriptor.SetUIResourceText(ActionUIResource.ButtonText,
                "tb_text_create_includes_link", base.ResProvider);
            descriptor.SetUIResourceImage(ActionUIResource.SmallImage,
                "tb_includes_link16", base.ResProvider);
            descriptor.SetUIResourceText(ActionUIResource.Description,
                "action_description_create_includes_link", base.ResProvider);

            AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_includes_link",
                ActionKind.LinkOriented, descriptor);
            initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);

            initializer.Diagrams.Add(DIAGRAM_TYPE);

            return new BaseCreateLinkAction(initializer, METACLASS_INCLUDES_LINK);
        }

        /// <summary>
        /// Static field initializers run in textual order before any instance is built. Each alias
        /// below must therefore stay beneath the array it copies; moved above it, the alias would
        /// read null.
        /// </summary>
        private static string[] cutTypes = { METACLASS_ACTOR, METACLASS_USECASE, METACLASS_SYSTEMBOUNDARY, METACLASS_EXTENSION_POINT, DIAGRAM_TYPE };
        /// <summary>
        /// Assigning an array copies the reference, so copyTypes and cutTypes are one object and
        /// changing an element of either changes both.
        /// </summary>
        private static string[] copyTypes = cutTypes;
        /// <summary>
        /// Same five names as cutTypes, but a separate array, so it can be changed independently.
        /// </summary>
        private static string[] pasteTypes = { METACLASS_ACTOR, METACLASS_USECASE, METACLASS_SYSTEMBOUNDARY, METACLASS_EXTENSION_POINT, DIAGRAM_TYPE };
        /// <summary>
        /// Excludes extension points and both link metaclasses. shortcutTypes is this same array.
        /// </summary>
        private static string[] deleteFromViewTypes = { METACLASS_ACTOR, METACLASS_USECASE, METACLASS_SYSTEMBOUNDARY, DIAGRAM_TYPE };
        /// <summary>
        /// Seven entries, the widest list. selectInModelViewTypes, customPropertiesTypes and
        /// showHideTypes all point at this one array.
        /// </summary>
        private static string[] deleteTypes = { METACLASS_ACTOR, METACLASS_USECASE, METACLASS_SYSTEMBOUNDARY, METACLASS_EXTENSION_POINT, METACLASS_EXTENDS_LINK, METACLASS_INCLUDES_LINK, DIAGRAM_TYPE };
        /// <summary>
        /// Only the three node shapes; shared by reference with both layout lists below.
        /// </summary>
        private static string[] alignmentTypes = { METACLASS_ACTOR, METACLASS_USECASE, METACLASS_SYSTEMBOUNDARY };
        private static string[] partialLayoutTypes = alignmentTypes;
        private static string[] innerSubstructureLayoutTypes = alignmentTypes;
        /// <summary>
        /// Only use cases and the diagram accept "$add_newitem".
        /// </summary>
        private static string[] addNewItemTypes = { METACLASS_USECASE, DIAGRAM_TYPE };
        private static string[] shortcutTypes = deleteFromViewTypes;
        /// <summary>
        /// Six metaclasses with no diagram type, unlike showHideTypes.
        /// </summary>
        private static string[] hideTypes = { METACLASS_ACTOR, METACLASS_USECASE, METACLASS_SYSTEMBOUNDARY, METACLASS_EXTENSION_POINT, METACLASS_EXTENDS_LINK, METACLASS_INCLUDES_LINK };
        private static string[] selectInModelViewTypes = deleteTypes;
        private static string[] customPropertiesTypes = deleteTypes;
        private static string[] openDiagramTypes = { DIAGRAM_TYPE };
        private static string[] showHideTypes = deleteTypes;
        /// <summary>
        /// Holds the same six names as hideTypes and renameTypes, but each is its own array.
        /// </summary>
        private static string[] showOnDiagramTypes = { METACLASS_ACTOR, METACLASS_USECASE, METACLASS_SYSTEMBOUNDARY, METACLASS_EXTENSION_POINT, METACLASS_EXTENDS_LINK, METACLASS_INCLUDES_LINK };
        private static string[] renameTypes = { METACLASS_ACTOR, METACLASS_USECASE, METACLASS_SYSTEMBOUNDARY, METACLASS_EXTENSION_POINT, METACLASS_EXTENDS_LINK, METACLASS_INCLUDES_LINK };
    }
}
