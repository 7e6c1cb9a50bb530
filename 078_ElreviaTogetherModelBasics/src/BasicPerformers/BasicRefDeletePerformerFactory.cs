/*
 * Returns a new BasicRefDeletePerformer for every createPerformer call, so each request gets its
 * own instance.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary>Standard ref deletion factory</summary>
	public class BasicRefDeletePerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new BasicRefDeletePerformer();
		}//createPerformer
	}//BasicRefDeletePerformerFactory
}
