// Stands in for the native IDE core: the OCL notes' job (047 over 064's processor). The plug-in
// start loads 047's OclModule from Config/Plugins.config (with 086's design class module, whose
// metadata the classes, attributes and constraint notes take); the base design module that kept them
// in the design storage (057) is in no part, so this file's provider registers its generic performers: design
// packages under the model, nodes and links made by 078's design performers, their properties
// kept on their design elements, and each element's children as its design element's.
using System;
using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.Ocl.Model.ModelPerformers;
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
    public static class Jobs047
    {
        class Node : NodeMetaData
        {
            public Node(string metaclass, params string[] children) : base(metaclass)
            {
                foreach (string child in children)
                    addChild(child);
            }
        }

        /// <summary>The design project's UML profile (1.5): with its language, "design" (its descriptor's), its
        /// classes and attributes take the class diagram's design registration classes (026's registration performers).</summary>
        class DesignProject : IPerformer
        {
            public object Perform(PerformerAction action, params object[] data)
            {
                return action == PerformerAction.GET_PROPERTY ? "uml15" : null;
            }
        }

        /// <summary>The base design module's node creation: the design node of the metaclass of the
        /// registration class the model asks for.</summary>
        class DesignNodeCreate : DMCreateNodePerformer
        {
            protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template)
            {
                return base.Create(parent, ModelAccess.getInstance().getMetaInfo(childMetaclass).TheMetaclass, template);
            }
        }

        class PackageName : UniqueNameDescriptorAdapter
        {
            readonly IDSPackage package;
            public PackageName(IDSPackage package) : base("Project", package.getProperty("$name")) { this.package = package; }
            public override string getUin() { return DSUtils.UinHelper.getUin(package); }
            public override string getLanguage() { return "design"; }
        }

        /// <summary>The base design module's part: a project's design package (with a class
        /// diagram) under the model, and each element's children as its design element's.</summary>
        class DesignStore : IPerformer
        {
            public static ArrayList Packages = new ArrayList();
            public object Perform(PerformerAction action, params object[] data)
            {
                switch (action)
                {
                    case PerformerAction.LINK:
                        return true;
                    case PerformerAction.FIND_UIN_ENTRY:
                        IDSPackage package = DesignModelAccess.Model.CreatePackage(null, "Constraints", "Constraints", "Constraints", true);
                        package.setProperty("$name", "Constraints");
                        DesignModelAccess.Model.CreateDiagram(package, null, "Constraints", "Class Diagram").setProperty("$name", "Constraints");
                        Packages.Add(new PackageName(package));
                        return Packages[Packages.Count - 1];
                    case PerformerAction.GET_CHILDREN_PROPERTY:
                        Element parent = (Element)data[0];
                        if (parent.getUniqueName().getMetaclass() == "Model")
                            return new UniqueNameDescriptorEnumerator(Packages);
                        ArrayList children = new ArrayList();
                        IDSElement dsParent = DMPerformerUtil.FindDSElement(parent);
                        if (dsParent != null)
                            foreach (IDSElement child in dsParent.GetChildElements())
                                if (child is IDSDiagramElement)
                                    children.Add(new DesignUniqueNameDescriptorAdapter(child));
                        return new UniqueNameDescriptorEnumerator(children);
                }
                return null;
            }
        }

        class DesignProvider : ModelExtensionProvider
        {
            public DesignProvider() : base("Module.IdeHost.OclDesign")
            {
                addMetaData(new Node("Model"));
                addMetaData(new Node("Project", "rc:design:Class", "Constraint"));
                DesignStore store = new DesignStore();
                addPerformer("Create", "Project", "Model", null, null, null, store);
                foreach (string parent in new[] { "Model", "Project", "mt:design:Class", "Constraint" })
                    addPerformer("ChildEntities", parent, null, store);
                foreach (string node in new[] { "mt:design:Class", "mt:design:Attribute", "Constraint", "ValueSpecification" })
                    addPerformer("Create", node, new DesignNodeCreate());
                addPerformer("Create", "ConstraintLink", new DMCreateLinkPerformer());
                addPerformer("Link", "ConstraintLink", new DMLinkPerformer());
                PropertiesPerformer properties = new PropertiesPerformer();
                addPerformer("CProperty", "$name", "Project", properties);
                addPerformer("CProperty", "$profile", "Project", new DesignProject());
                addPerformer("CProperty", "$name", "mt:design:Class", properties);
                addPerformer("CProperty", "$qualified_name", "mt:design:Class", properties);
                addPerformer("CProperty", "$name", "mt:design:Attribute", properties);
                addPerformer("CProperty", "$typeName", "mt:design:Attribute", properties);
                addPerformer("CProperty", "@body", "ValueSpecification", properties);
                addPerformer("CProperty", "@language", "ValueSpecification", properties);
                addPerformer("CProperty", "@index", "SemanticLink", properties);
                addPerformer("CProperty", "@originalName", "SemanticLink", properties);
                addPerformer("CProperty", "@linkType", "SemanticLink", properties);
            }
        }

        /// <summary>"inv name: expression" Class attribute:Type ...: a design package holds the
        /// class with its attributes and an OCL constraint note linked to it; the note's body is
        /// set through 047's performer, which analyses it (064), attaches a semantic link to each
        /// model element it names and stores it; an attribute renamed, the body read back through
        /// the performer carries the new name.</summary>
        public static int Ocl(string[] args)
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ocl-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            ((FileModuleServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.ModuleServices).ProjectGroup = new FileProjectGroup(System.IO.Path.Combine(folder, "Ocl.groupproj"));
            JobsModeling.StartCore(new DesignProvider());
            if (!(DesignModelAccess.Model is Elrevia.Together.DesignModel.DSModel.Impl.DSModelImpl))
            {
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
            for (IEnumerator modules = ModuleManagerAccess.Manager.GetLoadedModules(null); modules.MoveNext(); )
                if (((IModule)modules.Current).Name == "Module.Ocl")
                    Console.WriteLine("module: {0} ({1})", ((IModule)modules.Current).Name, string.Join(", ", ((IModule)modules.Current).ProviderTypes));

            Entity package = ModelAccess.getInstance().createChildEntity("Project", null);
            Entity type = package.createChildEntity("Class", null);
            type.setPropertyValue("$name", args[1], null);
            type.setPropertyValue("$qualified_name", args[1], null);
            ArrayList attributes = new ArrayList();
            for (int i = 2; i < args.Length; i++)
            {
                Entity attribute = type.createChildEntity("Attribute", null);
                attribute.setPropertyValue("$name", args[i].Split(':')[0], null);
                attribute.setPropertyValue("$typeName", args[i].Split(':')[1], null);
                attributes.Add(attribute);
            }
            // The constraint note, as the class diagram's create action makes it (the design class
            // module's post-create performer gives it its value specification), linked to the class.
            Entity constraint = package.createChildEntity("Constraint", null);
            Entity template = null;
            TemplateHelper.CreateTemplateForLink(ref template, constraint, type);
            constraint.createChildEntity("ConstraintLink", template);
            Console.WriteLine("note: {0} on {1}", constraint.getUniqueName().getName(), type.getPropertyValue("$name"));
            constraint.setPropertyValue("@language", "ocl", null);
            constraint.setPropertyValue("$body", args[0], null);
            List(constraint);
            if (attributes.Count > 0)
            {
                Entity first = (Entity)attributes[0];
                first.setPropertyValue("$name", first.getPropertyValue("$name") + "Renamed", null);
                Console.WriteLine("read back: {0}", constraint.getPropertyValue("$body"));
            }
            return 0;
        }

        static void List(Entity constraint)
        {
            Console.WriteLine("language: {0}", constraint.getPropertyValue("@language"));
            string errors = OclUtils.GetOclErrorsText(constraint);
            if (errors != null)
                Console.WriteLine("errors: {0}", errors);
            for (EntityEnumeration children = constraint.childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                if (child.getUniqueName().getMetaclass() == "SemanticLink")
                    Console.WriteLine("semantic link: {0} at {1} -> {2}", child.getPropertyValue("@originalName"), child.getPropertyValue("@index"),
                        child.Destination == null ? "none" : ((Entity)child.Destination).getPropertyValue("$name"));
                else if (child.getUniqueName().getMetaclass() == "ValueSpecification")
                    Console.WriteLine("stored: {0}", child.getPropertyValue("@body"));
            }
        }
    }
}
