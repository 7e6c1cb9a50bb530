/*
 * Lookup hub that hands out services per metaclass: viewmaps for an element kind on a diagram
 * kind, updaters bound to an IDiagramService, tool factories, config loaders and layout factories,
 * plus inplace editors chosen by a type string.
 */
using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IDiagramFacilities
	{
		IViewmap getViewmap(string elementMetaclass, string diagramMetaclass);

		IDiagramUpdater getDiagramUpdater(IDiagramService diagram);

		INodeUpdater getNodeUpdater(string nodeMetaclass, IDiagramService diagram);

		ILinkUpdater getLinkUpdater(string linkMetaclass, IDiagramService diagram);

		IToolFactory getToolFactory(string diagramMetaclass);

		IConfigLoader getConfigLoader(string diagramMetaclass);

		IInplaceEditor getInplaceEditor(string type);

		IDiagramLayoutFactory getLayoutFactory(string diagramMetaclass, string viewType);
	}
}
