/*
 * Keeps one static IQueryPerformer. SetQueryPerformer stores a performer only while none is set,
 * so later calls are ignored, and GetQueryPerformer returns null until one is set.
 */
namespace Elrevia.Together.Core.Query
{
	public abstract class QueryManager
	{
		static private IQueryPerformer _performer = null;
		
		/// <summary>
		/// Set instance of IQueryPerformer
		/// </summary>
		static public void SetQueryPerformer(IQueryPerformer performer)
		{
			if(_performer == null)
			{
				_performer = performer;
			}
		}

		static public IQueryPerformer GetQueryPerformer()
		{
			return _performer;
		}
	}
}
