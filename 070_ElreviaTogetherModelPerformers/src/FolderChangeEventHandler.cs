namespace Elrevia.Together.ModelPerformers
{
	/// <summary> What happened to a folder that holds a namespace's package. </summary>
	public enum FolderChangeKind
	{
		FOLDER_ADDED,
		FOLDER_REMOVED
	}

	/// <summary> A folder added or removed by the folder support (FolderSupport.OnFolderChanged). </summary>
	public delegate void FolderChangeEventHandler(string folder, FolderChangeKind changeKind);
}
