/*
 * Describes the extends link kind, passing the same text as both base constructor arguments.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers
{
    public class ExtendsLinkData : LinkMetaData
    {
        public ExtendsLinkData()
            : base("Extends Link", "Extends Link")
        {

        }
    }
}
