/*
 * Describes the "Synchronization Bar" node by listing which link kinds may leave it and which node
 * metaclasses each link kind may reach.
 */
using System;

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
    public class ForkJoinData : NodeMetaData
    {
        public ForkJoinData()
            : base("Synchronization Bar", "Synchronization Bar")
        {
            // Transitions may go to another Synchronization Bar.
            base.addOutgoing("Transition", new String[] { "State", "History", "End State", "Synchronization Bar" });
            // The self link also lets a Transition loop back to the same bar.
            base.addSelfLink("Transition");
            base.addOutgoing("Object Flow", new String[] { "Object" });
            base.addOutgoing("Note Link", new String[] { "Note" });
        }
    }
}
