using System;

namespace Elrevia.Together.OpenAPI3.IDECore.SourceCodeEditor
{
    /// <summary>
    /// The selection start is an int character offset, not a line and column pair.
    /// </summary>
    public interface IIdeSourceCodeEditor
    {
		/// <summary>
		/// Accessor to the full path (incl. filename) of the active document in the editor
		/// </summary>
		String GetActiveDocumentFullName();

		/// <summary>
		/// Accessor to the start of the current text selection in the editor
		/// </summary>
		int GetActiveDocumentSelectionAbsoluteCharOffset();
	}
}
