/*
 * Registers this module's extension providers with the shared extension manager in stages.
 * OnPreload loads the resource and metamodel-extension providers. OnLoad then loads the model,
 * diagram, action and property providers and constructs a SciHelperImpl. OnInstall loads only the
 * actions provider. Every provider is given the same module name string, which ties them to one
 * module.
 */
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.DiagramClass.Diagram;
using Elrevia.Together.DiagramClass.Actions;
using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.UMLDiagrams1x;
using Elrevia.Together.DiagramClass.Resources;
using Elrevia.Together.DiagramClass.ModelPerformers;
using Elrevia.Together.DiagramClass.Properties;
using Elrevia.SCI;
using Elrevia.SCI2;
using Elrevia.Together.ModelBasics;
using Elrevia.Together.ModelPerformers;
using Elrevia.Together.Model3.scihelper;
using Elrevia.Together.Model;

namespace Elrevia.Together.DiagramClass {
  public class DiagramModule : TogetherPlugin {

    override public void OnPreload() {
      IExtensionProviderManager manager = ExtensionManagerAccess.Manager;
      IExtensionProvider[] providers = new IExtensionProvider[] {
        new ResourcesExtensionProvider("Module.Diagram.Class"), 
        new MDModelExtensionsProvider("Module.Diagram.Class")
      };
      manager.Load(providers);
    }

    override public void OnLoad() {
      IExtensionProviderManager manager = ExtensionManagerAccess.Manager;
      IExtensionProvider[] providers = new IExtensionProvider[] {
        new ModelExtensionsProvider("Module.Diagram.Class"),
        new DiagramExtensionsProvider("Module.Diagram.Class"),
        new ClassDiagramActionsExtensionProvider("Module.Diagram.Class"),
        new PropertyProvider("Module.Diagram.Class")
      };
      manager.Load(providers);
      // The new instance is not stored anywhere, so any effect comes from its constructor alone.
      new SciHelperImpl ();
    }

    override public void OnInstall() {
      // Installing needs only the actions provider, which is the same one that OnLoad also loads.
      ExtensionManagerAccess.Manager.Load (new ClassDiagramActionsExtensionProvider ("Module.Diagram.Class"));
    }
  }
}
