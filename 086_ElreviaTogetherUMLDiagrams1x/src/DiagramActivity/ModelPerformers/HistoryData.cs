/*
 * Declares a History node's outgoing links: Transition to eight node kinds, note links to sticky
 * notes, and a Transition self link.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class HistoryData : NodeMetaData
    {
        public HistoryData() : base(DiagramActivityData.HISTORY_METACLASS, DiagramActivityData.HISTORY_METACLASS)
        {
            // HISTORY_METACLASS is in its own target list, so Transitions between History nodes
            // are registered as well.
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

            // Among the containers shown, only StateData lists History as a child.
            this.addSelfLink(DiagramActivityData.TRANSITION_METACLASS);
        }
    }
}
