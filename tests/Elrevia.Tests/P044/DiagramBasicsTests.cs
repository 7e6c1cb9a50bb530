/*
 * Checks that a dependency's link on a diagram built from the started core's model reports its
 * hiding and showing through ShapeChanged. The test creates two named packages and a dependency
 * between them, then builds and refreshes a diagram. It finds the link drawn for that dependency
 * and collects the change flags that hiding and then showing it raise.
 */
using Elrevia.Tests.P081;
using Elrevia.Tests.P085;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Xunit;

namespace Elrevia.Tests.P044
{
    /// <summary>044's shapes on the started core's model: a diagram of P068's plug-in (packages
    /// and a dependency).</summary>
    [Collection("TogetherCore")]
    public class DiagramBasicsTests
    {
        public DiagramBasicsTests(StartedCore core)
        {
            // The core and its layout access are shared by the collection, so a stub service
            // manager is installed only when none is set yet.
            if (com.tormera.modules.nlayout.LayoutAccess.getServiceManager() == null)
                com.tormera.modules.nlayout.LayoutAccess.setServiceManager(new Elrevia.Together.Diagram.Layout.stub.LServiceManagerWW());
        }

        /// <summary>A dependency's link hidden and shown again tells its listeners what happened:
        /// hidden (and invisible) first, then shown (and visible), as a top shape does.</summary>
        [Fact]
        public void AHiddenLinkReportsItsHidingAndAShownOneItsShowing()
        {
            Model model = ModelAccess.getInstance();
            // The name is set before each createChildEntity call so that the two packages get
            // different names.
            PackagePlugin.Store.Name = "Hulls";
            Entity from = model.createChildEntity("Package", null);
            PackagePlugin.Store.Name = "Masts";
            Entity to = model.createChildEntity("Package", null);
            Entity dependency = model.createChildEntity("Dependency", null);
            Assert.True(dependency.setParticipants(from, to));
            IDiagramDrawing diagram = DiagramDrawingManagerAccess.Manager.createDiagram(model.createChildReferenceCollection("Diagram", null));
            diagram.refresh();
            IDiagramElement link = null;
            // The diagram also holds the package shapes and elements from other tests' stores, so
            // the link is picked by its type and by the entity behind it.
            foreach (IDiagramElement element in diagram.Elements)
                if (element is IDiagramLink && element.ElementReference.getEntity() == dependency)
                    link = element;
            Assert.NotNull(link);
            // The mask keeps only the four visibility flags, so other categories reported in the
            // same change do not upset the equality checks.
            int category = 0, visibility = EventCategory.VISIBLE | EventCategory.INVISIBLE | ExtendedEventCategory.SHOWN | ExtendedEventCategory.HIDDEN;
            link.ShapeChanged += (type, shape, changed) => category |= changed;

            link.Hidden = true;
            Assert.Equal(EventCategory.INVISIBLE | ExtendedEventCategory.HIDDEN, category & visibility);
            // The flags are cleared so that the second check sees only what showing the link
            // reported.
            category = 0;
            link.Hidden = false;
            Assert.Equal(EventCategory.VISIBLE | ExtendedEventCategory.SHOWN, category & visibility);
        }
    }
}
