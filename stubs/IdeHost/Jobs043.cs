// Stands in for the native IDE core: the jobs of the model view (043). The IDE's tool window
// asks the core for the model view's service and shows its control; the jobs show it in a
// window under Xvfb, list the tree's nodes, and run registered actions from the tree's context
// menu (the rename, with its in-place editor; the open diagram).
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.ModelView;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace IdeHost
{
    public static class Jobs043
    {
        /// <summary>The model view's control, shown in a window as the IDE's tool window shows
        /// it; returns the text of each tree node, indented by depth, and closes the window.</summary>
        public static string[] ShowModelView()
        {
            IModelViewService service = (IModelViewService)ServiceProvider.Instance.GetService(typeof(IModelViewService));
            Control view = service.GetControl();
            var nodes = new System.Collections.Generic.List<string>();
            using (Form window = new Form())
            {
                window.Text = "Model View";
                view.Dock = DockStyle.Fill;
                window.Controls.Add(view);
                window.Show();
                Application.DoEvents();
                foreach (Control child in view.Controls)
                    if (child is TreeView)
                        List(((TreeView)child).Nodes, "", nodes);
                window.Controls.Remove(view);
            }
            return nodes.ToArray();
        }

        /// <summary>A plug-in's elements of one metaclass in a project under the model (as the
        /// program's model holds packages): created, listed, and
        /// named through a property performer (078's base); a rename renames the element's unique
        /// name, as a language plug-in's source element does.</summary>
        class NamedStore : ModelExtensionProvider, IPerformer
        {
            class Meta : NodeMetaData { public Meta(string metaclass) : base(metaclass) { } }

            class Named : UniqueNameDescriptorAdapter
            {
                public string Name;
                public Named(string metaclass, string name) : base(metaclass, name) { Name = name; }
                public override string getName() { return Name; }
            }

            class NameProperty : BasicPropertyPerformer
            {
                public NamedStore Store;
                protected override string GetValue(Element element, string propName) { return element.getUniqueName().getName(); }
                protected override ICollection PropertyNames(Element element) { return new string[] { "$name" }; }
                protected override bool CanSetValue(Element element, string propName, string propValue, Element template) { return propValue.Trim().Length > 0; }
                protected override Property SetValue(Element element, string propName, string propValue, Element template)
                {
                    foreach (Named named in Store.Elements)
                        if (named.getUin() == element.getUniqueName().getUin()) named.Name = propValue;
                    return new Elrevia.Together.OpenAPI3.Model.Utils.Properties.PropertyAdapter(propName, propValue, element);
                }
            }

            public ArrayList Elements = new ArrayList();
            public string Name;
            readonly string metaclass;
            readonly ArrayList projects = new ArrayList { new UniqueNameDescriptorAdapter("Project", "IdeHost") };

            public NamedStore(string group, string metaclass) : base(group)
            {
                this.metaclass = metaclass;
                addMetaData(new Meta("Model"));
                addMetaData(new Meta("Project"));
                addMetaData(new Meta(metaclass));
                addPerformer("Create", metaclass, "Project", null, null, null, this);
                addPerformer("ChildEntities", "Model", null, this);
                addPerformer("ChildEntities", "Project", null, this);
                addPerformer("CProperty", "$name", metaclass, new NameProperty { Store = this });
                addPerformer("CProperty", "$name", "Project", new NameProperty { Store = this });
            }

            public object Perform(PerformerAction action, params object[] data)
            {
                switch (action)
                {
                    case PerformerAction.LINK:
                        return true;
                    case PerformerAction.FIND_UIN_ENTRY:
                        Elements.Add(new Named(metaclass, Name));
                        return Elements[Elements.Count - 1];
                    case PerformerAction.GET_CHILDREN_PROPERTY:
                        return new UniqueNameDescriptorEnumerator(data[0] is Model ? projects : Elements);
                }
                return null;
            }
        }

        /// <summary>The registered action run on the element from the model view's context menu,
        /// with the view shown in a window under Xvfb; an in-place editor it opens on the tree gets
        /// the text typed and its edit ended, as the user does. Returns the action's result.</summary>
        public static string RunInModelView(string actionId, Element element, string typed)
        {
            IModelViewService service = (IModelViewService)ServiceProvider.Instance.GetService(typeof(IModelViewService));
            Control view = service.GetControl();
            using (Form window = new Form())
            {
                view.Dock = DockStyle.Fill;
                window.Controls.Add(view);
                window.Show();
                Application.DoEvents();
                string result = Jobs045.RunAction(actionId, Elrevia.Together.OpenAPI3.Actions.ActionUseArea.InModelViewContextMenu, element);
                Application.DoEvents();
                foreach (Control child in view.Controls)
                {
                    TreeView tree = child as TreeView;
                    TreeNode editing = tree == null ? null : (TreeNode)typeof(TreeView).GetField("edit_node", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree);
                    if (editing == null) continue;
                    ((TextBox)typeof(TreeView).GetField("edit_text_box", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree)).Text = typed;
                    editing.EndEdit(false);
                    Application.DoEvents();
                    result += ", edited";
                }
                window.Controls.Remove(view);
                return result;
            }
        }

        static void List(TreeNodeCollection level, string indent, System.Collections.Generic.List<string> nodes)
        {
            foreach (TreeNode node in level)
            {
                nodes.Add(indent + node.Text);
                node.Expand();
                List(node.Nodes, indent + "  ", nodes);
            }
        }

        /// <summary>name ...: packages of these names added to the model's project (078's job's plug-in store, which names them), the
        /// model view shown under Xvfb and its tree listed.</summary>
        public static int ModelView(string[] args)
        {
            var store = new Jobs078.PackageExtension("Module.IdeHost");
            JobsModeling.StartCore(store);
            foreach (string name in args)
            {
                store.Name = name;
                Jobs078.Project().createChildEntity("Package", null);
            }
            Console.WriteLine("model view: " + Elrevia.Together.OpenAPI3.ModelView.ModelViewAccess.GetInstance().GetType().FullName);
            // The view the service shows is the one the model view's start (ModelViewStarter, at
            // the module's load) set the factory for.
            var factory = Elrevia.Together.OpenAPI3.ModelView.ModelViewAccess.Factory;
            Control shown = ((IModelViewService)ServiceProvider.Instance.GetService(typeof(IModelViewService))).GetControl();
            Console.WriteLine("view: {0}, {1} of {2}", shown.GetType().FullName, factory.CreateModelView() == shown ? "the one" : "not the one", factory.GetType().FullName);
            foreach (string node in ShowModelView())
                Console.WriteLine("node: " + node);
            return 0;
        }

        /// <summary>name new-name: a package added to the model's project (078's job's store), the registered
        /// rename made to apply to packages and run on it from the model view's context menu; the
        /// new name typed into the tree's in-place editor. Prints the model's packages before and
        /// after, and the tree.</summary>
        public static int Rename(string[] args)
        {
            if (args.Length < 2) { Console.WriteLine("usage: together-rename name new-name"); return 1; }
            var store = new NamedStore("Module.IdeHost", "Package");
            store.Name = args[0];
            JobsModeling.StartCore(store, new Jobs045.PackageActions("Module.IdeHost.Actions", "$rename_element"));
            Entity package = Jobs078.Project().createChildEntity("Package", null);
            Console.WriteLine("before: " + package.getUniqueName().getName());
            Console.WriteLine("$rename_element on {0}: {1}", args[0], RunInModelView("$rename_element", package, args[1]) ?? "not registered");
            for (EntityEnumeration children = package.getParent().childEntities(); children.hasMoreElements(); )
                Console.WriteLine("after: " + children.next().getUniqueName().getName());
            foreach (string node in ShowModelView())
                Console.WriteLine("node: " + node);
            return 0;
        }

        /// <summary>The core started with the diagram jobs' plug-in (and the given providers):
        /// packages of these names in a project under the model and the project's diagram of them, whose file is
        /// printed; returns the diagram.</summary>
        internal static ReferenceCollection StartDiagramProject(string[] names, params Elrevia.Together.OpenAPI3.ModuleManager.IExtensionProvider[] more)
        {
            foreach (string name in names.Length > 0 ? names : new[] { "Shapes", "Circle" })
                JobsDiagram.Store.Names.Enqueue(name);
            var diagrams = new DiagramExtensionProvider("Module.IdeHost");
            diagrams.addViewmap("Package", "Diagram", null, new JobsDiagram.PackageViewmap());
            diagrams.addViewmap("Dependency", "Diagram", null, new JobsDiagram.DependencyViewmap());
            JobsModeling.StartCore(new IExtensionProvider[] { new JobsDiagram.ModelProvider(), diagrams }.Concat(more).ToArray());
            // The layout engine's services (068's layout manager lays out an opened diagram), as
            // the layout jobs (053) start them.
            if (com.tormera.modules.nlayout.LayoutAccess.getServiceManager() == null)
                com.tormera.modules.nlayout.LayoutAccess.setServiceManager(new Elrevia.Together.Diagram.Layout.stub.LServiceManagerWW());
            // The plug-in's action info: the model view's open diagram applies to its diagrams.
            ActionsAccess.ActionRegistry.AddActionInfo(new ActionInfo("$open_diagram", "Diagram"));
            Entity project = ModelAccess.getInstance().createChildEntity("Project", null);
            for (int count = JobsDiagram.Store.Names.Count, i = 0; i < count; i++)
                project.createChildEntity("Package", null);
            System.IO.Directory.CreateDirectory(JobsDiagram.Store.Folder);
            ((FileModuleServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.ModuleServices).ProjectGroup = new FileProjectGroup(System.IO.Path.Combine(JobsDiagram.Store.Folder, "IdeHost.groupproj"));
            ReferenceCollection diagram = project.createChildReferenceCollection("Diagram", null);
            diagram.references();
            Console.WriteLine("diagram: " + diagram.getPropertyValue("$file"));
            return diagram;
        }

        /// <summary>The diagram manager's drawing of the diagram where it is open (033's Diagram,
        /// the core's IDiagramDrawing), else null.</summary>
        internal static Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing OpenedDiagram(ReferenceCollection diagram)
        {
            var drawing = (Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawingManager)ServiceProvider.Instance.GetService(typeof(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawingManager));
            return drawing.getDiagram(diagram);
        }

        /// <summary>name ...: a project's diagram of packages with these names (the diagram jobs'
        /// plug-in), the model view shown under Xvfb and its tree listed; the model view's open
        /// diagram run on the diagram from the tree's context menu, which the licence manager
        /// refuses; then, behind that check, what the action runs after it (its Apply and
        /// PostApply), which opens the diagram through the diagram manager.</summary>
        public static int OpenDiagram(string[] args)
        {
            ReferenceCollection diagram = StartDiagramProject(args);
            foreach (string node in ShowModelView())
                Console.WriteLine("node: " + node);
            IAction action = ActionsAccess.ActionRegistry.GetAction("$open_diagram");
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InModelViewContextMenu, diagram);
            Console.WriteLine("$open_diagram on {0}: applicable {1}, can apply {2} (licence of the diagram: {3})", diagram.getUniqueName().getName(),
                action.IsApplicable(context), action.CanApply(context),
                Elrevia.Together.InternalAPI.License.LicenseManagerAccess.LicenseManager.IsDiagramAllowed(context.SubjectRegistrationClass) ? "allowed" : "refused");
            if (action.Apply(context))
                action.PostApply(context);
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing opened = OpenedDiagram(diagram);
            Console.WriteLine("opened: " + (opened == null ? "none" : opened.GetType().FullName + ", " + opened.Elements.Count + " elements"));
            if (opened != null)
                foreach (Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement element in opened.Elements)
                    Console.WriteLine("shape: " + element.ElementReference.getUniqueName().getName());
            return 0;
        }
    }
}
