/*
 * Plugin entry point for the UML 2.0 class diagram module. Each lifecycle hook hands a set of
 * extension providers, all built with the same configuration ID, to the shared extension manager:
 * resource and MD model providers in OnPreload, the action provider in OnInstall, and the model,
 * diagram, action and property providers in OnLoad.
 */
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.UMLDiagrams20.DiagramClass.Resources;
using Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers;
using Elrevia.Together.UMLDiagrams20.DiagramClass.Actions;
using Elrevia.Together.UMLDiagrams20.DiagramClass.Shapes;
using Elrevia.Together.UMLDiagrams20.DiagramClass.Properties;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass
{
	internal class DiagramModule : TogetherPlugin
	{
		/// <summary>
		/// Every provider is constructed with this key, so they all read the same module
		/// configuration.
		/// </summary>
		private const string provider_config_ID = "Module.Diagram.Class20";

		public override void OnPreload()
		{
			ExtensionManagerAccess.Manager.Load(new IExtensionProvider[] {
				new ResourceProvider(provider_config_ID),
				new MDModelProvider(provider_config_ID)
				});
		}

		public override void OnInstall()
		{
			ExtensionManagerAccess.Manager.Load(new ActionProvider(provider_config_ID));
		}

		public override void OnLoad()
		{
			ExtensionManagerAccess.Manager.Load(new IExtensionProvider[] {
				new ModelProvider(provider_config_ID),
				new DiagramProvider(provider_config_ID),
				new ActionProvider(provider_config_ID),
				new PropertyProvider(provider_config_ID)
				});
		}
	}
}
