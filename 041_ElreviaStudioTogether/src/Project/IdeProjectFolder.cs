/*
 * Represents an empty folder: every member returns null, zero or false, so it has no name, no
 * subfolders and contains no file.
 */
namespace Elrevia.Studio.Together.Project
{
	using Elrevia.Together.OpenAPI3.IDECore.Project;

	/// <summary>
	/// Wrapper to the Elrevia.Studio.ToolsAPI.IOTAProjectFolder interface
	/// </summary>
	class IdeProjectFolder : IIdeProjectFolder
	{
		#region IIdeProjectFolder Member

		public IIdeProjectFolder this[int nIndex]
		{
			get
			{
				return null;
			}
		}

		public bool Contains(string fileName)
		{
			return false;
		}

		public string FullName
		{
			get
			{
				return null;
			}
		}

		public int SubFolderCount
		{
			get
			{
				return 0;
			}
		}

		public string Name
		{
			get
			{
				return null;
			}
		}

		#endregion
	}
}
