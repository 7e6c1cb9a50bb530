/*
 * Diagram extension provider that exposes every diagram contribution, from viewmaps and decorators
 * to layout factories and filters, as an array of IRegistryItemDescriptor. Each entry pairs a
 * registry item with its descriptor objects. A consumer therefore reads each array the same way,
 * whatever the kind of contribution.
 */
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;

namespace Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider
{
	public interface IDiagramExtensionProvider: IExtensionProvider
    {
		IRegistryItemDescriptor[] Viewmaps						{ get; }
        IRegistryItemDescriptor[] SatelliteViewmaps				{ get; }
        IRegistryItemDescriptor[] Decorators					{ get; }
        IRegistryItemDescriptor[] ToolFactories					{ get; }
        IRegistryItemDescriptor[] DiagramHandlers				{ get; }
        IRegistryItemDescriptor[] DiagramViewHandlers			{ get; }
        IRegistryItemDescriptor[] PostDiagramUpdaters		    { get; }
        IRegistryItemDescriptor[] ConfigOptionSetters			{ get; }
        IRegistryItemDescriptor[] ConfigOptionHandlers		    { get; }
        IRegistryItemDescriptor[] InplaceEditors				{ get; }
        IRegistryItemDescriptor[] LayoutFactories				{ get; }
        IRegistryItemDescriptor[] Filters                       { get; }
	}
}
