/*
 * Post-create performer for generalization links that reuses the inherited behaviour, with the UML
 * 2.0 helper supplying link kinds and property names.
 */
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Create
{
	internal class GeneralizationLinkPostCreatePerformer20 : GeneralizationLinkPostCreatePerformer
	{
		public GeneralizationLinkPostCreatePerformer20() : base(new GeneralizationLinkHelper())
		{
		}
	}
}
