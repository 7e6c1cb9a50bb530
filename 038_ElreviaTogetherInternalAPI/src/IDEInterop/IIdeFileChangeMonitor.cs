using System;

namespace Elrevia.Together.InternalAPI.IDEInterop
{
	/// <summary>
	/// Summary description for IIdeFileChangeMonitor.
	/// </summary>
	public interface IIdeFileChangeMonitor
	{
		/// <summary>
		/// Advise and Unadvise must get the same file name and handler for the registration to be
		/// matched.
		/// </summary>
		void Advise(String FullFileName, FileChangedHandler Callback);
		void Unadvise(String FullFileName, FileChangedHandler Callback);
	}
}
