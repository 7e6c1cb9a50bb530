using System;
using System.Collections;

namespace Elrevia.Together.DesignModel.DSModel
{
	/// <summary> Called with the changes that the design storage collected since the last call. </summary>
	public delegate void DSChangeHandler(IDSDelta delta);

	/// <summary> Called when a folder of the model changes on disk. </summary>
	public delegate void FolderEvent(string path, FileChangeKind kind, FileChangeInfo info);

	/// <summary> How a file or folder changed. </summary>
	public enum FileChangeKind
	{
		Added,
		Changed,
		Deleted
	}

	/// <summary> Visits the design storage: the model, its packages, diagrams and their elements. </summary>
	public interface IDSVisitor
	{
		object visitDiagramStorage(IDSModel model);

		object visitPackage(IDSPackage package);

		object visitDiagram(IDSDiagram diagram);

		object visitDiagramElement(IDSDiagramElement element);
	}

	/// <summary> The uids of the design elements created, changed and deleted since the last change event. </summary>
	public interface IDSDelta
	{
		IEnumerable getCreatedElements();

		IEnumerable getChangedElements();

		IEnumerable getDeletedElements();

		void registerCreated(IDSElement dsElement);

		void registerChanged(IDSElement dsElement, bool onlyFile);

		void registerDeleted(IDSElement dsElement, bool ignoreFile);
	}

	/// <summary>
	/// The design storage: the packages and diagrams of the open projects, found by uid or id,
	/// loaded from and saved to their files.
	/// </summary>
	public interface IDSModel
	{
		event DSChangeHandler Changed;

		event FolderEvent OnFolderChanged;

		object accept(IDSVisitor visitor);

		IDSPackage CreatePackage(IDSPackage parent, string name, string uin, string projectName, bool isLibrary);

		IDSDiagram CreateDiagram(IDSPackage parent, string uid, string fileName, string metaclass);

		IEnumerable GetAllDiagrams();

		IEnumerable GetRoots();

		IDSElement FindByUid(string uid);

		IDSElement FindById(int nId);

		IEnumerable FindReferencesByOrigin(string originUid);

		IEnumerable FindDiagramsWithString(string searchString, out ICollection fileNames);

		IEnumerable FindDiagramsWithString(string[] searchStrings, out ICollection fileNames);

		IEnumerable FindDiagramsReferringToEntity(string entityUin, ICollection projectNames);

		/// <summary> The uin of the diagram kept in the file. </summary>
		string GetDiagramUin(string fileName);

		void LoadDiagramBranch(string puin, bool addToDelta);

		void ReloadDiagram(IDSDiagram dsDiagram, bool recreateReferences);

		void UnloadDiagram(IDSDiagram dsDiagram);

		void RevertDiagram(int diagramId);

		void RevertDiagram(IDSDiagram dsDiagram);

		void RevertPackage(IDSPackage dsPackage);

		void PreparePackageForRename(int id);

		void SaveStorage(int storageId);

		void SaveStorage(IDSStorage storage);

		void SaveStorageFile(int storageId);

		void SaveStorageFile(IDSStorage storage);

		bool IsDirty(IDSStorage dsStorage);

		bool IsDirty(int diagramId);

		bool IsDiagramInReadonlyMode(IDSStorage dsStorage);

		void RenameProjectReferences(string oldProjectName, string newProjectName);

		void FireChangeEvent();

		void registerCreated(IDSElement created);

		void registerChanged(IDSElement changed, bool onlyFile);

		void registerDeleted(IDSElement deleted, bool ignoreFile);

		void disableNotificationListener();

		void enableNotificationListener();

		bool notificationsEnabled();
	}
}
