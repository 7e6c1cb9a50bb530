namespace Elrevia.Together.OpenAPI3.ModuleManager
{
    /// <summary>
    /// Setup runs for every module, in dependency order, before any Together functionality is used;
    /// Startup runs afterwards, once Together is operational, so work that needs a running Together
    /// goes there.
    /// </summary>
    public interface ITogetherModule : IModule
    {
        /// <summary>
        /// This method polls the modules in module dependency order, and allows modules to do all
        /// startup tasks (for example, registering actions from their _Action files) that have to be
        /// completed prior to the use of any Together functionality.
        /// This method is called before the use of any Together functionality.
        /// </summary>
        void Setup();

        /// <summary>
        /// This method polls the modules in module dependency order, and allows modules to do all
        /// startup tasks when Together is completely operational. This method is called after the
        /// Setup() phase.
        /// </summary>
        void Startup();
    }
}
