using System;
namespace Elrevia.Together.InternalAPI.IDEInterop
{
	/// <summary>
	/// Summary description for FileChangedHandler.
	/// </summary>
	public delegate void FileChangedHandler(String FullFileName);
}
