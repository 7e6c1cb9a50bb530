using System.Collections;
using System.Drawing;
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
        class Meta : DiagramMetaData { public Meta() : base("Diagram") { } }

        class Store : ModelExtensionProvider, IPerformer, INodeReferenceUpdater, IReferenceCollectionUpdater
        {
            public Store() : base("Module.P068")
            {
                addMetaData(new Meta());
                addPerformer("CreateReferenceCollection", "Diagram", "Model", null, this);
                addPerformer("CreateReference", "Package", "Diagram", "Diagram", null, this);
                addNodeReferenceUpdater("Package", "Diagram", this);
                addReferenceCollectionUpdater("Diagram", this);
            }
            public object Perform(PerformerAction action, params object[] data)
            {
                if (action == PerformerAction.LINK)
                    return true;
                if (action == PerformerAction.FIND_UIN_ENTRY && data.Length == 3)
                    return new UniqueNameDescriptorAdapter("Diagram", "packages");
                if (action == PerformerAction.FIND_UIN_ENTRY)
                    foreach (UniqueNameDescriptor package in PackagePlugin.Store.Packages)
                        if (package.getUin() == ((Entity)data[0]).getUniqueName().getUin())
                            return new UniqueNameDescriptorAdapter(package);
                return null;
            }
            public void resolveParentReference(Entity origin, ReferenceCollection refColl, ref Reference draftParent, Reference template) { }
            public bool isValidParentReference(Entity origin, ReferenceCollection refColl, Reference parentRef, Reference template) { return true; }
            public EntityEnumeration getChildReferenceEntities(Reference reference, ReferenceCollection refColl) { return null; }
            public Entity getParentReferenceEntity(Entity origin, ReferenceCollection refColl) { return refColl; }
            public EntityEnumeration getChildReferenceEntities(ReferenceCollection refColl) { return refColl.getModel().childEntities(); }
        }

        class PackageShape : Elrevia.Together.Diagram.Basics.Diagram.Shapes.TopShape
        {
            public PackageShape(Reference reference, IDiagramElement parent) : base(reference, parent) { }
        }

        class PackageViewmap : Elrevia.Together.Diagram.Basics.Diagram.Viewmap.BaseViewmap
        {
            public override IDiagramElement createDiagramElement(Reference reference, IDiagramElement parent, string view)
            {
                return new PackageShape(reference, parent);
            }
        }

        public override void OnPreload()
        {
            var diagrams = new DiagramExtensionProvider("Module.P068.Diagram");
            diagrams.addViewmap("Package", "Diagram", null, new PackageViewmap());
            diagrams.addLayoutFactory(new Elrevia.Together.DiagramExtensions.Layout.DiagramLayoutFactory());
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
        public DiagramLayoutTests(StartedCore core)
        {
            if (LayoutAccess.getServiceManager() == null) LayoutAccess.setServiceManager(new LServiceManagerWW());
        }

        [Fact]
        public void ADiagramOfThePackagesIsMadeAndTheLayoutManagerPlacesItsNodesApart()
        {
            Model model = ModelAccess.getInstance();
            foreach (string name in new[] { "Circle", "Square", "Shape" })
            {
                PackagePlugin.Store.Name = name;
                model.createChildEntity("Package", null);
            }
            ReferenceCollection diagramReference = model.createChildReferenceCollection("Diagram", null);
            IDiagramDrawing diagram = DiagramDrawingManagerAccess.Manager.createDiagram(diagramReference);
            diagram.refresh();

            var names = new System.Collections.Generic.List<string>();
            var places = new ArrayList();
            foreach (IDiagramElement element in diagram.Elements)
            {
                names.Add(element.ElementReference.getEntity().getUniqueName().getName());
                Rectangle box = element.DisplayBox;
                Assert.False(box.IsEmpty);
                foreach (Rectangle other in places)
                    Assert.False(other.IntersectsWith(box));
                places.Add(box);
            }
            Assert.Contains("Circle", names);
            Assert.Contains("Square", names);
            Assert.Contains("Shape", names);
        }
    }
}
