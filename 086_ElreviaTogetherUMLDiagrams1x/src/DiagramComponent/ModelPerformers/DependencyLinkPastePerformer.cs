/*
 * When dependency links are pasted, replaces the incoming template with the dependency link
 * template that DMPerformerUtil builds from the pasted element.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.ModelPerformers
{
    using Elrevia.Together.ModelBasics.DesignPerformers;
    using Elrevia.Together.OpenAPI3.Model.Elements;

    public class DependencyLinkPastePerformer : DMPasteLinkPerformer
    {
        protected override Entity GetTemplate(Element element, Entity template)
        {
            return DMPerformerUtil.GetDependencyLinkTemplate(element);
        }
    }
}
