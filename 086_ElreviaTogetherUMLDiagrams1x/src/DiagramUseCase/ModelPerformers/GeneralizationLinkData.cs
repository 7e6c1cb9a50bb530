/*
 * Describes the generalization link kind; unlike the extends and includes data, its second base
 * argument differs from the first.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.ModelPerformers
{
    public class GeneralizationLinkData : LinkMetaData
    {
        public GeneralizationLinkData()
            : base("Generalization Link", "rc:design:GeneralizationLink")
        {
        }
    }
}
