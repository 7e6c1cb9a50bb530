namespace Elrevia.Together.InternalAPI.Undo
{
	/// <summary>
	/// Tells the undo service which files a command creates, deletes or modifies.
	/// </summary>
	public interface IUndoProvider
	{
		IFileChanges StartSavingChanges();
		void FinishSavingChanges(IFileChanges changes);
		string GetOriginalContentForFile(string filePath);
	}

	/// <summary>
	/// The files that changed while an undo provider was saving changes.
	/// </summary>
	public interface IFileChanges
	{
		IFileProxy[] GetNewFiles();
		IFileProxy[] GetDeletedFiles();
		IFileProxy[] GetModifiedFiles();
		void Clear();
	}

	/// <summary>
	/// A file or folder as the undo service reads and restores it.
	/// </summary>
	public interface IFileProxy
	{
		string FilePath { get; }
		bool IsDirectory { get; }
		string GetContent();
		void SetContent(string content);
		void Create();
		void Delete();
		void PrepareForUndo();
	}

	/// <summary>
	/// The recorded states of one file; setting the current state restores the file to it.
	/// </summary>
	public interface IFileHistory
	{
		int Count { get; }
		int CurrentStateIndex { get; set; }
		string FilePath { get; }
		IFileState GetState(int index);
		IFileState AddState(bool exists, string fileContent);
	}

	/// <summary>
	/// One recorded state of a file: whether it existed, and its content.
	/// </summary>
	public interface IFileState
	{
		bool Exists { get; }
		int Index { get; }
		IFileHistory History { get; }
		string FileContent { get; }
	}
}
