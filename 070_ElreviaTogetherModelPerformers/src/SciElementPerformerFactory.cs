/*
 * Returns a new SciElementPerformer on each createPerformer call.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelPerformers
{
	public class SciElementPerformerFactory : PerformerFactory
	{
		#region Performer creation

		public Performer createPerformer()
		{
			return new SciElementPerformer();
		}

		#endregion //Performer creation
	}
}
