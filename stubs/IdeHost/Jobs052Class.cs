// Stands in for the native IDE core: the UML 2.0 class diagram's job (052 on 078's design
// performers and 057's storage). The class 2.0 module loads through the plug-in start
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
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace IdeHost
{
    public static class Jobs052Class
    {
        const string DiagramClass = "rc:Design Class Diagram 20";

        /// <summary>The base design module's part for a UML 2.0 design project: its design package
        /// (profile "uml20", in the project's model support folder), the class diagram made in it,
        /// and the generic node, name and association performers of the class diagram's elements.</summary>
        class ClassDesign : ModelExtensionProvider, IPerformer
        {
            public static string Name;
            static IDSPackage package;
            public ClassDesign() : base("Module.IdeHost.Class20")
            {
                addPerformer("Create", "Project", "Model", null, null, null, this);
                foreach (string property in new[] { "$name", "$profile" })
                    addPerformer("CProperty", property, "Project", this);
                addPerformer("CreateReferenceCollection", DiagramClass, "Project", null, this);
                foreach (string node in new[] { "rc:design:Class20", "rc:design:Interface20" })
                {
                    addPerformer("Create", node, new DMCreateNodePerformer());
                    addPerformer("CProperty", "$name", node, new NamePropertyPerformer());
                }
                // The generalization's create, link and post-create performers are the module's own.
                addPerformer("Create", "KernelAssociation20", new DMCreateLinkPerformer());
                addPerformer("Link", "KernelAssociation20", new DMLinkPerformer());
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
                        if (data.Length > 1 && (data[1] as string) == DiagramClass)
                        {
                            // Stored under the diagram's metaclass (its data file a .txvClassDiagram20).
                            IDSDiagram diagram = DesignModelAccess.Model.CreateDiagram(package, null, Name, "ClassDiagram20");
                            diagram.setProperty("$name", Name);
                            return new Jobs052.DesignName("ClassDiagram20", diagram);
                        }
                        package = DesignModelAccess.Model.CreatePackage(null, Name, Name, Name, false);
                        package.setProperty("$name", Name);
                        package.setProperty("$profile", "uml20");
                        return new Jobs052.DesignName("Project", package);
                }
                return null;
            }
        }

        /// <summary>A link of the diagram's palette: by its link action where one is registered; the
        /// UML 2.0 generalization and association actions that the class 2.0 action provider places
        /// on its tool bar are in no file, so then the link is made as their Apply would make it (a
        /// template with its ends, the link asked of the model under the source).</summary>
        static Entity Link(string id, string metaclass, ReferenceCollection diagram, Entity source, Entity destination)
        {
            if (ActionsAccess.ActionRegistry.GetAction(id) != null)
                return Jobs052.RunCreateLink(id, diagram, source, destination);
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InDiagramToolBar, diagram);
            Entity template = context.Template;
            TemplateHelper.CreateTemplateForLink(ref template, source, destination);
            Entity link = source.canCreateChildEntity(metaclass, template) ? source.createChildEntity(metaclass, template) : null;
            Console.WriteLine("{0}: not registered; {1}", id, link == null ? metaclass + " refused" : link.getUniqueName().getMetaclass() + " " + source.getPropertyValue("$name") + " -> " + destination.getPropertyValue("$name"));
            return link;
        }

        /// <summary>folder [class class interface]: the plug-in start loads the class diagram 2.0
        /// module; the folder opened as a C# project with model support and a UML 2.0 design package
        /// made in its model support folder; the module's create diagram action asked on it from the
        /// new diagram dialog (the licence check refuses it), then what it runs behind the check
        /// (Apply); two classes and an interface made by the module's create actions, a
        /// generalization (through the module's generalization performers 20) and an association
        /// as the link actions of its diagram make them; the nodes put on
        /// the diagram, which is saved (057), unloaded, read back and listed.</summary>
        public static int Class20(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: together-class20 project-folder [class class interface]");
                return 1;
            }
            JobsModeling.StartCore(new ClassDesign());
            if (!(DesignModelAccess.Model is Elrevia.Together.DesignModel.DSModel.Impl.DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
            for (IEnumerator modules = ModuleManagerAccess.Manager.GetLoadedModules(null); modules.MoveNext(); )
                if (((IModule)modules.Current).Name == "Module.Diagram.Class20")
                    Console.WriteLine("module: {0} ({1})", ((IModule)modules.Current).Name, string.Join(", ", ((IModule)modules.Current).ProviderTypes));
            Elrevia.Studio.ToolsAPI.IOTAProject project = Jobs030.OpenProject(args[0], Elrevia.Studio.ToolsAPI.OTAIDEPersonalities.sCSharpPersonality);
            ((OTAService)Elrevia.Studio.ToolsAPI.ElreviaIDE.OTAService).Notify(project.FileName, Elrevia.Studio.ToolsAPI.OTAFileNotification.ofnFileOpened);
            var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            string name = ClassDesign.Name = System.IO.Path.GetFileNameWithoutExtension(project.FileName);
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
            IAction create = ActionsAccess.ActionRegistry.GetAction("$create_class_diagram_20");
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InModelViewContextMenu);
            ActionsAccess.ContextCreator.AddContextParameter(context, "$subjects", new ElementCollection(new Element[] { package }));
            Console.WriteLine("$create_class_diagram_20: applicable {0}, can apply {1} (licence of {2}: {3})", create.IsApplicable(context), create.CanApply(context), DiagramClass,
                Elrevia.Together.InternalAPI.License.LicenseManagerAccess.LicenseManager.IsDiagramAllowed(DiagramClass) ? "allowed" : "refused");
            create.Apply(context);
            ReferenceCollection collection = context.GetParameter("$result") as ReferenceCollection;
            IDSDiagram diagram = collection == null ? null : DMPerformerUtil.FindDSElement(collection) as IDSDiagram;
            if (diagram == null)
            {
                Console.WriteLine("diagram: none");
                return 1;
            }
            Console.WriteLine("diagram: {0} {1}", diagram.getProperty("$metaclass"), diagram.getProperty("$name"));

            Entity general = Jobs052.RunCreate("$create_class_20_in_package", ActionUseArea.InDiagramContextMenu, package);
            Entity special = Jobs052.RunCreate("$create_class_20_in_package", ActionUseArea.InDiagramContextMenu, package);
            Entity iface = Jobs052.RunCreate("$create_interface_20_in_package", ActionUseArea.InDiagramContextMenu, package);
            if (general == null || special == null || iface == null)
                return 1;
            general.setPropertyValue("$name", args.Length > 3 ? args[1] : "Order", null);
            special.setPropertyValue("$name", args.Length > 3 ? args[2] : "RushOrder", null);
            iface.setPropertyValue("$name", args.Length > 3 ? args[3] : "IShipping", null);
            Link("$create_generalization_link_20", "Generalization20", collection, special, general);
            Link("$create_association_link_20", "KernelAssociation20", collection, general, iface);

            // The nodes on the diagram, as the palette's actions put them there; saved, unloaded
            // and read back.
            int shown = 0;
            foreach (IDSElement node in dsPackage.GetChildElements())
                if (!(node is IDSDiagram))
                {
                    // Referenced by entity type: the class 2.0 metaclasses hold the ':' a design UIN splits on.
                    diagram.CreateReference(diagram, Guid.NewGuid().ToString("N"), node.Uid, DSUtils.ENTITY_TYPE_NODE);
                    shown++;
                }
            DesignModelAccess.Model.SaveStorageFile(dsPackage);
            DesignModelAccess.Model.SaveStorageFile(diagram);
            string file = diagram.GetDataFile();
            DesignModelAccess.Model.UnloadDiagram(diagram);
            int read = 0;
            foreach (IDSDiagramElement reference in new ArrayList(diagram.GetChildElements()))
                if (reference.IsReference && DesignModelAccess.Model.FindByUid(reference.OriginUid) != null)
                    read++;
            Console.WriteLine("saved: {0} ({1} bytes); read back {2} of {3}", System.IO.Path.GetFileName(file),
                System.IO.File.Exists(file) ? new System.IO.FileInfo(file).Length : -1, read, shown);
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
    }
}
