/*
 * Factory whose performer handles properties through OperationPropertyPerformer.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelPerformers
{
	public class OperationPropertyPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new OperationPropertyPerformer();
		}
	}
}
