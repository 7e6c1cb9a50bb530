// Stands in for the native IDE core: the job of the design storage's diagram files (057). The
// project is a folder opened as a C# project with model support, as together-command opens it.
using System;
using System.IO;
using System.Collections;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.DesignModel.DSModel;

namespace IdeHost
{
    public static class Jobs057
    {
        /// <summary>A diagram in the project's package, its references and their view properties,
        /// written to its data file by the storage's saver, unloaded, and read back from the file
        /// by its loader as the diagram's children are asked for again; then an element renamed,
        /// as the post-unique-name-change performer hands the rename to the storage.</summary>
        public static int DiagramFile(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: diagram-file project-folder [name ...]");
                return 1;
            }
            string[] names;
            IDSDiagram diagram = ProjectDiagram(args, out names);
            if (diagram == null) return 1;
            IDSModel model = DesignModelAccess.Model;
            string first = null;
            foreach (IDSDiagramElement reference in diagram.GetChildElements())
                if (first == null) first = reference.Uid;
            model.SaveStorageFile(diagram);
            string file = diagram.GetDataFile();
            Console.WriteLine("saved: {0} ({1} bytes), dirty {2}", file, File.Exists(file) ? new FileInfo(file).Length : -1, diagram.isDirty());

            model.UnloadDiagram(diagram);
            Console.WriteLine("unloaded: first reference {0}", model.FindByUid(first) == null ? "gone" : "still there");
            // the diagram's children are read back from its file when they are asked for
            int count = 0;
            foreach (IDSDiagramElement element in new ArrayList(diagram.GetChildElements()))
            {
                if (!element.IsReference) continue;
                count++;
                Console.WriteLine("  {0} -> {1}: name {2}, left {3}, top {4}", element.Uid, element.OriginUid,
                    element.getProperty("$name"), element.getProperty("Left"), element.getProperty("Top"));
            }
            Console.WriteLine("loaded: {0} references", count);

            // a renamed element: the storage rewrites the references to it in the project's
            // diagrams (the loaded ones in memory, the others in their files)
            string renamed = names[1] + "Renamed";
            DSUtils.ReplaceReferences(names[1], renamed);
            model.SaveStorageFile(diagram);
            foreach (string line in File.ReadAllLines(file))
                if (line.Contains("referencedUin"))
                    Console.WriteLine("after renaming {0} to {1}: {2}", names[1], renamed, line.Trim());
            return 0;
        }

        /// <summary>The project's package in the design storage and a class diagram in it holding
        /// a reference to each name with its `$name`, `Left` and `Top`; null without model support.</summary>
        static IDSDiagram ProjectDiagram(string[] args, out string[] names)
        {
            JobsModeling.StartCore();
            IOTAProject project = Jobs030.OpenProject(args[0], OTAIDEPersonalities.sCSharpPersonality);
            ((OTAService)ElreviaIDE.OTAService).Notify(project.FileName, OTAFileNotification.ofnFileOpened);
            var projects = Elrevia.Together.OpenAPI3.IDECore.Project.ProjectManagerAccess.Instance;
            string name = Path.GetFileNameWithoutExtension(project.FileName);
            projects.AddProjectSupport(projects.IdeGroup.GetProject(name));

            IDSModel model = DesignModelAccess.Model;
            // the project's package keeps its diagrams in the project's model support folder
            IDSPackage package = model.CreatePackage(null, name, name, name, false);
            if (package == null)
            {
                Console.WriteLine("{0}: no model support (the folder needs a {0}.dproj)", name);
                names = null;
                return null;
            }
            IDSDiagram diagram = model.CreateDiagram(package, Guid.NewGuid().ToString("N"), "Shapes.txvcls", "ClassDiagram");
            names = args.Length > 1 ? args : new string[] { null, "Circle", "Square" };
            for (int i = 1; i < names.Length; i++)
            {
                IDSDiagramElement reference = diagram.CreateReference(diagram, Guid.NewGuid().ToString("N"), names[i], "Class");
                reference.setProperty("$name", names[i]);
                reference.setProperty("Left", (20 + 120 * (i - 1)).ToString());
                reference.setProperty("Top", "40");
            }
            return diagram;
        }

        /// <summary>The diagram written by the other version's saver (a TgDiagramData file: its
        /// description, properties and nodes, a link's ends as participants), cleared, and read
        /// back into it by that version's loader.</summary>
        public static int DiagramData(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: diagram-data project-folder [name ...]");
                return 1;
            }
            string[] names;
            IDSDiagram diagram = ProjectDiagram(args, out names);
            if (diagram == null) return 1;
            ArrayList references = new ArrayList(diagram.GetChildElements());
            if (references.Count > 1)
            {
                IDSDiagramElement link = diagram.CreateLink(diagram, Guid.NewGuid().ToString("N"));
                link.setSource(((IDSDiagramElement)references[0]).OriginUid);
                link.setDestination(((IDSDiagramElement)references[1]).OriginUid);
            }
            string file = Path.ChangeExtension(diagram.GetDataFile(), ".xml");
            new DiagramDataSaver(diagram, file).SaveDiagram();
            Console.WriteLine("saved: {0} ({1} bytes)", file, File.Exists(file) ? new FileInfo(file).Length : -1);

            diagram.Clear();
            Console.WriteLine("cleared: {0} elements", diagram.GetChildElements().Count);
            DiagramDataLoader loader = new DiagramDataLoader(diagram, file);
            Console.WriteLine("file: {0} ({1}), {2}", loader.FQName, loader.PresentationName,
                loader.DSDiagram == diagram ? "this diagram" : "another diagram");
            loader.Load();
            foreach (IDSDiagramElement element in diagram.GetChildElements())
            {
                if (element.IsReference)
                    Console.WriteLine("  reference to {0}: name {1}, left {2}, top {3}", element.OriginUid,
                        element.getProperty("$name"), element.getProperty("Left"), element.getProperty("Top"));
                else
                    Console.WriteLine("  link {0} -> {1}", element.getSource(), element.getDestination());
            }
            Console.WriteLine("loaded: {0} elements", diagram.GetChildElements().Count);
            return 0;
        }
    }
}
