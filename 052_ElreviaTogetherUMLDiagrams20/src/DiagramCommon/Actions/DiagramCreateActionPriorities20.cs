/*
 * Gives integer priorities for creation actions, one per diagram or element kind. The values are
 * spaced rather than consecutive, and they are not in declaration order. For example, the
 * transition link at 550 lies below every activity value (910 to 1010), although it is declared
 * after the state values, which start at 1200.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Actions {
  public struct DiagramCreateActionPriorities20 {

    /// <summary>
    /// At 60 and 70, the two diagram priorities are the smallest values in the struct.
    /// </summary>
    public const int CREATE_STATECHART_DIAGRAM_20 = 60;

    public const int CREATE_ACTIVITY_DIAGRAM_20 = 70;

    /// <summary>
    /// The composite structure values go 170, 172, 174, 175, 176. No free integer is left between
    /// 174 and 176, so a new entry there requires renumbering.
    /// </summary>
    public const int CREATE_PORT_20 = 170;

    public const int CREATE_PART_20 = 172;

    public const int CREATE_REFERENCED_PART_20 = 174;
    
    public const int CREATE_COLLABORATION_20 = 175;

    public const int CREATE_COLLABORATION_OCCURENCE_20 = 176;

    /// <summary>
    /// The state values step by 10 from 1200 to 1240 and are the largest in the struct.
    /// </summary>
    public const int CREATE_STATE_20 = 1200;

    public const int CREATE_ENTRYPOINT_20 = 1210;

    public const int CREATE_EXITPOINT_20 = 1220;

    public const int CREATE_INITIAL_20 = 1230;

    public const int CREATE_REGION_20 = 1240;

    public const int CREATE_TRANSITION_LINK_20 = 550;

    /// <summary>
    /// The activity values rise by 5 from 910 to 1010, leaving four unused integers between
    /// neighbours, such as 916 to 919 between CREATE_ACTION_20 and CREATE_ACTIVITY_PARAMETER_20.
    /// </summary>
    public const int CREATE_ACTIVITY_20 = 910;

    public const int CREATE_ACTION_20 = 915;

    public const int CREATE_ACTIVITY_PARAMETER_20 = 920;

    public const int CREATE_ACTIVITY_INITIAL_20 = 925;

    public const int CREATE_ACTIVITY_FINAL_20 = 930;

    public const int CREATE_DESCISION_NODE_20 = 935;

    public const int CREATE_ACTIVITY_MERGE_20 = 940;

    public const int CREATE_ACTIVITY_FORK_20 = 945;

    public const int CREATE_ACTIVITY_JOIN_20 = 950;

    public const int CREATE_ACTIVITY_FLOW_FINAL_20 = 955;

    public const int CREATE_CONTROL_FLOW_LINK_20 = 960;

    public const int CREATE_INPUT_PIN_20 = 965;

    public const int CREATE_OUTPUT_PIN_20 = 970;

    public const int CREATE_VALUE_PIN_20 = 975;

    public const int CREATE_OBJECT_FLOW_LINK_20 = 980;

    public const int CREATE_DATASTORE_20 = 985;

    public const int CREATE_CENTRAL_BUFFER_20 = 990;

    public const int CREATE_INSTANCE_SPECIFICATION_20 = 995;

    public const int CREATE_ACCEPT_EVENT_ACTION_20 = 1000;

    public const int CREATE_ACCEPT_TIME_EVENT_ACTION_20 = 1005;

    public const int CREATE_SEND_SIGNAL_ACTION_20 = 1010;
  }

}
