using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Resources;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass
{
	/// <summary>
	/// Registers the design class diagram (in no file before; its providers had no other start):
	/// resources and metadata at preload, actions, viewmaps, properties and its model provider (the
	/// performers and reference updaters of its elements) at load, as the module's other diagrams
	/// load theirs.
	/// </summary>
	public class DiagramModule : TogetherPlugin
	{
		private const string GROUP = "Module.Diagram.DesignClass";

		public override void OnPreload()
		{
			ExtensionManagerAccess.Manager.Load(new IExtensionProvider[] {
				new ResourcesExtensionProvider(GROUP),
				new MDModelProvider(GROUP)
				});
		}

		public override void OnLoad()
		{
			ExtensionManagerAccess.Manager.Load(new IExtensionProvider[] {
				new ActionProvider(GROUP),
				new DiagramProvider(GROUP),
				new PropertyProvider(GROUP),
				new ModelProvider(GROUP)
				});
		}
	}
}
