namespace Elrevia.Together.OpenAPI3.Resources
{
    /// <summary>
    /// A resource that a module registers (BaseModule.registerResource): its key and where it is read.
    /// </summary>
    public class ResourceInfo
    {
        public readonly ResourceKey Key;
        public readonly ResourcePath Path;

        public ResourceInfo(ResourceKey key, ResourcePath path)
        {
            Key = key;
            Path = path;
        }
    }
}
