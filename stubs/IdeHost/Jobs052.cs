// Stands in for the native IDE core: the UML 2.0 component, deployment and use case diagrams' jobs
// (052 on 078's design performers and 057's storage), and what the UML 2.0 diagram jobs share. Their
// modules load through the plug-in start (Config/Plugins.config); the base design module that gave the
// design packages and the generic node and link performers is in no part, so these providers register
// them as it would.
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
using Elrevia.Together.OpenAPI3.Actions;

namespace IdeHost
{
    public static class Jobs052
    {
        /// <summary>The base design module's part for a UML 2.0 design project: its design package
        /// (profile "uml20", or the 1.x diagrams' "uml15", in the project's model support folder) and the job's diagram made in it
        /// (stored under its metaclass, its data file a .txv of it); each job's provider adds the
        /// generic node and link performers of its diagram's elements.</summary>
        internal class Uml20Design : ModelExtensionProvider, IPerformer
        {
            public static string Name;
            static IDSPackage package;
            readonly string diagramClass, diagramMetaclass, profile;
            public Uml20Design(string group, string diagramClass, string diagramMetaclass, string profile = "uml20") : base(group)
            {
                this.diagramClass = diagramClass;
                this.diagramMetaclass = diagramMetaclass;
                this.profile = profile;
                addPerformer("Create", "Project", "Model", null, null, null, this);
                foreach (string property in new[] { "$name", "$profile" })
                    addPerformer("CProperty", property, "Project", this);
                addPerformer("CreateReferenceCollection", diagramClass, "Project", null, this);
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
                        if (data.Length > 1 && (data[1] as string) == diagramClass)
                        {
                            IDSDiagram diagram = DesignModelAccess.Model.CreateDiagram(package, null, Name, diagramMetaclass);
                            diagram.setProperty("$name", Name);
                            return new DesignName(diagramMetaclass, diagram);
                        }
                        package = DesignModelAccess.Model.CreatePackage(null, Name, Name, Name, false);
                        package.setProperty("$name", Name);
                        package.setProperty("$profile", profile);
                        return new DesignName("Project", package);
                }
                return null;
            }
        }

        /// <summary>The component job's generic node and link performers.</summary>
        class ComponentDesign : Uml20Design
        {
            public ComponentDesign() : base("Module.IdeHost.Component20", "ComponentDiagram20", "ComponentDiagram20")
            {
                addPerformer("Create", "Component20", new DMCreateNodePerformer());
                addPerformer("Create", "KernelAssociation20", new DMCreateLinkPerformer());
                foreach (string link in new[] { "rc:delegationConnector20", "KernelAssociation20" })
                    addPerformer("Link", link, new DMLinkPerformer());
            }
        }

        /// <summary>A UML 2.0 diagram job's start: the core started with the job's design provider (the
        /// plug-in start loads the module, which is listed), the folder opened as a C# project with model
        /// support and its UML 2.0 design package made in its model support folder; gives the package,
        /// null where the folder has no model support.</summary>
        internal static Entity OpenDesignProject(string folder, string module, Uml20Design design, out IDSPackage dsPackage)
        {
            JobsModeling.StartCore(design);
            if (!(DesignModelAccess.Model is Elrevia.Together.DesignModel.DSModel.Impl.DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
            for (IEnumerator modules = ModuleManagerAccess.Manager.GetLoadedModules(null); modules.MoveNext(); )
                if (((IModule)modules.Current).Name == module)
                    Console.WriteLine("module: {0} ({1})", ((IModule)modules.Current).Name, string.Join(", ", ((IModule)modules.Current).ProviderTypes));
            Elrevia.Studio.ToolsAPI.IOTAProject project = Jobs030.OpenProject(folder, Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality);
            ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(project.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            string name = Uml20Design.Name = System.IO.Path.GetFileNameWithoutExtension(project.FileName);
            projects.AddProjectSupport(projects.IdeGroup.GetProject(name));
            Entity package = ModelAccess.getInstance().createChildEntity("Project", null);
            dsPackage = package == null ? null : DMPerformerUtil.FindDSElement(package) as IDSPackage;
            if (dsPackage == null)
            {
                Console.WriteLine("{0}: no model support (the folder needs a {0}.dproj)", name);
                return null;
            }
            Console.WriteLine("design package: {0} ({1}) in {2}", package.getUniqueName().getName(), package.getPropertyValue("$profile"), dsPackage.Path);
            return package;
        }

        /// <summary>The module's create diagram action asked in the context (the licence check refuses
        /// it), then what it runs behind the check (Apply); gives the diagram, null if none is made.</summary>
        internal static IDSDiagram CreateDiagram(string id, string diagramClass, IActionContext context)
        {
            IAction create = ActionsAccess.ActionRegistry.GetAction(id);
            Console.WriteLine("{0}: applicable {1}, can apply {2} (licence of {3}: {4})", id, create.IsApplicable(context), create.CanApply(context), diagramClass,
                Elrevia.Together.InternalAPI.License.LicenseManagerAccess.LicenseManager.IsDiagramAllowed(diagramClass) ? "allowed" : "refused");
            create.Apply(context);
            ReferenceCollection collection = context.GetParameter("$result") as ReferenceCollection;
            IDSDiagram diagram = collection == null ? null : DMPerformerUtil.FindDSElement(collection) as IDSDiagram;
            Console.WriteLine(diagram == null ? "diagram: none" : "diagram: " + diagram.getProperty("$metaclass") + " " + diagram.getProperty("$name"));
            return diagram;
        }

        /// <summary>The package's nodes put on the diagram as the palette's actions put them there (referenced
        /// by the entity type, or by their metaclass where it is null); gives how many.</summary>
        internal static int Show(IDSPackage dsPackage, IDSDiagram diagram, string entityType)
        {
            int shown = 0;
            foreach (IDSElement node in dsPackage.GetChildElements())
                if (!(node is IDSDiagram))
                {
                    diagram.CreateReference(diagram, Guid.NewGuid().ToString("N"), node.Uid, entityType ?? node.getProperty("$metaclass"));
                    shown++;
                }
            return shown;
        }

        /// <summary>An element put on the diagram and, in its shape, the nodes that the holder (the
        /// element or one of its children) holds, as the palette's actions put them there; gives how many.</summary>
        internal static int ShowIn(IDSDiagram diagram, IDSElement element, string metaclass, IDSElement holder)
        {
            IDSDiagramElement shape = diagram.CreateReference(diagram, Guid.NewGuid().ToString("N"), element.Uid, metaclass);
            int shown = 1;
            foreach (IDSElement node in holder.GetChildElements())
                if (!(node is IDSDiagramElement && ((IDSDiagramElement)node).getSource() != null))
                {
                    diagram.CreateReference(shape, Guid.NewGuid().ToString("N"), node.Uid, node.getProperty("$metaclass"));
                    shown++;
                }
            return shown;
        }

        /// <summary>The package and the diagram saved (057), the diagram unloaded and its references (and
        /// theirs) read back.</summary>
        internal static void Save(IDSPackage dsPackage, IDSDiagram diagram, int shown)
        {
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
        }

        /// <summary>The nodes in a design element, each with the links it holds.</summary>
        internal static void List(IDSElement parent)
        {
            foreach (IDSElement node in parent.GetChildElements())
            {
                Console.WriteLine("node: {0} {1}", node.getProperty("$metaclass"), node.getProperty("$name"));
                foreach (IDSElement child in node.GetChildElements())
                    if (child is IDSDiagramElement && ((IDSDiagramElement)child).getSource() != null)
                        Console.WriteLine("  {0}: {1} -> {2}", child.getProperty("$metaclass"),
                            DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).getSource()).getProperty("$name"),
                            DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).getDestination()).getProperty("$name"));
            }
        }

        /// <summary>folder [name name]: the plug-in start loads the component 2.0 module; the folder
        /// opened as a C# project with model support and a UML 2.0 design package made in its model
        /// support folder; the module's create diagram action asked on it from the new diagram
        /// dialog (the licence check refuses it), then what it runs behind the check (Apply); two
        /// components made by its create action (indirectly instantiated; an empty name refused), a
        /// delegation connector and an aggregation by its link actions; the components put on the
        /// diagram, which is saved (057), read back and listed.</summary>
        public static int Component(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: together-component20 project-folder [name name]");
                return 1;
            }
            IDSPackage dsPackage;
            Entity package = OpenDesignProject(args[0], "Module.Diagram.Component20", new ComponentDesign(), out dsPackage);
            if (package == null)
                return 1;

            // The new diagram dialog's create action: the licence check refuses it; then behind it.
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InNewDiagramDialog, package);
            IDSDiagram diagram = CreateDiagram("$create_component_diagram_20", "ComponentDiagram20", context);
            if (diagram == null)
                return 1;
            ReferenceCollection collection = (ReferenceCollection)context.GetParameter("$result");

            Entity first = RunCreate("$create_component_20_in_package", ActionUseArea.InDiagramContextMenu, package);
            Entity second = RunCreate("$create_component_20_in_package", ActionUseArea.InDiagramContextMenu, package);
            if (first == null || second == null)
                return 1;
            Console.WriteLine("empty name: {0}", first.setPropertyValue("$name", " ", null) == null ? "refused" : "set");
            first.setPropertyValue("$name", args.Length > 2 ? args[1] : "Billing", null);
            second.setPropertyValue("$name", args.Length > 2 ? args[2] : "Payments", null);
            RunCreateLink("$create_delegation_connector_link_20", collection, first, second);
            RunCreateLink("$create_aggregates_link_20", collection, second, first);

            // The components on the diagram; saved and read back.
            Save(dsPackage, diagram, Show(dsPackage, diagram, null));
            foreach (IDSElement node in dsPackage.GetChildElements())
            {
                Console.WriteLine("node: {0} {1}", node.getProperty("$metaclass"), node.getProperty("$name"));
                if (node.getProperty("@isIndirectlyInstantiated") != null)
                    Console.WriteLine("  @isIndirectlyInstantiated = {0}", node.getProperty("@isIndirectlyInstantiated"));
                foreach (IDSElement child in node.GetChildElements())
                    if (child is IDSDiagramElement && ((IDSDiagramElement)child).getSource() != null)
                    {
                        // a link's @link as the model reads it back (its performer keeps it in flags)
                        Element link = ModelAccess.getInstance().findElement(DSUtils.UinHelper.getUin(child));
                        string kind = link == null ? null : link.getPropertyValue("@link");
                        Console.WriteLine("  {0}: {1} -> {2}{3}", child.getProperty("$metaclass"),
                            DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).getSource()).getProperty("$name"),
                            DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).getDestination()).getProperty("$name"),
                            child.getProperty("@kind") != null ? " (@kind " + child.getProperty("@kind") + ")" : !string.IsNullOrEmpty(kind) ? " (@link " + kind + ")" : "");
                    }
            }
            return 0;
        }

        /// <summary>The deployment job's generic node and link performers.</summary>
        class DeploymentDesign : Uml20Design
        {
            public DeploymentDesign() : base("Module.IdeHost.Deployment20", "DeploymentDiagram20", "DeploymentDiagram20")
            {
                foreach (string node in new[] { "Node20", "Artifact20" })
                    addPerformer("Create", node, new DMCreateNodePerformer());
                foreach (string link in new[] { "CommunicationPath20", "Deployment20" })
                {
                    addPerformer("Create", link, new DMCreateLinkPerformer());
                    addPerformer("Link", link, new DMLinkPerformer());
                }
            }
        }

        /// <summary>folder [name name]: the plug-in start loads the deployment 2.0 module; the folder
        /// opened as a C# project with model support and a UML 2.0 design package made in its model
        /// support folder; the module's create diagram action asked on it as the new diagram dialog
        /// asks (the licence check refuses it), then what it runs behind the check (Apply); two
        /// nodes (an empty name refused) and an artifact made by its create actions, a communication
        /// path and a deployment by its link actions (the path's supplier end set through 086's
        /// performers); the nodes put on the diagram, which is saved (057), read back and listed.</summary>
        public static int Deployment(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: together-deployment20 project-folder [name name]");
                return 1;
            }
            IDSPackage dsPackage;
            Entity package = OpenDesignProject(args[0], "Module.Diagram.Deployment20", new DeploymentDesign(), out dsPackage);
            if (package == null)
                return 1;

            // Asked as 044's new diagram dialog asks (the model view's area, the package its
            // subject): the licence check refuses it; then what it runs behind the check.
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InModelViewContextMenu);
            ActionsAccess.ContextCreator.AddContextParameter(context, "$subjects", new ElementCollection(new Element[] { package }));
            IDSDiagram diagram = CreateDiagram("$create_deployment_diagram_20", "DeploymentDiagram20", context);
            if (diagram == null)
                return 1;
            ReferenceCollection collection = (ReferenceCollection)context.GetParameter("$result");

            Entity first = RunCreate("$create_node_20_in_package", ActionUseArea.InDiagramContextMenu, package);
            Entity second = RunCreate("$create_node_20_in_package", ActionUseArea.InDiagramContextMenu, package);
            Entity artifact = RunCreate("$create_artifact_20_in_package", ActionUseArea.InDiagramContextMenu, package);
            if (first == null || second == null || artifact == null)
                return 1;
            Console.WriteLine("empty name: {0}", first.setPropertyValue("$name", " ", null) == null ? "refused" : "set");
            first.setPropertyValue("$name", args.Length > 2 ? args[1] : "Web", null);
            second.setPropertyValue("$name", args.Length > 2 ? args[2] : "Database", null);
            Entity path = RunCreateLink("$create_communication_path_link_20", collection, first, second);
            RunCreateLink("$create_deployment_link_20", collection, artifact, first);
            if (path != null)
            {
                path.setPropertyValue("@supplierVisibility", "private", null);
                path.setPropertyValue("@supplierNavigability", "$supplierNotNavigable", null);
                Console.WriteLine("supplier end: {0}, {1}", path.getPropertyValue("@supplierVisibility"), path.getPropertyValue("@supplierNavigability"));
            }

            // The nodes on the diagram; saved and read back.
            Save(dsPackage, diagram, Show(dsPackage, diagram, null));
            List(dsPackage);
            return 0;
        }

        /// <summary>The use case job's generic node and link performers.</summary>
        class UseCaseDesign : Uml20Design
        {
            public UseCaseDesign() : base("Module.IdeHost.UseCase20", "UseCaseDiagram20", "UseCaseDiagram20")
            {
                foreach (string node in new[] { "Actor20", "UseCase20", "Behavior" })
                    addPerformer("Create", node, new DMCreateNodePerformer());
                foreach (string link in new[] { "Include20", "Extend20", "classifierBehavior" })
                {
                    addPerformer("Create", link, new DMCreateLinkPerformer());
                    addPerformer("Link", link, new DMLinkPerformer());
                }
            }
        }

        internal class DesignName : UniqueNameDescriptorAdapter
        {
            readonly IDSElement element;
            public DesignName(string metaclass, IDSElement element) : base(metaclass, element.getProperty("$name")) { this.element = element; }
            public override string getUin() { return DSUtils.UinHelper.getUin(element); }
            // A design project's language, which its elements take as theirs.
            public override string getLanguage() { return element is IDSPackage ? "design" : null; }
        }

        /// <summary>A create action of the registry run as its menu or palette runs it: checked
        /// (IsApplicable, CanApply), applied and post-applied in a context of the area on the subject.</summary>
        internal static Entity RunCreate(string id, ActionUseArea area, Element subject)
        {
            IAction action = ActionsAccess.ActionRegistry.GetAction(id);
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(area, subject);
            string result = action == null ? "not registered" : !action.IsApplicable(context) ? "not applicable" : !action.CanApply(context) ? "can't apply" : null;
            Entity created = null;
            if (result == null)
            {
                action.Apply(context);
                action.PostApply(context);
                created = ((Elrevia.Together.Diagram.Basics.Actions.BaseCreateNodeAction)action).CreatedEntity;
            }
            Console.WriteLine("{0}: {1}", id, result ?? (created == null ? "none" : created.getUniqueName().getMetaclass() + " " + created.getPropertyValue("$name")));
            return created;
        }

        /// <summary>A link create action of the diagram's palette asked as its link tool asks it:
        /// whether it is enabled (CanApply, where an action puts its link's properties in the
        /// template), its source and destination accepted, then the link made as the action's Apply
        /// makes it (a template with its ends under the source).</summary>
        internal static Entity RunCreateLink(string id, ReferenceCollection diagram, Entity source, Entity destination)
        {
            var action = (Elrevia.Together.Diagram.Basics.Actions.BaseCreateLinkAction)ActionsAccess.ActionRegistry.GetAction(id);
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InDiagramToolBar, diagram);
            ActionsAccess.ContextCreator.AddContextParameters(context, new Hashtable { { "Source", source } });
            action.CanApply(context);
            Entity link = null;
            if (action.CanAcceptSource(context, source) && action.CanAcceptDestination(context, destination))
            {
                Entity template = context.Template;
                TemplateHelper.CreateTemplateForLink(ref template, source, destination);
                link = source.createChildEntity(action.ElementRegistrationClass, template);
            }
            Console.WriteLine("{0}: {1}", id, link == null ? "refused" : link.getUniqueName().getMetaclass() + " " + source.getPropertyValue("$name") + " -> " + destination.getPropertyValue("$name"));
            return link;
        }

        /// <summary>folder [name name]: the plug-in start loads the use case 2.0 module; the folder
        /// opened as a C# project with model support and a UML 2.0 design package made in its model
        /// support folder; the module's create diagram action asked on it from the new diagram
        /// dialog (the licence check refuses it), then what it runs behind the check (Apply); an
        /// actor and two use cases made by the module's create actions (a use case with its
        /// behavior), an include and an extend link by its link actions; the nodes put on the
        /// diagram, which is saved (057), unloaded, read back and listed.</summary>
        public static int UseCase20(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: together-usecase20 project-folder [name name]");
                return 1;
            }
            IDSPackage dsPackage;
            Entity package = OpenDesignProject(args[0], "Module.Diagram.UseCase20", new UseCaseDesign(), out dsPackage);
            if (package == null)
                return 1;

            // The new diagram dialog's create action: the licence check refuses it; then behind it.
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InNewDiagramDialog, package);
            IDSDiagram diagram = CreateDiagram("$create_usecase_diagram_20", "UseCaseDiagram20", context);
            if (diagram == null)
                return 1;
            ReferenceCollection collection = (ReferenceCollection)context.GetParameter("$result");

            Entity actor = RunCreate("$create_actor_20_in_package", ActionUseArea.InMainMenu, package);
            Entity first = RunCreate("$create_usecase_20_in_package", ActionUseArea.InMainMenu, package);
            Entity second = RunCreate("$create_usecase_20_in_package", ActionUseArea.InMainMenu, package);
            if (first == null || second == null)
                return 1;
            if (args.Length > 2)
            {
                first.setPropertyValue("$name", args[1], null);
                second.setPropertyValue("$name", args[2], null);
            }
            Console.WriteLine("empty name: {0}", first.setPropertyValue("$name", " ", null) == null ? "refused" : "set");
            RunCreateLink("$create_includes_link_20", collection, first, second);
            RunCreateLink("$create_extends_link_20", collection, second, first);

            // The nodes on the diagram; saved and read back.
            Save(dsPackage, diagram, Show(dsPackage, diagram, null));
            foreach (IDSElement node in dsPackage.GetChildElements())
            {
                Console.WriteLine("node: {0} {1}", node.getProperty("$metaclass"), node.getProperty("$name"));
                foreach (IDSElement child in node.GetChildElements())
                    if (child is IDSDiagramElement && ((IDSDiagramElement)child).getSource() != null)
                        Console.WriteLine("  {0}: {1} -> {2}", child.getProperty("$metaclass"),
                            DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).getSource()).getProperty("$name"),
                            DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).getDestination()).getProperty("$name"));
                    else if (!(node is IDSDiagram))
                        Console.WriteLine("  {0} {1}", child.getProperty("$metaclass"), child.getProperty("$name"));
            }
            return 0;
        }
    }
}
