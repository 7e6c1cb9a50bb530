/*
 * Registers the deferred-event metaclass with no children or links; Activity and State list it as
 * a child.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class DeferredEventData : NodeMetaData
    {
        public DeferredEventData()
            : base(DiagramActivityData.DEFERRED_EVENT_METACLASS, DiagramActivityData.DEFERRED_EVENT_METACLASS)
        {
        }
    }
}
