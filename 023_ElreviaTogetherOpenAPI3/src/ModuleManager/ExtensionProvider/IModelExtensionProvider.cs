/*
 * Model extension provider that supplies metadata and registry descriptors for performers and
 * reference updaters. Delta providers and property descriptors are given directly as typed arrays.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Update;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider
{
	public interface IModelExtensionProvider: IExtensionProvider
	{
		MetaData[] MetaDatas								{ get; }
        IRegistryItemDescriptor[] Performers                { get; }
        IRegistryItemDescriptor[] NodeReferenceUpdaters		{ get; }
        IRegistryItemDescriptor[] LinkReferenceUpdaters		{ get; }
        IRegistryItemDescriptor[] ReferenceCollectionUpdaters		{ get; }
        DeltaProvider[] DeltaProviders					    { get; }
		IPropertyDescriptor[] Properties					{ get; }
	}
}
