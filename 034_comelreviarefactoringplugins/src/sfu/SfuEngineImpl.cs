/*
 * Registers itself as the SfuEngine instance through init, runs searches with SfuReferenceSearcher
 * and creates parameter helpers.
 */
namespace com.elrevia.refactoring.plugins.sfu
{
	using com.elrevia.refactoring.service.sfu;
	using com.elrevia.refactoring.service.ui;
	
	public class SfuEngineImpl:SfuEngine
	{
		private SfuEngineImpl()
		{
		}
		
		public override SfuResultSet search(SfuParameters parameters, ProgressIndicator progress)
		{
			bool helpMeClarify = true;
			SfuReferenceSearcher searcher = new SfuReferenceSearcher(progress, parameters);
			bool result = searcher.search();
			// The last argument is true exactly when searcher.search() returned false, since
			// helpMeClarify is always true.
			return new SfuResultSetImpl(parameters, searcher.getResults(), !result == helpMeClarify);
		}
		
		public static void  init()
		{
			setInstance(new SfuEngineImpl());
		}
		
		public override SfuParametersHelper getParametersHelper(SfuParameters parameters)
		{
			return new SfuParametersHelperImpl(parameters);
		}
	} //end SfuEngineImpl
} //end com.elrevia.refactoring.plugins.sfu
