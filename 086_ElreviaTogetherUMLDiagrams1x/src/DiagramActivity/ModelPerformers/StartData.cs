/*
 * Declares a Start node's outgoing links: Transition to eight node kinds and note links to sticky
 * notes.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class StartData : NodeMetaData
    {
        public StartData() : base(DiagramActivityData.START_STATE_METACLASS, DiagramActivityData.START_STATE_METACLASS)
        {
            // No data class lists START_STATE_METACLASS as a Transition target and no self link is
            // added here, so a start node only has outgoing Transitions.
            this.addOutgoing(DiagramActivityData.TRANSITION_METACLASS,
                DiagramActivityData.STATE_METACLASS,
                DiagramActivityData.ACTIVITY_METACLASS,
                DiagramActivityData.DECISION_METACLASS,
                DiagramActivityData.ACCEPT_SIGNAL_ACTION_METACLASS, 
                DiagramActivityData.SEND_SIGNAL_ACTION_METACLASS, 
                DiagramActivityData.HISTORY_METACLASS,
                DiagramActivityData.END_METACLASS, 
                DiagramActivityData.SYNCHRONIZATION_METACLASS);

            this.addOutgoing(DiagramActivityData.NOTE_LINK_METACLASS,
                DiagramActivityData.STICKY_NOTE_METACLASS);
        }

    }
}
