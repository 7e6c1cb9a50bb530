// Stands in for the native IDE core: the UML 2.0 component diagram's job (052 on 078's design
// performers and 057's storage). The component module waits for its action and diagram providers,
// so its metadata and model providers are loaded as its preload and load would load them; the base
// design module that gave the design packages and the generic node and link performers is in no
// part, so this file's provider registers them as it would.
using System;
using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace IdeHost
{
    public static class Jobs052
    {
        class PackageName : UniqueNameDescriptorAdapter
        {
            readonly IDSPackage package;
            public PackageName(IDSPackage package) : base("Project", package.getProperty("$name")) { this.package = package; }
            public override string getUin() { return DSUtils.UinHelper.getUin(package); }
        }

        /// <summary>The base design module's part: a project's design package with a component
        /// diagram under the model, and the generic node and link performers.</summary>
        class DesignProvider : ModelExtensionProvider, IPerformer
        {
            public DesignProvider() : base("Module.IdeHost.Design20")
            {
                addPerformer("Create", "Project", "Model", null, null, null, this);
                addPerformer("CProperty", "$name", "Project", new PropertiesPerformer());
                addPerformer("Create", "Component20", new DMCreateNodePerformer());
                addPerformer("Link", "rc:delegationConnector20", new DMLinkPerformer());
            }

            public object Perform(PerformerAction action, params object[] data)
            {
                if (action == PerformerAction.LINK)
                    return true;
                if (action != PerformerAction.FIND_UIN_ENTRY)
                    return null;
                IDSPackage package = DesignModelAccess.Model.CreatePackage(null, "Components", "Components", "Components", true);
                package.setProperty("$name", "Components");
                DesignModelAccess.Model.CreateDiagram(package, null, "Components", "ComponentDiagram20").setProperty("$name", "Components");
                return new PackageName(package);
            }
        }

        static IExtensionProvider Provider(string name)
        {
            return (IExtensionProvider)Activator.CreateInstance(Type.GetType("Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers." + name + ", 052_ElreviaTogetherUMLDiagrams20", true), "Module.Diagram.Component20");
        }

        /// <summary>[name name]: a design package with a component diagram, two components named
        /// through the module's name performer (an empty name refused), the first indirectly
        /// instantiated and explained, and a delegation connector from the first to the second
        /// made as the diagram's create-link action makes it (its kind in the template); the
        /// design storage listed.</summary>
        public static int Component(string[] args)
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "components-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            ((FileModuleServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.ModuleServices).ProjectGroup = new FileProjectGroup(System.IO.Path.Combine(folder, "Components.groupproj"));
            // The core's start as JobsModeling.StartCore, with the module's providers made once the
            // core's services (its resources, which the model provider reads) are there.
            Elrevia.Studio.Together.Register.IDERegister();
            ExtensionManagerAccess.Manager.Load(Provider("MDModelProvider"), new DesignProvider(), Provider("ModelProvider"));
            typeof(Elrevia.Studio.Together.Register).GetMethod("go", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
            NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(
                EVENT_CATEGORY.EVTCTG_Support, SUPPORT_EVENTS.STARTUP_COMPLETE, null));
            if (!(DesignModelAccess.Model is Elrevia.Together.DesignModel.DSModel.Impl.DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }

            Entity package = ModelAccess.getInstance().createChildEntity("Project", null);
            Console.WriteLine("design package: {0}", package.getPropertyValue("$name"));
            Entity first = package.createChildEntity("Component20", null);
            Entity second = package.createChildEntity("Component20", null);
            Console.WriteLine("components: {0}, {1}", first.getPropertyValue("$name"), second.getPropertyValue("$name"));
            Console.WriteLine("empty name: {0}", first.setPropertyValue("$name", " ", null) == null ? "refused" : "set");
            if (args.Length > 1)
            {
                first.setPropertyValue("$name", args[0], null);
                second.setPropertyValue("$name", args[1], null);
            }
            first.setPropertyValue("@isIndirectlyInstantiated", "true", null);
            first.setPropertyValue("$explanation", "the service's facade", null);
            Entity template = null;
            TemplateHelper.CreateTemplateForLink(ref template, first, second);
            // The kind as the create-link action puts it in the template's element properties.
            Hashtable properties = new Hashtable();
            properties["@kind"] = "delegation";
            template.setObjectPropertyValue("ElementProperties", properties);
            Entity connector = first.createChildEntity("Connector20", template);
            Console.WriteLine("connector: {0}", connector == null ? "refused" : connector.getPropertyValue("$registrationClass"));

            IDSPackage dsPackage = (IDSPackage)DMPerformerUtil.FindDSElement(package);
            foreach (IDSElement node in dsPackage.GetChildElements())
            {
                Console.WriteLine("node: {0} {1}", node.getProperty("$metaclass"), node.getProperty("$name"));
                foreach (string property in new[] { "@isIndirectlyInstantiated", "@explanation" })
                    if (node.getProperty(property) != null)
                        Console.WriteLine("  {0} = {1}", property, node.getProperty(property));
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
