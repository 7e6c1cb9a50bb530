/*
 * Stores a diagram's element tree and side registries: factories build elements from a model
 * Reference, elements are attached under a container node and given shapes, and separate
 * registries track link References, movable elements with an initial state, and diagram links
 * keyed by entity id.
 */
using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements; 
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IDiagramModel
	{
		// factories
		IDiagramElement createDiagramElement(Reference reference);

		IDiagramNode createDiagramNode(Reference reference);

		IDiagramLink createDiagramLink(Reference reference);


		// diagram element manipulation
		IDiagramElement addDiagramElement(IDiagramElement diagElem, IDiagramNode containerHolder);

		void assignShapeToElement(IDiagramElement diagElem, IElementShape shape);

		void removeDiagramElement(IDiagramElement diagElem);

		void clearDiagramModel();


		// links
		void registerLinkReference(Reference link);

		void unregisterLinkReference(Reference link);

		Boolean containsLinkReference(Reference link);

		IEnumerator LinkReferenceEnumerator
		{
			get;
		}
		
		// movable elements - elements not requiring location saving.
		void registerMovableElement(IDiagramElement diagElem, int initState);

		void unregisterMovableElement(IDiagramElement diagElem);

		//
		void registerDiagramLink(IDiagramElement diagramLink, int entityId);

		/// <summary>
		/// unregisterDiagramLink and findDiagramLink look up the same entity id that
		/// registerDiagramLink was given.
		/// </summary>
		void unregisterDiagramLink(int entityId);

		IDiagramElement findDiagramLink(int entityId);
	}
}
