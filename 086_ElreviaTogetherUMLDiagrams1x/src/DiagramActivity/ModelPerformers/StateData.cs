/*
 * Declares a State as both container and node: it may hold thirteen kinds of children, including
 * nested States, History nodes, internal transitions and deferred events, and it links out by
 * Transition to eight node kinds, by note link to sticky notes, and to itself by Transition.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class StateData : NodeMetaData
    {
        public StateData() : base(DiagramActivityData.STATE_METACLASS, DiagramActivityData.STATE_METACLASS)
        {
            // Compared with the package and project lists, Swimlane is missing here, while
            // History, internal transitions and deferred events are added.
            this.addChild(DiagramActivityData.ACTIVITY_METACLASS);
            this.addChild(DiagramActivityData.ACCEPT_SIGNAL_ACTION_METACLASS);
            this.addChild(DiagramActivityData.SEND_SIGNAL_ACTION_METACLASS);
            this.addChild(DiagramActivityData.DECISION_METACLASS);
            // Because STATE_METACLASS is its own child, States can contain States.
            this.addChild(DiagramActivityData.STATE_METACLASS);
            this.addChild(DiagramActivityData.START_STATE_METACLASS);
            this.addChild(DiagramActivityData.END_METACLASS);
            this.addChild(DiagramActivityData.HISTORY_METACLASS);
            this.addChild(DiagramActivityData.SYNCHRONIZATION_METACLASS);
            this.addChild(DiagramActivityData.OBJECT_METACLASS);
            this.addChild(DiagramActivityData.STICKY_NOTE_METACLASS);
            this.addChild(DiagramActivityData.INTERNAL_TRANSITION_METACLASS);
            this.addChild(DiagramActivityData.DEFERRED_EVENT_METACLASS);

            // STATE_METACLASS is in the target list, so Transitions between States are registered
            // here as well as to the other seven node kinds.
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
