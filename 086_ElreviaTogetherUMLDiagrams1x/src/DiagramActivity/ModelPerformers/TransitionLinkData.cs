/*
 * Registers the Transition link metaclass; the node data classes decide its endpoints with
 * addOutgoing and addSelfLink.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class TransitionLinkData : LinkMetaData
    {
        public TransitionLinkData() : base(DiagramActivityData.TRANSITION_METACLASS, DiagramActivityData.TRANSITION_METACLASS)
        {
        }
    }
}
