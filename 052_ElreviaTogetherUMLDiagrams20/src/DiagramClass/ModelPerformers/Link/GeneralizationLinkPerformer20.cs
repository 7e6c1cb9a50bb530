/*
 * Link performer for generalization links that reuses the inherited logic with the UML 2.0
 * GeneralizationLinkHelper.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Link;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Link
{
	internal class GeneralizationLinkPerformer20 : GeneralizationLinkPerformer
	{
		public GeneralizationLinkPerformer20() : base(new GeneralizationLinkHelper())
		{
		}
	}
}
