/*
 * Gives the base link performer a dependency link template that DMPerformerUtil derives from the
 * link itself.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers
{
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.ModelBasics.DesignPerformers;
    
    public class DependencyLinkPerformer : DMLinkPerformer
    {
        protected override Entity GetTemplate(Entity link)
        {
            return DMPerformerUtil.GetDependencyLinkTemplate(link);
        }
    }
}
