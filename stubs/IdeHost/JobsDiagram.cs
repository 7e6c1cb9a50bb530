// Stands in for the native IDE core: the diagram jobs (033, 044, 068 on 053). A plug-in's model
// extension (packages and a diagram of them) and diagram extension (a viewmap over 044's named
// shape, 068's layout factory as its DiagramModule adds it) are loaded where the plug-ins' OnPreload
// loads theirs; the diagram is made by 033's DiagramManager from the diagram's reference collection.
using System;
using System.Collections;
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

        /// <summary>The plug-in's store: the packages made under the model and one diagram; each
        /// package is drawn on the diagram.</summary>
        class Store : IPerformer, INodeReferenceUpdater, IReferenceCollectionUpdater
        {
            public static Queue Names = new Queue();
            public static ArrayList Packages = new ArrayList();
            public object Perform(PerformerAction action, params object[] data)
            {
                if (action == PerformerAction.LINK)
                    return true;
                if (action == PerformerAction.FIND_UIN_ENTRY && data.Length == 3)
                    return new UniqueNameDescriptorAdapter("Diagram", "main");
                if (action == PerformerAction.FIND_UIN_ENTRY && data.Length == 4)
                    foreach (UniqueNameDescriptor package in Packages)
                        if (package.getUin() == ((Entity)data[0]).getUniqueName().getUin())
                            return new UniqueNameDescriptorAdapter(package);
                if (action == PerformerAction.FIND_UIN_ENTRY)
                {
                    Packages.Add(new UniqueNameDescriptorAdapter("Package", (string)Names.Dequeue()));
                    return Packages[Packages.Count - 1];
                }
                if (action == PerformerAction.GET_CHILDREN_PROPERTY)
                    return new UniqueNameDescriptorEnumerator(Packages);
                return null;
            }
            public void resolveParentReference(Entity origin, ReferenceCollection refColl, ref ModelReference draftParent, ModelReference template) { }
            public bool isValidParentReference(Entity origin, ReferenceCollection refColl, ModelReference parentRef, ModelReference template) { return true; }
            public EntityEnumeration getChildReferenceEntities(ModelReference reference, ReferenceCollection refColl) { return null; }
            public Entity getParentReferenceEntity(Entity origin, ReferenceCollection refColl) { return refColl; }
            public EntityEnumeration getChildReferenceEntities(ReferenceCollection refColl) { return refColl.getModel().childEntities(); }
        }

        class ModelProvider : ModelExtensionProvider
        {
            public ModelProvider() : base("Module.IdeHost")
            {
                var store = new Store();
                addMetaData(new Node("Model"));
                addMetaData(new Node("Package"));
                addMetaData(new DiagramMeta("Diagram"));
                addPerformer("Create", "Package", "Model", null, null, null, store);
                addPerformer("ChildEntities", "Model", null, store);
                addPerformer("CreateReferenceCollection", "Diagram", "Model", null, store);
                addPerformer("CreateReference", "Package", "Diagram", "Diagram", null, store);
                addNodeReferenceUpdater("Package", "Diagram", store);
                addReferenceCollectionUpdater("Diagram", store);
            }
        }

        class PackageViewmap : Elrevia.Together.Diagram.Basics.Diagram.Viewmap.BaseViewmap
        {
            public override IDiagramElement createDiagramElement(ModelReference reference, IDiagramElement parent, string view)
            {
                return new PackageShape(reference, parent);
            }
        }

        /// <summary>The plug-in's package shape on 044's top shape (044's named shapes read their
        /// label's in-place editing through the core's resources, which ask the IDE service).</summary>
        class PackageShape : Elrevia.Together.Diagram.Basics.Diagram.Shapes.TopShape
        {
            public PackageShape(ModelReference reference, IDiagramElement parent) : base(reference, parent) { }
        }

        /// <summary>names ...: a diagram of packages with these names, made by the diagram manager
        /// from its reference collection and refreshed (068's DiagramLayoutManager places the new
        /// nodes), then laid out fully and the first two partially; prints the elements' places
        /// after each. The layout converter finds its diagram through the manager's open documents,
        /// which a diagram made this way is not among (README, "The diagram framework").</summary>
        public static int Layout(string[] args)
        {
            foreach (string name in args.Length > 0 ? args : new[] { "Shapes", "Circle", "Square", "Shape" })
                Store.Names.Enqueue(name);
            var diagrams = new DiagramExtensionProvider("Module.IdeHost");
            diagrams.addViewmap("Package", "Diagram", null, new PackageViewmap());
            diagrams.addLayoutFactory(new Elrevia.Together.DiagramExtensions.Layout.DiagramLayoutFactory());
            JobsModeling.StartCore(new ModelProvider(), diagrams);
            // The layout engine's services, as the layout jobs (053) start them.
            if (com.tormera.modules.nlayout.LayoutAccess.getServiceManager() == null)
                com.tormera.modules.nlayout.LayoutAccess.setServiceManager(new Elrevia.Together.Diagram.Layout.stub.LServiceManagerWW());
            Model model = ModelAccess.getInstance();
            int count = Store.Names.Count;
            for (int i = 0; i < count; i++)
                model.createChildEntity("Package", null);
            ReferenceCollection refColl = model.createChildReferenceCollection("Diagram", null);
            Console.WriteLine("diagram: " + (refColl == null ? "none" : refColl.getUniqueName().getUin()));
            var manager = (IDiagramDrawingManager)ServiceProvider.Instance.GetService(typeof(IDiagramDrawingManager));
            IDiagramDrawing diagram = manager.createDiagram(refColl);
            Console.WriteLine("drawing: " + diagram.GetType().FullName + ", " + diagram.Elements.Count + " elements");
            // The opening update stops at its progress text (the resources ask the IDE service for
            // the culture); the refresh, as 044's RefreshDiagramHandler runs it, fills the diagram.
            diagram.refresh();
            Print("refreshed, placed by the layout manager as they were added", diagram);
            diagram.layout(false);
            Print("full layout", diagram);
            var some = new ArrayList();
            foreach (IDiagramElement element in diagram.Elements)
                if (some.Count < 2) some.Add(element);
            diagram.partialLayout(some);
            Print("partial layout", diagram);
            return 0;
        }

        static void Print(string title, IDiagramDrawing diagram)
        {
            Console.WriteLine(title + ":");
            foreach (IDiagramElement element in diagram.Elements)
                Console.WriteLine("  {0} {1}", element.ElementReference.getEntity().getUniqueName().getName(), element.DisplayBox);
        }
    }
}
