// Stands in for the native IDE core: the UML 2.0 activity diagram's job (052 on 078's design
// performers and 057's storage). The activity module loads through the plug-in start
// (Config/Plugins.config, 052's src/Plugin.cs); the base design module that gave the design
// packages and the generic node and link performers is in no part, so this file's provider
// registers them as it would.
using System;
using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace IdeHost
{
    public static class Jobs052Activity
    {
        /// <summary>The base design module's part for a UML 2.0 design project: its design package
        /// (profile "uml20", in the project's model support folder), the activity diagram made in
        /// it, and the generic node and link performers of the activity's elements.</summary>
        class ActivityDesign : ModelExtensionProvider, IPerformer
        {
            public static string Name;
            static IDSPackage package;
            public ActivityDesign() : base("Module.IdeHost.Activity20")
            {
                addPerformer("Create", "Project", "Model", null, null, null, this);
                foreach (string property in new[] { "$name", "$profile" })
                    addPerformer("CProperty", property, "Project", this);
                addPerformer("CreateReferenceCollection", "ActivityDiagram20", "Project", null, this);
                foreach (string node in new[] { "Activity20", "Action20", "InitialNode20", "DecisionNode20", "MergeNode20", "ActivityFinalNode20" })
                    addPerformer("Create", node, new DMCreateNodePerformer());
                addPerformer("Create", "ControlFlow20", new DMCreateLinkPerformer());
            }

            public object Perform(PerformerAction action, params object[] data)
            {
                switch (action)
                {
                    case PerformerAction.LINK:
                        return true;
                    case PerformerAction.GET_PROPERTY:
                        IDSElement element = DMPerformerUtil.FindDSElement((Element)data[0]);
                        return element == null ? null : element.getProperty((string)data[1]);
                    case PerformerAction.FIND_UIN_ENTRY:
                        if (data.Length > 1 && (data[1] as string) == "ActivityDiagram20")
                        {
                            IDSDiagram diagram = DesignModelAccess.Model.CreateDiagram(package, null, Name, "ActivityDiagram20");
                            diagram.setProperty("$name", Name);
                            return new Jobs052.DesignName("ActivityDiagram20", diagram);
                        }
                        package = DesignModelAccess.Model.CreatePackage(null, Name, Name, Name, false);
                        package.setProperty("$name", Name);
                        package.setProperty("$profile", "uml20");
                        return new Jobs052.DesignName("Project", package);
                }
                return null;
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
            JobsModeling.StartCore(new ActivityDesign());
            if (!(DesignModelAccess.Model is Elrevia.Together.DesignModel.DSModel.Impl.DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
            for (IEnumerator modules = ModuleManagerAccess.Manager.GetLoadedModules(null); modules.MoveNext(); )
                if (((IModule)modules.Current).Name == "Module.Diagram.Activity20")
                    Console.WriteLine("module: {0} ({1})", ((IModule)modules.Current).Name, string.Join(", ", ((IModule)modules.Current).ProviderTypes));
            Elrevia.Studio.ToolsAPI.IOTAProject project = Jobs030.OpenProject(args[0], Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality);
            ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(project.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            string name = ActivityDesign.Name = System.IO.Path.GetFileNameWithoutExtension(project.FileName);
            projects.AddProjectSupport(projects.IdeGroup.GetProject(name));
            Entity package = ModelAccess.getInstance().createChildEntity("Project", null);
            IDSPackage dsPackage = package == null ? null : DMPerformerUtil.FindDSElement(package) as IDSPackage;
            if (dsPackage == null)
            {
                Console.WriteLine("{0}: no model support (the folder needs a {0}.dproj)", name);
                return 1;
            }
            Console.WriteLine("design package: {0} ({1}) in {2}", package.getUniqueName().getName(), package.getPropertyValue("$profile"), dsPackage.Path);

            // The new diagram dialog's create action: the licence check refuses it; then behind it.
            IAction create = ActionsAccess.ActionRegistry.GetAction("$create_activity_diagram_20");
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InNewDiagramDialog, package);
            Console.WriteLine("$create_activity_diagram_20: applicable {0}, can apply {1} (licence of ActivityDiagram20: {2})", create.IsApplicable(context), create.CanApply(context),
                Elrevia.Together.InternalAPI.License.LicenseManagerAccess.LicenseManager.IsDiagramAllowed("ActivityDiagram20") ? "allowed" : "refused");
            create.Apply(context);
            ReferenceCollection collection = context.GetParameter("$result") as ReferenceCollection;
            IDSDiagram diagram = collection == null ? null : DMPerformerUtil.FindDSElement(collection) as IDSDiagram;
            if (diagram == null)
            {
                Console.WriteLine("diagram: none");
                return 1;
            }
            Console.WriteLine("diagram: {0} {1}", diagram.getProperty("$metaclass"), diagram.getProperty("$name"));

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
            IDSDiagramElement shape = diagram.CreateReference(diagram, Guid.NewGuid().ToString("N"), dsActivity.Uid, "Activity20");
            int shown = 1;
            foreach (IDSElement node in dsActivity.GetChildElements())
                if (!(node is IDSDiagramElement && ((IDSDiagramElement)node).getSource() != null))
                {
                    diagram.CreateReference(shape, Guid.NewGuid().ToString("N"), node.Uid, node.getProperty("$metaclass"));
                    shown++;
                }
            DesignModelAccess.Model.SaveStorageFile(dsPackage);
            DesignModelAccess.Model.SaveStorageFile(diagram);
            string file = diagram.GetDataFile();
            DesignModelAccess.Model.UnloadDiagram(diagram);
            int read = 0;
            foreach (IDSDiagramElement reference in new ArrayList(diagram.GetChildElements()))
                if (reference.IsReference && DesignModelAccess.Model.FindByUid(reference.OriginUid) != null)
                {
                    read++;
                    foreach (IDSElement child in reference.GetChildElements())
                        if (child is IDSDiagramElement && ((IDSDiagramElement)child).IsReference && DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).OriginUid) != null)
                            read++;
                }
            Console.WriteLine("saved: {0} ({1} bytes); read back {2} of {3}", System.IO.Path.GetFileName(file),
                System.IO.File.Exists(file) ? new System.IO.FileInfo(file).Length : -1, read, shown);
            Console.WriteLine("activity: {0} {1}", dsActivity.getProperty("$metaclass"), dsActivity.getProperty("$name"));
            foreach (IDSElement node in dsActivity.GetChildElements())
            {
                Console.WriteLine("node: {0} {1}", node.getProperty("$metaclass"), node.getProperty("$name"));
                foreach (IDSElement child in node.GetChildElements())
                    if (child is IDSDiagramElement && ((IDSDiagramElement)child).getSource() != null)
                        Console.WriteLine("  {0}: {1} -> {2}", child.getProperty("$metaclass"),
                            DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).getSource()).getProperty("$name"),
                            DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).getDestination()).getProperty("$name"));
            }
            return 0;
        }
    }
}
