/*
 * Metadata for a state, the one node here that can nest other elements and carry a transition back
 * to itself.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	public class StateData : NodeMetaData
	{
		public StateData()
			: base(DefinesDG.METATYPE_STATE, DefinesDG.SHAPE_STATE)
		{
			// The nesting list includes history, unlike project and package, so history elements
			// appear only inside states.
			addChild(DefinesDG.MET_STATE);
			addChild(DefinesDG.MET_START_STATE);
			addChild(DefinesDG.MET_END);
			addChild(DefinesDG.MET_HISTORY);
			addChild(DefinesDG.MET_SYNC_BAR);
			addChild(DefinesDG.MET_OBJECT);
			addChild(DefinesDG.MET_NOTE);

			// Internal transitions and deferred events are children of states only; no container
			// metadata shown lists them.
			addChild(DefinesDG.MET_INTERNAL_TRANSITION);
			addChild(DefinesDG.MET_DEFERRED_EVENT);

            addOutgoing(DefinesDG.MET_TRANSITION, DefinesDG.MET_STATE, DefinesDG.MET_HISTORY, DefinesDG.MET_END, DefinesDG.MET_SYNC_BAR);
            addOutgoing(DefinesDG.MET_LINK_NOTE, DefinesDG.MET_NOTE);
            // Allows a transition from a state to itself, on top of the outgoing targets listed
            // above.
            addSelfLink(DefinesDG.MET_TRANSITION);
		}
	}
}
