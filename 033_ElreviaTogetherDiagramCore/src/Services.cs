// The diagram runtime's service, registered by the core's ServiceProviderBase.Startup when
// Config/Plugins.config lists this assembly as a <Service>: one DiagramManager behind the diagram
// managers that DiagramDrawingManagerAccess, DiagramManagerAccess and the document manager ask for.
using Elrevia.Together.OpenAPI3.ServiceProvider;

[assembly: TogetherService(typeof(Elrevia.Together.Diagram.Core.DiagramManager), true, true,
    typeof(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawingManager),
    typeof(Elrevia.Together.OpenAPI3.Diagram.IDiagramManager),
    typeof(Elrevia.Together.InternalAPI.Diagram.IDiagramDocumentManager))]
