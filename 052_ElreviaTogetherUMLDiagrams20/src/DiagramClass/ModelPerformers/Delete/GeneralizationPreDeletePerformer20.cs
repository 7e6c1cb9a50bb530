/*
 * Pre-delete performer for generalization links, reusing the inherited logic with the UML 2.0
 * GeneralizationLinkHelper.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Delete;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Delete
{
	internal class GeneralizationPreDeletePerformer20 : GeneralizationPreDeletePerformer
	{
		public GeneralizationPreDeletePerformer20() : base(new GeneralizationLinkHelper()) 
		{
		}
	}
}
