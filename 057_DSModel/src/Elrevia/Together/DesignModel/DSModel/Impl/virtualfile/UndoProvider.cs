/*
 * Joins the IDE undo service and FileRegistry: it hands out the FileChanges set that proxies
 * record into and brackets each undo with FileRegistry's start and finish calls, so file
 * notifications raised during the undo are collected and replayed once.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl.virtualfile {
	using Elrevia.Together.InternalAPI.Undo;
	using Elrevia.Together.OpenAPI3.ServiceProvider;

	public class UndoProvider : IUndoProvider {
		public UndoProvider()	{
			IUndoService undoService = ServiceProvider.Instance.GetService(typeof(IUndoService)) as IUndoService;
			undoService.AddUndoProvider(this);
			FileRegistry.Instance.setUndoProvider(this);
			// Until this assignment getCurrentFileChanges returns null.
			changes = new FileChanges();
			undoService.OnUndoStarting += new UndoEventHandler(undoStartingInvoked);
			undoService.OnUndoFinished += new UndoEventHandler(undoFinishedInvoked);
		}

		/// <summary>
		/// Later proxy registrations go only to the new set.
		/// </summary>
		public IFileChanges StartSavingChanges() {
			changes = new FileChanges();
			return changes;
		}

		/// <summary>
		/// A set that has since been replaced is not marked.
		/// </summary>
		public void FinishSavingChanges(IFileChanges changes) {
			if (changes == this.changes) {
				this.changes.markAsFinished();
			}
		}


		/// <summary>
		/// Releasing the container after reading means later calls for the same proxy return null
		/// until it is reset.
		/// </summary>
		public string GetOriginalContentForFile(string filePath) {
			FileProxy proxy = FileRegistry.Instance.getFileProxy(filePath);
			if(proxy!=null) {
				try {
					return proxy.OriginalContent;
				}
				finally {
					proxy.unregisterOriginalContentChangeAware();
				}
			}
			return null;
		}

		private FileChanges changes;

		internal FileChanges getCurrentFileChanges() {
			return changes;
		}

		private void undoStartingInvoked(object sender) {
			FileRegistry.Instance.startDeletingOfFilesUndo();
		}

		private void undoFinishedInvoked(object sender) {
			FileRegistry.Instance.finishDeleteFilesUndo();
		}
	}
}
