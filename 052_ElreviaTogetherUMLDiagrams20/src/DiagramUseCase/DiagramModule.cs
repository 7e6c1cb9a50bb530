/*
 * Hooks the use case diagram module into the host's extension manager at three plugin stages,
 * naming every provider by the group "Module.Diagram.UseCase20".
 */
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.UMLDiagrams20.DiagramUseCase.Actions;
using Elrevia.Together.UMLDiagrams20.DiagramUseCase.ModelPerformers;
using Elrevia.Together.UMLDiagrams20.DiagramUseCase.Resources;
using Elrevia.Together.UMLDiagrams20.DiagramUseCase.Shapes;
using Elrevia.Together.UMLDiagrams20.DiagramUseCase.Properties;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase
{
	internal class DiagramModule : TogetherPlugin
	{
		/// <summary>
		/// Preload brings in the resources and the MDModelProvider only.
		/// </summary>
		public override void OnPreload()
		{
			IExtensionProviderManager extManager = ExtensionManagerAccess.Manager;

			extManager.Load(new ResourceProvider("Module.Diagram.UseCase20"),
								new MDModelProvider("Module.Diagram.UseCase20"));
		}

		/// <summary>
		/// OnInstall loads one ActionProvider on its own, and OnLoad builds and loads another
		/// together with the model, diagram and property providers.
		/// </summary>
		public override void OnInstall()
		{
			ActionProvider actionProvider = new ActionProvider("Module.Diagram.UseCase20");
			ExtensionManagerAccess.Manager.Load(actionProvider);
		}

		public override void OnLoad()
		{
			IExtensionProviderManager extManager = ExtensionManagerAccess.Manager;

			extManager.Load(new ModelProvider("Module.Diagram.UseCase20"),
							new DiagramProvider("Module.Diagram.UseCase20"),
							new ActionProvider("Module.Diagram.UseCase20"),
							new PropertyProvider("Module.Diagram.UseCase20"));
		}
	}
}
