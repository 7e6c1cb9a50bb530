/*
 * Undo proxy for a directory path: it has no content, and creating or preparing it does nothing.
 */
using Elrevia.Together.InternalAPI.Undo;

namespace Elrevia.Together.ModelPerformers.Undo
{
	internal class FolderProxy: IFileProxy
	{
		public FolderProxy(string folder)
		{
			m_folder = folder;
		}

		#region IFileProxy Members

		public string GetContent()
		{
			return null;
		}

		public string FilePath
		{
			get
			{
				return m_folder;
			}
		}

		public void Create()
		{
		}

		public void SetContent(string content)
		{
		}

		public bool IsDirectory
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Only drops the model element cached for the path; the directory on disk is left alone.
		/// </summary>
		public void Delete()
		{
			FolderSupport.Instance.RemoveFolderUmlPackage(m_folder);
		}

		public void PrepareForUndo()
		{
		}

		#endregion

		private string m_folder;
	}
}
