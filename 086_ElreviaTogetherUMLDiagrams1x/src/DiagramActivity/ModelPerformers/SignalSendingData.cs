/*
 * Declares a Signal Sending node's links, using the send-signal-action metaclass: Transition to
 * eight node kinds, Object Flow to Object nodes, note links to sticky notes, and a Transition self
 * link.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class SignalSendingData : NodeMetaData
    {
        public SignalSendingData() : base(DiagramActivityData.SEND_SIGNAL_ACTION_METACLASS, DiagramActivityData.SEND_SIGNAL_ACTION_METACLASS)
        {
            this.addOutgoing(DiagramActivityData.TRANSITION_METACLASS,
                DiagramActivityData.STATE_METACLASS,
                DiagramActivityData.ACTIVITY_METACLASS,
                DiagramActivityData.DECISION_METACLASS,
                DiagramActivityData.ACCEPT_SIGNAL_ACTION_METACLASS, 
                DiagramActivityData.SEND_SIGNAL_ACTION_METACLASS, 
                DiagramActivityData.HISTORY_METACLASS,
                DiagramActivityData.END_METACLASS, 
                DiagramActivityData.SYNCHRONIZATION_METACLASS);
            // Object Flow from here goes only to Object nodes, and ObjectData does not list Signal
            // Sending as an Object Flow target, so this flow is registered one way only.
            this.addOutgoing(DiagramActivityData.OBJECT_FLOW_METACLASS,
                             DiagramActivityData.OBJECT_METACLASS);

            this.addOutgoing(DiagramActivityData.NOTE_LINK_METACLASS,
                DiagramActivityData.STICKY_NOTE_METACLASS);

            this.addSelfLink(DiagramActivityData.TRANSITION_METACLASS);
        }
    }
}
