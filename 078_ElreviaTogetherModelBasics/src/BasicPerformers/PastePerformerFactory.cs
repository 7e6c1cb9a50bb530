/*
 * Returns a new PastePerformer instance each time createPerformer is called.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	public class PastePerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new PastePerformer();
		}//createPerformer
	}//PastePerformerFactory
}
