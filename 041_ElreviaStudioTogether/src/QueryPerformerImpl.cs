using Elrevia.Together.Core.Query;

namespace Elrevia.Studio.Together {
	/// <summary>
	/// Implementation of IQueryPerformer using the Elrevia Studio API.
	/// </summary>
	internal class QueryPerformerImpl : IQueryPerformer {

		internal QueryPerformerImpl() {
		}

		/// <inheritdoc/>
		int IQueryPerformer.SendQuery(int catId, int queryId, ref string sArg) {
			// Every query is answered with 0 and the ref argument is left unchanged.
			return 0;
		}

		/// <inheritdoc/>
		int IQueryPerformer.SendQuery(int catId, int queryId, ref int nArg) {
			return 0;
		}
	}
}
