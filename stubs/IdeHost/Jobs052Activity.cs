// Stands in for the native IDE core: the UML 2.0 activity diagram's job (052 on 078's design
// performers and 057's storage). The activity module loads through the plug-in start
// (Config/Plugins.config, 052's src/Plugin.cs); the base design module that gave the design
// packages and the generic node and link performers is in no part, so this file's provider
// registers them as it would.
using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace IdeHost
{
    public static class Jobs052Activity
    {
        /// <summary>The activity job's generic node and link performers.</summary>
        class ActivityDesign : Jobs052.Uml20Design
        {
            public ActivityDesign() : base("Module.IdeHost.Activity20", "ActivityDiagram20", "ActivityDiagram20")
            {
                foreach (string node in new[] { "Activity20", "Action20", "InitialNode20", "DecisionNode20", "MergeNode20", "ActivityFinalNode20" })
                    addPerformer("Create", node, new DMCreateNodePerformer());
                addPerformer("Create", "ControlFlow20", new DMCreateLinkPerformer());
            }
        }

        /// <summary>folder [activity action action]: the plug-in start loads the activity 2.0 module;
        /// the folder opened as a C# project with model support and a UML 2.0 design package made in
        /// its model support folder; the module's create diagram action asked on it from the new
        /// diagram dialog (the licence check refuses it), then what it runs behind the check (Apply);
        /// an activity made by the module's create action in the package, in it an initial node, two
        /// actions, a decision, a merge and a final node by its create actions (an empty name
        /// refused), control flows between them by its link action (a second flow into the decision
        /// refused by the module's control node rule); the activity and its nodes put on the diagram,
        /// which is saved (057), unloaded, read back and listed.</summary>
        public static int Activity20(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: together-activity20 project-folder [activity action action]");
                return 1;
            }
            IDSPackage dsPackage;
            Entity package = Jobs052.OpenDesignProject(args[0], "Module.Diagram.Activity20", new ActivityDesign(), out dsPackage);
            if (package == null)
                return 1;

            // The new diagram dialog's create action: the licence check refuses it; then behind it.
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InNewDiagramDialog, package);
            IDSDiagram diagram = Jobs052.CreateDiagram("$create_activity_diagram_20", "ActivityDiagram20", context);
            if (diagram == null)
                return 1;
            ReferenceCollection collection = (ReferenceCollection)context.GetParameter("$result");

            Entity activity = Jobs052.RunCreate("$create_activity_20_in_package", ActionUseArea.InDiagramContextMenu, package);
            if (activity == null)
                return 1;
            Console.WriteLine("empty name: {0}", activity.setPropertyValue("$name", " ", null) == null ? "refused" : "set");
            activity.setPropertyValue("$name", args.Length > 1 ? args[1] : "Order", null);
            Entity initial = Jobs052.RunCreate("$create_initial_node_20", ActionUseArea.InDiagramContextMenu, activity);
            Entity first = Jobs052.RunCreate("$create_action_20", ActionUseArea.InDiagramContextMenu, activity);
            Entity decision = Jobs052.RunCreate("$create_decision_node_20", ActionUseArea.InDiagramContextMenu, activity);
            Entity second = Jobs052.RunCreate("$create_action_20", ActionUseArea.InDiagramContextMenu, activity);
            Entity merge = Jobs052.RunCreate("$create_merge_node_20", ActionUseArea.InDiagramContextMenu, activity);
            Entity final = Jobs052.RunCreate("$create_activity_final_node_20", ActionUseArea.InDiagramContextMenu, activity);
            if (initial == null || first == null || decision == null || second == null || merge == null || final == null)
                return 1;
            first.setPropertyValue("$name", args.Length > 3 ? args[2] : "Receive", null);
            second.setPropertyValue("$name", args.Length > 3 ? args[3] : "Ship", null);
            Jobs052.RunCreateLink("$create_control_flow_20", collection, initial, first);
            Jobs052.RunCreateLink("$create_control_flow_20", collection, first, decision);
            // A decision takes one incoming flow of a kind: the module's control node rule refuses a second.
            Jobs052.RunCreateLink("$create_control_flow_20", collection, initial, decision);
            Jobs052.RunCreateLink("$create_control_flow_20", collection, decision, second);
            Jobs052.RunCreateLink("$create_control_flow_20", collection, decision, merge);
            Jobs052.RunCreateLink("$create_control_flow_20", collection, second, merge);
            Jobs052.RunCreateLink("$create_control_flow_20", collection, merge, final);

            // The activity and its nodes on the diagram, as the palette's actions put them there;
            // saved, unloaded and read back.
            IDSElement dsActivity = DMPerformerUtil.FindDSElement(activity);
            Jobs052.Save(dsPackage, diagram, Jobs052.ShowIn(diagram, dsActivity, "Activity20", dsActivity));
            Console.WriteLine("activity: {0} {1}", dsActivity.getProperty("$metaclass"), dsActivity.getProperty("$name"));
            Jobs052.List(dsActivity);
            return 0;
        }
    }
}
