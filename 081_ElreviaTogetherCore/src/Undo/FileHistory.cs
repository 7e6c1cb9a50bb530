using System;
using System.Collections;
using System.Text;
using Elrevia.Together.InternalAPI.Undo;

namespace Elrevia.Together.Core.Undo {
	/// <summary>
	/// Linear undo history of one file; currentIndex points at the state the file now matches, and
	/// is -1 while the history is empty.
	/// </summary>
	internal class FileHistory: IFileHistory {
		bool supressCaching;
		IFileProxy fileProxy;
		ArrayList dataStates = new ArrayList();
		Hashtable indexes = new Hashtable(); //<- key is IFileState, value is int
		int currentIndex = -1;
		UndoService undoService;

		public FileHistory(IFileProxy fileProxy, UndoService undoService) {
			this.fileProxy = fileProxy;
			this.undoService = undoService;
		}

		#region IFileHistory Members
		public int Count {
			get {
				return dataStates.Count;
			}
		}

		public int CurrentStateIndex {
			get {
				return currentIndex;
			}
			set {
				if (currentIndex == value)
					return;
				// Both indexes must be valid, so assigning while the history is empty throws
				// IndexOutOfRangeException.
				IFileState tmpFileState = this.GetState(value);
				IFileState tmpFileState2 = this.GetState(currentIndex);

				// Moving to a state where the file exists recreates it if the current state had
				// none; otherwise the file is deleted.
				if (tmpFileState.Exists) {
					if (!tmpFileState2.Exists)
						fileProxy.Create();
					fileProxy.SetContent(tmpFileState.FileContent);
				}
				else {
					fileProxy.Delete();
				}
				currentIndex = value;
			}
		}

		public IFileState GetState(int index) {
			if (index >= 0 && index < dataStates.Count) {
				return dataStates[index] as IFileState;
			}

			throw new IndexOutOfRangeException();
		}

		public string FilePath {
			get {
				return fileProxy.FilePath;
			}
		}

		public IFileState AddState(bool exists, string fileContent) {
			// Adding after an undo drops all redo states from both lists. For example, with 5
			// states and current index 2, the states at 3 and 4 are removed.
			if (currentIndex < dataStates.Count - 1) {
				// erase any states for Redo (from currentIndex+1 to dataStates.Count-1)
				for (int index = currentIndex + 1; index < dataStates.Count; index++) {
					IFileState s = dataStates[index] as FileState;
					indexes.Remove(s);
				}
				dataStates.RemoveRange(currentIndex + 1, dataStates.Count - currentIndex - 1);
			}

			// cache the string contents in the new file state
			FileState newFileState = new FileState(this, exists, fileContent, undoService);
			
			dataStates.Add(newFileState);
			int lastIndex = dataStates.Count - 1;
			// remember in the index
			indexes[newFileState] = lastIndex;
			// and update the CurrentStateIndex
			this.currentIndex = lastIndex;

			return newFileState;
		}

		#endregion

		/// <summary>
		/// returns the index of a state
		/// </summary>
		/// <param name="state"></param>
		/// <returns></returns>
		internal int getStateIndex(IFileState state) {
			int ret = -1;
			if (indexes.Contains(state)) {
				ret = (int)indexes[state];
			}
			return ret;
		}

		/// <summary>
		/// Set the flag from the history so the text is no longer cached for any states
		/// </summary>
		internal void supressAllCaching() {
			// The flag is set on the history and on existing states; states added later are not
			// marked by this call.
			supressCaching = true;
			foreach (FileState state in dataStates) {
				state.supressCaching();
			}
		}

		internal bool getSupressCaching() {
			return supressCaching;
		}

		/// <summary>
		/// Description : formats the output of a FileHistory into a specific 
		/// string output 
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			StringBuilder builder = new StringBuilder();
			builder.Append("FileHistory ");
			builder.Append(FilePath);
			builder.Append("\n");
			builder.Append('=', 80);
			builder.Append("\n");
			for (int i = 0; i < dataStates.Count; i++) {
				builder.Append("\t\t");
				builder.Append(dataStates[i]);
				builder.Append("\n");
				if (i != dataStates.Count - 1) {
					builder.Append('=', 80);
					builder.Append("\n");
				}
			}
			return builder.ToString();
		}

		internal IFileProxy getFileProxy() {
			return fileProxy;
		}
	}
}
