/*
 * Records folder additions and removals made while the undo service saves changes, and hands them
 * back as lists of folder proxies. On load the plugin registers itself with the undo service and
 * builds its handler. StartSavingChanges subscribes that handler to FolderSupport's event and
 * FinishSavingChanges unsubscribes it, so only changes between the two calls are recorded. One
 * FolderChanges object is created on the first start and returned for every later session.
 */
using Elrevia.Together.InternalAPI.Undo;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using System.Collections;

namespace Elrevia.Together.ModelPerformers.Undo
{
	internal class FolderUndoProvider: ITogetherPluginSimplImpl, IUndoProvider
	{
		#region ITogetherPlugin Members

		public override void OnLoad()
		{
			IUndoService service = ServiceProvider.Instance.GetService(typeof(IUndoService)) as IUndoService;
            service.AddUndoProvider(this);

			m_folderChangeEventHandler = new FolderChangeEventHandler(FolderChanged);
		}

		public override void OnUnload()
		{
		}

		#endregion        
		#region IUndoProvider Members

		public string GetOriginalContentForFile(string filePath)
		{
			return null;
		}

		/// <summary>
		/// m_packages is set before the handler is subscribed, which lets FolderChanged use it
		/// without a null check.
		/// </summary>
		public IFileChanges StartSavingChanges()
		{
			// Notifies that undo provider that saving changes started.
			// Importers should be set to handle changes event.
			if (m_packages == null)
			{
				m_packages = new FolderChanges();
			}
			FolderSupport.Instance.OnFolderChanged += m_folderChangeEventHandler;
            return m_packages;
		}

		/// <summary>
		/// The changes argument is not used; recorded entries remain in the shared object until its
		/// Clear is called.
		/// </summary>
		public void FinishSavingChanges(IFileChanges changes)
		{
			// Notifies that undo provider that saving changes finished.
			// Importers should be removed from handling chandes event.
			FolderSupport.Instance.OnFolderChanged -= m_folderChangeEventHandler;
		}
        private void FolderChanged(string folder, FolderChangeKind changeKind)
        {
            switch(changeKind)
            {
                case FolderChangeKind.FOLDER_ADDED:
                    m_packages.AddToNew(folder);
                    break;
                case FolderChangeKind.FOLDER_REMOVED:
                    m_packages.AddToDeleted(folder);
                    break;
            }
        }
		#endregion

        /// <summary>
        /// A pending addition and a pending removal of the same path cancel out. After a move from
        /// A to B and back, deleted holds A, then new holds B, then B leaves new and A leaves
        /// deleted, so both end empty.
        /// </summary>
        class FolderChanges: IFileChanges
        {
            public IFileProxy[] GetDeletedFiles() { return Get(m_deleted); }
            public IFileProxy[] GetNewFiles() { return Get(m_new); }
            /// <summary>
            /// Folders are never reported as modified; the same empty array is returned each time.
            /// </summary>
            public IFileProxy[] GetModifiedFiles() { return g_empty; }
            public void Clear()
            {
                m_deleted.Clear(); 
                m_new.Clear(); 
            }
            public void AddToNew(string fileName) 
            { 
                if(m_deleted.ContainsKey(fileName))
                {
                    // remove record from deleted
                    m_deleted.Remove(fileName);
                }
                else
                {
                    m_new[fileName] = fileName; 
                }
            }
            public void AddToDeleted(string fileName) 
            { 
                if(m_new.ContainsKey(fileName))
                {
                    // remove record from New
                    m_new.Remove(fileName);
                }
                else
                {
                    m_deleted[fileName] = fileName; 
                }
            }
            /// <summary>
            /// Keys become FolderProxy objects in Hashtable enumeration order, which is not the
            /// order in which they were added.
            /// </summary>
            private IFileProxy[] Get(Hashtable table)
            {
                IFileProxy[] result = new IFileProxy[table.Count];
                int i=0;

                foreach(DictionaryEntry entry in table)
                {
                    string str = entry.Key as string;
                    result[i++] = new FolderProxy(str);
                }

                return result;
            }
            private Hashtable m_deleted = new Hashtable();
            private Hashtable m_new = new Hashtable();
            private static IFileProxy[] g_empty = new IFileProxy[0];
        };

		#region data

		private FolderChangeEventHandler m_folderChangeEventHandler;
        private FolderChanges m_packages;

		#endregion
	}
}
