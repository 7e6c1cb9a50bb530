/*
 * Declares module loading, one at a time or as an array, and unloading by name. It separates
 * lookup of all modules from lookup of loaded ones, and returns enumerators filtered by type
 * string.
 */
namespace Elrevia.Together.OpenAPI3.ModuleManager
{
    public interface IModuleManager
    {
        void Load(IModule module);
        void Load(IModule[] modules);
        void UnloadModule(string name);
        IModule GetModule(string name);
        System.Collections.IEnumerator GetModules(string type);
        IModule GetLoadedModule(string name);
        System.Collections.IEnumerator GetLoadedModules(string type);
        System.Collections.IEnumerator GetLoadedProviders(string type);
    }
}
