/*
 * Registers this deployment-diagram module's extension providers with the shared extension manager
 * at three lifecycle points, and tags each provider with the same group string. Preload registers
 * the resources and the node meta-data model. Install registers the actions. Load registers the
 * model performers, shapes, actions and properties.
 */
using Elrevia.Together.UMLDiagrams20.DiagramDeployment.Resources; //ResourceProvider
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.ModuleManager;

namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment
{

    /**
     * Provider for OpenAPI3 module DiagramDeployment.
     */
    internal class DiagramModule:TogetherPlugin
    {
        /** First method that is called in module's life cycle. */
        public override void OnPreload()
        {
            IExtensionProviderManager manager = ExtensionManagerAccess.Manager;
            // Both providers get the same group name as those created in OnInstall and OnLoad, so
            // renaming the group means changing every one of these constructor calls.
            manager.Load(new IExtensionProvider[]{new Resources.ResourceProvider( "Module.Diagram.Deployment20" ), new ModelPerformers.MDModelProvider( "Module.Diagram.Deployment20" )});
        }

        public override void OnInstall()
        {
            ExtensionManagerAccess.Manager.Load(new Actions.ActionProvider( "Module.Diagram.Deployment20" ));
        }

        /*
         * Load OpenAPI3 module.
         */
        public override void OnLoad()
        {
            IExtensionProviderManager manager = ExtensionManagerAccess.Manager;
            manager.Load(new IExtensionProvider[]{new ModelPerformers.ModelProvider( "Module.Diagram.Deployment20" ), new Shapes.DiagramProvider( "Module.Diagram.Deployment20" ), new Actions.ActionProvider( "Module.Diagram.Deployment20" ), new Properties.PropertyProvider( "Module.Diagram.Deployment20" )});
        }
    }
}
