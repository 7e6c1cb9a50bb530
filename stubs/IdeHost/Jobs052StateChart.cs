// Stands in for the native IDE core: the UML 2.0 state chart's job (052 on 078's design
// performers and 057's storage). The state chart 2.0 module loads through the plug-in start
// (Config/Plugins.config, 052's src/Plugin.cs); the base design module that gave the design
// packages and the generic node performers is in no part, so this file's provider registers
// them as it would.
using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace IdeHost
{
    public static class Jobs052StateChart
    {
        /// <summary>The state chart job's generic node and constraint property performers (the
        /// pseudostates', the transition's and its guard's are the module's own).</summary>
        class StateChartDesign : Jobs052.Uml20Design
        {
            public StateChartDesign() : base("Module.IdeHost.StateChart20", "StateDiagram20", "StateDiagram20")
            {
                foreach (string node in new[] { "StateMachine", "Region20", "State20", "FinalState20" })
                    addPerformer("Create", node, new DMCreateNodePerformer());
                // The guard's constraint: its name and body kept on its design element.
                foreach (string property in new[] { "$name", "$body" })
                    addPerformer("CProperty", property, "Constraint", new DMLinkPropertyPerformer());
            }
        }

        /// <summary>folder [machine state state]: the plug-in start loads the state chart 2.0 module;
        /// the folder opened as a C# project with model support and a UML 2.0 design package made in
        /// its model support folder; the module's create diagram action asked on it from the new
        /// diagram dialog (the licence check refuses it), then what it runs behind the check (Apply);
        /// a state machine made by the module's create action in the package (an empty name refused),
        /// in it a region, in the region an initial pseudostate (a second refused), two states, a
        /// choice and a final state by its create actions; transitions between them by its link
        /// action (one into the initial refused), a guard set on one through the module's guard
        /// performer; the machine and its vertices put on the diagram, which is saved (057),
        /// unloaded, read back and listed.</summary>
        public static int StateChart20(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: together-statechart20 project-folder [machine state state]");
                return 1;
            }
            IDSPackage dsPackage;
            Entity package = Jobs052.OpenDesignProject(args[0], "Module.Diagram.StateChart20", new StateChartDesign(), out dsPackage);
            if (package == null)
                return 1;

            // The new diagram dialog's create action: the licence check refuses it; then behind it.
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InNewDiagramDialog, package);
            IDSDiagram diagram = Jobs052.CreateDiagram("$create_statechart_diagram_20", "StateDiagram20", context);
            if (diagram == null)
                return 1;
            ReferenceCollection collection = (ReferenceCollection)context.GetParameter("$result");

            Entity machine = Jobs052.RunCreate("$create_state_machine_20_in_package", ActionUseArea.InMainMenu, package);
            if (machine == null)
                return 1;
            Console.WriteLine("empty name: {0}", machine.setPropertyValue("$name", " ", null) == null ? "refused" : "set");
            machine.setPropertyValue("$name", args.Length > 1 ? args[1] : "Order", null);
            Entity region = Jobs052.RunCreate("$create_region_20", ActionUseArea.InMainMenu, machine);
            if (region == null)
                return 1;
            Entity initial = Jobs052.RunCreate("$create_initial_20", ActionUseArea.InDiagramContextMenu, region);
            // A region holds one initial pseudostate: the module's initial state rule refuses a second.
            Jobs052.RunCreate("$create_initial_20", ActionUseArea.InDiagramContextMenu, region);
            Entity first = Jobs052.RunCreate("$create_state_20", ActionUseArea.InDiagramContextMenu, region);
            Entity choice = Jobs052.RunCreate("$create_choice_20", ActionUseArea.InDiagramContextMenu, region);
            Entity second = Jobs052.RunCreate("$create_state_20", ActionUseArea.InDiagramContextMenu, region);
            Entity final = Jobs052.RunCreate("$create_final_20", ActionUseArea.InDiagramContextMenu, region);
            if (initial == null || first == null || choice == null || second == null || final == null)
                return 1;
            first.setPropertyValue("$name", args.Length > 3 ? args[2] : "Placed", null);
            second.setPropertyValue("$name", args.Length > 3 ? args[3] : "Shipped", null);
            Console.WriteLine("pseudostates: {0}, {1}", initial.getPropertyValue("$registrationClass"), choice.getPropertyValue("$registrationClass"));
            Jobs052.RunCreateLink("$create_transition_link_20", collection, initial, first);
            Entity paid = Jobs052.RunCreateLink("$create_transition_link_20", collection, first, choice);
            Jobs052.RunCreateLink("$create_transition_link_20", collection, choice, second);
            Jobs052.RunCreateLink("$create_transition_link_20", collection, choice, final);
            Jobs052.RunCreateLink("$create_transition_link_20", collection, second, final);
            // No transition enters an initial pseudostate.
            Jobs052.RunCreateLink("$create_transition_link_20", collection, second, initial);
            if (paid != null)
            {
                paid.setPropertyValue("@guard", "paid", null);
                Console.WriteLine("guard: {0}", paid.getPropertyValue("@guard"));
            }

            // The machine and its region's vertices on the diagram, as the palette's actions put
            // them there; saved, unloaded and read back.
            IDSElement dsMachine = DMPerformerUtil.FindDSElement(machine);
            IDSElement dsRegion = DMPerformerUtil.FindDSElement(region);
            Jobs052.Save(dsPackage, diagram, Jobs052.ShowIn(diagram, dsMachine, "StateMachine", dsRegion));
            Console.WriteLine("state machine: {0} {1}", dsMachine.getProperty("$metaclass"), dsMachine.getProperty("$name"));
            Jobs052.List(dsRegion);
            return 0;
        }
    }
}
