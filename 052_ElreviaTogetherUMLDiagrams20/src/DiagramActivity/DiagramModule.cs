/*
 * Registers the activity diagram module's extension providers with the host's extension manager at
 * three plugin lifecycle stages, all under the "Module.Diagram.Activity20" id. Preload loads
 * resources and the MD model provider. Install loads only the action provider. Load adds the
 * model, diagram, action and property providers, so the action provider is loaded both at install
 * and at load.
 */
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.InternalAPI;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Actions;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Resources;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity
{
	/// <summary>
	/// Plugin implementation
	/// </summary>
	internal class DiagramModule : TogetherPlugin
	{
		public override void OnPreload()
		{
			ExtensionManagerAccess.Manager.Load(new IExtensionProvider[] { 
				new ResourceProvider("Module.Diagram.Activity20"),
				new ModelPerformers.MDModelProvider("Module.Diagram.Activity20") });
		}

		public override void OnInstall()
		{
			ExtensionManagerAccess.Manager.Load(new ActionProvider("Module.Diagram.Activity20"));
		}

		public override void OnLoad()
		{
            // The model provider here is ModelProvider, a different type from the MDModelProvider
            // loaded during preload.
            ExtensionManagerAccess.Manager.Load(new IExtensionProvider[] { 
				new ModelPerformers.ModelProvider("Module.Diagram.Activity20"),
                new DiagramProvider("Module.Diagram.Activity20"),
				new ActionProvider("Module.Diagram.Activity20"),
				new Properties.PropertyProvider("Module.Diagram.Activity20")
            });
		}
	}
}
