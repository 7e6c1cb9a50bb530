/*
 * Binds the inherited generalization-link create performer to the UML 2.0
 * GeneralizationLinkHelper, which supplies the Generalization20 and Implementation20 metaclasses.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Create
{
	internal class GeneralizationLinkCreatePerformer20 : GeneralizationLinkCreatePerformer
	{
		public GeneralizationLinkCreatePerformer20() : base(new GeneralizationLinkHelper())
		{
		}
	}
}
