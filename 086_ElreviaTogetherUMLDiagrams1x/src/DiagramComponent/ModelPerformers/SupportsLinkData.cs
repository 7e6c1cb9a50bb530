/*
 * Registers the "Supports Link" link kind with its two names and no further rules.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers
{
    using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
    
    public class SupportsLinkData : LinkMetaData
    {
        public SupportsLinkData()
            : base("Supports Link", "Supports Link")
        {
        }
    }
}
