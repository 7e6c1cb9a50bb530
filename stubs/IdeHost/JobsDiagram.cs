// Stands in for the native IDE core: the diagram jobs (033, 044, 068 on 053). A plug-in's model
// extension (a project under the model, packages in it as the program's model holds them,
// dependencies between them and the project's diagram of them) and diagram extension
// (viewmaps over 044's top shape and link viewmap, 068's layout factory as its DiagramModule adds
// it) are loaded where the plug-ins' OnPreload loads theirs; the diagram is made by 033's
// DiagramManager from the diagram's reference collection.
using System;
using System.Collections;
using System.Linq;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Extension.Update;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace IdeHost
{
    using ModelReference = Elrevia.Together.OpenAPI3.Model.Elements.Reference;
    public static class JobsDiagram
    {
        class Node : NodeMetaData { public Node(string metaclass) : base(metaclass) { } }
        class DiagramMeta : DiagramMetaData { public DiagramMeta(string metaclass) : base(metaclass) { } }
        class LinkMeta : LinkMetaData { public LinkMeta(string metaclass) : base(metaclass) { } }
        internal class DependencyViewmap : Elrevia.Together.Diagram.Basics.Diagram.Viewmap.LinkViewmap { }

        /// <summary>The plug-in's store: the project "IdeHost" under the model, the packages and the
        /// dependencies between them made in it, and one diagram; each package and dependency is
        /// drawn on the diagram.</summary>
        internal class Store : IPerformer, INodeReferenceUpdater, IReferenceCollectionUpdater, ILinkReferenceUpdater
        {
            public static Queue Names = new Queue();
            public static ArrayList Elements = new ArrayList();
            static ArrayList Diagrams = new ArrayList();
            public static readonly string Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ModelSupport_IdeHost");
            static Hashtable ends = new Hashtable();
            public object Perform(PerformerAction action, params object[] data)
            {
                switch (action)
                {
                    case PerformerAction.LINK:
                    case PerformerAction.VERIFY_MOVE_ENTITY:
                        return true;
                    case PerformerAction.MOVE_ENTITY:
                        ends[((Entity)data[0]).getUniqueName().getUin()] = new string[] { ((Entity)data[1]).getUniqueName().getUin(), ((Entity)data[2]).getUniqueName().getUin() };
                        return true;
                    case PerformerAction.GET_LINK_SOURCE:
                    case PerformerAction.GET_LINK_DESTINATION:
                        return End((Element)data[0], action == PerformerAction.GET_LINK_SOURCE ? 0 : 1);
                    case PerformerAction.GET_CHILDREN_REF_COLLECTION_PROPERTY_DESCRIPTOR:
                        // the project's diagram, which a new reading of its children keeps
                        return new UniqueNameDescriptorEnumerator(Diagrams);
                    case PerformerAction.GET_CHILDREN_PROPERTY:
                        // the model's child is the project, the project's the packages and dependencies
                        var children = new ArrayList();
                        foreach (UniqueNameDescriptor element in Elements)
                            if ((element.getMetaclass() == "Project") == data[0] is Model) children.Add(element);
                        return new UniqueNameDescriptorEnumerator(children);
                    case PerformerAction.GET_PROPERTY:
                        // A project's or package's name; the diagram's file, as the design storage names it in the project's model support folder.
                        if ((string)data[1] == "$name")
                            return ((Entity)data[0]).getUniqueName().getName();
                        return System.IO.Path.Combine(Folder, "main." + Elrevia.Together.InternalAPI.Util.Persistence.DiagramFileExtension.PACKAGE_DIAGRAM);
                    case PerformerAction.FIND_UIN_ENTRY:
                        if (data.Length == 3)
                        {
                            Diagrams.Add(new DiagramName());
                            return Diagrams[Diagrams.Count - 1];
                        }
                        if (data.Length == 4)
                        {
                            foreach (UniqueNameDescriptor element in Elements)
                                if (element.getUin() == ((Entity)data[0]).getUniqueName().getUin())
                                    return new UniqueNameDescriptorAdapter(element);
                            return null;
                        }
                        Elements.Add(new UniqueNameDescriptorAdapter((string)data[1], (string)data[1] == "Project" ? "IdeHost" : (string)Names.Dequeue()));
                        return Elements[Elements.Count - 1];
                }
                return null;
            }

            /// <summary>A dependency's end (0 source, 1 destination); a reference's end is the
            /// reference of the end in the same diagram.</summary>
            static string End(Element link, int index)
            {
                ModelReference reference = link as ModelReference;
                string[] uins = (string[])ends[(reference == null ? link : reference.getEntity()).getUniqueName().getUin()];
                if (uins == null || reference == null)
                    return uins == null ? null : uins[index];
                for (ReferenceEnumeration refs = reference.getReferenceCollection().references(); refs.hasMoreElements(); )
                {
                    ModelReference end = refs.next();
                    if (end.getEntity().getUniqueName().getUin() == uins[index])
                        return end.getUniqueName().getUin();
                }
                return null;
            }
            public void resolveParentReference(Entity origin, ReferenceCollection refColl, ref ModelReference draftParent, ModelReference template) { }
            public bool isValidParentReference(Entity origin, ReferenceCollection refColl, ModelReference parentRef, ModelReference template) { return true; }
            public EntityEnumeration getChildReferenceEntities(ModelReference reference, ReferenceCollection refColl) { return null; }
            public Entity getParentReferenceEntity(Entity origin, ReferenceCollection refColl) { return refColl; }
            public EntityEnumeration getChildReferenceEntities(ReferenceCollection refColl)
            {
                // The packages and dependencies of the project, which holds the diagram.
                return refColl.getParent().childEntities();
            }
            public void resolveParentAndParticipantReferences(Entity origin, ReferenceCollection refColl, ref ModelReference draftParent, ModelReference template) { }
            public void resolveParticipantReferenceEntities(Entity origin, ReferenceCollection refColl, ref Entity source, ref Entity destination) { source = (Entity)origin.Source; destination = (Entity)origin.Destination; }
            public bool isValidParticipantAndParentReferences(Entity origin, ReferenceCollection refColl, ModelReference sourceRef, ModelReference destRef, ref ModelReference parentRef) { return true; }
        }

        /// <summary>The diagram's unique name: its uin in the project's domain, as the model's
        /// element addresses (082's links) name it.</summary>
        class DiagramName : UniqueNameDescriptorAdapter
        {
            static int count;
            readonly string uin = "project:IdeHost:main" + (++count);
            public DiagramName() : base("Diagram", "main") { }
            public override string getUin() { return uin; }
        }

        internal class ModelProvider : ModelExtensionProvider
        {
            public ModelProvider() : base("Module.IdeHost")
            {
                var store = new Store();
                addMetaData(new Node("Model"));
                addMetaData(new Node("Package"));
                addMetaData(new Node("Project"));
                addMetaData(new DiagramMeta("Diagram"));
                addMetaData(new LinkMeta("Dependency"));
                addPerformer("Create", "Dependency", "Project", null, null, null, store);
                addPerformer("Link", "Dependency", "Project", null, store);
                addPerformer("LinkReference", "Dependency", "Project", null, store);
                addPerformer("CreateReference", "Dependency", "Diagram", "Diagram", null, store);
                addLinkReferenceUpdater("Dependency", "Package", "Package", "Diagram", store);
                addPerformer("Create", "Package", "Project", null, null, null, store);
                addPerformer("ChildEntities", "Model", null, store);
                addPerformer("ChildEntities", "Project", null, store);
                addPerformer("ChildRefCollections", "Project", null, store);
                addPerformer("Create", "Project", "Model", null, null, null, store);
                addPerformer("CreateReferenceCollection", "Diagram", "Project", null, store);
                addPerformer("CProperty", "$file", "Diagram", store);
                addPerformer("CProperty", "$name", "Project", store);
                addPerformer("CProperty", "$name", "Package", store);
                addPerformer("CreateReference", "Package", "Diagram", "Diagram", null, store);
                addNodeReferenceUpdater("Package", "Diagram", store);
                addReferenceCollectionUpdater("Diagram", store);
            }
        }

        internal class PackageViewmap : Elrevia.Together.Diagram.Basics.Diagram.Viewmap.BaseViewmap
        {
            public override IDiagramElement createDiagramElement(ModelReference reference, IDiagramElement parent, string view)
            {
                return new PackageShape(reference, parent);
            }
        }

        /// <summary>The plug-in's package shape on 044's named top shape: a label with the
        /// package's name, edited in place.</summary>
        class PackageShape : Elrevia.Together.Diagram.Basics.Diagram.Shapes.NamedTopShape
        {
            public PackageShape(ModelReference reference, IDiagramElement parent) : base(reference, parent)
            {
                DefaultContainer.add(NameLabelShape);
            }
        }

        /// <summary>names ...: a diagram of packages with these names, the first depending on each
        /// other, in a project's diagram that the diagram manager opens by its file through the IDE
        /// service (068's DiagramLayoutManager places the new nodes and routes the new links), then
        /// laid out fully and two nodes partially; prints the nodes' places and the links' points
        /// after each.</summary>
        public static int Layout(string[] args)
        {
            foreach (string name in args.Length > 0 ? args : new[] { "Shapes", "Circle", "Square", "Shape" })
                Store.Names.Enqueue(name);
            var diagrams = new DiagramExtensionProvider("Module.IdeHost");
            diagrams.addViewmap("Package", "Diagram", null, new PackageViewmap());
            diagrams.addViewmap("Dependency", "Diagram", null, new DependencyViewmap());
            diagrams.addLayoutFactory(new Elrevia.Together.DiagramExtensions.Layout.DiagramLayoutFactory());
            JobsModeling.StartCore(new ModelProvider(), diagrams);
            // The layout engine's services, as the layout jobs (053) start them.
            if (com.tormera.modules.nlayout.LayoutAccess.getServiceManager() == null)
                com.tormera.modules.nlayout.LayoutAccess.setServiceManager(new Elrevia.Together.Diagram.Layout.stub.LServiceManagerWW());
            // The diagram belongs to a project, whose designer config its own config inherits.
            Entity project = ModelAccess.getInstance().createChildEntity("Project", null);
            var packages = new ArrayList();
            for (int count = Store.Names.Count; packages.Count < count; )
                packages.Add(project.createChildEntity("Package", null));
            // The first package depends on each other one.
            for (int i = 1; i < packages.Count; i++)
            {
                Store.Names.Enqueue("uses");
                project.createChildEntity("Dependency", null).setParticipants((Entity)packages[0], (Entity)packages[i]);
            }
            System.IO.Directory.CreateDirectory(Store.Folder);
            // The IDE's project group, whose folder holds the solution's designer config.
            ((FileModuleServices)Elrevia.Studio.ToolsAPI.ElreviaIDE.ModuleServices).ProjectGroup = new FileProjectGroup(System.IO.Path.Combine(Store.Folder, "IdeHost.groupproj"));
            ReferenceCollection refColl = project.createChildReferenceCollection("Diagram", null);
            Console.WriteLine("diagram: " + (refColl == null ? "none" : refColl.getUniqueName().getUin()));
            var manager = (IDiagramDrawingManager)ServiceProvider.Instance.GetService(typeof(IDiagramDrawingManager));
            // The diagram's references are resolved as the model loads it; resolved first while the
            // diagram opens, they stay empty (see README).
            refColl.references();
            // Opened as the IDE opens it: by its file, through the IDE service, which makes its document.
            IDiagramDrawing diagram = manager.openDiagram(refColl);
            Console.WriteLine("file: " + refColl.getPropertyValue("$file"));
            if (diagram == null)
            {
                Console.WriteLine("no document: the diagram is made without one, and the layouts find no diagram");
                diagram = manager.createDiagram(refColl);
            }
            Console.WriteLine("drawing: " + diagram.GetType().FullName + ", " + diagram.Elements.Count + " elements");
            Print("opened, placed by the layout manager as they were added", diagram);
            // The layout algorithm, as the diagram's layout options choose it: the engine's default.
            var config = Elrevia.Together.OpenAPI3.Config.TogetherConfigManagerAccess.Instance.GetConfigForDiagram(refColl.getUniqueName().getUin());
            if (config.Items["Layout.CurrentAlgorithm"] == null)
                config.CreateItem("Layout.CurrentAlgorithm", typeof(Elrevia.Together.OpenAPI3.Config.LayoutAlgorithmType), Elrevia.Together.OpenAPI3.Config.LayoutAlgorithmType.Together);
            diagram.layout(false);
            Print("full layout", diagram);
            var some = new ArrayList();
            foreach (IDiagramElement element in diagram.Elements)
                if (element is IDiagramNode && some.Count < 2) some.Add(element);
            diagram.partialLayout(some);
            Print("partial layout", diagram);
            // Save as image and print (068), as the diagram's context menu and toolbar ask them on a
            // shape of the diagram: each asks the licence manager first, which refuses.
            string[] features = { "license.export.asimagediagram", "license.print.diagram" };
            for (int i = 0; i < features.Length; i++)
            {
                string id = i == 0 ? "$save_as_image" : "$print";
                var action = Elrevia.Together.OpenAPI3.Actions.ActionsAccess.ActionRegistry.GetAction(id);
                if (action == null)
                {
                    Console.WriteLine(id + ": not registered");
                    continue;
                }
                var context = Elrevia.Together.OpenAPI3.Actions.ActionsAccess.ContextCreator.CreateContext(
                    Elrevia.Together.OpenAPI3.Actions.ActionUseArea.InDiagramToolBar, ((IDiagramElement)some[0]).ElementReference);
                Console.WriteLine("{0}: can apply {1}; licence feature {2} allowed {3}", id, action.CanApply(context), features[i],
                    Elrevia.Together.InternalAPI.License.LicenseManagerAccess.LicenseManager.IsFeatureAllowed(features[i]));
            }
            foreach (string file in imageFiles)
                SaveImage(refColl, file);
            if (imageFiles.Length > 0)
            {
                // The diagram's window gets the focus, as 041's interop reports it for the IDE's
                // window: the diagram manager makes it the active diagram, which the preview prints.
                Elrevia.Together.InternalAPI.IDEInterop.IdeClientService.Instance.WindowFocusGot(refColl.getPropertyValue("$file"));
                PrintPreview();
            }
            return 0;
        }

        static string[] imageFiles = new string[0];

        /// <summary>file.png|file.bmp ... [name ...]: the diagram-layout job, then what the refused
        /// actions run behind their licence check: each file written by 068's save as image, then
        /// 068's print preview.</summary>
        public static int Image(string[] args)
        {
            int files = 0;
            while (files < args.Length && System.IO.Path.HasExtension(args[files])) files++;
            imageFiles = args.Take(files).ToArray();
            return Layout(args.Skip(files).ToArray());
        }

        /// <summary>What SaveAsImageAction.PostApply runs behind its licence check, without its two
        /// modal dialogs: 068's SaveToImageDialog made for the diagram renders it into its buffer
        /// (refreshImage, scale 1), and its save routine's write (SaveAsDialog: the buffer saved in
        /// getFormat's format of the file dialog's filter index), the index picked by the file's
        /// extension in getFilterString's order. The routine itself shows the file dialog first.</summary>
        static void SaveImage(ReferenceCollection refColl, string file)
        {
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var type = typeof(Elrevia.Together.DiagramExtensions.Export.File.SaveToImageDialog);
            try
            {
            using (var dialog = new Elrevia.Together.DiagramExtensions.Export.File.SaveToImageDialog(refColl))
            {
                int index = Array.IndexOf(new[] { ".bmp", ".emf", ".gif", ".jpg", ".png", ".tif", ".wmf" }, System.IO.Path.GetExtension(file).ToLowerInvariant()) + 1;
                var format = (System.Drawing.Imaging.ImageFormat)type.GetMethod("getFormat", flags).Invoke(dialog, new object[] { index });
                var buffer = (System.Drawing.Image)type.GetField("imageBuffer", flags).GetValue(dialog);
                try
                {
                    buffer.Save(file, format);
                    using (var written = System.Drawing.Image.FromFile(file))
                        Console.WriteLine("saved as image: {0}, {1}, {2}x{3} (diagram {4})", file, format, written.Width, written.Height,
                            DiagramDrawingManagerAccess.Manager.getDiagram(refColl).getSize());
                }
                catch (Exception e)
                {
                    Console.WriteLine("saved as image: {0}, {1} not written: {2}", file, format, e.Message);
                }
            }
            }
            catch (Exception e)
            {
                // The dialog's InitializeComponent reads its button's image list from SaveToImageDialog.resources (068).
                Console.WriteLine("save as image: {0} not written: {1}: {2}", file, e.GetType().Name, e.Message);
            }
        }

        /// <summary>What PrintAction.PostApply runs behind its licence check: with a printer
        /// installed, 068's print preview dialog (shown here without waiting, its pages printed into
        /// memory as its preview box does, then closed); else the message the action shows.</summary>
        static void PrintPreview()
        {
            int printers = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count;
            Console.WriteLine("printers installed: " + printers);
            if (printers == 0)
                Console.WriteLine("print: " + Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("PrintDialog.NoPrintersInstalled.Caption"));
            try
            {
                using (var preview = new Elrevia.Together.DiagramExtensions.Export.Printer.TgPrintPreviewDialog())
                {
                    preview.Show();
                    System.Windows.Forms.Application.DoEvents();
                    Console.WriteLine("print preview: {0} shown, {1}", preview.Text, preview.Size);
                    // The preview's document printed as its preview box prints it, into pages in
                    // memory: the page breaker's pages of the active diagram.
                    var box = (System.Windows.Forms.PrintPreviewControl)preview.GetType().GetField("previewBox", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(preview);
                    var pages = new System.Drawing.Printing.PreviewPrintController();
                    box.Document.PrintController = pages;
                    box.Document.Print();
                    var info = pages.GetPreviewPageInfo();
                    Console.WriteLine("print preview: {0} page(s) of {1} on printer {2}, the first {3}", info.Length,
                        DiagramDrawingManagerAccess.Manager.ActiveDiagram == null ? "no active diagram" : "the active diagram",
                        box.Document.PrinterSettings.PrinterName, info.Length == 0 ? "none" : info[0].Image.Size.ToString());
                    preview.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("print preview: " + e.GetType().Name + ": " + e.Message + " (in " + e.TargetSite + ")");
            }
        }

        static void Print(string title, IDiagramDrawing diagram)
        {
            Console.WriteLine(title + ":");
            foreach (IDiagramElement element in diagram.Elements)
            {
                Entity entity = element.ElementReference.getEntity();
                if (element is IDiagramLink)
                    Console.WriteLine("  {0} {1} -> {2}: {3}", entity.getUniqueName().getName(), ((Entity)entity.Source).getUniqueName().getName(),
                        ((Entity)entity.Destination).getUniqueName().getName(), string.Join(" ", Array.ConvertAll(((Elrevia.Together.DrawingSurface.Shapes.Link.LinkShape)element).getPointArray(), p => p.X + "," + p.Y)));
                else
                    Console.WriteLine("  {0} {1}{2}", entity.getUniqueName().getName(), element.DisplayBox,
                        element is Elrevia.Together.Diagram.Basics.Diagram.Shapes.NamedTopShape ? " label " + string.Join(",", System.Linq.Enumerable.Cast<string>(((Elrevia.Together.Diagram.Basics.Diagram.Shapes.NamedTopShape)element).getLabelCollection())) : "");
            }
        }
    }
}
