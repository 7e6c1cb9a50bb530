using Elrevia.Together.InternalAPI.Diagram;

namespace Elrevia.Together.InternalAPI.QA
{
	/// <summary>
	/// The documents of the quality-assurance charts (bar and kiviat), which the QA plug-in opens.
	/// </summary>
	public interface IQADocumentManager
	{
		IDiagramDocument getDocument(string fileName);
		bool IsDiagramAllowedToOpen(string fileName);
	}
}
