/*
 * Registers this module's extension providers with the extension manager at three plugin stages,
 * each under the name "Module.Diagram.Common". Preload adds the resource, inplace-property
 * resource and MD model providers. Load adds the model, diagram, property and actions providers.
 * Install adds only the actions provider.
 */
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.Common.Properties;
using Elrevia.Together.UMLDiagrams1x.Common.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common
{
	public class DiagramModule : TogetherPlugin
	{
    ///<EditorBrowsable>false</EditorBrowsable>
    public override void OnPreload()
	  {
      IExtensionProviderManager m = ExtensionManagerAccess.Manager;

      // Preload carries resources and the MD model provider, ahead of the providers added in
      // OnLoad.
      m.Load( new IExtensionProvider[] {
                new CommonResourcesExtensionProvider( "Module.Diagram.Common" ),
                new InplacePropertyResourcesExtensionProvider( "Module.Diagram.Common" ),
                new MDModelProvider( "Module.Diagram.Common" )
                                       } );
    }

    ///<EditorBrowsable>false</EditorBrowsable>
    public override void OnLoad()
    {
      ExtensionManagerAccess.Manager.Load( new IExtensionProvider[]  {
             new ModelProvider( "Module.Diagram.Common" ),
             new CommonDiagramExtensionProvider( "Module.Diagram.Common" ),
             new CommonPropertyProvider( "Module.Diagram.Common" ),
             new CommonActionsExtensionProvider( "Module.Diagram.Common" )
            } );
		}

    ///<EditorBrowsable>false</EditorBrowsable>
    public override void OnInstall()
			{
      // The same actions provider type that OnLoad also registers.
      ExtensionManagerAccess.Manager.Load(new CommonActionsExtensionProvider( "Module.Diagram.Common" ));  
    }
  }  
}
