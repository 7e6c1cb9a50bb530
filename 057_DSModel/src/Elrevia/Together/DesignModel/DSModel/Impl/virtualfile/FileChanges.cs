/*
 * Collects file proxies into sets of new files, new directories, deleted files, modified files and
 * files to refresh, and answers queries with arrays copied from them. Registration keeps the sets
 * consistent. A new file leaves the modified, deleted and refresh sets, deleting a file that was
 * new only forgets it, and modifications to new or deleted files are not recorded. Paths that map
 * to a package are never recorded as new or deleted. Clear and markAsFinished call refreshStatus
 * on each file marked for refresh before emptying that set.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl.virtualfile
{
	using System;
	using Elrevia.Together.InternalAPI;
	using Elrevia.Together.InternalAPI.Undo;
	using Elrevia.Together.InternalAPI.Util;

	internal class FileChanges : IFileChanges
	{
		private Hashset m_aNewDataFiles = new Hashset();
		/// <summary>
		/// Directory proxies registered as new are kept here, apart from new plain files.
		/// </summary>
		private Hashset m_aNewFromFsDataFiles = new Hashset();
		private Hashset m_aDeletedDataFiles = new Hashset();
		private Hashset m_refreshDataFile = new Hashset();
		private Hashset m_aModifiedDataFiles = new Hashset();

		public FileChanges()
		{
		}

		public void Clear()
		{
			m_aNewDataFiles.Clear();
			m_aNewFromFsDataFiles.Clear();
			m_aDeletedDataFiles.Clear();
			m_aModifiedDataFiles.Clear();
			refreshMarkedFiles();
			m_refreshDataFile.Clear();
		}
		
		/// <summary>
		/// Directories come first in the array, followed by new plain files.
		/// </summary>
		public IFileProxy[] GetNewFiles()
		{
			IFileProxy[] arr = new IFileProxy[m_aNewFromFsDataFiles.Count + m_aNewDataFiles.Count];
			m_aNewFromFsDataFiles.CopyTo(arr, 0);
			m_aNewDataFiles.CopyTo(arr, m_aNewFromFsDataFiles.Count);
			return arr;
		}
		
		public IFileProxy[] GetDeletedFiles()
		{
			IFileProxy[] arr = new IFileProxy[m_aDeletedDataFiles.Count];
			m_aDeletedDataFiles.CopyTo(arr, 0);
			return arr;
		}
		
		public IFileProxy[] GetModifiedFiles()
		{
			IFileProxy[] arr = new IFileProxy[m_aModifiedDataFiles.Count];
			m_aModifiedDataFiles.CopyTo(arr, 0);
			return arr;
		}

		public void registerNewFile(FileProxy proxy)
		{
			if (proxy == null)
			{
				return;
			}
			if (filenameMatchesPackageRef(proxy))
			{
				return ;
			}
			m_aModifiedDataFiles.Remove(proxy);
			m_aDeletedDataFiles.Remove(proxy);
			m_refreshDataFile.Remove(proxy);
			if (proxy.IsDirectory)
			{
				m_aNewFromFsDataFiles.Add(proxy);
			}
			else
			{
				m_aNewDataFiles.Add(proxy);
			}
		}
		
		public void registerDeletedFile(FileProxy proxy)
		{
			if(proxy == null)
				return ;

			if (filenameMatchesPackageRef(proxy))
				return ;

			m_aModifiedDataFiles.Remove(proxy);
			if (m_aNewDataFiles.Contains(proxy) || m_aNewFromFsDataFiles.Contains(proxy))
			{
				m_aNewDataFiles.Remove(proxy);
				m_aNewFromFsDataFiles.Remove(proxy);
			}
			else
			{
				m_aDeletedDataFiles.Add(proxy);
			}
		}
		
		public void registerModifiedFile(FileProxy proxy)
		{
			if (proxy == null)
			{
				return;
			}
			// Only m_aNewDataFiles is checked, so a proxy in the new-directory set can also be
			// listed as modified.
			if (!m_aDeletedDataFiles.Contains(proxy) && !m_aNewDataFiles.Contains(proxy))
			{
				m_aModifiedDataFiles.Add(proxy);
			}
		}

		/// <summary> drops the file from every set of this change set </summary>
		internal void unregisterFile(FileProxy proxy)
		{
			m_aNewDataFiles.Remove(proxy);
			m_aNewFromFsDataFiles.Remove(proxy);
			m_aDeletedDataFiles.Remove(proxy);
			m_aModifiedDataFiles.Remove(proxy);
			m_refreshDataFile.Remove(proxy);
		}

		/// <summary> the change set was saved by the host: the files marked for refresh are refreshed </summary>
		internal void markAsFinished()
		{
			refreshMarkedFiles();
			m_refreshDataFile.Clear();
		}

		internal void registerRefreshFile(FileProxy f)
		{
			m_refreshDataFile.Add(f);
		}

		///
		//Artificial refresh of any files that are
		//modified or added while there is an active file
		//system watch
		///
		private void refreshMarkedFiles()
		{
			foreach (FileProxy f in m_refreshDataFile)
			{
				f.refreshStatus();
			}
		}
		
		internal void postRealDelete() {}
		
		///
		//Skip recording any package information
		///
		private bool filenameMatchesPackageRef(FileProxy f)
		{
			// Returns only the flag that packagePathToQualifiedName sets through its out
			// parameter; the qualified name and relative path are discarded.
			bool foo = false;
			string unused = null;
			DSUtils.PathConversion.packagePathToQualifiedName(f.FilePath, ref unused, out foo);
			return foo;
		}
	}
}
