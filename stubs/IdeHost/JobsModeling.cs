// Stands in for the native IDE core: the jobs of the modeling feature's core (081), API (023) and
// toolkit (038). The core is started through 041's Register.IDERegister() and go(), as the native
// core called them (041's plug-in config points at the IDE's bin folder, this program's, and its
// Config/Plugins.config).
using System;
using System.Collections;
using Elrevia.Together.Core;
using Elrevia.Together.Core.Plugin;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.InternalAPI.Registrator;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.InternalAPI.UI.PropertySheet;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Selection;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace IdeHost
{
    class PrintingListener : INotificationListener
    {
        public string Id { get { return "IdeHost"; } }
        public void Notify(NotificationEventArgs Args) { Console.WriteLine("notified: {0} {1}", Args.Category, Args.Message); }
    }

    public static class JobsModeling
    {
        static bool started;

        /// <summary>Starts the core; the given providers are loaded where the plug-ins' OnPreload
        /// loads theirs, before the plug-in phases.</summary>
        internal static void StartCore(params IExtensionProvider[] preload)
        {
            if (started) return;
            started = true;
            // 041's entry, as the core called it: IDERegister adds the IDE's services, starts
            // the core and hooks the IDE's listeners and menus; go launches the plug-ins.
            Elrevia.Studio.Together.Register.IDERegister();
            if (preload.Length > 0)
                ExtensionManagerAccess.Manager.Load(preload);
            typeof(Elrevia.Studio.Together.Register).GetMethod("go", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
            // The core tells that its start is complete once its packages started: the model
            // (085's ModelAccessor) handles model events, model support's among them, from here on.
            NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Support, SUPPORT_EVENTS.STARTUP_COMPLETE, null));
        }

        /// <summary>Starts the modeling core from Config/Plugins.config and lists what loaded.</summary>
        public static int Start(string[] args)
        {
            StartCore();
            Console.WriteLine("services: " + ServiceProvider.Instance.GetType().FullName);
            object messenger = ServiceProvider.Instance.GetService(typeof(Elrevia.Together.Core.ModelMessenger.IModelMessenger));
            Console.WriteLine("service model messenger: " + (messenger == null ? "none" : messenger.GetType().FullName));
            object accessor = ServiceProvider.Instance.GetService(typeof(Elrevia.Together.OpenAPI3.Model.Elements.IModelAccessor));
            Console.WriteLine("service model accessor: " + (accessor == null ? "none" : accessor.GetType().FullName));
            Elrevia.Together.OpenAPI3.Model.Elements.Model model = accessor == null ? null : Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance();
            Console.WriteLine("model: " + (model == null ? "none" : model.GetType().FullName + " " + model.getUniqueName().getUin()));
            Console.WriteLine("project manager: " + Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance.GetType().FullName);
            object diagrams = ServiceProvider.Instance.GetService(typeof(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawingManager));
            Console.WriteLine("diagram manager: " + (diagrams == null ? "none" : diagrams.GetType().FullName));
            Console.WriteLine("ide service: " + IdeService.Instance.GetType().FullName);
            Console.WriteLine("design storage: " + (Elrevia.Together.DesignModel.DSModel.DesignModelAccess.Model == null ? "none" : Elrevia.Together.DesignModel.DSModel.DesignModelAccess.Model.GetType().FullName));
            foreach (Elrevia.Studio.ToolsAPI.IOTAMenuItem item in ((MainMenu)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAMainMenuService))).Added)
                Console.WriteLine("main menu: {0} > {1} \"{2}\"", item.ParentMenuItem.Name, item.Name, item.Text);
            foreach (Elrevia.Studio.ToolsAPI.IOTAProjectMenuCreatorNotifier notifier in ((ProjectManagerMenu)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAProjectManagerMenuServices))).notifiers)
                Console.WriteLine("project context menu: {0}{1}", notifier.GetType().FullName, notifier.CanHandle(Elrevia.Studio.ToolsAPI.OTAContainerTypes.sProjectContainer) ? " (projects)" : "");
            foreach (string action in new string[] { "$synchronize_model_view", "$save_as_image", "$model_support_dialog" })
                Console.WriteLine("action {0}: {1}", action, Elrevia.Together.OpenAPI3.Actions.ActionsAccess.ActionRegistry.IsExists(action) ? "registered" : "none");
            Console.WriteLine("licence of {0}: {1}", Elrevia.Together.InternalAPI.License.Feature.DIAGRAM_CLASS,
                Elrevia.Together.InternalAPI.License.LicenseManagerAccess.LicenseManager.IsFeatureAllowed(Elrevia.Together.InternalAPI.License.Feature.DIAGRAM_CLASS) ? "granted" : "refused");
            for (IEnumerator modules = ModuleManagerAccess.Manager.GetLoadedModules(null); modules.MoveNext(); )
                Console.WriteLine("module: {0} ({1})", ((IModule)modules.Current).Name, string.Join(", ", ((IModule)modules.Current).ProviderTypes));
            foreach (string type in new string[] { ExtensionProviderType.DIAGRAM, ExtensionProviderType.MODEL,
                ExtensionProviderType.ACTION, ExtensionProviderType.RESOURCE, ExtensionProviderType.PROPERTY })
                for (IEnumerator providers = ExtensionManagerAccess.Manager.GetLoadedExtensions(type); providers.MoveNext(); )
                    Console.WriteLine("provider {0}: {1}", type, providers.Current);
            return 0;
        }

        /// <summary>name=value ...: sets each option of the default designer config (a new one is
        /// a string option), saves it, and lists the options as read back from the file.</summary>
        public static int Config(string[] args)
        {
            StartCore();
            IDesignerConfig config = TogetherConfigManagerAccess.Instance.GetDefaultConfig();
            foreach (string arg in args)
            {
                string[] pair = arg.Split(new char[] { '=' }, 2);
                IDesignerConfigItem item = config.Items[pair[0]];
                if (item == null)
                    config.CreateItem(pair[0], typeof(string), pair[1]);
                else
                    item.Value = item.Value is string ? pair[1] : System.ComponentModel.TypeDescriptor.GetConverter(item.Value).ConvertFromInvariantString(pair[1]);
            }
            config.Save();
            // The configs are read again from their files.
            DesignerConfigManagerAccess.Instance.Reset();
            config = TogetherConfigManagerAccess.Instance.GetDefaultConfig();
            Console.WriteLine("config: " + config.FullName);
            foreach (IDesignerConfigItem item in config)
                Console.WriteLine("{0} = {1}", item.Name, item.Value);
            return 0;
        }

        /// <summary>folder ...: the core opens each folder as a project (C# when it holds .cs files,
        /// else Delphi) and announces it; 041's event listener hands the projects of the languages
        /// the modeling feature supports to its project manager, which lists them.</summary>
        public static int Projects(string[] args)
        {
            StartCore();
            foreach (string folder in args)
            {
                if (folder == "--support")
                    continue;
                bool csharp = System.IO.Directory.GetFiles(folder, "*.cs").Length > 0;
                Elrevia.Studio.ToolsAPI.IOTAProject project = Jobs030.OpenProject(folder, csharp ? Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality : Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sDelphiPersonality);
                ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(project.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            }
            Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProjectManager manager = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            // --support: the user adds model support to each project (the project's context menu);
            // the model is synchronized last.
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, new PrintingListener());
            if (Array.IndexOf(args, "--support") >= 0)
                for (var projects = manager.IdeGroup.ProjectEnumerator; projects.MoveNext(); )
                    manager.AddProjectSupport(projects.CurrentProject);
            for (var projects = manager.IdeGroup.ProjectEnumerator; projects.MoveNext(); )
            {
                var project = (VFS.PlatformProject)projects.CurrentProject;
                Console.WriteLine("project {0}: {1}, {2}, {3}", project.Name, project.Language, project.Folder,
                    manager.IsSupported(project.Name) ? "model support" : "no model support");
            }
            return 0;
        }

        /// <summary>Sends a model notification through the dispatcher to a subscribed listener.</summary>
        public static int Notify(string[] args)
        {
            StartCore();
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, new PrintingListener());
            NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Model, MODEL_EVENTS.CommandStarted, null));
            return 0;
        }

        /// <summary>category editor: a property provider (as a plug-in's module loads one) with this
        /// category and combo editor; prints what the core's property manager answers for them.</summary>
        public static int Properties(string[] args)
        {
            StartCore(new HostPropertyProvider(args[0], args[1]));
            IPropertyManager properties = PropertyManagerAccess.PropertyManager;
            IPropertyCategory category = properties.GetCategory(args[0]);
            IPropertyEditor editor = properties.GetEditor(args[1]);
            Console.WriteLine("category {0}: {1}", args[0], category == null ? "none" : category.DisplayName);
            Console.WriteLine("editor {0}: {1}", args[1], editor == null ? "none" : editor.EditorType.ToString());
            return 0;
        }

        /// <summary>A plug-in's property provider, as 044's PropertyProvider adds its own.</summary>
        class HostPropertyProvider : PropertyExtensionProvider
        {
            public HostPropertyProvider(string category, string editor) : base("Module.IdeHost")
            {
                AddPropertyEditor(new PropertyEditor(editor, PropertyEditorType.Combo));
                AddCategory(new Category(category, category, category));
            }
        }

        internal class HostSelection : AbstractSelectionContext, ISelection
        {
            public IIdCollection Ids = new IdCollection();
            public override ISelection Selection { get { return this; } }
            public IIdCollection SelectedElementIds { get { return Ids; } }
        }

        /// <summary>id ...: a view's selection context registers with the core's selection manager
        /// and is activated, then selects these element ids; the selection notifications and the
        /// manager's selection are printed.</summary>
        public static int Selection(string[] args)
        {
            StartCore(new HostModelProvider());
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Selection, new PrintingListener());
            var view = new HostSelection();
            ISelectionManager selection = SelectionManagerAccess.Manager;
            selection.registerContext(view);
            view.FireContextActivated();
            foreach (string id in args)
            {
                int number;
                if (int.TryParse(id, out number))
                    view.Ids.Add(number);
                else
                {
                    // A name: a package of that name is added to the model's project and selected.
                    CreatePackage.Name = id;
                    view.Ids.Add(Jobs078.Project().createChildEntity("Package", null).getUniqueName().getID());
                }
            }
            // 041's selection listener shows the elements the model finds in the IDE's property
            // browser, through the property manager.
            view.FireSelectionChanged(view.Ids);
            foreach (int id in selection.Selection.SelectedElementIds)
                Console.WriteLine("selected: " + id);
            Console.WriteLine("property browser: {0} objects", Elrevia.Studio.Together.Property.ObjectInspectorHelper.Instance.SelectedObjects.Length);
            return 0;
        }

        /// <summary>A plug-in's model extension: the meta data of a project and a package, and the
        /// performer that creates a package in the project under the model, as a language module
        /// adds them (the class diagram module's registration performers read a package's project).</summary>
        class HostModelProvider : Elrevia.Together.OpenAPI3.ModuleManager.Basics.ModelExtensionProvider
        {
            public HostModelProvider() : base("Module.IdeHost")
            {
                addMetaData(new NodeMeta("Model"));
                addMetaData(new NodeMeta("Project"));
                addMetaData(new NodeMeta("Package"));
                addPerformer("Create", "Package", "Project", null, null, null, new CreatePackage());
                addPerformer("ChildEntities", "Model", null, new CreatePackage());
                addPerformer("ChildEntities", "Project", null, new CreatePackage());
                addPerformer("CProperty", "$name", "Package", new CreatePackage());
                addPerformer("CProperty", "$name", "Project", new CreatePackage());
            }
        }

        class NodeMeta : Elrevia.Together.OpenAPI3.ModuleManager.Basics.NodeMetaData
        {
            public NodeMeta(string metaclass) : base(metaclass) { }
        }

        /// <summary>The plug-in's store of packages: allows a creation (LINK), names the new package
        /// (FIND_UIN_ENTRY), gives a package's $name and lists the project as the model's child, the
        /// packages as the project's.</summary>
        class CreatePackage : Elrevia.Together.OpenAPI3.Model.Extension.Performers.IPerformer
        {
            public static string Name = "package";
            public static VFS.PlatformProject Project;
            static ArrayList packages = new ArrayList();
            static ArrayList projects = new ArrayList { new UniqueNameDescriptorAdapter("Project", "IdeHost") };
            public object Perform(Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction action, params object[] data)
            {
                if (action == Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction.LINK)
                    return true;
                if (action == Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction.FIND_UIN_ENTRY)
                {
                    // In a project with model support the package stands in a source file, as a
                    // language's model keeps its elements in the project's source.
                    if (Project != null)
                        Project.CreateFile(System.IO.Path.Combine(Project.Folder, Name + ".cs"), "namespace " + Name + " { }\n");
                    packages.Add(new UniqueNameDescriptorAdapter("Package", Name));
                    return packages[packages.Count - 1];
                }
                if (action == Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction.GET_PROPERTY)
                    return ((Elrevia.Together.OpenAPI3.Model.Elements.Entity)data[0]).getUniqueName().getName();
                if (action == Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction.GET_CHILDREN_PROPERTY)
                    return new UniqueNameDescriptorEnumerator(data[0] is Elrevia.Together.OpenAPI3.Model.Elements.Model ? projects : packages);
                return null;
            }
        }

        /// <summary>A command that adds a package to the model.</summary>
        class AddPackage : Elrevia.Together.OpenAPI3.Commands.IUndoableCommand
        {
            public Elrevia.Together.OpenAPI3.Model.Elements.Entity Added;
            public string Description { get { return "add package"; } }
            public Elrevia.Together.OpenAPI3.Undo.IUndoContext[] GetUndoContexts() { return new Elrevia.Together.OpenAPI3.Undo.IUndoContext[0]; }
            public void Execute()
            {
                Console.WriteLine("command runs");
                Added = Jobs078.Project().createChildEntity("Package", null);
            }
        }

        /// <summary>name [folder]: runs a command that adds a package of this name to the model
        /// through the core's command processor, inside a model transaction; prints the model's
        /// transaction notifications and the package the model then holds, then undoes it. With a
        /// folder, opened as a project with model support, the package stands in a source file
        /// there, which the undo removes.</summary>
        public static int Command(string[] args)
        {
            CreatePackage.Name = args.Length > 0 ? args[0] : "package";
            StartCore(new HostModelProvider());
            if (args.Length > 1)
            {
                // folder: opened as a C# project with model support, as together-projects does.
                Elrevia.Studio.ToolsAPI.IOTAProject project = Jobs030.OpenProject(args[1], Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality);
                ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(project.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
                var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
                projects.AddProjectSupport(projects.IdeGroup.GetProject(System.IO.Path.GetFileNameWithoutExtension(project.FileName)));
                CreatePackage.Project = projects.IdeGroup.GetProject(System.IO.Path.GetFileNameWithoutExtension(project.FileName));
            }
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, new PrintingListener());
            var command = new AddPackage();
            // As the views run theirs: the core's command processor hands it to the undo service.
            Elrevia.Together.OpenAPI3.Commands.CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(command);
            Console.WriteLine("added: " + (command.Added == null ? "none" : command.Added.getUniqueName().getMetaclass() + " " + command.Added.getUniqueName().getName()));
            for (EntityEnumeration children = Jobs078.Project().childEntities(); children.hasMoreElements(); )
                Console.WriteLine("model package: " + children.next().getUniqueName().getName());
            // The model view's Undo: the undo service keeps a unit only of the files a command
            // changed (its undo provider, 041's SciUndoProvider, follows the supported projects'
            // files) and undoes by restoring them; without a project the package is in no file.
            var undo = (Elrevia.Together.InternalAPI.Undo.IUndoService)ServiceProvider.Instance.GetService(typeof(Elrevia.Together.InternalAPI.Undo.IUndoService));
            Elrevia.Together.InternalAPI.Undo.IUndoManager manager = undo.GetUndoManager(Elrevia.Together.InternalAPI.Util.Undo.UndoContext.ModelViewContext);
            Console.WriteLine("undo: " + (manager.CanUndo() ? manager.GetUndoUnits()[0].Description : "nothing to undo"));
            if (manager.CanUndo())
            {
                manager.Undo();
                if (CreatePackage.Project != null)
                    Console.WriteLine("after undo: {0}.cs {1}", CreatePackage.Name, System.IO.File.Exists(System.IO.Path.Combine(CreatePackage.Project.Folder, CreatePackage.Name + ".cs")) ? "stays" : "removed");
                for (EntityEnumeration children = Jobs078.Project().childEntities(); children.hasMoreElements(); )
                    Console.WriteLine("model package after undo: " + children.next().getUniqueName().getName());
            }
            return 0;
        }

        /// <summary>metaclass language: looks up the best item of a two-key priority registrator.</summary>
        public static int Registrator(string[] args)
        {
            var registrator = new OrderedPriorityRegistrator(new IValueComparator[] { new StringComparator(), new StringComparator() });
            registrator.registerItem(new object[] { "Class", null }, "any language's class");
            registrator.registerItem(new object[] { "Class", "Java" }, "Java class");
            Console.WriteLine(registrator.getRegistryItem(new object[] { args[0], args[1] }, true));
            return 0;
        }

        /// <summary>metaclass name: the unique name of an element and of a reference to it.</summary>
        public static int UniqueName(string[] args)
        {
            var descriptor = new UniqueNameDescriptorAdapter(args[0], args[1]);
            Console.WriteLine(descriptor.getUin());
            Console.WriteLine(new UniqueNameDescriptorAdapter(descriptor).getUin());
            return 0;
        }

        /// <summary>project package child: the persistent unique names of a project, a package in it
        /// and a child package, and the qualified name read back from the child's.</summary>
        public static int Puin(string[] args)
        {
            string project = UniqueNameUtil.buildProjectPUIN(args[0], false);
            string package = UniqueNameUtil.buildChildPackagePUIN(project, args[1]);
            string child = UniqueNameUtil.buildChildPackagePUIN(package, args[2]);
            Console.WriteLine(project);
            Console.WriteLine(package);
            Console.WriteLine(child);
            string projectName, domain, location;
            string qname = UniqueNameUtil.convertUin2Qualified(child, out projectName, out domain, out location);
            Console.WriteLine("{0} in project {1} ({2}, {3})", qname, projectName, domain, location);
            return 0;
        }

        /// <summary>name=value ...: opens the property sheet with these string properties in a
        /// window and lists the items that the grid holds.</summary>
        public static int PropertySheet(string[] args)
        {
            var sheet = new PropertySheet();
            foreach (string arg in args)
            {
                string[] pair = arg.Split(new char[] { '=' }, 2);
                sheet.TgPropertyGrid.Items.Add(new PropertySheetItem(pair[0], typeof(string), pair[1], pair[0], "General"));
            }
            using (var form = new System.Windows.Forms.Form())
            {
                var grid = sheet.TgPropertyGrid.PropertyGridControl;
                form.Controls.Add(grid);
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                var items = (IPropertySheetItems)grid.SelectedObject;
                Console.WriteLine("property grid open: {0}, {1} items", grid.IsHandleCreated, items.Count);
                for (int i = 0; i < items.Count; i++)
                    Console.WriteLine("  {0} = {1}", items[i].DisplayName, items[i].Value);
            }
            return 0;
        }

        /// <summary>[name ...]: adds a package of each name to the model through the command
        /// processor, as together-command does, then opens the element chooser and the advanced
        /// chooser (038) non-modally under Xvfb on the model, prints their trees' nodes and closes them.</summary>
        public static int Chooser(string[] args)
        {
            StartCore(new HostModelProvider());
            foreach (string name in args)
            {
                CreatePackage.Name = name;
                Elrevia.Together.OpenAPI3.Commands.CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new AddPackage());
            }
            Open(new Elrevia.Together.InternalAPI.UI.Choosers.ElementChooser());
            Open(new Elrevia.Together.InternalAPI.UI.Choosers.AdvancedElementChooser("Choose Elements", null, null));
            return 0;
        }

        static void Open(System.Windows.Forms.Form chooser)
        {
            using (chooser)
            {
                chooser.Show();
                System.Windows.Forms.Application.DoEvents();
                Console.WriteLine("{0} open: {1} \"{2}\"", chooser.GetType().Name, chooser.IsHandleCreated, chooser.Text);
                PrintTrees(chooser.Controls);
                chooser.Close();
            }
        }

        static void PrintTrees(System.Windows.Forms.Control.ControlCollection controls)
        {
            foreach (System.Windows.Forms.Control control in controls)
                if (control is System.Windows.Forms.TreeView)
                    PrintNodes(((System.Windows.Forms.TreeView)control).Nodes, "  ");
                else
                    PrintTrees(control.Controls);
        }

        static void PrintNodes(System.Windows.Forms.TreeNodeCollection nodes, string indent)
        {
            foreach (System.Windows.Forms.TreeNode node in nodes)
            {
                Console.WriteLine("{0}node: {1}", indent, node.Text);
                // expanded, as the user opens a project to see its packages
                node.Expand();
                PrintNodes(node.Nodes, indent + "  ");
            }
        }
    }
}
