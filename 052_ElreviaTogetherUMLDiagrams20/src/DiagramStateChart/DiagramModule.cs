using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart
{
    /// <summary>
    /// The UML 2.0 state chart module (in no file before; written as the other 2.0 diagram
    /// modules are): its providers under the group "Module.Diagram.StateChart20".
    /// </summary>
    internal class DiagramModule : TogetherPlugin
    {
        /// <summary>Resources and metadata first, so element kinds exist before the providers of
        /// OnLoad refer to them.</summary>
        public override void OnPreload()
        {
            ExtensionManagerAccess.Manager.Load(new IExtensionProvider[] { new Resources.ResourceProvider("Module.Diagram.StateChart20"), new ModelPerformers.MDModelProvider("Module.Diagram.StateChart20") });
        }

        public override void OnInstall()
        {
            ExtensionManagerAccess.Manager.Load(new Actions.ActionProvider("Module.Diagram.StateChart20"));
        }

        public override void OnLoad()
        {
            ExtensionManagerAccess.Manager.Load(new IExtensionProvider[] { new ModelPerformers.ModelProvider("Module.Diagram.StateChart20"), new DiagramProvider("Module.Diagram.StateChart20"), new Actions.ActionProvider("Module.Diagram.StateChart20"), new Properties.PropertyProvider("Module.Diagram.StateChart20") });
        }
    }
}
