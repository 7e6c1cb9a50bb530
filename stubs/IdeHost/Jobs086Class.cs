// Stands in for the native IDE core: the 1.x design class diagram's job (086 on 078's design
// performers and 057's storage). The design class module loads through the plug-in start
// (Config/Plugins.config, 086's src/Plugin.cs); the base design module that gave the design
// packages and the generic node and link performers is in no part, so this file's provider
// registers them as it would.
using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace IdeHost
{
    public static class Jobs086Class
    {
        const string DiagramClass = "rc:Design Class Diagram";

        /// <summary>The design class job's class create and association performers, which the
        /// module's model provider leaves to the base design module (a 1.x design project, profile
        /// "uml15"; the diagram stored under its metaclass, its data file a .txvcls). The interface,
        /// member and generalization performers and the names are the module's own.</summary>
        class ClassDesign : Jobs052.Uml20Design
        {
            public ClassDesign() : base("Module.IdeHost.DesignClass", DiagramClass, "Class Diagram", "uml15")
            {
                addPerformer("Create", "rc:design:Class", new DMCreateNodePerformer());
                addPerformer("Create", "rc:design:AssociationLink", new DMCreateLinkPerformer());
                addPerformer("Link", "rc:design:AssociationLink", new DMLinkPerformer());
            }
        }

        /// <summary>A property of the element as the property browser shows it (the core's property
        /// manager over the modules' property providers), set as the browser sets a value.</summary>
        static string Inspect(Entity element, string name, string value)
        {
            IInspectableObject inspected = PropertyManagerAccess.PropertyManager.GetInspectableObject(element.getUniqueName().getID());
            foreach (IProperty property in inspected.GetProperties())
                if (((Elrevia.Together.OpenAPI3.Inspector.Basics.InspectorProperty)property).PropertyName == name)
                {
                    // A value the model vetoes the browser shows in a message box: asked first.
                    if (!element.canSetPropertyValue(name, value))
                        return "refused";
                    property.Value = value;
                    return element.getPropertyValue(name);
                }
            return "not shown";
        }

        /// <summary>folder [class class interface]: the plug-in start loads the design class
        /// diagram module (with its model provider); the folder opened as a C# project with model
        /// support and a 1.x design package (profile uml15) made in its model support folder; the
        /// module's create diagram action asked on it as the new diagram dialog asks (the licence
        /// check refuses it), then what it runs behind the check (Apply); two classes and an
        /// interface made by the module's create actions and named through its name performers; the
        /// interface's and a class's visibility set through the property browser (the module's
        /// visibility performer); a generalization (the second class to the first) and one from the
        /// first class to the interface (which the module's generalization performers make an
        /// implementation) and an association by the diagram's link actions; an attribute (typed
        /// Integer by its action) and an operation in the first class; the nodes put on the
        /// diagram, which is saved (057), unloaded, read back and listed.</summary>
        public static int DesignClass(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: together-designclass project-folder [class class interface]");
                return 1;
            }
            IDSPackage dsPackage;
            Entity package = Jobs052.OpenDesignProject(args[0], "Module.Diagram.DesignClass", new ClassDesign(), out dsPackage);
            if (package == null)
                return 1;

            // Asked as 044's new diagram dialog asks: the licence check refuses it; then behind it.
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InModelViewContextMenu);
            ActionsAccess.ContextCreator.AddContextParameter(context, "$subjects", new ElementCollection(new Element[] { package }));
            IDSDiagram diagram = Jobs052.CreateDiagram("$create_design_class_diagram", DiagramClass, context);
            if (diagram == null)
                return 1;
            ReferenceCollection collection = (ReferenceCollection)context.GetParameter("$result");

            Entity general = Jobs052.RunCreate("$create_design_class_in_package", ActionUseArea.InDiagramContextMenu, package);
            Entity special = Jobs052.RunCreate("$create_design_class_in_package", ActionUseArea.InDiagramContextMenu, package);
            Entity iface = Jobs052.RunCreate("$create_design_interface_in_package", ActionUseArea.InDiagramContextMenu, package);
            if (general == null || special == null || iface == null)
                return 1;
            general.setPropertyValue("$name", args.Length > 3 ? args[1] : "Order", null);
            special.setPropertyValue("$name", args.Length > 3 ? args[2] : "RushOrder", null);
            iface.setPropertyValue("$name", args.Length > 3 ? args[3] : "IShipping", null);
            // The property browser's view: the interface's and a class's visibility.
            Console.WriteLine("@visibility of {0}: {1}", iface.getPropertyValue("$name"), Inspect(iface, "@visibility", "package"));
            Console.WriteLine("@visibility of {0}: {1}", special.getPropertyValue("$name"), Inspect(special, "@visibility", "private"));

            Jobs052.RunCreateLink("$create_generalization_link", collection, special, general);
            Jobs052.RunCreateLink("$create_generalization_link", collection, general, iface);
            Jobs052.RunCreateLink("$create_association_link", collection, general, iface);

            // The members: the attribute action gives its attribute a type (Integer).
            Entity attribute = Jobs052.RunCreate("$create_design_attribute", ActionUseArea.InDiagramContextMenu, general);
            Entity operation = Jobs052.RunCreate("$create_design_operation", ActionUseArea.InDiagramContextMenu, general);
            if (attribute == null || operation == null)
                return 1;
            attribute.setPropertyValue("$name", "total", null);
            operation.setPropertyValue("$name", "ship", null);

            // The nodes on the diagram, referenced by entity type (the design metaclasses hold the
            // ':' a design UIN splits on); saved, unloaded and read back.
            Jobs052.Save(dsPackage, diagram, Jobs052.Show(dsPackage, diagram, DSUtils.ENTITY_TYPE_NODE));
            foreach (IDSElement node in dsPackage.GetChildElements())
            {
                Console.WriteLine("node: {0} {1}{2}", node.getProperty("$metaclass"), node.getProperty("$name"),
                    node.getProperty("@visibility") == null ? "" : " (" + node.getProperty("@visibility") + ")");
                foreach (IDSElement child in node.GetChildElements())
                    if (child is IDSDiagramElement && ((IDSDiagramElement)child).getSource() != null)
                        Console.WriteLine("  {0}: {1} -> {2}", child.getProperty("$metaclass"),
                            DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).getSource()).getProperty("$name"),
                            DesignModelAccess.Model.FindByUid(((IDSDiagramElement)child).getDestination()).getProperty("$name"));
                    else if (!(node is IDSDiagram))
                        Console.WriteLine("  {0} {1}{2}{3}", child.getProperty("$metaclass"), child.getProperty("$name"),
                            child.getProperty("$typeName") == null ? "" : " : " + child.getProperty("$typeName"),
                            child.getProperty("@visibility") == null ? "" : " (" + child.getProperty("@visibility") + ")");
            }
            return 0;
        }
    }
}
