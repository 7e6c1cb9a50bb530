// Stands in for the native IDE core: the UML 2.0 composite structure's job (052 on 078's design
// performers and 057's storage). The composite structure 2.0 module loads through the plug-in
// start (Config/Plugins.config, 052's src/Plugin.cs); the base design module that gave the design
// packages and the generic node and link performers is in no part, so this file's provider
// registers them as it would.
using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace IdeHost
{
    public static class Jobs052Composite
    {
        /// <summary>The composite structure job's generic node and link performers.</summary>
        class CompositeDesign : Jobs052.Uml20Design
        {
            public CompositeDesign() : base("Module.IdeHost.CompositeStructure20", "CompositeStructureDiagram20", "CompositeStructureDiagram20")
            {
                foreach (string node in new[] { "Collaboration20", "CollaborationOccurrence20", "Part20", "Port20" })
                    addPerformer("Create", node, new DMCreateNodePerformer());
                addPerformer("Create", "rc:connector20", new DMCreateLinkPerformer());
                addPerformer("Link", "rc:connector20", new DMLinkPerformer());
            }
        }

        /// <summary>folder [collaboration part part]: the plug-in start loads the composite structure
        /// 2.0 module; the folder opened as a C# project with model support and a UML 2.0 design
        /// package made in its model support folder; the module's create diagram action asked on it
        /// from the new diagram dialog (the licence check refuses it), then what it runs behind the
        /// check (Apply); a collaboration made by the module's create action in the package (an empty name refused), in it a
        /// part and a referenced part by its member actions, a port on the first part by its port
        /// action (none on the collaboration); a connector from the port to the second part by its
        /// link action (none from the collaboration); the collaboration and its parts put on the
        /// diagram, which is saved (057), unloaded, read back and listed.</summary>
        public static int CompositeStructure20(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: together-compositestructure20 project-folder [collaboration part part]");
                return 1;
            }
            IDSPackage dsPackage;
            Entity package = Jobs052.OpenDesignProject(args[0], "Module.Diagram.CompositeStructure20", new CompositeDesign(), out dsPackage);
            if (package == null)
                return 1;

            // The new diagram dialog's create action: the licence check refuses it; then behind it.
            IActionContext context = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InNewDiagramDialog, package);
            IDSDiagram diagram = Jobs052.CreateDiagram("$create_composite_structure_diagram_20", "CompositeStructureDiagram20", context);
            if (diagram == null)
                return 1;
            ReferenceCollection collection = (ReferenceCollection)context.GetParameter("$result");

            Entity collaboration = Jobs052.RunCreate("$create_collaboration_20_in_package", ActionUseArea.InMainMenu, package);
            if (collaboration == null)
                return 1;
            Console.WriteLine("empty name: {0}", collaboration.setPropertyValue("$name", " ", null) == null ? "refused" : "set");
            collaboration.setPropertyValue("$name", args.Length > 1 ? args[1] : "Sale", null);
            Entity part = Jobs052.RunCreate("$create_part_20", ActionUseArea.InDiagramContextMenu, collaboration);
            Entity referenced = Jobs052.RunCreate("$create_referenced_part_20", ActionUseArea.InDiagramContextMenu, collaboration);
            if (part == null || referenced == null)
                return 1;
            part.setPropertyValue("$name", args.Length > 3 ? args[2] : "buyer", null);
            referenced.setPropertyValue("$name", args.Length > 3 ? args[3] : "seller", null);
            // A port goes on a part or a class, not on a collaboration.
            Jobs052.RunCreate("$create_port_20", ActionUseArea.InDiagramContextMenu, collaboration);
            Entity port = Jobs052.RunCreate("$create_port_20", ActionUseArea.InDiagramContextMenu, part);
            if (port == null)
                return 1;
            Jobs052.RunCreateLink("$create_connector_link_20", collection, port, referenced);
            // A collaboration is no connectable element.
            Jobs052.RunCreateLink("$create_connector_link_20", collection, collaboration, referenced);

            // The collaboration and its parts on the diagram, as the palette's actions put them
            // there; saved, unloaded and read back.
            IDSElement dsCollaboration = DMPerformerUtil.FindDSElement(collaboration);
            Jobs052.Save(dsPackage, diagram, Jobs052.ShowIn(diagram, dsCollaboration, "Collaboration20", dsCollaboration));
            Console.WriteLine("collaboration: {0} {1}", dsCollaboration.getProperty("$metaclass"), dsCollaboration.getProperty("$name"));
            Jobs052.List(dsCollaboration);
            Jobs052.List(DMPerformerUtil.FindDSElement(part));
            return 0;
        }
    }
}
