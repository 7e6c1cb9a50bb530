/*
 * Plugin entry point that registers this module's extensions with the shared extension manager. On
 * load it passes the diagram, diagram-action and property providers in one call, all under the
 * group name "Module.Diagram.Basics". On install it loads only the diagram-action provider.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.Diagram.Basics.Properties;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;


namespace Elrevia.Together.Diagram.Basics
{
	public class DiagramBasicsModule : TogetherPlugin
	{
		public DiagramBasicsModule() : base()
		{
		}

		public override void OnPreload()
		{
		}


		public override void OnLoad()
		{
			// load basic diagram module
			ExtensionManagerAccess.Manager.Load(new IExtensionProvider[]{
				new BasicDiagramExtensionProvider("Module.Diagram.Basics"),
				new DiagramActionsExtensionProvider("Module.Diagram.Basics"),
				new PropertyProvider("Module.Diagram.Basics")});
		}

		public override void OnInstall()
		{
			// add view actions globally
			ExtensionManagerAccess.Manager.Load(new DiagramActionsExtensionProvider("Module.Diagram.Basics"));
		}
	}
}
