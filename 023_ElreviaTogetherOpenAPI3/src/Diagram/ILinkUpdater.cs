/*
 * Creates diagram links from a model Reference, updates them and removes them; on update, a flag
 * chooses whether the viewmap is also refreshed.
 */
using System; 

using Elrevia.Together.OpenAPI3.Model.Elements; 
using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	/// <summary>
	/// updater for link shape
	/// </summary>
	public interface ILinkUpdater : IElementUpdater
	{
		void updateElement(IDiagramLink element, Boolean updateViewmap);
		
		IDiagramLink addElement(Reference reference);
		
		void removeElement(IDiagramLink diagElement);
		
	}
}
