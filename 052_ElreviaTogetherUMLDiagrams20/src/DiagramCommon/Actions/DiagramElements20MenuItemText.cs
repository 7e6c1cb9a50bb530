/*
 * Holds two internal menu text keys under the "menu_text_element.activity20." prefix, one for each
 * activity partition orientation.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions {
  internal struct DiagramElements20MenuItemText {

    public const string CREATE_H_ACTIVITY_PARTITION = "menu_text_element.activity20.H_Activity_Partition";

    public const string CREATE_V_ACTIVITY_PARTITION = "menu_text_element.activity20.V_Activity_Partition";
  }

}
