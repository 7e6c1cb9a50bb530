/*
 * Names the element groups of eight diagram kinds as const string ids of the form
 * "$diagram.<kind>20.elements". The menu text keys for the same groups are in
 * DiagramElements20GroupMenuItemText.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions {
  public struct DiagramElements20Group {

    public const string ACTIVITY_DIAGRAM_ELEMENTS = "$diagram.activity20.elements";

    public const string CLASS_DIAGRAM_ELEMENTS = "$diagram.class20.elements";

    public const string COMPONENET_DIAGRAM_ELEMENTS = "$diagram.component20.elements";

    public const string COMPOSITE_STRUCTURE_DIAGRAM_ELEMENTS = "$diagram.composite_structure20.elements";

    public const string DEPLOYMENT_DIAGRAM_ELEMENTS = "$diagram.deployment20.elements";

    public const string INTERACTION_DIAGRAM_ELEMENTS = "$diagram.interaction20.elements";

    public const string STATE_MACHINE_DIAGRAM_ELEMENTS = "$diagram.state_machine20.elements";

    /// <summary>
    /// The value writes usecase20 as one word, whereas the menu text key for this group writes
    /// use_case20.
    /// </summary>
    public const string USECASE_DIAGRAM_ELEMENTS = "$diagram.usecase20.elements";
  }

}
