/*
 * Supplies a new ObjectCreateDependencyLinkPerformer each time createPerformer is called, so
 * requests share no performer state.
 */
using Elrevia.Together.DiagramClass.ModelPerformers;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Factory class of ObjectCreateDependencyLinkPerformer.
	/// </summary>
	public class ObjectCreateDependencyLinkPerformerFactory: PerformerFactory
	{
		public Performer createPerformer()
		{
			return new ObjectCreateDependencyLinkPerformer();
		}
	}
}
