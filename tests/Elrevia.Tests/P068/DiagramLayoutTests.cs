/*
 * Brings a diagram plug-in up on the started core and tests diagrams built from the model's
 * packages. DiagramPlugin.OnPreload loads a diagram extension provider together with Store. The
 * provider maps Package and Dependency references to viewmaps and adds the layout factory. Store
 * answers the model's performer and updater calls for diagrams and dependencies. The tests set
 * PackagePlugin.Store.Name before each package is created and find those names on the diagram.
 * They check node placement and link ends, finding a diagram by its file, image export, the
 * diagram-image job run under mono, and the print preview.
 */
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using com.tormera.modules.nlayout;
using Elrevia.Tests.P081;
using Elrevia.Tests.P085;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Layout.stub;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Extension.Update;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Xunit;

[assembly: Elrevia.Together.OpenAPI3.ServiceProvider.TogetherPlugin(typeof(Elrevia.Tests.P068.DiagramPlugin))]

namespace Elrevia.Tests.P068
{
    /// <summary>A diagram plug-in's start: a diagram of the model's packages (P085's store), drawn
    /// by a viewmap over 044's top shape and laid out by 068's layout factory.</summary>
    public class DiagramPlugin : Elrevia.Together.OpenAPI3.Extensibility.TogetherPlugin
    {
        /// <summary>
        /// Metadata for the Diagram kind, registered by Store next to its performers and updaters.
        /// </summary>
        class Meta : DiagramMetaData { public Meta() : base("Diagram") { } }

        /// <summary>
        /// Link metadata for the Dependency kind.
        /// </summary>
        class Link : LinkMetaData { public Link() : base("Dependency") { } }

        /// <summary>The diagram, its references, and dependencies between the store's packages
        /// (listed with them as the model's children).</summary>
        internal class Store : ModelExtensionProvider, IPerformer, INodeReferenceUpdater, IReferenceCollectionUpdater, ILinkReferenceUpdater
        {
            /// <summary>
            /// Maps a dependency's uin to its two ends, source at index 0 and destination at index
            /// 1. MOVE_ENTITY fills it and End reads it.
            /// </summary>
            readonly Hashtable ends = new Hashtable();
            /// <summary>
            /// Counter behind the generated diagram names; it is pre-incremented, so the first
            /// diagram is packages1 and the next packages2.
            /// </summary>
            int diagrams;
            public Store() : base("Module.P068")
            {
                addMetaData(new Meta());
                addMetaData(new Link());
                // Each registration gives the action, the element kind and the parent kind. Store
                // handles every one of them itself, through Perform or through the updater
                // interfaces.
                addPerformer("Create", "Dependency", "Model", null, null, null, this);
                addPerformer("Link", "Dependency", "Model", null, this);
                addPerformer("LinkReference", "Dependency", "Model", null, this);
                addPerformer("CreateReferenceCollection", "Diagram", "Model", null, this);
                addPerformer("CreateReference", "Package", "Diagram", "Diagram", null, this);
                addPerformer("CreateReference", "Dependency", "Diagram", "Diagram", null, this);
                // The updaters let package and dependency references be placed in Diagram
                // collections. A dependency's ends are found through
                // resolveParticipantReferenceEntities.
                addNodeReferenceUpdater("Package", "Diagram", this);
                addLinkReferenceUpdater("Dependency", "Package", "Package", "Diagram", this);
                addReferenceCollectionUpdater("Diagram", this);
                // The $file property of a Diagram is answered by GET_PROPERTY with the path from
                // File.
                addPerformer("CProperty", "$file", "Diagram", this);
            }
            /// <summary>A diagram's file, named by its uin.</summary>
            public static string File(Element diagram)
            {
                // The temp folder plus the diagram's uin and .txvpck. The document manager test
                // looks diagrams up by this same path.
                return System.IO.Path.Combine(System.IO.Path.GetTempPath(), diagram.getUniqueName().getUin() + ".txvpck");
            }
            public object Perform(PerformerAction action, params object[] data)
            {
                // Actions not handled here fall through to the null return at the end.
                switch (action)
                {
                    case PerformerAction.LINK:
                    // Linking and moving entities are always allowed.
                    case PerformerAction.VERIFY_MOVE_ENTITY:
                        return true;
                    case PerformerAction.GET_PROPERTY:
                        return File((Element)data[0]);
                    case PerformerAction.MOVE_ENTITY:
                        // data holds the moved entity, then its source, then its destination. The
                        // pair is stored under the entity's uin for End to read.
                        ends[((Entity)data[0]).getUniqueName().getUin()] = new Entity[] { (Entity)data[1], (Entity)data[2] };
                        return true;
                    case PerformerAction.GET_LINK_SOURCE:
                    case PerformerAction.GET_LINK_DESTINATION:
                        // The source end is index 0 of the stored pair and the destination end is
                        // index 1.
                        return End((Element)data[0], action == PerformerAction.GET_LINK_SOURCE ? 0 : 1);
                    case PerformerAction.FIND_UIN_ENTRY:
                        // FIND_UIN_ENTRY is told apart by its argument count. Three arguments give
                        // a fresh diagram name. Five add a new Dependency descriptor named uses to
                        // the package list. Any other count returns a copy of the package
                        // descriptor whose uin matches the entity, or null.
                        if (data.Length == 3)
                            return new UniqueNameDescriptorAdapter("Diagram", "packages" + ++diagrams);
                        if (data.Length == 5)
                        {
                            PackagePlugin.Store.Packages.Add(new UniqueNameDescriptorAdapter("Dependency", "uses"));
                            // Returns the descriptor just added, which is the last one in the
                            // list.
                            return PackagePlugin.Store.Packages[PackagePlugin.Store.Packages.Count - 1];
                        }
                        foreach (UniqueNameDescriptor element in PackagePlugin.Store.Packages)
                            if (element.getUin() == ((Entity)data[0]).getUniqueName().getUin())
                                return new UniqueNameDescriptorAdapter(element);
                        return null;
                }
                return null;
            }
            /// <summary>
            /// Gives the uin of one end of a link. For a plain entity it returns the stored end
            /// entity's uin. For a reference, the pair is found through the reference's entity. The
            /// result is then the uin of the reference in the same collection whose entity is that
            /// end. Null comes back when no pair was stored or no reference matches.
            /// </summary>
            string End(Element link, int index)
            {
                Reference reference = link as Reference;
                Entity[] both = (Entity[])ends[(reference == null ? link : reference.getEntity()).getUniqueName().getUin()];
                // A missing pair gives null, and a link that is not a reference gives the end
                // entity's own uin.
                if (both == null || reference == null)
                    return both == null ? null : both[index].getUniqueName().getUin();
                for (ReferenceEnumeration refs = reference.getReferenceCollection().references(); refs.hasMoreElements(); )
                {
                    Reference end = refs.next();
                    if (end.getEntity() == both[index])
                        return end.getUniqueName().getUin();
                }
                return null;
            }
            /// <summary>
            /// The parent and participant checks accept anything, and a reference's parent entity
            /// is always the collection itself.
            /// </summary>
            public void resolveParentReference(Entity origin, ReferenceCollection refColl, ref Reference draftParent, Reference template) { }
            public bool isValidParentReference(Entity origin, ReferenceCollection refColl, Reference parentRef, Reference template) { return true; }
            public EntityEnumeration getChildReferenceEntities(Reference reference, ReferenceCollection refColl) { return null; }
            public Entity getParentReferenceEntity(Entity origin, ReferenceCollection refColl) { return refColl; }
            /// <summary>
            /// A collection's child entities are all of the model's children.
            /// </summary>
            public EntityEnumeration getChildReferenceEntities(ReferenceCollection refColl) { return refColl.getModel().childEntities(); }
            public void resolveParentAndParticipantReferences(Entity origin, ReferenceCollection refColl, ref Reference draftParent, Reference template) { }
            /// <summary>
            /// A reference's participants are its entity's Source and Destination.
            /// </summary>
            public void resolveParticipantReferenceEntities(Entity origin, ReferenceCollection refColl, ref Entity source, ref Entity destination) { source = (Entity)origin.Source; destination = (Entity)origin.Destination; }
            public bool isValidParticipantAndParentReferences(Entity origin, ReferenceCollection refColl, Reference sourceRef, Reference destRef, ref Reference parentRef) { return true; }
        }

        /// <summary>
        /// A top shape with no overrides, made for every package reference.
        /// </summary>
        class PackageShape : Elrevia.Together.Diagram.Basics.Diagram.Shapes.TopShape
        {
            public PackageShape(Reference reference, IDiagramElement parent) : base(reference, parent) { }
        }

        /// <summary>
        /// The default link viewmap, used for dependencies.
        /// </summary>
        class DependencyViewmap : Elrevia.Together.Diagram.Basics.Diagram.Viewmap.LinkViewmap { }

        class PackageViewmap : Elrevia.Together.Diagram.Basics.Diagram.Viewmap.BaseViewmap
        {
            /// <summary>
            /// The view argument is not read; every package reference gets a PackageShape.
            /// </summary>
            public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view)
            {
                return new PackageShape(reference, parent);
            }
        }

        public override void OnPreload()
        {
            // Viewmaps are keyed by element kind and diagram kind. The layout factory gives
            // diagrams their layout manager.
            var diagrams = new DiagramExtensionProvider("Module.P068.Diagram");
            diagrams.addViewmap("Package", "Diagram", null, new PackageViewmap());
            diagrams.addViewmap("Dependency", "Diagram", null, new DependencyViewmap());
            diagrams.addLayoutFactory(new Elrevia.Together.DiagramExtensions.Layout.DiagramLayoutFactory());
            // The model store and the diagram provider are loaded together in one call.
            ExtensionManagerAccess.Manager.Load(new Store(), diagrams);
        }
        public override void OnLoad() { }
    }

    /// <summary>A diagram made by 033's manager from a model's reference collection: each reference
    /// becomes a shape through the plug-in's viewmap, and 068's DiagramLayoutManager, which the
    /// registry's layout factory gives the diagram, has the layout engine place the new nodes.</summary>
    [Collection("TogetherCore")]
    public class DiagramLayoutTests
    {
        /// <summary>
        /// The layout service manager is set only when none is present, so later constructions keep
        /// the existing one.
        /// </summary>
        public DiagramLayoutTests(StartedCore core)
        {
            if (LayoutAccess.getServiceManager() == null) LayoutAccess.setServiceManager(new LServiceManagerWW());
        }

        [Fact]
        public void ADiagramOfThePackagesIsMadeAndTheLayoutManagerPlacesItsNodesApartAndRoutesItsLinks()
        {
            Model model = ModelAccess.getInstance();
            var packages = new System.Collections.Generic.List<Entity>();
            // Name must be set before each createChildEntity, so that each package gets its own
            // name.
            foreach (string name in new[] { "Circle", "Square", "Shape" })
            {
                PackagePlugin.Store.Name = name;
                packages.Add(model.createChildEntity("Package", null));
            }
            // Shape depends on Circle: packages[2] is the source and packages[0] is the
            // destination.
            Assert.True(model.createChildEntity("Dependency", null).setParticipants(packages[2], packages[0]));
            ReferenceCollection diagramReference = model.createChildReferenceCollection("Diagram", null);
            IDiagramDrawing diagram = DiagramDrawingManagerAccess.Manager.createDiagram(diagramReference);
            // refresh is called before Elements is read below.
            diagram.refresh();

            var names = new System.Collections.Generic.List<string>();
            var places = new System.Collections.Generic.Dictionary<Entity, Rectangle>();
            Point[] link = null;
            foreach (IDiagramElement element in diagram.Elements)
            {
                // The link is kept for the end-point checks, and everything else is treated as a
                // package box.
                if (element is IDiagramLink)
                {
                    Assert.Same(packages[2], element.ElementReference.getEntity().Source);
                    link = ((Elrevia.Together.DrawingSurface.Shapes.Link.LinkShape)element).getPointArray();
                    continue;
                }
                names.Add(element.ElementReference.getEntity().getUniqueName().getName());
                Rectangle box = element.DisplayBox;
                Assert.False(box.IsEmpty);
                // Each new box is compared with every box seen so far, so in the end no two boxes
                // overlap.
                foreach (Rectangle other in places.Values)
                    Assert.False(other.IntersectsWith(box));
                places[element.ElementReference.getEntity()] = box;
            }
            Assert.Contains("Circle", names);
            Assert.Contains("Square", names);
            Assert.Contains("Shape", names);
            // the link runs from the edge of its source's box to the edge of its destination's
            Rectangle from = places[packages[2]], to = places[packages[0]];
            Assert.NotNull(link);
            from.Inflate(1, 1); to.Inflate(1, 1);
            Assert.True(from.Contains(link[0]));
            Assert.True(to.Contains(link[link.Length - 1]));
        }
    
        /// <summary>The IDE opens a diagram by its file: the document manager finds the diagram
        /// whose file it is among the model's (no design storage here) and makes its document,
        /// through which the manager, and so the layout converter, gives the diagram.</summary>
        [Fact]
        public void TheDocumentManagerFindsADiagramByItsFileAndMakesTheDocumentThroughWhichTheManagerGivesIt()
        {
            // A fresh reference collection has no diagram yet, as the next assert shows.
            ReferenceCollection diagramReference = ModelAccess.getInstance().createChildReferenceCollection("Diagram", null);
            var documents = (Elrevia.Together.InternalAPI.Diagram.IDiagramDocumentManager)Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(Elrevia.Together.InternalAPI.Diagram.IDiagramDocumentManager));
            Assert.Null(DiagramDrawingManagerAccess.Manager.getDiagram(diagramReference));
            // A path that matches no diagram's file gives no document.
            Assert.Null(documents.getDocument(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "none.txvpck"), true));
            // Asking for the document by the diagram's own file makes the manager's diagram for
            // that reference, which the asserts below then find.
            Assert.NotNull(documents.getDocument(DiagramPlugin.Store.File(diagramReference), true));
            IDiagramDrawing diagram = DiagramDrawingManagerAccess.Manager.getDiagram(diagramReference);
            Assert.NotNull(diagram);
            Assert.Same(diagramReference, diagram.DiagramReference);
        }

        /// <summary>What the save-as-image action runs behind its licence check: the dialog made
        /// for a diagram renders it into its buffer, which its save routine writes as PNG.</summary>
        [Fact]
        public void TheSaveAsImageDialogWritesADiagramAsAPngOfTheDiagramsSize()
        {
            var documents = (Elrevia.Together.InternalAPI.Diagram.IDiagramDocumentManager)Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(Elrevia.Together.InternalAPI.Diagram.IDiagramDocumentManager));
            // One named package gives the diagram something to draw, so its size is not empty.
            PackagePlugin.Store.Name = "Image";
            ModelAccess.getInstance().createChildEntity("Package", null);
            // The first diagram's document is not found by its file when it is the run's first
            // (not followed further); the second's is.
            ReferenceCollection first = ModelAccess.getInstance().createChildReferenceCollection("Diagram", null);
            // The result is ignored; this call only uses up the first lookup.
            documents.getDocument(DiagramPlugin.Store.File(first), true);
            ReferenceCollection diagramReference = ModelAccess.getInstance().createChildReferenceCollection("Diagram", null);
            Assert.NotNull(documents.getDocument(DiagramPlugin.Store.File(diagramReference), true));
            IDiagramDrawing diagram = DiagramDrawingManagerAccess.Manager.getDiagram(diagramReference);
            diagram.refresh();
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "P068.png");
            // imageBuffer and getFormat are private to the dialog, so they are reached by
            // reflection. getFormat is called with 5, and the file read back must be a PNG.
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var type = typeof(Elrevia.Together.DiagramExtensions.Export.File.SaveToImageDialog);
            using (var dialog = new Elrevia.Together.DiagramExtensions.Export.File.SaveToImageDialog(diagramReference))
                ((Image)type.GetField("imageBuffer", flags).GetValue(dialog)).Save(file, (System.Drawing.Imaging.ImageFormat)type.GetMethod("getFormat", flags).Invoke(dialog, new object[] { 5 }));
            using (var image = Image.FromFile(file))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, image.RawFormat);
                // The saved image is the diagram's size plus 10 pixels in each dimension.
                Assert.Equal(diagram.getSize() + new Size(10, 10), image.Size);
                Assert.False(diagram.getSize().IsEmpty);
            }
        }

        /// <summary>diagram-image as the user runs it (its own temporary folder): each package's
        /// name is drawn inside its box, at the place the job prints last (the drawing starts at 0,0).</summary>
        [Fact]
        public void TheDiagramImageJobDrawsEachPackagesNameInsideItsBox()
        {
            // Five levels up from the test output is the folder that holds the IdeHost build.
            string root = System.IO.Path.GetFullPath(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../../"));
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p068-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            string file = System.IO.Path.Combine(folder, "d.png");
            var start = new ProcessStartInfo("mono", "\"" + System.IO.Path.Combine(root, "stubs/IdeHost/bin/Debug/net48/IdeHost.exe") + "\" diagram-image \"" + file + "\" Ledgers Invoices Budgets")
                { UseShellExecute = false, RedirectStandardOutput = true };
            // Mono takes GetTempPath from TMPDIR, so the job's temporary files land in this new
            // folder and not in a shared one.
            start.EnvironmentVariables["TMPDIR"] = folder;
            Process job = Process.Start(start);
            // Stdout is read before WaitForExit so that the child cannot block on a full pipe.
            string output = job.StandardOutput.ReadToEnd();
            job.WaitForExit();
            Assert.True(job.ExitCode == 0, output);
            using (var image = new Bitmap(file))
                foreach (string name in new[] { "Ledgers", "Invoices", "Budgets" })
                {
                    // The job prints each box as {X=..,Y=..,Width=..,Height=..}. The last line
                    // printed for a name is used, and its four groups become x, y, width and
                    // height.
                    int[] box = Regex.Matches(output, "  " + name + @" \{X=(\d+),Y=(\d+),Width=(\d+),Height=(\d+)\}").Cast<Match>().Last()
                        .Groups.Cast<Group>().Skip(1).Select(g => int.Parse(g.Value)).ToArray();
                    int dark = 0;
                    // inside the border, where the links end
                    for (int x = box[0] + 3; x < box[0] + box[2] - 3; x++)
                        for (int y = box[1] + 3; y < box[1] + box[3] - 3; y++)
                            if (image.GetPixel(x, y).GetBrightness() < 0.5f) dark++;
                    // More than 20 dark pixels counts as the name being drawn. The failure message
                    // carries the count and the job's output.
                    Assert.True(dark > 20, name + ": " + dark + " dark pixels inside its box\n" + output);
                }
        }

        /// <summary>What the print action runs behind its licence check, with a printer installed
        /// (CI adds a PDF printer): the preview dialog is made on it and prints into a page in
        /// memory, as its preview box does (with no active diagram, as here, an empty one; the
        /// diagram-image job previews its diagram, which belongs to a project).</summary>
        [Fact]
        public void ThePrintPreviewIsMadeOnTheInstalledPrinterAndPrintsIntoAPage()
        {
            // Fails first when no printer is installed, since the dialog is built on one.
            Assert.NotEmpty(System.Drawing.Printing.PrinterSettings.InstalledPrinters);
            using (var preview = new Elrevia.Together.DiagramExtensions.Export.Printer.TgPrintPreviewDialog())
            {
                // previewBox is private. Its document is printed through a PreviewPrintController,
                // so the pages are kept in memory rather than sent to a printer.
                var box = (System.Windows.Forms.PrintPreviewControl)preview.GetType().GetField("previewBox", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(preview);
                var pages = new System.Drawing.Printing.PreviewPrintController();
                box.Document.PrintController = pages;
                box.Document.Print();
                // With no active diagram the preview still holds exactly one page.
                Assert.Single(pages.GetPreviewPageInfo());
            }
        }
    }
}
