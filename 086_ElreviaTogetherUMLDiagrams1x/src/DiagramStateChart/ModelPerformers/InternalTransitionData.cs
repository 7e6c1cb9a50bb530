/*
 * Metadata tying the internal transition element type to its shape, declaring no children or links
 * of its own.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	public class InternalTransitionData : NodeMetaData
	{
        public InternalTransitionData():
			base(DefinesDG.MET_INTERNAL_TRANSITION, DefinesDG.SHAPE_INTERNAL_TRANSITION){
		}
	}
}
