/*
 * Plugin entry point that runs Delphi initialization when the plugin loads.
 */
using Elrevia.Together.OpenAPI3.Extensibility;



namespace Elrevia.SCI.Impl.Delphi
{
    
    public class DelphiSCIModule : TogetherPlugin 
    {
        public override void OnLoad()
        {
            Delphi.Init();
        }
    }
}
