// Stands in for the native IDE core: the UML diagram plug-ins' jobs (086 on 078's design performers
// and 057's storage). The plug-in start loads 086's use case and state chart modules from
// Config/Plugins.config; the base design module that gave the design packages and the generic node
// and link performers is in no part, so this file's provider registers them as it would.
using System;
using System.Collections;
using System.Linq;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace IdeHost
{
    public static class Jobs086
    {
        /// <summary>A design package under the model: made in the design storage with a diagram
        /// (a use case diagram, or the job's) in it, as the base design module's package performer
        /// made it.</summary>
        class DesignPackages : IPerformer
        {
            public static string Name = "UseCases";
            public static string Diagram = "Use Case Diagram";
            public object Perform(PerformerAction action, params object[] data)
            {
                switch (action)
                {
                    case PerformerAction.LINK:
                        return true;
                    case PerformerAction.FIND_UIN_ENTRY:
                        IDSPackage package = DesignModelAccess.Model.CreatePackage(null, Name, Name, Name, Diagram != null);
                        package.setProperty("$name", Name);
                        if (Diagram != null)
                            DesignModelAccess.Model.CreateDiagram(package, null, Name, Diagram).setProperty("$name", Name);
                        return new PackageName(package);
                    case PerformerAction.GET_PROPERTY:
                        IDSElement element = DMPerformerUtil.FindDSElement((Element)data[0]);
                        return element == null ? null : element.getProperty((string)data[1]);
                }
                return null;
            }
        }

        class PackageName : UniqueNameDescriptorAdapter
        {
            readonly IDSPackage package;
            public PackageName(IDSPackage package) : base("Project", DesignPackages.Name) { this.package = package; }
            public override string getUin() { return DSUtils.UinHelper.getUin(package); }
        }

        class ModelData : NodeMetaData { public ModelData() : base("Model") { } }

        class DesignProvider : ModelExtensionProvider
        {
            public DesignProvider() : base("Module.IdeHost.Design")
            {
                addMetaData(new ModelData());
                addPerformer("Create", "Project", "Model", null, null, null, new DesignPackages());
                addPerformer("CProperty", "$name", "Project", new DesignPackages());
                addPerformer("Create", "Use Case", new DMCreateNodePerformer());
                addPerformer("Link", "Includes Link", new DMLinkPerformer());
                foreach (string node in new string[] { "State", "Start State", "End State", "History" })
                    addPerformer("Create", node, new DMCreateNodePerformer());
                addPerformer("Create", "Transition", new DMCreateLinkPerformer());
                addPerformer("Link", "Transition", new DMLinkPerformer());
                foreach (string node in new string[] { "Activity", "Decision", "Swimlane", "Object" })
                    addPerformer("Create", node, new DMCreateNodePerformer());
                addPerformer("Create", "Object Flow", new DMCreateLinkPerformer());
                addPerformer("Link", "Object Flow", new DMLinkPerformer());
                // The deployment diagram's nodes, which its module leaves to the base module (the design
                // links' metadata is the design class diagram module's).
                addPerformer("Create", "Node", new DMCreateNodePerformer());
                addPerformer("Create", "Component", "Node", new Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers.ComponentCreatePerformer());
                addPerformer("Delete", new DMDeletePerformer());
            }
        }

        /// <summary>The plug-in start with the design storage, as both jobs begin.</summary>
        static void StartDesign(string name, string diagram, params string[] module)
        {
            DesignPackages.Name = name;
            DesignPackages.Diagram = diagram;
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name.ToLower() + "-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            ((FileModuleServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.ModuleServices).ProjectGroup = new FileProjectGroup(System.IO.Path.Combine(folder, name + ".groupproj"));
            JobsModeling.StartCore(new DesignProvider());
            if (!(DesignModelAccess.Model is Elrevia.Together.DesignModel.DSModel.Impl.DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
            for (IEnumerator modules = ModuleManagerAccess.Manager.GetLoadedModules(null); modules.MoveNext(); )
                if (Array.IndexOf(module, ((IModule)modules.Current).Name) >= 0)
                    Console.WriteLine("module: {0} ({1})", ((IModule)modules.Current).Name, string.Join(", ", ((IModule)modules.Current).ProviderTypes));
        }

        /// <summary>[names ...]: the plug-in start loads the use case diagram module (086); a
        /// design package with a use case diagram, two use cases (default the module's names) and
        /// an includes link between them are made through the model, as the diagram's create
        /// actions make them (the actions stay behind the licence check); the module's
        /// performers name and join them in the design storage, which is listed.</summary>
        public static int UseCase(string[] args)
        {
            StartDesign("UseCases", "Use Case Diagram", "Module.Diagram.UseCase");

            Model model = ModelAccess.getInstance();
            // A project's design package, as the base design module made it.
            Entity package = model.createChildEntity("Project", null);
            Console.WriteLine("design package: {0}", package.getUniqueName().getName());
            IDSPackage dsPackage = (IDSPackage)DMPerformerUtil.FindDSElement(package);
            foreach (IDSDiagram diagram in DesignModelAccess.Model.GetAllDiagrams())
                if (diagram.getProperty("$name") == DesignPackages.Name)
                    Console.WriteLine("diagram: {0} {1}", diagram.getProperty("$metaclass"), diagram.getProperty("$name"));
            Entity first = package.createChildEntity("Use Case", null);
            Entity second = package.createChildEntity("Use Case", null);
            if (args.Length > 1)
            {
                first.setPropertyValue("$name", args[0], null);
                second.setPropertyValue("$name", args[1], null);
            }
            Console.WriteLine("use cases: {0}, {1}", first == null ? "none" : first.getUniqueName().getName(), second == null ? "none" : second.getUniqueName().getName());
            Entity template = null;
            TemplateHelper.CreateTemplateForLink(ref template, first, second);
            Entity link = first.createChildEntity("Includes Link", template);
            Console.WriteLine("link: {0}", link == null ? "none" : link.getUniqueName().getMetaclass());

            foreach (IDSElement node in dsPackage.GetChildElements())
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

        /// <summary>[name name]: the plug-in start loads the state chart module (086); a design
        /// package with a state diagram, a start state and two states (default the module's
        /// names), a history in the first state (the module's performer lets in one) and two
        /// transitions, start to first and first to second, are made through the model as the
        /// diagram's create actions make them (the actions stay behind the licence check); the
        /// second transition's event is set through the module's restricted property performer,
        /// which refuses a guard holding the label's separators; the design storage is listed.</summary>
        public static int StateChart(string[] args)
        {
            StartDesign("States", "State Diagram", "Module.Diagram.StateChart");
            Model model = ModelAccess.getInstance();
            Entity package = model.createChildEntity("Project", null);
            Console.WriteLine("design package: {0}", package.getUniqueName().getName());
            IDSPackage dsPackage = (IDSPackage)DMPerformerUtil.FindDSElement(package);
            foreach (IDSDiagram diagram in DesignModelAccess.Model.GetAllDiagrams())
                if (diagram.getProperty("$name") == DesignPackages.Name)
                    Console.WriteLine("diagram: {0} {1}", diagram.getProperty("$metaclass"), diagram.getProperty("$name"));
            Entity start = package.createChildEntity("Start State", null);
            Entity first = package.createChildEntity("State", null);
            Entity second = package.createChildEntity("State", null);
            if (args.Length > 1)
            {
                first.setPropertyValue("$name", args[0], null);
                second.setPropertyValue("$name", args[1], null);
            }
            Console.WriteLine("states: {0}, {1}, {2}", start.getUniqueName().getName(), first.getUniqueName().getName(), second.getUniqueName().getName());
            Entity history = first.createChildEntity("History", null);
            Entity another = null;
            try { another = first.createChildEntity("History", null); }
            catch (VetoException) { }
            Console.WriteLine("history in {0}: {1}; a second one: {2}", first.getPropertyValue("$name"),
                history == null ? "none" : history.getUniqueName().getName(), another == null ? "refused" : another.getUniqueName().getName());

            foreach (Entity[] ends in new Entity[][] { new Entity[] { start, first }, new Entity[] { first, second } })
            {
                Entity template = null;
                TemplateHelper.CreateTemplateForLink(ref template, ends[0], ends[1]);
                Entity transition = ends[0].createChildEntity("Transition", template);
                Console.WriteLine("transition: {0}", transition == null ? "none" : transition.getUniqueName().getMetaclass());
                if (transition != null && ends[0] == first)
                {
                    transition.setPropertyValue("$event_name", "done", null);
                    try
                    {
                        transition.setPropertyValue("$guard_condition", "ready[1]", null);
                        Console.WriteLine("guard ready[1]: set");
                    }
                    catch (VetoException e) { Console.WriteLine("guard ready[1]: refused ({0})", e.Message); }
                }
            }

            foreach (IDSElement node in dsPackage.GetChildElements())
            {
                Console.WriteLine("node: {0} {1}", node.getProperty("$metaclass"), node.getProperty("$name"));
                foreach (IDSElement child in node.GetChildElements())
                    if (child is IDSDiagramElement && ((IDSDiagramElement)child).getSource() != null)
                        Console.WriteLine("  {0}: {1} -> {2}{3}", child.getProperty("$metaclass"),
                            DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).getSource()).getProperty("$name"),
                            DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).getDestination()).getProperty("$name"),
                            child.getProperty("$event_name") == null ? "" : " on " + child.getProperty("$event_name"));
                    else
                        Console.WriteLine("  {0} {1}", child.getProperty("$metaclass"), child.getProperty("$name"));
            }
            return 0;
        }

        /// <summary>A link made as 044's create-link action makes it: a template with its ends and
        /// the action's element properties (name, value ...); null when its source refuses it.</summary>
        static Entity CreateLink(Entity source, Entity destination, string metaclass, params string[] properties)
        {
            Entity template = ModelAccess.getInstance().createEntityTemplate();
            Hashtable values = new Hashtable();
            for (int i = 0; i + 1 < properties.Length; i += 2)
                values[properties[i]] = properties[i + 1];
            template.setObjectPropertyValue("ElementProperties", values);
            TemplateHelper.CreateTemplateForLink(ref template, source, destination);
            try
            {
                Entity link = source.createChildEntity(metaclass, template);
                // The template's element properties, set through the link's property performers
                // (078's create performer sets them on BeforeCommit, which 085 does not send).
                if (link != null)
                    foreach (DictionaryEntry value in values)
                        link.setPropertyValue((string)value.Key, (string)value.Value);
                return link;
            }
            catch (VetoException) { return null; }
        }

        static string Name(Element element)
        {
            return element == null ? "refused" : element.getPropertyValue("$name") ?? element.getUniqueName().getName();
        }

        static string Name(IDSElement element)
        {
            return element == null ? "none" : element.getProperty("$name");
        }

        /// <summary>The design storage's nodes of the package, their children and links.</summary>
        static void List(IDSElement element, string indent)
        {
            foreach (IDSElement child in element.GetChildElements())
            {
                IDSDiagramElement link = child as IDSDiagramElement;
                if (link != null && link.getSource() != null)
                    Console.WriteLine("{0}{1}: {2} -> {3}{4}", indent, child.getProperty("$metaclass"),
                        DesignModelAccess.Model.FindByUid(link.getSource()).getProperty("$name"),
                        DesignModelAccess.Model.FindByUid(link.getDestination()).getProperty("$name"),
                        child.getProperty("@link") != null ? " " + child.getProperty("@link") : child.getProperty("@stereotype") != null ? " " + child.getProperty("@stereotype") : "");
                else
                {
                    Console.WriteLine("{0}{1} {2}{3}", indent, child.getProperty("$metaclass"), child.getProperty("$name"),
                        child.getProperty("@stereotype") == null ? "" : " <<" + child.getProperty("@stereotype") + ">>");
                    List(child, indent + "  ");
                }
            }
        }

        /// <summary>[name name]: the plug-in start loads the component and deployment diagram modules
        /// (086); a design package with a component diagram, two components (default the module's
        /// names, the first holding a component) and a third made an interface through the module's
        /// stereotype performer (which then holds no component); a supports link from the first to the interface
        /// and an aggregation from the first to the second through the module's create performers
        /// (an aggregation of the interface refused); the aggregation's end moved to the interface
        /// (refused: the link keeps its kind) and a plain association's moved (allowed); the
        /// supports link's stereotype edited through its property performer; the held component
        /// deleted; the design storage listed.</summary>
        public static int Component(string[] args)
        {
            StartDesign("Components", "Component Diagram", "Module.Diagram.Component", "Module.Diagram.Deployment");
            Entity package = ModelAccess.getInstance().createChildEntity("Project", null);
            Console.WriteLine("design package: {0}", package.getUniqueName().getName());
            IDSPackage dsPackage = (IDSPackage)DMPerformerUtil.FindDSElement(package);
            Entity first = package.createChildEntity("Component", null);
            Entity second = package.createChildEntity("Component", null);
            Entity third = package.createChildEntity("Component", null);
            if (args.Length > 1)
            {
                first.setPropertyValue("$name", args[0], null);
                second.setPropertyValue("$name", args[1], null);
            }
            Entity held = first.createChildEntity("Component", null);
            Console.WriteLine("components: {0}, {1}, {2}; in {0}: {3}", Name(first), Name(second), Name(third), Name(held));
            Console.WriteLine("interface stereotype on {0}: {1}", Name(third),
                third.canSetPropertyValue("@stereotype", "interface", null) && third.setPropertyValue("@stereotype", "interface", null) != null ? "set" : "refused");
            Console.WriteLine("component in {0}: {1}", Name(third), third.canCreateChildEntity("Component", null) ? "allowed" : "refused");

            Entity supports = CreateLink(first, third, "rc:design:DependencyLink", "@stereotype", "supports");
            Console.WriteLine("supports link {0} -> {1}: {2}", Name(first), Name(third), supports == null ? "refused" : supports.getPropertyValue("@stereotype"));
            Entity aggregation = CreateLink(first, second, "rc:design:AssociationLink", "@link", "aggregation");
            Console.WriteLine("aggregation {0} -> {1}: {2}", Name(first), Name(second), aggregation == null ? "refused" : aggregation.getPropertyValue("@link"));
            Console.WriteLine("aggregation {0} -> {1}: {2}", Name(first), Name(third), CreateLink(first, third, "rc:design:AssociationLink", "@link", "aggregation") == null ? "refused" : "made");
            Entity association = CreateLink(first, second, "rc:design:AssociationLink");
            foreach (Entity link in new Entity[] { aggregation, association })
                if (link != null)
                    Console.WriteLine("{0} end moved to {1}: {2}", link.getPropertyValue("@link") ?? "association", Name(third),
                        link.canSetParticipants(null, third) && link.setParticipants(null, third) ? "moved" : "refused");
            // The association's ends through the common module's performers.
            if (association != null)
                Console.WriteLine("association ends: supplier {0}; client visibility open: {1}, private: {2}",
                    association.getPropertyValue("@supplierNavigability"),
                    association.canSetPropertyValue("@clientVisibility", "open", null) ? "allowed" : "refused",
                    association.canSetPropertyValue("@clientVisibility", "private", null) && association.setPropertyValue("@clientVisibility", "private", null) != null
                        ? association.getPropertyValue("@clientVisibility") : "refused");
            if (supports != null)
                Console.WriteLine("supports link made a plain dependency: {0}", supports.canSetPropertyValue("@stereotype", "", null) ? "allowed" : "refused");
            // The property browser's view of the first component, through the core's property
            // manager and the modules' property providers; its stereotype set through the inspector.
            Elrevia.Together.OpenAPI3.Inspector.IInspectableObject inspected =
                Elrevia.Together.OpenAPI3.Inspector.PropertyManagerAccess.PropertyManager.GetInspectableObject(first.getUniqueName().getID());
            ArrayList shown = new ArrayList();
            foreach (Elrevia.Together.OpenAPI3.Inspector.IProperty property in inspected.GetProperties())
            {
                string name = ((Elrevia.Together.OpenAPI3.Inspector.Basics.InspectorProperty)property).PropertyName;
                shown.Add(name);
                if (name == "@stereotype")
                    property.Value = "library";
            }
            shown.Sort();
            Console.WriteLine("inspector on {0}: {1}; @stereotype set to library: {2}", Name(first), string.Join(", ", (string[])shown.ToArray(typeof(string))),
                first.getPropertyValue("@stereotype") ?? "(none)");
            held.delete();
            Console.WriteLine("deleted {0}: {1}", "the held component", held.isDeleted() ? "yes" : "no");
            List(dsPackage, "");
            return 0;
        }

        /// <summary>folder: the plug-in start loads the diagram modules (086); the folder opened as a
        /// C# project with model support, whose design package (in the project's model support
        /// folder) gets a diagram of each type that loads, with its typical nodes and links made
        /// through the model and the modules' performers as the diagrams' create actions make them
        /// (the node in the package, its reference on the diagram, as the action's post-apply puts
        /// it there); each diagram saved to its file (057), unloaded, read back and listed.</summary>
        public static int Diagrams(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: together-diagrams project-folder");
                return 1;
            }
            DesignPackages.Diagram = null;
            JobsModeling.StartCore(new DesignProvider());
            if (!(DesignModelAccess.Model is Elrevia.Together.DesignModel.DSModel.Impl.DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
            Elrevia.Studio.ToolsAPI.IOTAProject project = Jobs030.OpenProject(args[0], Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality);
            ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(project.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            string name = DesignPackages.Name = System.IO.Path.GetFileNameWithoutExtension(project.FileName);
            projects.AddProjectSupport(projects.IdeGroup.GetProject(name));
            Entity package = ModelAccess.getInstance().createChildEntity("Project", null);
            IDSPackage dsPackage = package == null ? null : DMPerformerUtil.FindDSElement(package) as IDSPackage;
            if (dsPackage == null)
            {
                Console.WriteLine("{0}: no model support (the folder needs a {0}.dproj)", name);
                return 1;
            }
            Console.WriteLine("design package: {0} in {1}", package.getUniqueName().getName(), dsPackage.Path);

            // Each loaded module's diagram: its file extension, nodes (metaclass, parent index) and
            // links (metaclass, source, destination, element property and value).
            object[][] kinds = {
                new object[] { "Module.Diagram.UseCase", "Use Case Diagram", "txvuse", new object[] { "Use Case", -1, "Use Case", -1 }, new object[] { "Includes Link", 0, 1 } },
                new object[] { "Module.Diagram.StateChart", "State Diagram", "txvstc", new object[] { "Start State", -1, "State", -1 }, new object[] { "Transition", 0, 1 } },
                new object[] { "Module.Diagram.Activity", "Activity Diagram", "txvact", new object[] { "Swimlane", -1, "Activity", 0, "Decision", 0 }, new object[] { "Transition", 1, 2 } },
                new object[] { "Module.Diagram.Component", "Component Diagram", "txvcmp", new object[] { "Component", -1, "Component", -1 }, new object[] { "rc:design:DependencyLink", 0, 1 } },
                new object[] { "Module.Diagram.Deployment", "Deployment Diagram", "txvdpl", new object[] { "Node", -1, "Node", -1, "Component", 0 }, new object[] { "rc:design:AssociationLink", 0, 1, "@link", "aggregation" } },
            };
            ArrayList loaded = new ArrayList();
            for (IEnumerator modules = ModuleManagerAccess.Manager.GetLoadedModules(null); modules.MoveNext(); )
                loaded.Add(((IModule)modules.Current).Name);
            foreach (object[] kind in kinds)
            {
                if (!loaded.Contains(kind[0]))
                    continue;
                IDSDiagram diagram = DesignModelAccess.Model.CreateDiagram(dsPackage, null, name, (string)kind[1]);
                diagram.setProperty("$name", (string)kind[1]);
                object[] nodes = (object[])kind[3];
                ArrayList made = new ArrayList();
                for (int i = 0; i < nodes.Length; i += 2)
                {
                    int parent = (int)nodes[i + 1];
                    made.Add((parent < 0 ? package : (Entity)made[parent]).createChildEntity((string)nodes[i], null));
                }
                object[] link = (object[])kind[4];
                made.Add(CreateLink((Entity)made[(int)link[1]], (Entity)made[(int)link[2]], (string)link[0], Array.ConvertAll(link, o => o.ToString()).Skip(3).ToArray()));
                ArrayList shown = new ArrayList();
                foreach (Entity element in made)
                {
                    IDSElement node = element == null ? null : DMPerformerUtil.FindDSElement(element);
                    if (node == null)
                        continue;
                    diagram.CreateReference(diagram, Guid.NewGuid().ToString("N"), node.Uid, node.getProperty("$metaclass"));
                    shown.Add(node.getProperty("$metaclass") + " " + (node.getProperty("$name") ??
                        Name(DesignModelAccess.Model.FindByUid(((IDSDiagramElement)node).getSource())) + " -> " + Name(DesignModelAccess.Model.FindByUid(((IDSDiagramElement)node).getDestination()))));
                }
                DesignModelAccess.Model.SaveStorageFile(dsPackage);
                DesignModelAccess.Model.SaveStorageFile(diagram);
                string file = diagram.GetDataFile();
                DesignModelAccess.Model.UnloadDiagram(diagram);
                // Read back from the file as the diagram's children are asked for again.
                int read = 0;
                foreach (IDSDiagramElement reference in new ArrayList(diagram.GetChildElements()))
                    if (reference.IsReference && DesignModelAccess.Model.FindByUid(reference.OriginUid) != null)
                        read++;
                Console.WriteLine("{0}: {1} ({2} bytes): {3}; read back {4} of {5}", kind[1], System.IO.Path.GetFileName(file),
                    System.IO.File.Exists(file) ? new System.IO.FileInfo(file).Length : -1, string.Join(", ", (string[])shown.ToArray(typeof(string))), read, shown.Count);
            }
            return 0;
        }

        /// <summary>The diagram actions a plug-in gives its diagram and elements, as 086's modules
        /// give theirs: 044's zoom, layout ... on the diagram, delete on a package.</summary>
        class DiagramActions : Elrevia.Together.Diagram.Basics.Actions.BaseActionExtensionProvider
        {
            public DiagramActions() : base("Diagram", "Module.IdeHost.Actions")
            {
                AddActionInfo(new Elrevia.Together.OpenAPI3.Actions.Utils.ActionInfo("$delete", new[] { "Package" }));
            }
        }

        /// <summary>A package of the diagram's store deleted from the model: it leaves the store,
        /// as the plug-in's delete performer would remove it.</summary>
        class PackageDelete : Elrevia.Together.ModelBasics.BasicPerformers.BasicDeletePerformer
        {
            protected override bool Delete(Entity entity)
            {
                foreach (UniqueNameDescriptor element in JobsDiagram.Store.Elements)
                    if (element.getUin() == entity.getUniqueName().getUin())
                    {
                        JobsDiagram.Store.Elements.Remove(element);
                        return true;
                    }
                return false;
            }
        }

        /// <summary>An action of the diagram's context menu run as the menu runs it: a context of the
        /// area on the subject (the selection when null) with the diagram, run by 038's ActionsUtil.</summary>
        static string RunOnDiagram(string actionId, ReferenceCollection diagram, Element subject)
        {
            IAction action = ActionsAccess.ActionRegistry.GetAction(actionId);
            if (action == null) return "not registered";
            IActionContext context = subject == null ? ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InDiagramContextMenu)
                : ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InDiagramContextMenu, subject);
            ActionsAccess.ContextCreator.AddContextParameters(context, new Hashtable { { "$diagram", diagram } });
            if (!action.IsApplicable(context)) return "not applicable";
            if (!action.CanApply(context)) return "can't apply";
            // As the menu runs it: an undoable command of the command processor (in a model transaction).
            try { Elrevia.Together.InternalAPI.Util.ActionsUtil.ExecuteUndoableAction(action, context); }
            catch (Exception e) { return e.GetType().Name + ": " + e.Message; }
            return "applied";
        }

        /// <summary>[name ...]: a project's diagram of packages (default Shapes Circle Square), the
        /// first depending on the others, opened by the diagram manager as diagram-layout opens it
        /// and made the active diagram; 044's actions run on it through the action registry as its
        /// menus run them: find (the second name, then a name on no shape), zoom in and out (the
        /// active view's zoom factor), and delete on the last package's shape, selected, with its
        /// confirmation (answered yes as the user does, when it shows) and without; the diagram's
        /// shapes and references after.</summary>
        public static int DiagramEdit(string[] args)
        {
            string[] names = args.Length > 0 ? args : new[] { "Shapes", "Circle", "Square" };
            foreach (string name in names)
                JobsDiagram.Store.Names.Enqueue(name);
            var diagrams = new DiagramExtensionProvider("Module.IdeHost");
            diagrams.addViewmap("Package", "Diagram", null, new JobsDiagram.PackageViewmap());
            diagrams.addViewmap("Dependency", "Diagram", null, new JobsDiagram.DependencyViewmap());
            var deletes = new ModelExtensionProvider("Module.IdeHost.Delete");
            deletes.addPerformer("Delete", "Package", new PackageDelete());
            JobsModeling.StartCore(new JobsDiagram.ModelProvider(), deletes, diagrams, new DiagramActions());
            // The layout engine's services, as diagram-layout starts them (068's layout places the shapes).
            if (com.tormera.modules.nlayout.LayoutAccess.getServiceManager() == null)
                com.tormera.modules.nlayout.LayoutAccess.setServiceManager(new Elrevia.Together.Diagram.Layout.stub.LServiceManagerWW());
            Entity project = ModelAccess.getInstance().createChildEntity("Project", null);
            var packages = new ArrayList();
            foreach (string name in names)
                packages.Add(project.createChildEntity("Package", null));
            for (int i = 1; i < packages.Count; i++)
            {
                JobsDiagram.Store.Names.Enqueue("uses");
                project.createChildEntity("Dependency", null).setParticipants((Entity)packages[0], (Entity)packages[i]);
            }
            System.IO.Directory.CreateDirectory(JobsDiagram.Store.Folder);
            ((FileModuleServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.ModuleServices).ProjectGroup = new FileProjectGroup(System.IO.Path.Combine(JobsDiagram.Store.Folder, "IdeHost.groupproj"));
            ReferenceCollection refColl = project.createChildReferenceCollection("Diagram", null);
            var manager = Elrevia.Together.Diagram.Basics.Diagram.DiagramDrawingManagerAccess.Manager;
            refColl.references();
            var diagram = manager.openDiagram(refColl);
            // The diagram's window gets the focus, as 041's interop reports it: the active diagram.
            Elrevia.Together.InternalAPI.IDEInterop.IdeClientService.Instance.WindowFocusGot(refColl.getPropertyValue("$file"));
            Console.WriteLine("diagram: {0}, {1} shapes, active {2}", refColl.getPropertyValue("$file"), diagram.Elements.Count, manager.ActiveDiagram == diagram);

            foreach (string text in new[] { names[Math.Min(1, names.Length - 1)], "Nowhere" })
            {
                var find = new Elrevia.Together.Diagram.Basics.Diagram.Find.FindState();
                find.setDiagram(diagram);
                IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InDiagramToolBar, refColl);
                ActionsAccess.ContextCreator.AddContextParameters(context, new Hashtable { { "$findstate", find }, { "$findoptions", 0 }, { "$texttofind", text } });
                ActionsAccess.ActionRegistry.GetAction("$find").Apply(context);
                var selected = new ArrayList();
                foreach (Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement element in diagram.DiagramSelection.SelectedDiagramElements)
                    selected.Add(Name(element.ElementReference.getEntity()));
                Console.WriteLine("find {0}: {1}, selected {2}", text, find.getLastFindResult() == 1 ? "found" : find.getLastFindResult() == 4 ? "end of search" : "result " + find.getLastFindResult(),
                    string.Join(", ", (string[])selected.ToArray(typeof(string))));
            }

            var view = manager.ActiveDiagramView;
            foreach (string zoom in new[] { "$zoom_in", "$zoom_out", "$zoom_out" })
            {
                string result = RunOnDiagram(zoom, refColl, refColl);
                Console.WriteLine("{0}: {1}, zoom factor {2}", zoom, result, view == null ? "no view" : view.ZoomFactor.ToString());
            }

            var config = Elrevia.Together.OpenAPI3.Config.TogetherConfigManagerAccess.Instance.GetDefaultConfig();
            if (config.Items["General.DeleteConfirmation"] == null)
                config.CreateItem("General.DeleteConfirmation", typeof(bool), true);
            Entity last = (Entity)packages[packages.Count - 1];
            var shape = refColl.FindReferenceForOrigin(last);
            string answered = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                {
                    if (form.GetType().Name != "DeleteConfirmationDlg" || !form.Visible) continue;
                    timer.Stop();
                    answered = form.Text;
                    form.DialogResult = System.Windows.Forms.DialogResult.Yes;
                    return;
                }
            };
            timer.Start();
            foreach (bool confirm in new[] { true, false })
            {
                // The second time without the confirmation, as its "don't ask again" box leaves the option.
                config.Items["General.DeleteConfirmation"].Value = confirm;
                // The shape selected, as the user right-clicks it.
                diagram.DiagramSelection.setSelection(shape.getUniqueName().getID());
                string deleted = RunOnDiagram("$delete", refColl, null);
                Console.WriteLine("$delete on {0} (confirmation {1}): {2}, {3}; deleted {4}", Name(last), confirm ? "on" : "off", deleted,
                    answered == null ? "not asked" : "answered yes", last.isDeleted());
                if (last.isDeleted())
                    break;
            }
            timer.Stop();
            var left = new ArrayList();
            foreach (Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement element in diagram.Elements)
                left.Add(Name(element.ElementReference.getEntity()));
            Console.WriteLine("shapes: {0}", string.Join(", ", (string[])left.ToArray(typeof(string))));
            left.Clear();
            for (ReferenceEnumeration references = refColl.references(); references.hasMoreElements(); )
                left.Add(Name(references.next().getEntity()));
            Console.WriteLine("references: {0}", string.Join(", ", (string[])left.ToArray(typeof(string))));
            return 0;
        }

        /// <summary>[name name]: the plug-in start loads the activity diagram module (086); a
        /// design package with an activity diagram, a swimlane holding a start state, two
        /// activities (default the module's names), a decision and an object, transitions start to
        /// first, first to decision, decision to second, and an object flow from the second to the
        /// object are made through the model as the diagram's create actions make them (the actions
        /// stay behind the licence check); an empty name is refused by the module's name performer;
        /// the second activity's action expression is set through the property browser's inspectable
        /// object; the design storage is listed.</summary>
        public static int Activity(string[] args)
        {
            StartDesign("Activities", "Activity Diagram", "Module.Diagram.Activity");
            Entity package = ModelAccess.getInstance().createChildEntity("Project", null);
            Console.WriteLine("design package: {0}", package.getUniqueName().getName());
            IDSPackage dsPackage = (IDSPackage)DMPerformerUtil.FindDSElement(package);
            foreach (IDSDiagram diagram in DesignModelAccess.Model.GetAllDiagrams())
                if (diagram.getProperty("$name") == DesignPackages.Name)
                    Console.WriteLine("diagram: {0} {1}", diagram.getProperty("$metaclass"), diagram.getProperty("$name"));
            Entity lane = package.createChildEntity("Swimlane", null);
            Entity start = lane.createChildEntity("Start State", null);
            Entity first = lane.createChildEntity("Activity", null);
            Entity decision = lane.createChildEntity("Decision", null);
            Entity second = lane.createChildEntity("Activity", null);
            Entity data = lane.createChildEntity("Object", null);
            if (args.Length > 1)
            {
                first.setPropertyValue("$name", args[0], null);
                second.setPropertyValue("$name", args[1], null);
            }
            Console.WriteLine("swimlane {0}: {1}, {2}, {3}, {4}, {5}", lane.getUniqueName().getName(), start.getUniqueName().getName(),
                first.getUniqueName().getName(), decision.getUniqueName().getName(), second.getUniqueName().getName(), data.getUniqueName().getName());
            // The inspector asks before it sets a value, as InspectorProperty does.
            Console.WriteLine("empty name: {0}", first.canSetPropertyValue("$name", " ", null) ? "allowed" : "refused");

            foreach (object[] link in new object[][] { new object[] { start, first, "Transition" }, new object[] { first, decision, "Transition" },
                new object[] { decision, second, "Transition" }, new object[] { second, data, "Object Flow" } })
            {
                Entity template = null;
                TemplateHelper.CreateTemplateForLink(ref template, (Entity)link[0], (Entity)link[1]);
                Entity made = ((Entity)link[0]).createChildEntity((string)link[2], template);
                Console.WriteLine("{0}: {1}", link[2], made == null ? "none" : made.getUniqueName().getMetaclass());
            }

            // The property browser's view of the second activity, through the core's property
            // manager and the property providers the modules registered; its action expression set
            // through the inspector's property, as the browser sets a value.
            Elrevia.Together.OpenAPI3.Inspector.IInspectableObject inspected =
                Elrevia.Together.OpenAPI3.Inspector.PropertyManagerAccess.PropertyManager.GetInspectableObject(second.getUniqueName().getID());
            ArrayList shown = new ArrayList();
            foreach (Elrevia.Together.OpenAPI3.Inspector.IProperty property in inspected.GetProperties())
            {
                string name = ((Elrevia.Together.OpenAPI3.Inspector.Basics.InspectorProperty)property).PropertyName;
                shown.Add(name);
                if (name == "$name")
                    property.Value = second.getPropertyValue("$name") + "Order";
            }
            shown.Sort();
            Console.WriteLine("inspector: {0}", string.Join(", ", (string[])shown.ToArray(typeof(string))));
            Console.WriteLine("action expression: {0}", second.getPropertyValue("$name"));

            foreach (IDSElement node in dsPackage.GetChildElements())
            {
                Console.WriteLine("node: {0} {1}", node.getProperty("$metaclass"), node.getProperty("$name"));
                foreach (IDSElement child in node.GetChildElements())
                {
                    Console.WriteLine("  {0} {1}", child.getProperty("$metaclass"), child.getProperty("$name"));
                    foreach (IDSElement link in child.GetChildElements())
                        if (link is IDSDiagramElement && ((IDSDiagramElement)link).getSource() != null)
                            Console.WriteLine("    {0}: {1} -> {2}", link.getProperty("$metaclass"),
                                DesignModelAccess.Model.FindByUid(((IDSDiagramElement)link).getSource()).getProperty("$name"),
                                DesignModelAccess.Model.FindByUid(((IDSDiagramElement)link).getDestination()).getProperty("$name"));
                }
            }
            return 0;
        }
    }
}
