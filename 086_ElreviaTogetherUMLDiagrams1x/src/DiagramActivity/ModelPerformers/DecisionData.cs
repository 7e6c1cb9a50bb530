/*
 * Declares a Decision node's links: Transition to eight node kinds, note links to sticky notes and
 * a Transition self link; unlike Activity it has no children and no Object Flow.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class DecisionData : NodeMetaData
    {
        public DecisionData() : base(DiagramActivityData.DECISION_METACLASS, DiagramActivityData.DECISION_METACLASS)
        {
            // The same eight targets as Activity; start nodes are not among them.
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

            this.addSelfLink(DiagramActivityData.TRANSITION_METACLASS);
        }
    }
}
