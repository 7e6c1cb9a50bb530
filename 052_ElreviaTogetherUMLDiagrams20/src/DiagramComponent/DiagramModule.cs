/*
 * Plugs the component diagram module into the extension manager through three lifecycle hooks,
 * each loading providers with the same group string. OnPreload loads the resource and MD model
 * providers. OnInstall loads an ActionProvider.
 */
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.UMLDiagrams20.DiagramComponent.Actions;
using Elrevia.Together.UMLDiagrams20.DiagramComponent.ModelPerformers;
using Elrevia.Together.UMLDiagrams20.DiagramComponent.Properties;
using Elrevia.Together.UMLDiagrams20.DiagramComponent.Resources;
using Elrevia.Together.UMLDiagrams20.DiagramComponent.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramComponent
{
	internal
	class DiagramModule : TogetherPlugin
	{
		public override void OnPreload()
		{
			ExtensionManagerAccess.Manager.Load(
				new ResourceProvider("Module.Diagram.Component20"),
				new MDModelProvider("Module.Diagram.Component20")
			);
		}

		public override void OnInstall()
		{
			ExtensionManagerAccess.Manager.Load(
				new ActionProvider("Module.Diagram.Component20")
			);
		}

		public override void OnLoad()
		{
			// OnLoad loads the model, diagram, property and action providers. It creates its own
			// ActionProvider, separate from the one built in OnInstall.
			ExtensionManagerAccess.Manager.Load(
				new ModelProvider("Module.Diagram.Component20"),
				new DiagramProvider("Module.Diagram.Component20"), 
				new ActionProvider("Module.Diagram.Component20"), 
				new PropertyProvider("Module.Diagram.Component20")
			);
		}
	}
}
