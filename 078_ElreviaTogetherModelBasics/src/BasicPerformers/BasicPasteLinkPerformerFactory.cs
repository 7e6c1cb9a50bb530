/*
 * Returns a new BasicPasteLinkPerformer on every createPerformer call.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	public class BasicPasteLinkPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new BasicPasteLinkPerformer();
		}//createPerformer
	}//BasicPasteLinkPerformerFactory
}
