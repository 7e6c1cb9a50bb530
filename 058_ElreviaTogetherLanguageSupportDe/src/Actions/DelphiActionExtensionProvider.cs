/*
 * Tells the action manager which action identifiers to offer on which Delphi model element types
 * and diagrams, all set up once while the provider is constructed. The constructor passes the
 * group name to the base class, then Init does the registration through AddActionInfo calls.
 * First, four helpers each register a fixed list of actions for a single target: the project,
 * rc:Module, rc:ClassHelper and rc:ClassOf. Then explicit calls add creation actions one target
 * type at a time.
 */
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.LanguageSupport.Delphi.Actions
{
  /// <summary>
  /// Register features in supported modeling elements.
  /// FEATURES
  /// <ul>
  ///   <li>
  /// "$hyperlinks" on ClassHelper, ClassOf, Module
  ///   </li>    
  ///   <li>
  /// "$create_destructor" on Class
  ///   </li>    
  ///   <li>
  /// "$create_attribute" on Class, AssociationClass, Struct 
  ///   </li>    
  ///   <li>
  /// "$create_subroutine" on Class, AssociationClass, Interface, Module, Struct
  ///   </li>    
  ///   <li>
  /// "$create_delegate_as_function" on Class Diagram, Package Diagram, rc:Class, rc:AssociationClass, rc:Interface, rc:Namespace, rc:Struct
  ///   </li>    
  ///   <li>
  /// "$create_delegate" on Class Diagram, Package Diagram, rc:Class, rc:AssociationClass, rc:Interface, rc:Namespace, rc:Struct
  ///   </li>    
  ///   <li>
  /// "$create_interface" on Class Diagram, Package Diagram, rc:Class, rc:AssociationClass, rc:Namespace, rc:Struct
  ///   </li>    
  /// </ul>
  /// </summary>
  internal class DelphiActionExtensionProvider : ActionExtensionProvider
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    /// <param name="group">group name that will be used for all the operations of the provider in the action manager</param>
    public DelphiActionExtensionProvider(string group) : base(group)
    { Init(); }

    /// <summary>
    /// Runs the helper registrations before the explicit per-type ones. Each explicit ActionInfo
    /// names one action, a one-element target array, null and "delphi", so each action appears once
    /// per target type.
    /// </summary>
    private void Init()
    {
      RegisterActionOnPackage();
      RegisterOnPackageElements();
      RegisterOnAnyElement();
      RegisterOnClassifierElements();
      // The destructor action is registered on rc:Class only, while attribute creation also covers
      // rc:AssociationClass and rc:Struct.
      this.AddActionInfo( new ActionInfo( "$create_destructor", new string[] { "rc:Class" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_attribute", new string[] { "rc:Class" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_attribute", new string[] { "rc:AssociationClass" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_attribute", new string[] { "rc:Struct" }, null, "delphi" ));
      // Subroutine creation is offered on five element kinds, rc:Interface and rc:Module included.
      this.AddActionInfo( new ActionInfo( "$create_subroutine", new string[] { "rc:Class" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_subroutine", new string[] { "rc:AssociationClass" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_subroutine", new string[] { "rc:Interface" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_subroutine", new string[] { "rc:Struct" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_subroutine", new string[] { "rc:Module" }, null, "delphi" ));
      // Targets without the "rc:" prefix, such as "Class Diagram" and "Package Diagram", name
      // diagram kinds rather than model elements.
      this.AddActionInfo( new ActionInfo( "$create_delegate_as_function", new string[] { "rc:Namespace" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_delegate_as_function", new string[] { "Class Diagram" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_delegate_as_function", new string[] { "Package Diagram" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_delegate_as_function", new string[] { "rc:Class" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_delegate_as_function", new string[] { "rc:AssociationClass" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_delegate_as_function", new string[] { "rc:Interface" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_delegate_as_function", new string[] { "rc:Struct" }, null, "delphi" ));
      // Plain delegate creation uses the same seven targets as the function-style variant above.
      // Keep the two lists matched when adding a target.
      this.AddActionInfo( new ActionInfo( "$create_delegate", new string[] { "rc:Namespace" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_delegate", new string[] { "Class Diagram" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_delegate", new string[] { "Package Diagram" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_delegate", new string[] { "rc:Class" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_delegate", new string[] { "rc:AssociationClass" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_delegate", new string[] { "rc:Interface" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_delegate", new string[] { "rc:Struct" }, null, "delphi" ));
      // Interface creation uses six targets: the delegate targets minus rc:Interface.
      this.AddActionInfo( new ActionInfo( "$create_interface", new string[] { "rc:Namespace" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_interface", new string[] { "rc:Class" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_interface", new string[] { "rc:AssociationClass" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_interface", new string[] { "rc:Struct" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_interface", new string[] { "Class Diagram" }, null, "delphi" ));
      this.AddActionInfo( new ActionInfo( "$create_interface", new string[] { "Package Diagram" }, null, "delphi" ));
    }

    /// <summary>
    /// Registers package creation on the "Project" target only. It uses the same four-argument
    /// ActionInfo form as Init.
    /// </summary>
    private void RegisterActionOnPackage()
    {
      string[] actions = {"$create_package"};

      for ( int i=0; i<actions.Length; ++i )
      {
        // The loop builds one ActionInfo per array entry, so adding an identifier to the array is
        // enough to register it.
        this.AddActionInfo( new ActionInfo( actions[i], new string[] { "Project" }, null, "delphi" ));
      }
    }

    /// <summary>
    /// Despite its name, this registers its list only on rc:ClassHelper, using the two-argument
    /// ActionInfo form with no null or "delphi" arguments.
    /// </summary>
    private void RegisterOnAnyElement()
    {
      // This is the only helper list that includes "$create_property", next to attribute and
      // operation creation plus the editing, navigation and alignment actions.
      string[] actions = {"$copy", "$cut", "$paste", "$delete", "$add_as_shortcut", "$select_element_in_model_view",
      "$show_elements_on_diagram", "$delete_from_view", "$paste_shortcut", "$paste_shortcut", "$optimize_selected_size",
      "$hyperlinks", "$hyperlink_to_new_diagram", "$open_source", "$create_attribute", "$create_operation", "$create_property",
      "$align_left", "$align_right", "$align_top", "$align_bottom", "$align_center_x", "$align_center_y" };

      for ( int i=0; i<actions.Length; ++i )
      {
        // Each identifier in the array becomes its own ActionInfo for the single rc:ClassHelper
        // target.
        this.AddActionInfo( new ActionInfo( actions[i], "rc:ClassHelper" ));
      }
    }

    /// <summary>
    /// Registers its list only on rc:ClassOf, again with the two-argument ActionInfo form.
    /// </summary>
    private void RegisterOnClassifierElements()
    {
      // Same editing, navigation and alignment set as the other helpers, but with no creation
      // actions, so rc:ClassOf gets no attribute, operation or property entries.
      string[] actions = {"$copy", "$cut", "$paste", "$delete", "$add_as_shortcut", "$select_element_in_model_view",
      "$show_elements_on_diagram", "$delete_from_view", "$paste_shortcut", "$paste_shortcut", "$optimize_selected_size",
      "$hyperlinks", "$hyperlink_to_new_diagram", "$open_source",
                           "$align_left", "$align_right", "$align_top", "$align_bottom", "$align_center_x", "$align_center_y" };

      for ( int i=0; i<actions.Length; ++i )
      {
        this.AddActionInfo( new ActionInfo( actions[i], "rc:ClassOf" ));
      }
    }

    /// <summary>
    /// Registers its list only on rc:Module. Init also adds "$create_subroutine" for rc:Module
    /// separately.
    /// </summary>
    private void RegisterOnPackageElements()
    {
      // Includes attribute and operation creation but not "$create_property", unlike the
      // rc:ClassHelper list.
      string[] actions = {"$copy", "$cut", "$paste", "$delete", "$add_as_shortcut", "$select_element_in_model_view",
      "$show_elements_on_diagram", "$delete_from_view", "$paste_shortcut", "$paste_shortcut", "$optimize_selected_size",
      "$hyperlinks", "$hyperlink_to_new_diagram", "$open_source", "$create_attribute", "$create_operation",
      "$align_left", "$align_right", "$align_top", "$align_bottom", "$align_center_x", "$align_center_y" };

      for ( int i=0; i<actions.Length; ++i )
      {
        this.AddActionInfo( new ActionInfo( actions[i], "rc:Module" ));
      }

    }
  }
}
