// Stands in for the native IDE core: the job of the design storage's diagram files (057). The
// IDE's solution is a project group in a folder of the job's choosing, whose LibrarySupport folder
// keeps a library package's files (no project is open, as in the tests of 057).
using System;
using System.Collections;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.DesignModel.DSModel;

namespace IdeHost
{
    public static class Jobs057
    {
        /// <summary>A diagram of a library package, its references and their view properties,
        /// written to its data file by the storage's saver, unloaded, and read back from the file
        /// by its loader as the diagram's children are asked for again.</summary>
        public static int DiagramFile(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: diagram-file folder [name ...]");
                return 1;
            }
            JobsModeling.StartCore();
            string folder = Path.GetFullPath(args[0]);
            Directory.CreateDirectory(folder);
            ((FileModuleServices)ElreviaIDE.ModuleServices).ProjectGroup = new FileProjectGroup(Path.Combine(folder, "Storage.groupproj"));

            IDSModel model = DesignModelAccess.Model;
            IDSPackage package = model.CreatePackage(null, "DiagramFiles", "DiagramFiles", "DiagramFiles", true);
            IDSDiagram diagram = model.CreateDiagram(package, Guid.NewGuid().ToString("N"), "Shapes.txvcls", "ClassDiagram");
            string[] names = args.Length > 1 ? args : new string[] { null, "Circle", "Square" };
            string first = null;
            for (int i = 1; i < names.Length; i++)
            {
                IDSDiagramElement reference = diagram.CreateReference(diagram, Guid.NewGuid().ToString("N"), names[i], "Class");
                reference.setProperty("$name", names[i]);
                reference.setProperty("Left", (20 + 120 * (i - 1)).ToString());
                reference.setProperty("Top", "40");
                if (first == null) first = reference.Uid;
            }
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
            return 0;
        }
    }
}
