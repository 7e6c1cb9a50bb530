/*
 * Declares a Signal Receipt node's links, using the accept-signal-action metaclass: Transition to
 * eight node kinds, note links to sticky notes, and a Transition self link.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class SignalReceiptData : NodeMetaData
    {
        public SignalReceiptData() : base(DiagramActivityData.ACCEPT_SIGNAL_ACTION_METACLASS, DiagramActivityData.ACCEPT_SIGNAL_ACTION_METACLASS)
        {
            // Unlike Signal Sending it registers no outgoing Object Flow; Object nodes point
            // Object Flow at it instead.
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
