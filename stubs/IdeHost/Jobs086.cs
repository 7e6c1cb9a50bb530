// Stands in for the native IDE core: the UML diagram plug-ins' job (086 on 078's design performers
// and 057's storage). The plug-in start loads 086's use case diagram module from
// Config/Plugins.config; the base design module that gave the design packages and the generic node
// and link performers is in no part, so this file's provider registers them as it would.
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
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace IdeHost
{
    public static class Jobs086
    {
        /// <summary>A design package under the model: made in the design storage with a use case
        /// diagram in it, as the base design module's package performer made it.</summary>
        class DesignPackages : IPerformer
        {
            public static string Name = "UseCases";
            public object Perform(PerformerAction action, params object[] data)
            {
                switch (action)
                {
                    case PerformerAction.LINK:
                        return true;
                    case PerformerAction.FIND_UIN_ENTRY:
                        IDSPackage package = DesignModelAccess.Model.CreatePackage(null, Name, Name, Name, true);
                        package.setProperty("$name", Name);
                        IDSDiagram diagram = DesignModelAccess.Model.CreateDiagram(package, null, Name, "Use Case Diagram");
                        diagram.setProperty("$name", Name);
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
            }
        }

        /// <summary>[names ...]: the plug-in start loads the use case diagram module (086); a
        /// design package with a use case diagram, two use cases (default the module's names) and
        /// an includes link between them are made through the model, as the diagram's create
        /// actions make them (the actions stay behind the licence check); the module's
        /// performers name and join them in the design storage, which is listed.</summary>
        public static int UseCase(string[] args)
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "usecase-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            ((FileModuleServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.ModuleServices).ProjectGroup = new FileProjectGroup(System.IO.Path.Combine(folder, "UseCases.groupproj"));
            JobsModeling.StartCore(new DesignProvider());
            if (!(DesignModelAccess.Model is Elrevia.Together.DesignModel.DSModel.Impl.DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
            for (IEnumerator modules = ModuleManagerAccess.Manager.GetLoadedModules(null); modules.MoveNext(); )
                if (((IModule)modules.Current).Name == "Module.Diagram.UseCase")
                    Console.WriteLine("module: {0} ({1})", ((IModule)modules.Current).Name, string.Join(", ", ((IModule)modules.Current).ProviderTypes));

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
    }
}
