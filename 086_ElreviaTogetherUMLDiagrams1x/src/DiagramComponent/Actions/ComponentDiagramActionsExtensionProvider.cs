/*
 * Builds the component diagram's actions and registers them through the inherited AddActionGroup,
 * AddAction and AddActionInfo methods, all from the constructor. Each creator method follows one
 * pattern. It builds an ActionUIDescriptor with a group id, a priority number and resource keys
 * for text and images. It then builds an ActionInitializer with an action id, use areas, diagram
 * filters and subject types, and wraps that in an action class. The action infos bind ids such as
 * $cut and $paste to the element types of this diagram, using static arrays declared at the end of
 * the class. CreateSupportsLinkAction, at the end, adds a stereotype property to the context
 * before every base check and apply.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;
using Elrevia.Together.Diagram.Basics.Actions;
using Osm = Elrevia.Together.OpenAPI3.Model;

namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Actions
{
  /**
   * Actions for the component diagram.
   */
  internal class ComponentDiagramActionsExtensionProvider :
      BaseActionExtensionProvider
  {
    /// <summary>
    /// The literal "Component Diagram" passed here as the provider name is the same key used as
    /// diagram filter and subject throughout the class, so renaming it means changing every
    /// occurrence.
    /// </summary>
    public ComponentDiagramActionsExtensionProvider(string group) : base ("Component Diagram", group)
    {
      // Registers the group id that the three package-level creators name in their descriptors.
      AddActionGroups ();
      // Register the actions.
      AddActions ();
      // Register the action infos
      AddActionInfos ();
    }

    private void AddActionGroups ()
    {
      // Adds the "$diagram.component.elements" group under the parent "$diagram.elements", with
      // its caption read from the resource provider; the package-level subsystem, component and
      // interface actions place themselves in this group.
      AddActionGroup (new ActionGroup ("$diagram.component.elements",
                                       30,
                                       true,
                                       ResProvider.GetString ("menu_text_diagram.component.elements"),
                                       "$diagram.elements"));
    }


    private void AddActions ()
    {
        // Only the three package-level creators depend on this license check: when
        // IsDiagramAllowed returns false they are skipped, while the toolbox, diagram-menu,
        // new-diagram and link actions below are added regardless.
        if (InternalAPI.License.LicenseManagerAccess.LicenseManager.IsDiagramAllowed("Component Diagram"))
        {
      /* creates a subsystem in a package */
      AddAction (CreateUmlNodeAction_SubsystemInPackage ());
      /* creates a component in a package */
      AddAction (CreateUmlNodeAction_ComponentInPackage ());
      /* creates an interface in a package */
      AddAction (CreateUmlNodeAction_InterfaceMenu ());
        }
      /* creates subsystem in toolbox */
      AddAction (CreateUmlNodeAction_Subsystem ());
      /* creates component in toolbox */
      AddAction (CreateComponentMenu ());
      /* create an interface in toolbox */
      AddAction (CreateUmlNodeAction_InterfaceToolBox ());
      /* creates subsystem in diagram menu */
      AddAction (CreateUmlNodeAction_SubsystemInDiagramMenu ());
      /* creates component in diagram menu */
      AddAction (CreateUmlNodeAction_Component ());
      /* creates an interface in diagram menu */
      AddAction (CreateUmlNodeAction_InterfaceInDiagramMenu ());
      // Main-menu action that creates a new component diagram.
      AddAction (CreateDiagramAction ());
      // Toolbar tool for drawing a supports link.
      AddAction (CreateLink ());
    }


    /// <summary>
    /// Binds action ids not built in this class to subject types: most calls pass an array of
    /// subject types with a null third argument, some pass a single subject string, and the
    /// dependency link gets explicit UI descriptor infos.
    /// </summary>
    private void AddActionInfos ()
    {
      // Cut and copy use one array instance, because COPY_GROUP aliases CUT_PASTE_DELETE_GROUP, so
      // both cover Subsystem, Component and the diagram itself.
      AddActionInfo (
          new ActionInfo ("$cut", CUT_PASTE_DELETE_GROUP, null));

      AddActionInfo (
          new ActionInfo ("$copy", COPY_GROUP, null));

      AddActionInfo (
          new ActionInfo ("$paste", PASTE_GROUP, null));

      // Deleting from the model also covers Supports Link, which deleting from the view does not.
      AddActionInfo (
          new ActionInfo ("$delete", DELETE_FROM_MODEL_GROUP, null));

      AddActionInfo (
          new ActionInfo ("$delete_from_view", DELETE_FROM_VIEW_GROUP, null));

      // Add-new-item applies only when the diagram itself is the subject.
      AddActionInfo (
          new ActionInfo ("$add_newitem", PACKAGE_GROUP, null));

      AddActionInfo (
          new ActionInfo ("$paste_shortcut", "Component Diagram"));

      // Note creation is registered twice: here with the same single-entry array passed as both
      // arguments, and again below with "Subsystem" as subject.
      AddActionInfo (
          new ActionInfo ("$create_note", new string[] { "Component Diagram" }, new string[] { "Component Diagram" }));

      // DIAGRAMS holds Subsystem and Component; it goes first, with the component diagram array
      // second.
      AddActionInfo (
          new ActionInfo ("$create_note_link", DIAGRAMS, new string[] { "Component Diagram" }));

      AddActionInfo (
          new ActionInfo ("$create_note", "Subsystem"));

      // Shortcut and navigate use NODE_GROUP, an alias of DELETE_FROM_VIEW_GROUP, so an edit to
      // that array changes both.
      AddActionInfo (
          new ActionInfo ("$add_as_shortcut", NODE_GROUP, null));

      AddActionInfo (
          new ActionInfo ("$navigate_to_element", NODE_GROUP, null));

      AddActionInfo (
          new ActionInfo ("$open_diagram", COMPONENT_DIAGRAM_GROUP, null));

      // Showing elements on the diagram covers Subsystem, Component and Supports Link but not the
      // diagram.
      AddActionInfo (
          new ActionInfo ("$show_elements_on_diagram", REMOVE_EL_GROUP, null));

      AddActionInfo (
          new ActionInfo ("$rename_element", RENAME_ELEMENT_GROUP, null));

      AddActionInfo (
          new ActionInfo ("$rename_diagram", "Component Diagram"));

      AddActionInfo (
          new ActionInfo ("$update_diagram", "Component Diagram"));

      // Custom properties, model-view selection, hide and show/hide all reach
      // DELETE_FROM_MODEL_GROUP through aliases.
      AddActionInfo (
          new ActionInfo ("$edit_custom_properties", CUSTOM_PROPERTIES_GROUP, null));

      AddActionInfo (
          new ActionInfo ("$select_element_in_model_view", COMPONENT_BROWSER_GROUP, null));

      AddActionInfo (
          new ActionInfo ("$select_all", "Component Diagram"));

      // The hide and show_hide infos use the two-argument overload without a null third argument.
      AddActionInfo (
          new ActionInfo ("$hide", COMPONENT_DIAGRAM_ARRENGEMENT_GROUP));

      AddActionInfo (
          new ActionInfo ("$show_hide", COMPONENT_DIAGRAM_HIDE_GROUP));

      // Toolbar entry for the dependency link on component diagrams, with priority 40 and
      // descriptor type PriorityOnly.
      IUIDescriptorInfo info = new UIDescriptorInfo (
          DescriptorInfoType.PriorityOnly,
          ActionUseArea.InDiagramToolBar,
          "Component Diagram",
          40);

      AddActionInfo (
          new ActionInfo ("$create_dependency_link", info));

      // Adds one context-menu info per entry in RelatedLinks, each with priority 0. With two
      // entries, "$create_dependency_link" ends up with three infos: the toolbar one plus one each
      // for Subsystem and Component. The info variable is reused, but each pass assigns a new
      // object before adding it.
      foreach (var subject in RelatedLinks)
      {
          info = new UIDescriptorInfo (
            DescriptorInfoType.PriorityOnly,
            ActionUseArea.InDiagramContextMenu,
            subject,
            0);

          AddActionInfo (
            new ActionInfo ("$create_dependency_link", info));
      }
      // Alignment, partial layout and inner-substructure layout share one two-entry array through
      // aliases.
      RegisterAlignmentActions ( ALIGNMENT_SUBJECTS );

      AddActionInfo (
          new ActionInfo ("$do_partial_layout", PART_LAYOUT_SUBJECTS, null));
      AddActionInfo (
          new ActionInfo ("$layout_inner_substructure", LAYOUT_INNER_SS_SUBJECTS, null));
      // Arranging links adds Supports Link to Subsystem and Component.
      AddActionInfo (
          new ActionInfo ("$arrange_links", LINKS_SUBJECTS, null));
    }

    // --------------------------
    // Begin specifications of the actions
    // --------------------------

    private IAction CreateUmlNodeAction_SubsystemInDiagramMenu() {
         // Diagram-menu variant: sits in "$diagram.basic.create_new" at priority 310, beside
         // component (320) and interface (325) in the same group, with menu caption, small image
         // and menu image.
         ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 310);
                  
         uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_subsystem", ResProvider);
         uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_subsystem16", ResProvider);
         uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_subsystem16", ResProvider);
                  
         uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_subsystem", ResProvider);
     
         AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_subsystem", ActionKind.NodeOriented, uiDescriptor);
     
         // Offered in both the diagram and the model view context menus.
         initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu); 
         initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu); 
     
         // Restricted to component diagrams; the subjects are the diagram itself and an existing
         // Subsystem.
         initializer.Diagrams.Add("Component Diagram");
         initializer.Subjects.Add("Component Diagram"); 
         initializer.Subjects.Add("Subsystem");
     
         // Uses BaseCreateNodeAction, unlike the package variant, which uses CreateUmlNodeAction
         // with an extra "uml15" argument.
         return new BaseCreateNodeAction (initializer, "Subsystem");
     
    }
    private IAction CreateUmlNodeAction_Subsystem() {
        // Toolbox variant: group "$create" at priority 10, with button text instead of a menu
        // caption and only a menu image.
        ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 10);

        uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_subsystem", ResProvider);
        uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_subsystem16", ResProvider);

        uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_subsystem", ResProvider);
        
        AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_subsystem_toolbox", ActionKind.NodeOriented, uiDescriptor);
        
        // Shown only in the diagram toolbar.
        initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar); 
        
        initializer.Diagrams.Add("Component Diagram");
        initializer.Subjects.Add("Component Diagram"); 
        initializer.Subjects.Add("Subsystem");
        // Unlike the diagram-menu variant, it also lists both namespace subject types.
        initializer.Subjects.Add("rc:design:Namespace");
        initializer.Subjects.Add("rc:Namespace");
        
        return new BaseCreateNodeAction (initializer, "Subsystem"); 
        
    }
    private IAction CreateUmlNodeAction_SubsystemInPackage() {
        // Package variant: sits in the group registered in AddActionGroups, and is added only when
        // the license check passes.
        ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.component.elements", 310);

        uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_subsystem", ResProvider);
        uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_subsystem16", ResProvider);
        uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_subsystem16", ResProvider);

        uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_subsystem", ResProvider);

        AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_subsystem_in_package", ActionKind.NodeOriented, uiDescriptor);

        initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
        initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

        // No diagram filter is set; the subjects are the two namespace types and Project.
        initializer.Subjects.Add("rc:design:Namespace");
        initializer.Subjects.Add("rc:Namespace");
        initializer.Subjects.Add("Project");
        // This is the only creator here that uses CreateUmlNodeAction, passing "uml15" alongside
        // the element type.
        return new CreateUmlNodeAction(initializer, "Subsystem", "uml15");

    }

    private IAction CreateUmlNodeAction_Component() {
         // Diagram-menu component creator at priority 320 in the basic create-new group.
         ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 320);
                  
         uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_component", ResProvider);
         uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_component16", ResProvider);
         uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_component16", ResProvider);
                  
         uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_component", ResProvider);
     
         AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_component", ActionKind.NodeOriented, uiDescriptor);
     
         initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu); 
         initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu); 
     
         // The subjects include Component as well as Subsystem, while the subsystem creator lists
         // only Subsystem.
         initializer.Diagrams.Add("Component Diagram");
         initializer.Subjects.Add("Component Diagram"); 
         initializer.Subjects.Add("Component");
         initializer.Subjects.Add("Subsystem");
     
         // All three component creators use ComponentCreateAction with element type "Component".
         return new ComponentCreateAction(initializer, "Component");
     
    }
    private IAction CreateComponentMenu() {
        // Toolbox component creator at priority 15, between subsystem (10) and interface (20).
        ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 15);

        uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_component", ResProvider);
        uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_component16", ResProvider);

        uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_component", ResProvider);
        
        AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_component_toolbox", ActionKind.NodeOriented, uiDescriptor);
        
        initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar); 
        
        initializer.Diagrams.Add("Component Diagram");
        initializer.Subjects.Add("Component Diagram"); 
        initializer.Subjects.Add("Component");
        initializer.Subjects.Add("Subsystem");
        // Adds the namespace subject types to the diagram-menu subject list.
        initializer.Subjects.Add("rc:design:Namespace");
        initializer.Subjects.Add("rc:Namespace");
        
        return new ComponentCreateAction (initializer, "Component"); 
        
    }
    private IAction CreateUmlNodeAction_ComponentInPackage() {
        // Package-level component creator, skipped when the license check fails.
        ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.component.elements", 320);

        uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_component", ResProvider);
        uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_component16", ResProvider);
        uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_component16", ResProvider);

        uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_component", ResProvider);

        AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_component_in_package", ActionKind.NodeOriented, uiDescriptor);

        initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
        initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

        initializer.Subjects.Add("rc:design:Namespace");
        initializer.Subjects.Add("rc:Namespace");
        initializer.Subjects.Add("Project");
        // Same action class and element type as the other component creators; only the subjects
        // and placement differ.
        return new ComponentCreateAction(initializer, "Component");

    }

    private IAction CreateUmlNodeAction_InterfaceInDiagramMenu() {
         // Diagram-menu interface creator at priority 325, using its own action id
         // "$create_component_interface".
         ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_new", 325);
                  
         uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_interface", ResProvider);
         uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_component_interface16", ResProvider);
         uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_component_interface16", ResProvider);
                  
         uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_interface", ResProvider);
     
         AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_component_interface", ActionKind.NodeOriented, uiDescriptor);
     
         initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu); 
         initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu); 
     
         initializer.Diagrams.Add("Component Diagram");
         initializer.Subjects.Add("Component Diagram"); 
         initializer.Subjects.Add("Component");
         initializer.Subjects.Add("Subsystem");
     
         // CreateInterfaceAction fixes the element type itself, so only the initializer is passed.
         return new CreateInterfaceAction(initializer);
     
    }
    private IAction CreateUmlNodeAction_InterfaceToolBox() {
        // Toolbox interface creator at priority 20, with the same subjects as the toolbox
        // component creator.
        ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 20);

        uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_interface", ResProvider);
        uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_component_interface16", ResProvider);

        uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_interface", ResProvider);
        
        AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_component_interface_toolbox", ActionKind.NodeOriented, uiDescriptor);
        
        initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar); 
        
        initializer.Diagrams.Add("Component Diagram");
        initializer.Subjects.Add("Component Diagram"); 
        initializer.Subjects.Add("Component");
        initializer.Subjects.Add("Subsystem");
        initializer.Subjects.Add("rc:design:Namespace");
        initializer.Subjects.Add("rc:Namespace");
        
        return new CreateInterfaceAction(initializer);
        
    }
    private IAction CreateUmlNodeAction_InterfaceMenu() {
        // Package-level interface creator, skipped when the license check fails.
        ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.component.elements", 325);

        uiDescriptor.SetUIResourceText(ActionUIResource.MenuCaption, "text_create_interface", ResProvider);
        uiDescriptor.SetUIResourceImage(ActionUIResource.SmallImage, "tb_component_interface16", ResProvider);
        uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_component_interface16", ResProvider);

        uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_interface", ResProvider);

        AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_component_interface_in_package", ActionKind.NodeOriented, uiDescriptor);

        initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
        initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);

        initializer.Subjects.Add("rc:design:Namespace");
        initializer.Subjects.Add("rc:Namespace");
        initializer.Subjects.Add("Project");
        return new CreateInterfaceAction(initializer);

    }

    private IAction CreateDiagramAction() {
        // Placed in "$diagram.basic.create_other_diagram" at priority 56, with a large image and a
        // label instead of a menu caption.
        ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$diagram.basic.create_other_diagram", 56);

        uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "component_diagram16", ResProvider);
        uiDescriptor.SetUIResourceImage(ActionUIResource.LargeImage, "component_diagram32", ResProvider);
        uiDescriptor.SetUIResourceText(ActionUIResource.Label, "label_create_component_diagram", ResProvider);

        uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_component_diagram", ResProvider);

        // This initializer overload takes no ActionKind, unlike the node and link creators.
        AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_component_diagram",uiDescriptor);

        // Shown only in the main menu; the subjects are the namespace types and Project, with no
        // diagram filter.
        initializer.UseAreas.Add(ActionUseArea.InMainMenu);

        initializer.Subjects.Add("rc:Namespace");
        initializer.Subjects.Add("rc:design:Namespace");
        initializer.Subjects.Add("Project");

        // BaseCreateDiagramAction receives "Component Diagram", the same key the other actions use
        // as their diagram filter.
        return new BaseCreateDiagramAction(initializer, "Component Diagram");
    }
    

    private IAction CreateLink() {
        
        // Toolbox entry at priority 35, after the three create tools at 10, 15 and 20.
        ActionUIDescriptor uiDescriptor = new ActionUIDescriptor("$create", 35);
        uiDescriptor.SetUIResourceText(ActionUIResource.ButtonText, "tb_text_create_supports_links", ResProvider);
        uiDescriptor.SetUIResourceImage(ActionUIResource.MenuImage, "tb_supports_link16", ResProvider);

        uiDescriptor.SetUIResourceText(ActionUIResource.Description, "action_description_create_supports_links", ResProvider);
        // LinkOriented marks this as a link tool rather than a node create.
        AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$create_supports_link", ActionKind.LinkOriented, uiDescriptor);
        // Only a diagram filter is set; unlike the node creators, no subjects are added.
        initializer.UseAreas.Add(ActionUseArea.InDiagramToolBar);
        initializer.Diagrams.Add("Component Diagram");
        return new CreateSupportsLinkAction(initializer);
    }

    /// <summary>
    /// Static arrays are initialized before the first instance is created, so AddActionInfos can
    /// use them although they are declared after the methods. Several later fields are aliases of
    /// the same array object rather than copies, so changing an element through one name changes it
    /// for every alias.
    /// </summary>
    private static string[] CUT_PASTE_DELETE_GROUP = new string[] { "Subsystem", "Component", "Component Diagram" };
    private static string[] COPY_GROUP = CUT_PASTE_DELETE_GROUP;
    /// <summary>
    /// PASTE_GROUP has the same contents as CUT_PASTE_DELETE_GROUP but is a separate array.
    /// </summary>
    private static string[] PASTE_GROUP = new string[] { "Subsystem", "Component", "Component Diagram" };
    private static string[] DELETE_FROM_VIEW_GROUP = new string[] { "Subsystem", "Component", "Component Diagram" };
    /// <summary>
    /// The delete-from-model list is the broadest, adding Supports Link, and four aliases below
    /// reuse it.
    /// </summary>
    private static string[] DELETE_FROM_MODEL_GROUP = new string[] { "Subsystem", "Component", "Supports Link", "Component Diagram" };
    private static string[] LINKS_SUBJECTS = new string[] { "Subsystem", "Component", "Supports Link" };
    private static string[] ALIGNMENT_SUBJECTS = new string[] { "Subsystem", "Component" };
    private static string[] PART_LAYOUT_SUBJECTS = ALIGNMENT_SUBJECTS;
    private static string[] LAYOUT_INNER_SS_SUBJECTS = ALIGNMENT_SUBJECTS;
    private static string[] PACKAGE_GROUP = new string[] { "Component Diagram" };
    /// <summary>
    /// NODE_GROUP aliases DELETE_FROM_VIEW_GROUP; the arrangement, browser, custom-properties and
    /// hide groups alias DELETE_FROM_MODEL_GROUP.
    /// </summary>
    private static string[] NODE_GROUP = DELETE_FROM_VIEW_GROUP;
    private static string[] COMPONENT_DIAGRAM_ARRENGEMENT_GROUP = DELETE_FROM_MODEL_GROUP;
    private static string[] COMPONENT_BROWSER_GROUP = DELETE_FROM_MODEL_GROUP;
    private static string[] CUSTOM_PROPERTIES_GROUP = DELETE_FROM_MODEL_GROUP;
    private static string[] COMPONENT_DIAGRAM_GROUP = new string[] { "Component Diagram" };
    private static string[] REMOVE_EL_GROUP = new string[] { "Subsystem", "Component", "Supports Link" };
    private static string[] COMPONENT_DIAGRAM_HIDE_GROUP = DELETE_FROM_MODEL_GROUP;
    private static string[] RENAME_ELEMENT_GROUP = new string[] { "Subsystem", "Component", "Supports Link" };
    private static string[] DIAGRAMS = new string[] { "Subsystem", "Component" };
    /// <summary>
    /// Drives the per-subject loop that adds context-menu infos for the dependency link.
    /// </summary>
    private static string[] RelatedLinks = new string[] { "Subsystem", "Component" };
  }

  internal class CreateSupportsLinkAction : BaseCreateLinkAction
  {
      /// <summary>
      /// Passes the fixed link type to the base; the initializer comes from CreateLink.
      /// </summary>
      public CreateSupportsLinkAction(AbstractAction.ActionInitializer initializer) : base(initializer, "rc:design:DependencyLink")
      {
      }

      /// <summary>
      /// Each override puts the "supports" stereotype into the context before delegating, so
      /// CanApply, Apply and both participant checks all see the property, whichever is called
      /// first.
      /// </summary>
      public override bool CanApply(IActionContext context)
      {
          AddElementPropertyToContext(context, "@stereotype", "supports");
          return base.CanApply(context);
      }

      public override bool Apply(IActionContext context)
      {
          AddElementPropertyToContext(context, "@stereotype", "supports");
          return base.Apply(context);
      }

      /// <summary>
      /// The source and destination checks receive the participant element and also set the
      /// property before the base check.
      /// </summary>
      public override bool CanAcceptSource(IActionContext context, Osm.Elements.Element participant)
      {
          AddElementPropertyToContext(context, "@stereotype", "supports");
          return base.CanAcceptSource(context, participant);
      }

      public override bool CanAcceptDestination(IActionContext context, Osm.Elements.Element participant)
      {
          AddElementPropertyToContext(context, "@stereotype", "supports");
          return base.CanAcceptDestination(context, participant);
      }
  }
}
