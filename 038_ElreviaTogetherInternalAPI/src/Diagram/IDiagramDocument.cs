using System;
using System.Windows.Forms;

namespace Elrevia.Together.InternalAPI.Diagram
{
	/// <summary>
	/// Handler receives the document that raised the event.
	/// </summary>
	public delegate void DiagramDocumentEventHandler(IDiagramDocument diagramDocument);

	/// <summary>
	/// The IDiagramDocument defines the interface for a .tpd diagram file.In contrast with open .tpd files, the
	/// .tpd file represents the diagram file from the file system. An object that implements 
	/// IDiagramDocument also implements IDocument.
	/// </summary>
	public interface IDiagramDocument
	{
		/// <summary>
		/// Closes the diagram file. Corresponds to File > Close command available for the active diagram document.
		/// </summary>
		/// <param name="unloadModel">indicates whether the diagram's source model file is also closed</param>
		/// <exception cref="Exception">If the diagram file is read-only and has changes in the editor</exception>
 		void Close( bool unloadModel );
		
		/// <summary>
		/// Opens the diagram file.
		/// </summary>
		void Open();
		
		/// <summary>
		/// Indicates whether the diagram file is already open.
		/// </summary>
		bool IsOpened { get; }
		
		/// <summary>
		/// Indicates whether the diagram document is active.
		/// </summary>
		bool Activated { get; }


		#region warz
		
		/// <summary>
		/// Saves the diagram file. Corresponds to File > Save command available for the active diagram document.
		/// </summary>
		void Save();

		/// <summary>
		/// Indicates whether the diagram document may be saved under a different name.
		/// </summary>
		/// <returns>true, if the diagram file can be saved under a different name.</returns>
		bool IsSaveAsAllowed();


		/// <summary>
		/// Saves the diagram file under a new name.
		/// </summary>
		/// <param name="NewFileName"></param>
		void SaveAs(string NewFileName);

		/// <summary>
		/// Reload the diagram file.
		/// </summary>
		void Reload();

		/// <summary>
		/// Indicates whether the diagram file is read-only, i.e, the file system does not allow changes.
		/// </summary>
		/// <returns>true, if the diagram file is read only.</returns>
		bool IsReadOnly();

		/// <summary>
		/// Indicates whether the diagram file was changed.
		/// </summary>
		/// <returns>true, if the diagram file was cganged.</returns>
		bool IsDirty();

		/// <summary>
		/// Indicates whether the diagram can perform Cut operation.
		/// </summary>
		/// <returns>true, if the Cut operation is possible in the diagram editor</returns>
		bool CanCut();

		/// <summary>
		/// Indicates whether the diagram can perform Copy operation.
		/// </summary>
		/// <returns>true, if the Copy operation is possible in the diagram editor</returns>
		bool CanCopy();

		/// <summary>
		/// Indicates whether the diagram can perform Paste operation.
		/// </summary>
		/// <returns>true, if the Paste operation is possible in the diagram editor</returns>
		bool CanPaste();

		/// <summary>
		/// Indicates whether the diagram can perform Delete operation.
		/// </summary>
		/// <returns>true, if the Delete operation is possible in the diagram editor</returns>
		bool CanDelete();

		/// <summary>
		/// Indicates whether the diagram document active in the diagram editor can be printed. The diagram document
		/// can be printed only if the diagram editor supports this functionality.
		/// 
		/// </summary>
		/// <returns>true, if the diagram editor is able to print the diagram document.</returns>
		bool CanPrint();

		/// <summary>
		/// Performs Cut operation in the diagram editor.
		/// </summary>
		void Cut();

		/// <summary>
		/// Performs Copy operation in the diagram editor.
		/// </summary>
		void Copy();

		/// <summary>
		/// Performs Paste operation in the diagram editor.
		/// </summary>
		void Paste();

		/// <summary>
		/// Performs Delete operation in the diagram editor.
		/// </summary>
		void Delete();

		/// <summary>
		/// Prints the diagram document (if supported).
		/// </summary>
		void Print();

		/// <summary>
		/// Indicates whether the last operation performed on the diagram document can be undone.
		/// </summary>
		/// <returns>true, if the last performed operation can be undone</returns>
		bool CanUndo();

		/// <summary>
		/// Indicates whether last undo operation can be redone.
		/// </summary>
		/// <returns>true, if the last operation can be redone</returns>
		bool CanRedo();

		/// <summary>
		/// Performs undo operation.
		/// </summary>
		/// <param name="UndoCount">number of operations to be undone</param>
		void Undo( int UndoCount );

		/// <summary>
		/// Performs redo operation.
		/// </summary> 
		/// <param name="RedoCount">number of operations to be redone</param>
		void Redo( int RedoCount );

		/// <summary>
        /// Returns an array of strings which describe all the operations which can be undone.
		/// </summary>
		/// <returns>An array of strings which describe all the operations which can be undone.</returns>
		string[] GetUndoUnitsDescriptions();

		/// <summary>
        /// Returns an array of strings which describe all the operations which can be redone.
		/// </summary>
		/// <returns> An array of strings which describe all the operations which can be redone.</returns>
		string[] GetRedoUnitsDescriptions();

		/// <summary>
		/// Indicates whether the diagram document can be saved as an image.
		/// </summary>
		/// <returns>true, if the diagram can be saved as image</returns>
		bool CanExportToImage();

		/// <summary>
		/// Saves the diagram document as an image. This is possible only if the diagram element is valid.
		/// Normally, the image exportation wizard will be activated.
		/// </summary>
		void ExportToImage();

		/// <summary>
        /// Performs a general find & replace operation for the specified diagram file. This method performs
        /// a diagram element search.
		/// </summary>
		/// <param name="textToFind">the text to find</param>
		/// <param name="options">options for the search operation. Options are defined in 
		/// Elrevia.Together.OpenAPI.IDocument.IDocumentEnum</param>
        /// <returns>the number of the diagram element.</returns>
        int Find(string textToFind, int options);

		/// <summary>
		/// Selects all the diagram elements (shapes and connectors).
		/// </summary>
		void SelectAll();

		/// <summary>
		/// Gets the diagram file fully qualified name.
		/// </summary>
		string FileName { get; }

		/// <summary>
		/// Returns the diagram file name, with exclusion of the fully qualified name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// The Windows control belonging to the editor for this diagram document.
		/// </summary>
		/// <returns>Control</returns>
		Control GetControl();

		/// <summary>
        /// The event to be triggered when the diagram selection is changed.
		/// </summary>
		event DiagramDocumentEventHandler SelectionChanged;

		/// <summary>
		/// The event to be triggered when the diagram document is closed.
		/// </summary>
		event DiagramDocumentEventHandler DocumentClosed;
		#endregion
	}
}
