using Elrevia.Tests.P081;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Tools;
using Elrevia.Together.Diagram.Core;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Xunit;
using ITool = Elrevia.Together.DrawingSurface.ITool;
using IToolFactory = Elrevia.Together.Diagram.Basics.Diagram.IToolFactory;

namespace Elrevia.Tests.P033
{
    class SelectAreaTools : IToolFactory
    {
        public ITool createTool() { return new BaseSelectAreaTool(); }
    }

    /// <summary>
    /// The diagram runtime as the core starts it (P081's start, with 033 listed as a service): the
    /// diagram manager is the service behind the diagram managers, and its registry takes the tool
    /// factories of the diagram providers that modules load.
    /// </summary>
    [Collection("TogetherCore")]
    public class DiagramRuntimeTests
    {
        public DiagramRuntimeTests(StartedCore core) { }

        [Fact]
        public void TheDiagramManagerIsTheServiceAndItsRegistryTakesTheLoadedToolFactories()
        {
            IDiagramDrawingManager manager = DiagramDrawingManagerAccess.Manager;
            Assert.IsType<DiagramManager>(manager);
            Assert.Same(manager, DiagramManagerAccess.Manager);

            // Tool types of its own: 044's DiagramBasicsModule, a plug-in of the start, serves the real ones.
            DiagramExtensionProvider provider = new DiagramExtensionProvider("Module.Test.Diagram");
            provider.addToolFactory(new object[] { "Test.Select_Area", new SelectAreaTools() });
            Assert.Null(manager.Facilities.getTool("Test.Select_Area", null, null));
            ExtensionManagerAccess.Manager.Load(provider);
            try
            {
                ITool tool = manager.Facilities.getTool("Test.Select_Area", null, null);
                Assert.IsType<BaseSelectAreaTool>(tool);
                // a new tool on each request; none for a type no factory serves
                Assert.NotSame(tool, manager.Facilities.getTool("Test.Select_Area", null, null));
                Assert.Null(manager.Facilities.getTool("Test.Resize_Element", null, null));
            }
            finally
            {
                ExtensionManagerAccess.Manager.Unload("Module.Test.Diagram");
            }
        }
    }
}
