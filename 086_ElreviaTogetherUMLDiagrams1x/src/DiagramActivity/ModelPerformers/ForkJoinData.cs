/*
 * Declares the synchronization metaclass's links: Transition to the usual eight node kinds,
 * including other synchronization nodes, and note links to sticky notes.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class ForkJoinData : NodeMetaData
    {
        public ForkJoinData() : base(DiagramActivityData.SYNCHRONIZATION_METACLASS, DiagramActivityData.SYNCHRONIZATION_METACLASS)
        {
            // No addSelfLink call follows, unlike Activity, Decision and History, so no Transition
            // self link is registered for this node.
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
