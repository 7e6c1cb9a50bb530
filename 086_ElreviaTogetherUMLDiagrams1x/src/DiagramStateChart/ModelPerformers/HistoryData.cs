/*
 * Describes the "History" node: Transitions may go to states, other History nodes, End States and
 * bars, and Note Links may go to notes.
 */
using System;

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	public class HistoryData : NodeMetaData
	{
        public HistoryData()
            : base("History", "History")
        {
            base.addOutgoing("Transition", new String[] { "State", "History", "End State", "Synchronization Bar" });
            base.addOutgoing("Note Link", new String[] { "Note" });
            // The self link also lets a Transition loop back to the same node.
            base.addSelfLink("Transition");
        }
    }
}
