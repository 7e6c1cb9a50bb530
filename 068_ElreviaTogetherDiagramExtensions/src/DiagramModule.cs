using Elrevia.Together.DiagramExtensions.Actions;
using Elrevia.Together.DiagramExtensions.Layout;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramExtensions
{
    /// <summary>
    /// Plug-in that registers the diagram extensions.
    /// </summary>
    public class DiagramModule : TogetherPlugin
    {
        /// <summary>
        /// Loads the diagram extension providers.
        /// </summary>
        public override void OnLoad()
		{
            // The same group id is used for the layout provider and the actions provider.
            DiagramExtensionProvider provider = new DiagramExtensionProvider ("Module.Diagram.Extension");

            // The layout factory has to be added before the provider is handed to the extension
            // manager.
            provider.addLayoutFactory (new DiagramLayoutFactory ());

            ExtensionManagerAccess.Manager.Load (
                new DiagramExtensionActionsProvider ("Module.Diagram.Extension"),
                provider);
        }
        /// <summary> 
        /// Loads the diagram extension actions on installation.
        /// </summary>
        public override void OnInstall()
        {
            // On install only the actions provider is loaded; the layout factory is registered in
            // OnLoad alone.
            ExtensionManagerAccess.Manager.Load (new DiagramExtensionActionsProvider ("Module.Diagram.Extension"));
        }
    }
}
