/*
 * Metadata tying the deferred event element type to its shape, with no children or links declared.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	public class DeferredEventData : NodeMetaData
	{
        public DeferredEventData():
			base(DefinesDG.MET_DEFERRED_EVENT, DefinesDG.SHAPE_DEFERRED_EVENT){
		}
	}
}
