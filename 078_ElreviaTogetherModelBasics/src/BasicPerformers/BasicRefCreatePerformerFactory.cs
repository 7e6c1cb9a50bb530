/*
 * Returns a new BasicRefCreatePerformer on each call. This matters because that performer keeps
 * the created element in a field between DoCreate and DoAfterPerform.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary>Standard creation factory</summary>
	public class BasicRefCreatePerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new BasicRefCreatePerformer();
		}//createPerformer
	}//BasicRefCreatePerformerFactory
}
