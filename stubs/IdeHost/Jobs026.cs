// Stands in for the native IDE core: the class diagram's jobs (026 on 070's code-model performers).
// The start loads the class diagram module (026's DiagramModule, listed in Config/Plugins.config); the host's C# extension,
// which stands in for the C# language module as Jobs070's does, is keyed by the class diagram's
// metadata (mt:Class ...) as 058's DelphiModule keys a language's performers.
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelPerformers.Create;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.DiagramClass.ModelPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace IdeHost
{
    public static class Jobs026
    {
        class ModelData : NodeMetaData
        {
            public ModelData() : base("Model") { addChild("Project"); }
        }

        /// <summary>The C# language module's part that the job needs: the code model's projects,
        /// namespaces and classes as the model's children, classes, attributes and operations
        /// created and a class renamed by 070's performers, and a code project's UML profile.</summary>
        public class CSharpExtension : ModelExtensionProvider, IPerformer
        {
            public CSharpExtension() : base("Module.IdeHost.CSharpClassDiagram")
            {
                addMetaData(new ModelData());
                addPerformer("ChildEntities", "Model", null, new Elrevia.Together.ModelPerformers.Children.ModelChildNodesPerformer());
                addPerformer("ChildEntities", "Project", null, new Elrevia.Together.ModelPerformers.Children.ProjectChildNodesPerformer());
                addPerformer("ChildEntities", "mt:Namespace", null, new Elrevia.Together.ModelPerformers.Children.NamespaceChildEntitiesPerformer());
                addPerformer("ChildEntities", "mt:Class", null, new Elrevia.Together.ModelPerformers.Children.ClassChildNodesPerformer());
                addPerformer("Create", "mt:Class", "Project", null, null, null, new CreateClassPerformer());
                addPerformer("Create", "mt:Class", "mt:Namespace", null, null, null, new CreateClassPerformer());
                addPerformer("Create", "mt:Attribute", "mt:Class", null, null, null, new CreateAttributePerformer());
                addPerformer("Create", "mt:Operation", "mt:Class", null, null, null, new CreateOperationPerformer());
                var classProperties = new Elrevia.Together.ModelPerformers.Properties.ClassPropertyPerformer();
                foreach (string property in new string[] { "$name", "@visibility", "$abstract", "$attributesectionText", "$generic_parameters_text" })
                    addPerformer("CProperty", property, "mt:Class", classProperties);
                addPerformer("CProperty", "$profile", "Project", this);
                addPerformer("CProperty", "$isSourceCode", "mf:Classifier", new Elrevia.Together.ModelPerformers.Properties.IsSourcePropertyPerformer());
                addPerformer("FindElement", "project", new Elrevia.Together.ModelPerformers.FindSciProjectPerformer());
                addPerformer("FindElement", "source", new Elrevia.Together.ModelPerformers.FindSciElementPerformer());
            }

            public object Perform(PerformerAction action, params object[] data)
            {
                return action == PerformerAction.GET_PROPERTY
                    ? SciUtils.GetUmlProfile(SciHelperAccess.SciHelper.FindSciProject((Element)data[0])) : null;
            }
        }

        /// <summary>The C# language module's property list of a class, on the class diagram's
        /// property factories, as 058's Pascal module lists a Pascal class's.</summary>
        public class CSharpProperties : PropertyExtensionProvider
        {
            public CSharpProperties() : base("Module.IdeHost.CSharpClassDiagram")
            {
                AddPropertyInfo(new string[] { "$property.visibility", "$property.abstract", "$property.attributes", "$property.class.generic_parameters" }, "rc:Class");
            }
        }

        /// <summary>folder [name=value ...]: a class created in the folder's C# project; its
        /// properties in the property browser's inspectable object (081's property manager over the
        /// class diagram's property provider), each name=value (default $abstract=True) set through
        /// its inspector property as the browser sets a value; prints the properties with their
        /// values and the class's source line.</summary>
        public static int ClassProperties(string[] args)
        {
            Entity project = OpenProject(args[0]);
            Entity type = project == null ? null : Print("class", project.createChildEntity("Class", null));
            if (type == null)
                return 1;
            var edits = new System.Collections.Generic.Dictionary<string, string>();
            foreach (string arg in args.Length > 1 ? args : new string[] { args[0], "$abstract=True" })
                if (arg.Contains("="))
                    edits[arg.Substring(0, arg.IndexOf('='))] = arg.Substring(arg.IndexOf('=') + 1);
            Elrevia.Together.OpenAPI3.Inspector.IInspectableObject inspected =
                Elrevia.Together.OpenAPI3.Inspector.PropertyManagerAccess.PropertyManager.GetInspectableObject(type.getUniqueName().getID());
            foreach (Elrevia.Together.OpenAPI3.Inspector.IProperty property in inspected.GetProperties())
            {
                string name = ((Elrevia.Together.OpenAPI3.Inspector.Basics.InspectorProperty)property).PropertyName;
                string value;
                // a refused value would stop in the inspector's message box: asked first, as Jobs086's activity asks
                if (edits.TryGetValue(name, out value))
                    try
                    {
                        if (type.canSetPropertyValue(name, value))
                            property.Value = value;
                    }
                    catch (VetoException) { Console.WriteLine("{0}={1}: refused", name, value); }
                Console.WriteLine("property {0}: {1}", name, type.getPropertyValue(name));
            }
            foreach (string file in System.IO.Directory.GetFiles(args[0], "*.cs"))
                foreach (string line in System.IO.File.ReadAllLines(file))
                    if (line.Contains("class " + type.getUniqueName().getName()))
                        Console.WriteLine("  {0}: {1}", System.IO.Path.GetFileName(file), line.Trim());
            return 0;
        }

        /// <summary>folder: the folder opened as a C# project with model support and the class
        /// diagram module loaded in the start; the project's code elements listed; two classes created in the project, an attribute and
        /// an operation added to the first, the first renamed through its name property and an
        /// association drawn from it to the second (070's CreateAssociationLinkPerformer adds the
        /// field that holds it); prints each element's registration class, as the class diagram's
        /// registration performers give it, and the source lines; then the module's $create_class run
        /// on the first namespace from the model view's context menu, and the namespace listed.</summary>
        public static int ClassDiagram(string[] args)
        {
            Entity project = OpenProject(args[0]);
            if (project == null)
                return 1;
            List(project, "  ");
            Entity first = Print("class", project.createChildEntity("Class", null));
            Entity second = Print("class", project.createChildEntity("Class", null));
            if (first == null || second == null)
                return 1;
            Print("attribute", first.createChildEntity("Attribute", null));
            Print("operation", first.createChildEntity("Operation", null));
            string newName = first.getUniqueName().getName() + "Renamed";
            first.setPropertyValue("$name", newName, null);
            Console.WriteLine("renamed: {0}", first.getUniqueName().getName());
            Entity template = null;
            TemplateHelper.CreateTemplateForLink(ref template, first, second);
            Print("association", first.createChildEntity("Association Link", template));
            foreach (string file in System.IO.Directory.GetFiles(args[0], "*.cs"))
                foreach (string line in System.IO.File.ReadAllLines(file))
                    if (line.Contains(newName) || line.Contains(second.getUniqueName().getName()) || line.Contains("Field") || line.Contains("Method"))
                        Console.WriteLine("  {0}: {1}", System.IO.Path.GetFileName(file), line.Trim());
            for (EntityEnumeration children = project.childEntities(); children.hasMoreElements(); )
            {
                Entity package = children.next();
                if (package.getPropertyValue("$registrationClass") != "rc:Namespace")
                    continue;
                // the module's create action on a namespace, from the model view's context menu
                Console.WriteLine("$create_class on {0}: {1}", package.getUniqueName().getName(),
                    Jobs045.RunAction("$create_class", Elrevia.Together.OpenAPI3.Actions.ActionUseArea.InModelViewContextMenu, package));
                List(package, "  ");
                break;
            }
            return 0;
        }

        /// <summary>The modeling feature's start as JobsModeling.StartCore makes it (041's entry,
        /// then its plug-in start, which loads the class diagram module: Config/Plugins.config lists
        /// 026). The host's C# extension and its property list are loaded at the start's preload
        /// (the property manager reads the providers once the plug-ins loaded). Prints the module
        /// and its provider types and whether its create actions are registered.</summary>
        static void Start()
        {
            Elrevia.Studio.Together.Register.IDERegister();
            ExtensionManagerAccess.Manager.Load(new CSharpExtension(), new CSharpProperties());
            typeof(Elrevia.Studio.Together.Register).GetMethod("go", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
            Elrevia.Together.OpenAPI3.Notify.NotificationDispatcher.Instance.SendNotification(new Elrevia.Together.OpenAPI3.Notify.NotificationEventArgs(
                Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Support, Elrevia.Together.OpenAPI3.Notify.SUPPORT_EVENTS.STARTUP_COMPLETE, null));
            for (IEnumerator modules = ModuleManagerAccess.Manager.GetLoadedModules(null); modules.MoveNext(); )
                if (((IModule)modules.Current).Name == "Module.Diagram.Class")
                    Console.WriteLine("module: {0} ({1})", ((IModule)modules.Current).Name, string.Join(", ", ((IModule)modules.Current).ProviderTypes));
            // the create actions of its action provider, as the diagram's menus and tool bar find them
            foreach (string action in new string[] { "$create_class", "$create_attribute", "$create_operation", "$create_sc_association_end_link" })
                Console.WriteLine("action {0}: {1}", action, Elrevia.Together.OpenAPI3.Actions.ActionsAccess.ActionRegistry.IsExists(action) ? "registered" : "none");
        }

        /// <summary>The start (above), then the folder opened as a C# project with model support;
        /// prints the project and its profile and gives its model entity (null if the model has none).</summary>
        static Entity OpenProject(string folder)
        {
            Start();
            Elrevia.Studio.ToolsAPI.IOTAProject ota = Jobs030.OpenProject(folder, Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality);
            ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(ota.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            string name = System.IO.Path.GetFileNameWithoutExtension(ota.FileName);
            projects.AddProjectSupport(projects.IdeGroup.GetProject(name));
            Model model = ModelAccess.getInstance();
            model.updateElement(model);
            for (EntityEnumeration children = model.childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                if (child.getUniqueName().getMetaclass() == "Project" && child.getUniqueName().getName() == name)
                {
                    Console.WriteLine("project: {0} ({1})", name, child.getPropertyValue("$profile"));
                    return child;
                }
            }
            Console.WriteLine("no project {0} in the model", name);
            return null;
        }

        /// <summary>The code elements under an entity, each with its registration class.</summary>
        static void List(Entity parent, string indent)
        {
            for (EntityEnumeration children = parent.childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                Console.WriteLine("{0}{1} {2} ({3})", indent, child.getUniqueName().getMetaclass(), child.getUniqueName().getName(),
                    child.getPropertyValue("$registrationClass"));
                List(child, indent + "  ");
            }
        }

        static Entity Print(string what, Entity entity)
        {
            Console.WriteLine("{0}: {1}", what, entity == null ? "none"
                : entity.getUniqueName().getMetaclass() + " " + entity.getUniqueName().getName() + " (" + entity.getPropertyValue("$registrationClass") + ")");
            return entity;
        }
    }
}
