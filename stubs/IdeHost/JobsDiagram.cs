// Stands in for the native IDE core: the diagram jobs (033, 044, 068 on 053). A plug-in's model
// extension (packages, dependencies between them and a diagram of them) and diagram extension
// (viewmaps over 044's top shape and link viewmap, 068's layout factory as its DiagramModule adds
// it) are loaded where the plug-ins' OnPreload loads theirs; the diagram is made by 033's
// DiagramManager from the diagram's reference collection.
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
        class LinkMeta : LinkMetaData { public LinkMeta(string metaclass) : base(metaclass) { } }
        class DependencyViewmap : Elrevia.Together.Diagram.Basics.Diagram.Viewmap.LinkViewmap { }

        /// <summary>The plug-in's store: the packages and the dependencies between them made under
        /// the model, and one diagram; each package and dependency is drawn on the diagram.</summary>
        class Store : IPerformer, INodeReferenceUpdater, IReferenceCollectionUpdater, ILinkReferenceUpdater
        {
            public static Queue Names = new Queue();
            public static ArrayList Elements = new ArrayList();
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
                    case PerformerAction.GET_CHILDREN_PROPERTY:
                        return new UniqueNameDescriptorEnumerator(Elements);
                    case PerformerAction.FIND_UIN_ENTRY:
                        if (data.Length == 3)
                            return new UniqueNameDescriptorAdapter("Diagram", "main");
                        if (data.Length == 4)
                        {
                            foreach (UniqueNameDescriptor element in Elements)
                                if (element.getUin() == ((Entity)data[0]).getUniqueName().getUin())
                                    return new UniqueNameDescriptorAdapter(element);
                            return null;
                        }
                        Elements.Add(new UniqueNameDescriptorAdapter((string)data[1], (string)Names.Dequeue()));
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
            public EntityEnumeration getChildReferenceEntities(ReferenceCollection refColl) { return refColl.getModel().childEntities(); }
            public void resolveParentAndParticipantReferences(Entity origin, ReferenceCollection refColl, ref ModelReference draftParent, ModelReference template) { }
            public void resolveParticipantReferenceEntities(Entity origin, ReferenceCollection refColl, ref Entity source, ref Entity destination) { source = (Entity)origin.Source; destination = (Entity)origin.Destination; }
            public bool isValidParticipantAndParentReferences(Entity origin, ReferenceCollection refColl, ModelReference sourceRef, ModelReference destRef, ref ModelReference parentRef) { return true; }
        }

        class ModelProvider : ModelExtensionProvider
        {
            public ModelProvider() : base("Module.IdeHost")
            {
                var store = new Store();
                addMetaData(new Node("Model"));
                addMetaData(new Node("Package"));
                addMetaData(new DiagramMeta("Diagram"));
                addMetaData(new LinkMeta("Dependency"));
                addPerformer("Create", "Dependency", "Model", null, null, null, store);
                addPerformer("Link", "Dependency", "Model", null, store);
                addPerformer("LinkReference", "Dependency", "Model", null, store);
                addPerformer("CreateReference", "Dependency", "Diagram", "Diagram", null, store);
                addLinkReferenceUpdater("Dependency", "Package", "Package", "Diagram", store);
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

        /// <summary>names ...: a diagram of packages with these names, the first depending on each
        /// other, made by the diagram manager from its reference collection and refreshed (068's
        /// DiagramLayoutManager places the new nodes and routes the new links), then laid out fully
        /// and two nodes partially; prints the nodes' places and the links' points after each. The layout converter finds its diagram through the manager's open documents,
        /// which a diagram made this way is not among (README, "The diagram framework").</summary>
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
            Model model = ModelAccess.getInstance();
            var packages = new ArrayList();
            for (int count = Store.Names.Count; packages.Count < count; )
                packages.Add(model.createChildEntity("Package", null));
            // The first package depends on each other one.
            for (int i = 1; i < packages.Count; i++)
            {
                Store.Names.Enqueue("uses");
                model.createChildEntity("Dependency", null).setParticipants((Entity)packages[0], (Entity)packages[i]);
            }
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
                if (element is IDiagramNode && some.Count < 2) some.Add(element);
            diagram.partialLayout(some);
            Print("partial layout", diagram);
            return 0;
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
                    Console.WriteLine("  {0} {1}", entity.getUniqueName().getName(), element.DisplayBox);
            }
        }
    }
}
