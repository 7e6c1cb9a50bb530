/*
 * The top-level model: per-language factories and helpers, projects and their dependencies and
 * dependants, change notification, batched execution, and source synchronization.
 */
using System.Collections;

namespace Elrevia.SCI
{
	public interface SciModel
	{
		SciFactory GetFactory( string language );
		SciGenericFactory GetGenericFactory( string language );
		SciLanguageHelper GetLanguageHelper( string language );
		IEnumerable Languages();
		bool IsLanguageSupported( string language );
		
		void FormatFile( SciFile sciFile );
		
		void CommitChanges();
		
		/// <summary>
		/// Changed uses SciChangeHandler, which receives an enumerable of projects, and
		/// FireChangeEvent is declared beside it.
		/// </summary>
		event SciChangeHandler Changed;
		void FireChangeEvent();
		
		IEnumerable GetDependencies( SciProject project );
		IEnumerable GetDependants( SciProject project );
		
		IEnumerable Projects();
		
		void Execute( SciBatch batch );
		bool IsBatchInProgress();
		
		void SynchronizeSource();
	}
}
