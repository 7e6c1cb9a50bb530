/*
 * A named module that supplies extension providers for each provider type string.
 */
namespace Elrevia.Together.OpenAPI3.ModuleManager
{
    public interface IModule
    {
        IExtensionProvider[] GetExtensionProviders(string type);
        string[] ProviderTypes { get; }
        string Name { get; }
    }
}
