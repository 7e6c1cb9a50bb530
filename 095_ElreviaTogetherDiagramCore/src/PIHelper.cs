/*
 * Keeps one shared progress indicator: callers start it through the lazily created single
 * instance, read it back through the property, then clear the reference.
 */
using Elrevia.Together.OpenAPI3.IDECore.Progress;
using Elrevia.Together.OpenAPI3.IDECore;

namespace Elrevia.Together.DiagramCore{
	public class PIHelper{
		IIdeProgress mProgressIndicator;
		static PIHelper _instance = null;
		internal static PIHelper GetInstance(){
			if( _instance == null ){
				_instance = new PIHelper();
			}
			return _instance;
		}
		private PIHelper(){}
	
		/// <summary>
		/// Each call replaces any indicator stored earlier.
		/// </summary>
		public IIdeProgress InitializeProgressIndicator( int total, string pattern, bool animated){
			mProgressIndicator = IdeCoreAccess.IdeProgressIndicator.Start(false, total, pattern, 0, animated);
			return mProgressIndicator;
		}

		public IIdeProgress ProgressIndicator{
			get{
				return mProgressIndicator;
			}
		}

		/// <summary>
		/// Only drops the reference, so the property returns null until the next initialization.
		/// </summary>
		public void DisposeProgressIndicator(){
			mProgressIndicator = null;
		}
	}
}
