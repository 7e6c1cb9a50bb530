using System;
using Elrevia.Together.InternalAPI.Undo;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.Core.Undo {
	/// <summary>
	/// One snapshot in a FileHistory. Content is kept either in the undo service cache, reached
	/// through a weak reference, or held directly when caching fails.
	/// </summary>
	internal class FileState: IFileState {
		/// <summary>
		/// The content to have this file will cached using a weak reference 
		/// </summary>
		WeakReference fileContentCachedRef;
		/// <summary>
		/// The alternative way to keep the file content if it could not be cached
		/// </summary>
		String extraFileContent;
		FileHistory history;
		bool exists;
		/// <summary>
		/// Flag to supress caching of the text in FileStates
		/// </summary>
		bool cachingSupressed;
		int dataIndex;
		long dataPointer;
		UndoService undoService;

		public FileState(FileHistory history, bool exists, String text, UndoService undoService) {
			this.history = history;
			this.exists = exists;
			this.undoService = undoService;

			// Null or empty text stores nothing, so FileContent returns null for it.
			if (text != null && text.Length > 0) {
				bool cached = undoService.Write(text, out dataIndex, out dataPointer);
				if (cached) {
					fileContentCachedRef = new WeakReference(text);
				}
				else {
					extraFileContent = text;
				}
			}
		}

		#region IFileState Members
		public bool Exists { 
			get {
				return exists;
			}
		}

		public int Index {
			get {
				return history.getStateIndex(this);
			}
		}

		public IFileHistory History {
			get {
				return history;
			}
		}

		public String FileContent {
			get {
				if (extraFileContent != null) {
					return extraFileContent;
				}
									
				// Target is read once, so a collected text falls back to the service cache.
				String cachedContent = fileContentCachedRef != null ? fileContentCachedRef.Target as String : null;
				if (cachedContent != null) {
					return cachedContent;
				}
				else if (dataIndex > 0) {
					String content = undoService.Read(dataPointer, dataIndex);
					fileContentCachedRef = new WeakReference(content);
					return content;
				}
				return null;                        
			}
		}

		#endregion

		/// <summary>
		/// Set the flag to supress caching a text
		/// </summary>
		internal void supressCaching() {
			this.cachingSupressed = true;
		}

		/// <summary>
		/// Tells if caching a text is supressed 
		/// </summary>
		/// <returns></returns>
		internal bool getSupressCaching() {
			return cachingSupressed;
		}

		/// <summary>
		/// Description : formats the output of a FileState into a specific 
		/// string output 
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			String existsStr = exists ? "Exists" : "NotExists";
			// Reading FileContent here can load the text from the service cache.
			String fileState = String.Format("Index:{0},State:{1}\nContent:\n{2}", Index ,existsStr, FileContent);
			return fileState;
		}
	}
}
