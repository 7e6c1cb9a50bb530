/*
 * Holds one internal menu text key per diagram element group, eight in all. For seven of them, the
 * key is "menu_text_diagram." followed by the same kind segment the group id uses. Because the
 * struct is internal, only code in this assembly, or in assemblies it grants access to, can name
 * these fields.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions {
  internal struct DiagramElements20GroupMenuItemText {

    public const string ACTIVITY_DIAGRAM_ELEMENTS = "menu_text_diagram.activity20.elements";

    public const string CLASS_DIAGRAM_ELEMENTS = "menu_text_diagram.class20.elements";

    public const string COMPONENT_DIAGRAM_ELEMENTS = "menu_text_diagram.component20.elements";

    public const string COMPOSITE_STRUCTURE_DIAGRAM_ELEMENTS = "menu_text_diagram.composite_structure20.elements";

    public const string DEPLOYMENT_DIAGRAM_ELEMENTS = "menu_text_diagram.deployment20.elements";

    public const string INTERACTION_DIAGRAM_ELEMENTS = "menu_text_diagram.interaction20.elements";

    public const string STATE_MACHINE_DIAGRAM_ELEMENTS = "menu_text_diagram.state_machine20.elements";

    /// <summary>
    /// Unlike the other seven, this key cannot be built by swapping the prefix of
    /// DiagramElements20Group.USECASE_DIAGRAM_ELEMENTS. The group id says usecase20 and this key
    /// says use_case20, and the field names differ in the same way.
    /// </summary>
    public const string USE_CASE_DIAGRAM_ELEMENTS = "menu_text_diagram.use_case20.elements";
  }

}
