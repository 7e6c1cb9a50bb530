/*
 * Registers a factory that gives out a new GeneralizationLinkPerformer for each call.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelPerformers
{
	public class GeneralizationLinkPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new GeneralizationLinkPerformer();
		}
	}
}
