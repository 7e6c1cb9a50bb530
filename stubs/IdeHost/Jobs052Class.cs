// Stands in for the native IDE core: the UML 2.0 class diagram's job (052 on 078's design
// performers and 057's storage). The class 2.0 module loads through the plug-in start
// (Config/Plugins.config, 052's src/Plugin.cs); the base design module that gave the design
// packages and the generic node and link performers is in no part, so this file's provider
// registers them as it would.
using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace IdeHost
{
    public static class Jobs052Class
    {
        const string DiagramClass = "rc:Design Class Diagram 20";

        /// <summary>The class diagram job's generic node, name and association performers (the diagram
        /// stored under its metaclass, its data file a .txvClassDiagram20).</summary>
        class ClassDesign : Jobs052.Uml20Design
        {
            public ClassDesign() : base("Module.IdeHost.Class20", DiagramClass, "ClassDiagram20")
            {
                foreach (string node in new[] { "rc:design:Class20", "rc:design:Interface20" })
                {
                    addPerformer("Create", node, new DMCreateNodePerformer());
                    addPerformer("CProperty", "$name", node, new NamePropertyPerformer());
                }
                // The generalization's create, link and post-create performers are the module's own.
                addPerformer("Create", "KernelAssociation20", new DMCreateLinkPerformer());
                addPerformer("Link", "KernelAssociation20", new DMLinkPerformer());
            }
        }

        /// <summary>folder [class class interface]: the plug-in start loads the class diagram 2.0
        /// module; the folder opened as a C# project with model support and a UML 2.0 design package
        /// made in its model support folder; the module's create diagram action asked on it from the
        /// new diagram dialog (the licence check refuses it), then what it runs behind the check
        /// (Apply); two classes and an interface made by the module's create actions, a
        /// generalization (through the module's generalization performers 20) and an association
        /// by the link actions of its tool bar; the nodes put on
        /// the diagram, which is saved (057), unloaded, read back and listed.</summary>
        public static int Class20(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: together-class20 project-folder [class class interface]");
                return 1;
            }
            IDSPackage dsPackage;
            Entity package = Jobs052.OpenDesignProject(args[0], "Module.Diagram.Class20", new ClassDesign(), out dsPackage);
            if (package == null)
                return 1;

            // The new diagram dialog's create action: the licence check refuses it; then behind it.
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InModelViewContextMenu);
            ActionsAccess.ContextCreator.AddContextParameter(context, "$subjects", new ElementCollection(new Element[] { package }));
            IDSDiagram diagram = Jobs052.CreateDiagram("$create_class_diagram_20", DiagramClass, context);
            if (diagram == null)
                return 1;
            ReferenceCollection collection = (ReferenceCollection)context.GetParameter("$result");

            Entity general = Jobs052.RunCreate("$create_class_20_in_package", ActionUseArea.InDiagramContextMenu, package);
            Entity special = Jobs052.RunCreate("$create_class_20_in_package", ActionUseArea.InDiagramContextMenu, package);
            Entity iface = Jobs052.RunCreate("$create_interface_20_in_package", ActionUseArea.InDiagramContextMenu, package);
            if (general == null || special == null || iface == null)
                return 1;
            general.setPropertyValue("$name", args.Length > 3 ? args[1] : "Order", null);
            special.setPropertyValue("$name", args.Length > 3 ? args[2] : "RushOrder", null);
            iface.setPropertyValue("$name", args.Length > 3 ? args[3] : "IShipping", null);
            Jobs052.RunCreateLink("$create_generalization_link_20", collection, special, general);
            Jobs052.RunCreateLink("$create_association_link_20", collection, general, iface);

            // The nodes on the diagram, referenced by entity type: the class 2.0 metaclasses hold the
            // ':' a design UIN splits on; saved, unloaded and read back.
            Jobs052.Save(dsPackage, diagram, Jobs052.Show(dsPackage, diagram, DSUtils.ENTITY_TYPE_NODE));
            Jobs052.List(dsPackage);
            return 0;
        }
    }
}
