using System;

namespace Elrevia.Together.Core.Query
{
	/// <summary>
	/// Summary description for QueryPerformer.
	/// </summary>
	public interface IQueryPerformer
	{
		/// <summary>
		/// The argument is passed by ref so the performer can write a result back into it as well
		/// as return a code.
		/// </summary>
		int SendQuery(int catId, int queryId, ref System.String sArg);
		/// <summary>
		/// Integer overload of the same query; the category and query ids take values such as
		/// QUERY_CATEGORY and TOOLBAR_QUERIES.
		/// </summary>
		int SendQuery(int catId, int queryId, ref int nArg);
	} 
}
