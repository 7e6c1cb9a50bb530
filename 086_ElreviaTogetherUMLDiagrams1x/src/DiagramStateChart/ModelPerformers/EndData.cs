/*
 * Metadata for the end state, tied to its shape and declaring no children.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	public class EndData : NodeMetaData
	{
		public EndData()
			: base(DefinesDG.METATYPE_END, DefinesDG.SHAPE_END_STATE)
		{
            // A note link to a note is the only outgoing link; no transition may start from an end
            // state.
            addOutgoing(DefinesDG.MET_LINK_NOTE, DefinesDG.MET_NOTE);
		}
	}
}
