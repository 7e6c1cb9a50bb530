/*
 * Registers the internal-transition metaclass with no children or links; Activity and State add it
 * as a child.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

    public class InternalTransitionData : NodeMetaData
    {
        public InternalTransitionData()
            : base(DiagramActivityData.INTERNAL_TRANSITION_METACLASS, DiagramActivityData.INTERNAL_TRANSITION_METACLASS)
        {
        }
    }
}
