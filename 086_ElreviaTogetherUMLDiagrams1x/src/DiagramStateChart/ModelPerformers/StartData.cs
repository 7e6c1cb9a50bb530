/*
 * Metadata for the start state, declaring the links that may leave it and no children.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	public class StartData : NodeMetaData
	{
		public StartData()
			: base(DefinesDG.METATYPE_START, DefinesDG.SHAPE_START_STATE)
		{


			// Transitions may go to a state, history, end state or sync bar. The note link is a
			// separate outgoing kind aimed only at notes.
			addOutgoing(DefinesDG.MET_TRANSITION, DefinesDG.MET_STATE, DefinesDG.MET_HISTORY, DefinesDG.MET_END, DefinesDG.MET_SYNC_BAR);
            addOutgoing(DefinesDG.MET_LINK_NOTE, DefinesDG.MET_NOTE);
    }
	}
}
