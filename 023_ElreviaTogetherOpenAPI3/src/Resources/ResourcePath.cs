using System.Reflection;

namespace Elrevia.Together.OpenAPI3.Resources
{
    /// <summary>
    /// Where a registered resource is read: its name in the manifest resources of an assembly.
    /// </summary>
    public class ResourcePath
    {
        public readonly Assembly Assembly;
        public readonly string Name;

        public ResourcePath(Assembly assembly, string name)
        {
            Assembly = assembly;
            Name = name;
        }
    }
}
